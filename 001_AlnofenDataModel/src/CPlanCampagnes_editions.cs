/*
 * Link entity tying one campaign to one edition by their ids, with navigation properties to both;
 * CheckOnRelation always returns true, so it adds no checks of its own.
 */
using Alnofen.DataModel.Interfaces;
using System;

namespace Alnofen.DataModel
{
    public class cplancampagnes_editions : IDataEntitie
    {
        public Guid id { get; set; }
        public Guid systemeditions_id { get; set; }
        public Guid cplancampagne_id { get; set; }

        public virtual cplancampagnes cplancampagnes { get; set; }
        public virtual systemeditions systemeditions { get; set; }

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
