/*
 * Customer entity holding contact, address, VAT, discount and comment fields, a record_status, an
 * optional sector and the customer's campaigns. The constructor starts the campaign set empty.
 * cplancampagnesAvailable filters that set to campaigns whose status is Available.
 */
namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class cplancustomers : Interfaces.IDataEntitie
    {
        public cplancustomers()
        {
            this.cplancampagnes = new HashSet<cplancampagnes>();
        }

        public System.Guid id { get; set; }
        public Nullable<System.Guid> cplansector_id { get; set; }
        public string name { get; set; }
        public string contactperson { get; set; }
        public string email { get; set; }
        public string telephone { get; set; }
        public string fax { get; set; }
        public string telephone2 { get; set; }
        public string address { get; set; }
        public string addresshousenumber { get; set; }
        public string postcode { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public string vatnumber { get; set; }
        public Nullable<decimal> discount { get; set; }
        public string comments { get; set; }
        public int record_status { get; set; }

        public virtual ICollection<cplancampagnes> cplancampagnes { get; set; }
        public virtual cplansectoren cplansectoren { get; set; }
        /// <summary>
        /// Deferred LINQ filter: the status test runs on each enumeration, so later changes to the
        /// collection show up in the result.
        /// </summary>
        public IEnumerable<cplancampagnes> cplancampagnesAvailable()
        {
            return cplancampagnes.Where(a => a.record_status == (int)Interfaces.RecordStatus.Available);
        }

        #region Interfaces.IDataEntitie standaard
        public bool CheckOnRelation() { return true; }

        /// <summary>
        /// Returns name, which can be null. The fallback to the base text is reached only if
        /// reading name throws.
        /// </summary>
        public override string ToString() { try { return name; } catch { } return base.ToString(); }

        public static string GetPropertyForDisplay { get { return "name"; } }
        #endregion
    }
}
