/*
 * Sector entity grouping customers and campaigns, each kept in a HashSet that the constructor
 * creates empty. The two Available methods return deferred filters over those sets, keeping only
 * rows whose record_status equals RecordStatus.Available. ToString and GetPropertyForDisplay both
 * expose the sector text.
 */
namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class cplansectoren : Interfaces.IDataEntitie
    {
        public cplansectoren()
        {
            this.cplancampagnes = new HashSet<cplancampagnes>();
            this.cplancustomers = new HashSet<cplancustomers>();
        }

        public System.Guid id { get; set; }
        public string sector { get; set; }
        public int record_status { get; set; }

        public virtual ICollection<cplancampagnes> cplancampagnes { get; set; }
        public virtual ICollection<cplancustomers> cplancustomers { get; set; }

        public IEnumerable<cplancustomers> cplancustomersAvailable()
        {
            return cplancustomers.Where(a => a.record_status == (int)Interfaces.RecordStatus.Available);
        }
        public IEnumerable<cplancampagnes> cplancampagnesAvailable()
        {
            return cplancampagnes.Where(a => a.record_status == (int)Interfaces.RecordStatus.Available);
        }

        #region Interfaces.IDataEntitie standaard
        /// <summary>
        /// Always true; unlike the digital lookups, it does not inspect its customers or campaigns.
        /// </summary>
        public bool CheckOnRelation() { return true; }

        public override string ToString() { return sector; }

        public static string GetPropertyForDisplay { get { return "sector"; } }
        #endregion
    }
}
