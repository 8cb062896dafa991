/*
 * Stores one dated audio file of an item and presents it to the player as an IAudioItem of type
 * ItemSpotListItem. items_id links the spot to its item, and startdate and enddate bound when it
 * applies. Fade-out data comes from mix and the linked digitalfade. title is the ToString text, so
 * a spot shows its file name and date range wherever a title is read.
 */
using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;

namespace Alnofen.DataModel
{
    /// <summary>
    /// One audio file of an item, valid from startdate up to (not including) enddate.
    /// </summary>
    public class itemspots : IDataEntitie, IAudioItem
    {
        public System.Guid id { get; set; }
        public System.Guid items_id { get; set; }
        public System.DateTime startdate { get; set; }
        public System.DateTime enddate { get; set; }
        public string sounddisk { get; set; }
        public string soundpath { get; set; }
        public string soundfile { get; set; }
        public string peakfilename { get; set; }
        public string checksum { get; set; }
        public int mix { get; set; }
        public int duration { get; set; }
        public Nullable<System.Guid> fade { get; set; }

        public virtual items items { get; set; }
        public virtual digitalfade digitalfade { get; set; }
        public ICollection<streamsurls> streamsurls { get; set; }

        public bool AsAudioItemReady { get; set; }

        /// <summary>
        /// Set once soundfile is non-empty; the dates are not checked here.
        /// </summary>
        public bool IsSet { get { return !string.IsNullOrEmpty(soundfile); } }

        public int sourceid { get { return 0; } }

        /// <summary>
        /// Every spot shares the identity "ITEMSPOT" and sourceid 0, so these two values cannot
        /// tell one spot from another.
        /// </summary>
        public string SourceIdentity { get { return "ITEMSPOT"; } }

        public IFadeData FadeOutData { get { return new FadeData(mix, this.digitalfade); } }

        public TypeAudioItemsEnum TypeAudioItem
        {
            get { return TypeAudioItemsEnum.ItemSpotListItem; }
            set { }
        }

        /// <summary>
        /// A spot keeps no autostart, intro, outro, cue, title, play history or bitrate: these read fixed values and ignore writes.
        /// </summary>
        public int autostart { get { return 0; } set { } }
        public int intro { get { return 0; } set { } }
        public int outtro { get { return 0; } set { } }
        public int cue { get { return 0; } set { } }
        public string title { get { return ToString(); } set { } }
        public int timesonair { get { return 0; } set { } }
        public DateTime lasttimeonair { get { return DateTime.MinValue; } set { } }
        public int? bitrate { get { return null; } set { } }

        /// <summary>
        /// Always true; the spot reports a relation whatever is linked to it.
        /// </summary>
        public bool CheckOnRelation() { return true; }

        /// <summary>
        /// For example "spot.mp3 (01-01-2024 - 31-01-2024)".
        /// </summary>
        public override string ToString() { return string.Format("{0} ({1:dd-MM-yyyy} - {2:dd-MM-yyyy})", soundfile, startdate, enddate); }
    }
}
