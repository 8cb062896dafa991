using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;

namespace Alnofen.DataModel
{
    public class copyrightdatalabel : IDataEntitie
    {
        public copyrightdatalabel()
        {
            this.copyrightdata = new HashSet<copyrightdata>();
        }

        public Guid id { get; set; }
        public string description { get; set; }

        public virtual ICollection<copyrightdata> copyrightdata { get; set; }

        public bool CheckOnRelation()
        {
            return true;
        }

        public override string ToString()
        {
            // Returns description as is, which may be null.
            return description;
        }

        /// <summary>
        /// Gives the name of the property to show for this entity, which is "description".
        /// </summary>
        public static string GetPropertyForDisplay
        {
            get
            {
                return "description";
            }
        }
    }
}
