namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Format: the ordered list of rows (formatslists) that the builder turns into an hour's playlist.
    /// </summary>
    public class formats : Interfaces.IDataEntitie
    {
        public formats()
        {
            this.formatslists = new HashSet<formatslists>();
        }

        public System.Guid id { get; set; }
        public string description { get; set; }
        public byte active { get; set; }
        public byte isdefault { get; set; }
        /// <summary>
        /// Hours that one playlist of this format lasts; the time signal comes after them.
        /// </summary>
        public int hours { get; set; } = 1;

        public virtual ICollection<formatslists> formatslists { get; set; }

        public bool CheckOnRelation() { return false; }

        public override string ToString() { return description; }

        public static string GetPropertyForDisplay { get { return "description"; } }
    }
}
