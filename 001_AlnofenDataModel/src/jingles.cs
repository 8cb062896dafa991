/*
 * Stores a jingle with its sound file, mix points, category, fade and tempo links and planning
 * strings, and presents it to the player as an IAudioItem of type Jingles. Unlike the pingle and
 * spot entities, intro, outtro, autostart, sourceid and the play history are stored columns.
 * SourceIdentity builds "J" plus sourceid, so sourceid 12 gives "J12". An explicit interface
 * member adapts the nullable lasttimeonair column to the DateTime that IAudioItem expects.
 */
using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;

namespace Alnofen.DataModel
{
    /// <summary>
    /// Jingle with its sound file, mix points, category and the hours and months it may be planned in.
    /// </summary>
    public class jingles : IDataEntitie, IAudioItem
    {
        public jingles()
        {
            this.jinglepad_jingles = new HashSet<jinglepad_jingles>();
            // Both collections start empty so CheckOnRelation can count them on a new jingle;
            // streamsurls stays null until assigned.
            this.playlistitems = new HashSet<playlistitems>();
        }

        public System.Guid id { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public string comment { get; set; }
        public string tag { get; set; }
        public byte active { get; set; }
        public System.Guid category { get; set; }
        /// <summary>
        /// fade is a required Guid here, unlike the nullable fade of the other audio entities;
        /// tempo stays optional.
        /// </summary>
        public System.Guid fade { get; set; }
        public Nullable<System.Guid> tempo { get; set; }
        public byte hourseperation { get; set; }
        /// <summary>
        /// Holds JinglesSettingsEnum bits: 3 means SetOn and ActiveAfter5Sec, and 5 means SetOn and
        /// Intro1min.
        /// </summary>
        public byte settings { get; set; }
        public string strmonday { get; set; }
        public string strtuesday { get; set; }
        public string strwednesday { get; set; }
        public string strthursday { get; set; }
        public string strfriday { get; set; }
        public string strsaturday { get; set; }
        public string strsunday { get; set; }
        public string strmonth { get; set; }
        public string sounddisk { get; set; }
        public string soundpath { get; set; }
        public string soundfile { get; set; }
        public string peakfilename { get; set; }
        public string checksum { get; set; }
        public int intro { get; set; }
        public int outtro { get; set; }
        public int mix { get; set; }
        public int autostart { get; set; }
        public int duration { get; set; }
        public int sourceid { get; set; }
        public int timesonair { get; set; }
        public Nullable<System.DateTime> lasttimeonair { get; set; }
        public byte[] waveimage { get; set; }

        public virtual digitalfade digitalfade { get; set; }
        public virtual digitaltempo digitaltempo { get; set; }
        public virtual jinglescategorie jinglescategorie { get; set; }
        public virtual ICollection<jinglepad_jingles> jinglepad_jingles { get; set; }
        public virtual ICollection<playlistitems> playlistitems { get; set; }
        public ICollection<streamsurls> streamsurls { get; set; }

        public bool AsAudioItemReady { get; set; }

        /// <summary>
        /// Bits of the settings column.
        /// </summary>
        [Flags]
        public enum JinglesSettingsEnum
        {
            SetOn = 0x1,
            ActiveAfter5Sec = 0x2,
            Intro1min = 0x4
        }

        public bool IsSet { get { return !string.IsNullOrEmpty(soundfile); } }

        /// <summary>
        /// Built from the stored sourceid on each read.
        /// </summary>
        public string SourceIdentity { get { return string.Format("J{0}", sourceid); } }

        public IFadeData FadeOutData { get { return new FadeData(mix, this.digitalfade); } }

        public TypeAudioItemsEnum TypeAudioItem
        {
            get { return TypeAudioItemsEnum.Jingles; }
            set { }
        }

        /// <summary>
        /// Only code that reads the jingle as an IAudioItem goes through this member. A null column
        /// reads as DateTime.MinValue, and a write always stores a value, so this member never sets
        /// the column back to null.
        /// </summary>
        DateTime IAudioItem.lasttimeonair
        {
            get { return lasttimeonair ?? DateTime.MinValue; }
            set { lasttimeonair = value; }
        }

        /// <summary>
        /// A jingle has no cue point and no stored bitrate.
        /// </summary>
        public int cue
        {
            get { return 0; }
            set { }
        }

        public int? bitrate
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// A jingle needs a title and a sound file; pMessage tells what is missing.
        /// </summary>
        public bool Validate(ref string pMessage)
        {
            // The checks run in order and stop at the first failure, so a jingle missing both the
            // title and the file reports only the title message. Whitespace-only text counts as
            // missing. On success pMessage is left as the caller passed it.
            if (string.IsNullOrWhiteSpace(title)) { pMessage = "Titel is verplicht"; return false; }
            if (string.IsNullOrWhiteSpace(soundfile)) { pMessage = "Geluidsbestand is verplicht"; return false; }
            return true;
        }

        /// <summary>
        /// True when any playlist item or jinglepad_jingles entry refers to the jingle.
        /// </summary>
        public bool CheckOnRelation() { return playlistitems.Count > 0 || jinglepad_jingles.Count > 0; }

        public override string ToString() { return title; }

        public static string GetPropertyForDisplay { get { return "title"; } }
    }
}
