/*
 * Link row joining two artists by their ids, with navigation properties digitalartist and
 * digitalartist1 for the two ends.
 */
namespace Alnofen.DataModel
{
    using System;

    public class digitalartist_relations : Interfaces.IDataEntitie
    {
        public System.Guid id { get; set; }
        public System.Guid digitalartist_id { get; set; }
        public System.Guid digitalartist_related_id { get; set; }

        public virtual digitalartist digitalartist { get; set; }
        public virtual digitalartist digitalartist1 { get; set; }
    }
}
