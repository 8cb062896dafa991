namespace Alnofen.DataModel
{
    /// <summary>
    /// Default settings of the info planner: the blocks (10 × '0'/'1') to plan in.
    /// </summary>
    public class infoplansettings : Interfaces.IDataEntitie
    {
        public System.Guid id { get; set; }
        public string defaultblocks { get; set; }
    }
}
