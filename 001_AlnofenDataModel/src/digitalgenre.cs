/*
 * Genre lookup entity with three track sets, all started empty by the constructor, so tracks can
 * link to a genre through any of three collections.
 */
namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;

    public class digitalgenre : Interfaces.IDataEntitie
    {
        public digitalgenre()
        {
            this.digitaltracks = new HashSet<digitaltracks>();
            this.digitaltracks1 = new HashSet<digitaltracks>();
            this.digitaltracks2 = new HashSet<digitaltracks>();
        }

        public System.Guid id { get; set; }
        public string description { get; set; }

        public virtual ICollection<digitaltracks> digitaltracks { get; set; }
        public virtual ICollection<digitaltracks> digitaltracks1 { get; set; }
        public virtual ICollection<digitaltracks> digitaltracks2 { get; set; }

        #region IDataEntitie standaard
        /// <summary>
        /// True when any of the three track sets holds at least one track. For example, an empty
        /// first set with one track in digitaltracks2 still gives true.
        /// </summary>
        public bool CheckOnRelation() { if (digitaltracks.Count > 0 || digitaltracks1.Count > 0 || digitaltracks2.Count > 0) return true; else return false; }

        public override string ToString() { return description; }

        public static string GetPropertyForDisplay { get { return "description"; } }
        #endregion
    }
}
