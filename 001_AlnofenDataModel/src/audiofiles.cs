/*
 * Maps an audio file row and also serves it as a playlist item and audio item. Interface members
 * that have no column here return fixed values.
 */
using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;

namespace Alnofen.DataModel
{
    public class audiofiles : IDataEntitie,
        IPlaylistItem, IAudioItem
    {
        public audiofiles()
        {
            // Starts the collection empty so code can add to it or enumerate it before EF loads
            // it. streamsurls is neither initialized nor virtual, so it stays null unless set or
            // eagerly loaded.
            this.playlistitems = new HashSet<playlistitems>();
        }

        public System.Guid id { get; set; }
        public string sounddisk { get; set; }
        public int duration { get; set; }
        public string soundpath { get; set; }
        public string soundfile { get; set; }
        public int autostart { get; set; }
        public int mix { get; set; }
        public Nullable<System.Guid> fade { get; set; }
        public string title { get; set; }
        public string peakfilename { get; set; }
        public int sourceid { get; set; }
        public string checksum { get; set; }
        public Nullable<System.DateTime> lasttimeonair { get; set; }
        public int timesonair { get; set; }
        public Nullable<int> bitrate { get; set; }

        public virtual digitalfade digitalfade { get; set; }
        public virtual ICollection<playlistitems> playlistitems { get; set; }
        public ICollection<streamsurls> streamsurls { get; set; }

        public bool AsAudioItemReady { get; set; }

        public bool CheckOnRelation()
        {
            return true;
        }

        /// <summary>
        /// True only when soundfile is non-empty; ToString uses the same test to fall back to the
        /// type name.
        /// </summary>
        public bool IsSet
        {
            get
            {
                return !string.IsNullOrEmpty(soundfile);
            }
        }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(soundfile))
            {
                return base.ToString();
            }
            return soundfile;
        }

        public IFadeData FadeOutData
        {
            // Builds a new FadeData on every read from mix and the loaded digitalfade navigation.
            get { return new FadeData(mix, this.digitalfade); }
        }

        public string SourceIdentity
        {
            get
            {
                // Prefixes the source id with "A"; for example, sourceid 42 gives "A42".
                return string.Format("A{0}", sourceid);
            }
        }

        public TypeAudioItemsEnum TypeAudioItem
        {
            get
            {
                return TypeAudioItemsEnum.Audiofile;
            }
            // The type is fixed, and assigned values are discarded.
            set
            {
            }
        }

        DateTime IAudioItem.lasttimeonair
        {
            get
            {
                // Exposes the nullable column as a non-nullable DateTime. Reading it when the
                // column is null throws InvalidOperationException.
                return lasttimeonair.Value;
            }
            set
            {
                lasttimeonair = value;
            }
        }

        /// <summary>
        /// intro, outtro and cue always read 0 and ignore writes.
        /// </summary>
        public int intro
        {
            get { return 0; }
            set { }
        }
        public int outtro
        {
            get { return 0; }
            set { }
        }
        public int cue
        {
            get { return 0; }
            set { }
        }
    }
}
