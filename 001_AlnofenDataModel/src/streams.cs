/*
 * Stream entity that also acts as a playlist item, an audio item and a format item. Besides title,
 * fade id, list id and play statistics, it carries settable audio fields such as disk, path, file,
 * timing values, peak file and checksum. It also exposes fixed derived values: its source id, its
 * item type, and a fade descriptor built from mix and the linked fade. streamsurls holds the URLs
 * of a stream, each with a priority.
 */
namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;
    using Interfaces;

    public partial class streams : Interfaces.IDataEntitie, Interfaces.IPlaylistItem, Interfaces.IAudioItem, Interfaces.IFormatItem
    {
        public override string ToString()
        {
            return title;
        }

        public bool AsAudioItemReady { get; set; }

        /// <summary>
        /// A stream counts as set once listid holds any non-empty Guid; the default Guid.Empty
        /// gives false.
        /// </summary>
        public bool IsSet { get { return listid != Guid.Empty; } }
        public int sourceid { get { return (int)PlaylistExtendedStep.stream; } }
        /// <summary>
        /// Uses the default hyphenated 32-digit form of Guid.ToString.
        /// </summary>
        public string SourceIdentity { get { return id.ToString(); } }

        public string sounddisk { get; set; }
        public string soundpath { get; set; }
        public string soundfile { get; set; }
        public int autostart { get; set; }
        public int mix { get; set; }
        public int duration { get; set; }
        public int intro { get; set; }
        public int outtro { get; set; }
        public int cue { get; set; }
        public string peakfilename { get; set; }
        public string checksum { get; set; }
        public Interfaces.IFadeData FadeOutData
        {
            // Builds a new FadeData on every read from the current mix value and linked fade, so a
            // change to either shows up on the next read.
            get { return (Interfaces.IFadeData) new FadeData(mix, digitalfade); }
        }

        /// <summary>
        /// Always reports Stream; assignments are accepted and ignored.
        /// </summary>
        public TypeAudioItemsEnum TypeAudioItem { get { return TypeAudioItemsEnum.Stream; } set { } }

        public streams()
        {
            this.streamsurls = new HashSet<streamsurls>();
            this.formatslists = new HashSet<formatslists>();
            this.playlistitems = new HashSet<playlistitems>();
        }

        public System.Guid id { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public System.DateTime lasttimeonair { get; set; }
        public int timesonair { get; set; }
        public string comments { get; set; }
        public System.Guid fadeid { get; set; }
        public System.Guid listid { get; set; }
        public virtual ICollection<streamsurls> streamsurls { get; set; }
        public virtual digitalfade digitalfade { get; set; }
        public virtual ICollection<formatslists> formatslists { get; set; }
        public virtual ICollection<playlistitems> playlistitems { get; set; }
        public Nullable<int> bitrate { get; set; }
    }

    public class streamsurls : Interfaces.IDataEntitie
    {
        public override string ToString()
        {
            return url;
        }

        public System.Guid id { get; set; }
        public System.Guid streamsid { get; set; }
        public string url { get; set; }
        public int priority { get; set; }
        public virtual streams streams { get; set; }
    }
}
