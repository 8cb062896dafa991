/*
 * Holds a single keyword text with the tracks that carry it. The tracks set starts empty, and
 * ToString returns the keyword, which is null until set.
 */
namespace Alnofen.DataModel
{
    using System.Collections.Generic;

    /// <summary>
    /// Keyword (tag) that tracks can carry.
    /// </summary>
    public class keywords : Interfaces.IDataEntitie
    {
        public keywords()
        {
            this.digitaltracks = new HashSet<digitaltracks>();
        }

        public System.Guid id { get; set; }
        public string keyword { get; set; }

        public virtual ICollection<digitaltracks> digitaltracks { get; set; }

        public override string ToString() { return keyword; }
    }
}
