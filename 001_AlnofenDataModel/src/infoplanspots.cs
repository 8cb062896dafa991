/*
 * Presents an info plan spot as an IAudioItem of type IplanAudiofile, with SourceIdentity "IPLANS"
 * and sourceid 0. It keeps the file location, mix, autostart, duration and an optional fade link.
 * Members without a column return fixed values and drop writes. playlistinfoplan_items links the
 * spot to its planned uses.
 */
using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;

namespace Alnofen.DataModel
{
    /// <summary>
    /// Spot of the info plan.
    /// </summary>
    public class infoplanspots : IDataEntitie, IAudioItem
    {
        public infoplanspots()
        {
            // playlistinfoplan_items starts as an empty set so a new spot can take entries at
            // once; streamsurls stays null until assigned.
            this.playlistinfoplan_items = new HashSet<playlistinfoplan_items>();
        }

        public System.Guid id { get; set; }
        public string name { get; set; }
        public string sounddisk { get; set; }
        public string soundpath { get; set; }
        public string soundfile { get; set; }
        public string peakfilename { get; set; }
        public string checksum { get; set; }
        public int autostart { get; set; }
        public int mix { get; set; }
        public int duration { get; set; }
        public Nullable<System.Guid> fade { get; set; }

        public virtual digitalfade digitalfade { get; set; }
        public virtual ICollection<playlistinfoplan_items> playlistinfoplan_items { get; set; }
        public ICollection<streamsurls> streamsurls { get; set; }

        public bool AsAudioItemReady { get; set; }

        public bool IsSet { get { return !string.IsNullOrEmpty(soundfile); } }

        public int sourceid { get { return 0; } }

        public string SourceIdentity { get { return "IPLANS"; } }

        /// <summary>
        /// Built afresh on every read from mix and the digitalfade navigation.
        /// </summary>
        public IFadeData FadeOutData { get { return new FadeData(mix, this.digitalfade); } }

        public TypeAudioItemsEnum TypeAudioItem
        {
            get { return TypeAudioItemsEnum.IplanAudiofile; }
            set { }
        }

        /// <summary>
        /// No intro, outro, cue, play history or bitrate is kept for this item: these read fixed values and ignore writes.
        /// </summary>
        public int intro { get { return 0; } set { } }
        public int outtro { get { return 0; } set { } }
        public int cue { get { return 0; } set { } }
        /// <summary>
        /// title mirrors name and drops assignments; ToString returns the same text.
        /// </summary>
        public string title { get { return name; } set { } }
        public int timesonair { get { return 0; } set { } }
        public DateTime lasttimeonair { get { return DateTime.MinValue; } set { } }
        public int? bitrate { get { return null; } set { } }

        /// <summary>
        /// Returns true even when playlistinfoplan_items is empty, so the spot always reports a
        /// relation.
        /// </summary>
        public bool CheckOnRelation() { return true; }

        public override string ToString() { return name; }

        public static string GetPropertyForDisplay { get { return "name"; } }
    }
}
