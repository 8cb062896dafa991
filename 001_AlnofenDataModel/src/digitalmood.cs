/*
 * Mood lookup entity carrying a description for display and a set of tracks that the constructor
 * starts empty.
 */
namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;

    public class digitalmood : Interfaces.IDataEntitie
    {
        public digitalmood()
        {
            this.digitaltracks = new HashSet<digitaltracks>();
        }

        public System.Guid id { get; set; }
        public string description { get; set; }

        public virtual ICollection<digitaltracks> digitaltracks { get; set; }

        #region IDataEntitie standaard
        /// <summary>
        /// Reports true only when the track set is non-empty, so a fresh instance reports false.
        /// </summary>
        public bool CheckOnRelation() { if (digitaltracks.Count > 0) return true; else return false; }

        public override string ToString() { return description; }

        public static string GetPropertyForDisplay { get { return "description"; } }
        #endregion
    }
}
