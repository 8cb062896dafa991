/*
 * Tempo lookup entity with a description, sets of tracks and jingles that start empty, and an
 * IComparable implementation that orders tempos by description.
 */
namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;

    public class digitaltempo : Interfaces.IDataEntitie, IComparable
    {
        public digitaltempo()
        {
            this.digitaltracks = new HashSet<digitaltracks>();
            this.jingles = new HashSet<jingles>();
        }

        public System.Guid id { get; set; }
        public string description { get; set; }

        public virtual ICollection<digitaltracks> digitaltracks { get; set; }
        public virtual ICollection<jingles> jingles { get; set; }

        #region IDataEntitie standaard
        /// <summary>
        /// Jingles using this tempo are not counted; only linked tracks make this true.
        /// </summary>
        public bool CheckOnRelation() { if (digitaltracks.Count > 0) return true; else return false; }

        public override string ToString() { return description; }

        public static string GetPropertyForDisplay { get { return "description"; } }

        public int CompareTo(object obj)
        {
            // obj must be a non-null digitaltempo. The other object's description is compared
            // against this one, which gives descending order.
            digitaltempo dt = obj as digitaltempo;
            return dt.description.CompareTo(description);
        }
        #endregion
    }
}
