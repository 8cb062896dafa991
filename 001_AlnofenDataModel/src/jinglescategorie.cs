/*
 * Groups jingles: each jingle's category Guid points to one of these rows. CheckOnRelation is true
 * while the jingles collection holds any, and ToString and GetPropertyForDisplay both use
 * description.
 */
namespace Alnofen.DataModel
{
    using System.Collections.Generic;

    /// <summary>
    /// Jingle category; system categories (systemcategory 1) are created by the program itself.
    /// </summary>
    public class jinglescategorie : Interfaces.IDataEntitie
    {
        public jinglescategorie()
        {
            this.jingles = new HashSet<jingles>();
        }

        public System.Guid id { get; set; }
        public string description { get; set; }
        public byte type { get; set; }
        public byte systemcategory { get; set; }

        public virtual ICollection<jingles> jingles { get; set; }

        public bool CheckOnRelation() { return jingles.Count > 0; }

        public override string ToString() { return description; }

        public static string GetPropertyForDisplay { get { return "description"; } }
    }
}
