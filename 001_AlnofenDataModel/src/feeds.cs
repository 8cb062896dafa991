/*
 * Represents a live audio input on a sound card channel as an IAudioItem, so it can be planned and
 * played beside file items. Its identity comes from feednumber: sourceid returns it and
 * SourceIdentity formats it as F plus the number, so feed 3 gives "F3". All file-position members
 * return zero or empty and ignore writes. CheckOnRelation reports whether any playlist item still
 * refers to the feed.
 */
using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;

namespace Alnofen.DataModel
{
    /// <summary>
    /// Audio input (feed) on a sound card channel; played as an audio item with no file length.
    /// </summary>
    public class feeds : IDataEntitie, IAudioItem
    {
        public feeds()
        {
            // playlistitems and formatslists start empty so CheckOnRelation can count them on a
            // new feed; streamsurls stays null until assigned.
            this.playlistitems = new HashSet<playlistitems>();
            this.formatslists = new HashSet<formatslists>();
        }

        public System.Guid id { get; set; }
        public byte feednumber { get; set; }
        public byte active { get; set; }
        public int volume { get; set; }
        public string soundcard_description { get; set; }
        public string soundcard_guid { get; set; }
        public string channel_description { get; set; }
        public string channgel_guid { get; set; }
        public byte driver_type { get; set; }
        public string soundfile { get; set; }
        public string peakfilename { get; set; }

        public virtual ICollection<playlistitems> playlistitems { get; set; }
        public virtual ICollection<formatslists> formatslists { get; set; }
        public ICollection<streamsurls> streamsurls { get; set; }

        public bool AsAudioItemReady { get; set; }

        /// <summary>
        /// IsSet depends on soundfile, which is a stored column here although the feed keeps no
        /// disk or path of its own.
        /// </summary>
        public bool IsSet { get { return !string.IsNullOrEmpty(soundfile); } }

        public int sourceid { get { return feednumber; } }

        public string SourceIdentity { get { return string.Format("F{0}", feednumber); } }

        /// <summary>
        /// mix always reads 0 on a feed, so FadeData receives 0 and Math.Abs(0) = 0.
        /// </summary>
        public IFadeData FadeOutData { get { return new FadeData(mix, Math.Abs(mix)); } }

        public TypeAudioItemsEnum TypeAudioItem
        {
            get { return TypeAudioItemsEnum.Feed; }
            set { }
        }

        /// <summary>
        /// A feed is a live input: it keeps no position data, title or play history of its own.
        /// </summary>
        public string sounddisk { get { return string.Empty; } set { } }
        public string soundpath { get { return string.Empty; } set { } }
        public int autostart { get { return 0; } set { } }
        public int mix { get { return 0; } set { } }
        public int duration { get { return 0; } set { } }
        public int intro { get { return 0; } set { } }
        public int outtro { get { return 0; } set { } }
        public int cue { get { return 0; } set { } }
        public string title { get { return ToString(); } set { } }
        public string checksum { get { return string.Empty; } set { } }
        public int timesonair { get { return 0; } set { } }
        public DateTime lasttimeonair { get { return DateTime.MinValue; } set { } }
        public int? bitrate { get { return null; } set { } }

        /// <summary>
        /// True when at least one playlist item refers to this feed; formatslists rows are not
        /// counted.
        /// </summary>
        public bool CheckOnRelation() { return playlistitems.Count > 0; }

        /// <summary>
        /// Feed 2 with soundcard_description "Card A" and channel_description "In 1" gives "Feed 2:
        /// Card A In 1"; a null description prints as nothing. title returns this same text.
        /// </summary>
        public override string ToString() { return string.Format("Feed {0}: {1} {2}", feednumber, soundcard_description, channel_description); }

        public static string GetPropertyForDisplay { get { return "feednumber"; } }
    }
}
