/*
 * One row per commercial block, linked through cplancommercialblock_id and the
 * cplancommercialblock navigation; the seven weekday strings are not parsed here, so whatever
 * reads them must handle a null or shorter value itself.
 */
namespace Alnofen.DataModel
{
    using System;

    /// <summary>
    /// Hours (24 × '0'/'1' per weekday) in which a commercial block is planned.
    /// </summary>
    public class cplanschema : Interfaces.IDataEntitie
    {
        public System.Guid id { get; set; }
        public System.Guid cplancommercialblock_id { get; set; }
        public string monday { get; set; }
        public string tuesday { get; set; }
        public string wednesday { get; set; }
        public string thursday { get; set; }
        public string friday { get; set; }
        public string saturday { get; set; }
        public string sunday { get; set; }

        public virtual cplancommercialblock cplancommercialblock { get; set; }
    }
}
