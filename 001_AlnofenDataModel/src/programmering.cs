/*
 * Entity linking one hour of a week schema to seven format keys, indexed 0 to 6, with virtual
 * navigation properties to the related formats and weekschemas records.
 */
using Alnofen.DataModel.Interfaces;
using System;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace Alnofen.DataModel
{
    public class programmering : IDataEntitie
    {
        /// <summary>
        /// Returns true unconditionally, checking no key.
        /// </summary>
        public bool CheckOnRelation()
        {
            return true;
        }

        public override string ToString()
        {
            // Yields object.ToString, the type's full name.
            return base.ToString();
        }

        public Guid id { get; set; }
        /// <summary>
        /// A byte, so 0 to 255; unchecked here.
        /// </summary>
        public byte hour { get; set; }
        public Guid weekschema_id { get; set; }
        public Guid formatday0_id { get; set; }
        public Guid formatday1_id { get; set; }
        public Guid formatday2_id { get; set; }
        public Guid formatday3_id { get; set; }
        public Guid formatday4_id { get; set; }
        public Guid formatday5_id { get; set; }
        public Guid formatday6_id { get; set; }

        /// <summary>
        /// Virtual so Entity Framework can lazy-load it via a proxy.
        /// </summary>
        public virtual formats formats { get; set; }
        public virtual formats formats1 { get; set; }
        public virtual formats formats2 { get; set; }
        public virtual formats formats3 { get; set; }
        public virtual formats formats4 { get; set; }
        public virtual formats formats5 { get; set; }
        public virtual formats formats6 { get; set; }
        public virtual weekschemas weekschemas { get; set; }
    }
}
