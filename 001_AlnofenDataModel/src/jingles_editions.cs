namespace Alnofen.DataModel
{
    /// <summary>
    /// Links a jingle to a system edition, like cplancampagnes_editions does for campaigns.
    /// </summary>
    public class jingles_editions : Interfaces.IDataEntitie
    {
        public System.Guid id { get; set; }
        public System.Guid systemeditions_id { get; set; }
        public System.Guid jingle_id { get; set; }

        public virtual systemeditions systemeditions { get; set; }
        public virtual jingles jingles { get; set; }
    }
}
