namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Week schema: which format the builder uses for each hour of each weekday (programmering).
    /// </summary>
    public class weekschemas : Interfaces.IDataEntitie
    {
        public weekschemas()
        {
            this.programmering = new HashSet<programmering>();
        }

        public System.Guid id { get; set; }
        public string title { get; set; }

        public virtual ICollection<programmering> programmering { get; set; }

        public bool CheckOnRelation() { return programmering.Count > 0; }

        public override string ToString() { return title; }

        public static string GetPropertyForDisplay { get { return "title"; } }
    }
}
