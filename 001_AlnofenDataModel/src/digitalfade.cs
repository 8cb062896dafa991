/*
 * Fade definition entity with a description, a fade time and a systemfade byte. Audio files,
 * tracks, jingles and streams refer to it through sets that the constructor starts empty.
 */
namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;

    public class digitalfade : Interfaces.IDataEntitie
    {
        public digitalfade()
        {
            this.audiofiles = new HashSet<audiofiles>();
            this.digitaltracks = new HashSet<digitaltracks>();
            this.jingles = new HashSet<jingles>();
            this.streams = new HashSet<streams>();
        }

        public System.Guid id { get; set; }
        public string description { get; set; }
        public short fadetime { get; set; }
        public byte systemfade { get; set; }

        public virtual ICollection<audiofiles> audiofiles { get; set; }
        public virtual ICollection<digitaltracks> digitaltracks { get; set; }
        public virtual ICollection<jingles> jingles { get; set; }
        public virtual ICollection<streams> streams { get; set; }

        /// <summary>
        /// Only linked tracks count; audio files, jingles and streams that reference the fade do
        /// not make this true.
        /// </summary>
        public bool CheckOnRelation() { if (digitaltracks.Count > 0) return true; else return false; }

        /// <summary>
        /// Shows the description followed by the fade time, e.g. "Soft (500 ms)" for a fadetime of
        /// 500.
        /// </summary>
        public override string ToString() { return string.Format("{0} ({1} ms)", description, fadetime.ToString()); }

        public static string GetPropertyForDisplay { get { return "description"; } }
    }
}
