/*
 * Lookup entity for voice descriptions, linked to the tracks that reference it, with the same
 * display-property and relation check pattern as digitaltracktypes.
 */
namespace Alnofen.DataModel
{
    using Alnofen.DataModel.Interfaces;
    using System;
    using System.Collections.Generic;

    public class digitalvoice : IDataEntitie
    {
        #region Public properties
        public static string GetPropertyForDisplay { get { return "description"; } }
        #endregion

        public digitalvoice()
        {
            this.digitaltracks = new HashSet<digitaltracks>();
        }

        public System.Guid id { get; set; }
        public string description { get; set; }
    
        public virtual ICollection<digitaltracks> digitaltracks { get; set; }

        #region CheckOnRelation methods
        /// <summary>
        /// True when at least one track references this voice; an empty collection gives false.
        /// </summary>
        public bool CheckOnRelation()
        {
            if (this.digitaltracks.Count > 0) return true;
            return false; ;
        }
        #endregion

        override public String ToString()
        {
            return description;
        }
  

    }
}
