/*
 * Entity placing one audio file at an integer position inside a campaign's rotating block, with
 * navigation properties to both the file and the campaign.
 */
using Alnofen.DataModel.Interfaces;
using System;

namespace Alnofen.DataModel
{
    public class cplancampagnes_rotateblock : IDataEntitie
    {
        public Guid id { get; set; }
        public Guid cplancampagne_id { get; set; }
        public Guid cplanaudiofiles_id { get; set; }
        public int position { get; set; }

        public virtual cplanaudiofiles cplanaudiofiles { get; set; }

        public virtual cplancampagnes cplancampagnes { get; set; }

        /// <summary>
        /// Gives the file only when its record_status is 1; a missing file or any other status
        /// reads as null.
        /// </summary>
        public cplanaudiofiles cplanaudiofilesIfAvailable { get { return cplanaudiofiles == null || cplanaudiofiles.record_status != 1 ? null : cplanaudiofiles; } }

        public bool CheckOnRelation()
        {
            return true;
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
