namespace Alnofen.DataModel
{
    using System;

    /// <summary>
    /// Default settings of the commercial planner: blocks and hours to plan in, and the planner's action.
    /// </summary>
    public class cplansettings : Interfaces.IDataEntitie
    {
        public System.Guid id { get; set; }
        public string defaultblocks { get; set; }
        public string defaulthours { get; set; }
        public bool defaultplanconsecutiveenabled { get; set; }
        public bool defaultpreferenceblockenabled { get; set; }
        public byte defaultplanneraction { get; set; }
        public Nullable<System.Guid> cplancommercialblock_id { get; set; }

        public virtual cplancommercialblock cplancommercialblock { get; set; }
    }
}
