namespace Alnofen.DataModel
{
    using System.Collections.Generic;

    /// <summary>
    /// Jingle pad: the jingles on its numbered buttons.
    /// </summary>
    public class jinglepad : Interfaces.IDataEntitie
    {
        public jinglepad()
        {
            this.jinglepad_jingles = new HashSet<jinglepad_jingles>();
        }

        public System.Guid id { get; set; }

        public virtual ICollection<jinglepad_jingles> jinglepad_jingles { get; set; }
    }
}
