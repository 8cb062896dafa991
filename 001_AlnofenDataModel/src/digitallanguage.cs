/*
 * Language lookup entity whose description is its display text, with a track set that the
 * constructor starts empty.
 */
namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;

    public class digitallanguage : Interfaces.IDataEntitie
    {
        public digitallanguage()
        {
            this.digitaltracks = new HashSet<digitaltracks>();
        }

        public System.Guid id { get; set; }
        public string description { get; set; }

        public virtual ICollection<digitaltracks> digitaltracks { get; set; }

        #region IDataEntitie standaard
        /// <summary>
        /// True as soon as one or more tracks reference this language, and false for a newly
        /// constructed instance.
        /// </summary>
        public bool CheckOnRelation() { if (digitaltracks.Count > 0) return true; else return false; }

        public override string ToString() { return description; }

        public static string GetPropertyForDisplay { get { return "description"; } }
        #endregion
    }
}
