namespace Alnofen.DataModel
{
    /// <summary>
    /// Sector of the info plan.
    /// </summary>
    public class infoplansectoren : Interfaces.IDataEntitie
    {
        public System.Guid id { get; set; }
        public string sector { get; set; }

        public override string ToString() { return sector; }
    }
}
