/*
 * Lookup entity for track types, with collections of the tracks and syntaxen that use a type, a
 * flag for system-defined types, and ordering by description.
 */
namespace Alnofen.DataModel
{
    using Alnofen.DataModel.Interfaces;
    using System;
    using System.Collections.Generic;

    public class digitaltracktypes : IDataEntitie, IComparable
    {

        public digitaltracktypes()
        {
            this.digitaltracks = new HashSet<digitaltracks>();
            this.syntaxen = new HashSet<syntaxen>();
        }

        public System.Guid id { get; set; }
        public string description { get; set; }
        public byte systemtracktype { get; set; }
        public byte type { get; set; }

        public virtual ICollection<digitaltracks> digitaltracks { get; set; }
        public virtual ICollection<syntaxen> syntaxen { get; set; }

        #region EF methods
        /// <summary>
        /// Reports a relation only when tracks reference this type; the syntaxen collection is not
        /// consulted.
        /// </summary>
        public bool CheckOnRelation()
        {
            if (this.digitaltracks.Count > 0) 
                return true;
            return false; ;
        }

        /// <summary>
        /// Alles has no explicit value and so is 0, ahead of the explicit values 1 to 3.
        /// </summary>
        public enum TypeEnum
        {
            Alles,
            Classics = 1,
            BewaarTracks = 2,
            Hits = 3,
        }

        public Boolean IsSystemTrackType
        {
            get
            {
                // Only the value 1 marks a system type; any other value, including 2, reads as
                // false.
                return systemtracktype == 1;
            }
        }
        #endregion

        #region Static

        static public string GetPropertyForDisplay {  get { return "description"; } }
        #endregion

        override public String ToString()
        {
            return description;
        }

        /// <summary>
        /// Compares the argument's description against this one, so sorting puts descriptions in
        /// descending order, with "Hits" before "Classics".
        /// </summary>
        public int CompareTo(object obj)
        {
            digitaltracktypes p = obj as digitaltracktypes;

            return p.description.CompareTo(description);
        }
    }
}
