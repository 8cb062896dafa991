namespace Alnofen.DataModel
{
    /// <summary>
    /// The jingle on button number of a jingle pad.
    /// </summary>
    public class jinglepad_jingles : Interfaces.IDataEntitie
    {
        public System.Guid id { get; set; }
        public System.Guid jinglepad_id { get; set; }
        public System.Guid jingle_id { get; set; }
        public byte number { get; set; }

        public virtual jinglepad jinglepad { get; set; }
        public virtual jingles jingles { get; set; }
    }
}
