/*
 * Voice entity owning a set of audio files, which the constructor starts empty.
 * cplanaudiofilesAvailable returns a deferred filter keeping only files whose record_status equals
 * RecordStatus.Available. The description text serves both ToString and GetPropertyForDisplay.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alnofen.DataModel
{
    public class cplanvoices : Interfaces.IDataEntitie
    {
        public cplanvoices()
        {
            this.cplanaudiofiles = new HashSet<cplanaudiofiles>();
        }
        public System.Guid id { get; set; }
        public string description { get; set; }
        public int record_status { get; set; }

        public virtual ICollection<cplanaudiofiles> cplanaudiofiles { get; set; }

        public IEnumerable<cplanaudiofiles> cplanaudiofilesAvailable()
        {
            return cplanaudiofiles.Where(a => a.record_status == (int)Interfaces.RecordStatus.Available);
        }

        #region Interfaces.IDataEntitie standaard
        /// <summary>
        /// Returns true regardless of any linked audio files.
        /// </summary>
        public bool CheckOnRelation() { return true; }

        public override string ToString() { return description; }

        public static string GetPropertyForDisplay { get { return "description"; } }
        #endregion
    }
}
