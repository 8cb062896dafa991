/*
 * Holds one news audio item and lets it act as an audio item, a time-signal block item and a
 * format item. The constructor starts all four relation collections empty, and most audio-item
 * members return fixed values. Only soundpath and duration keep assigned values in backing fields.
 * Fade-out data comes from mix, or from a fade time set later through FadeOutDataTimeLength. The
 * display text uses the description first and falls back to a label based on typeitem.
 */
using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;

namespace Alnofen.DataModel
{
    public class newsitems : IDataEntitie, IAudioItem, ITijdseinBlokItem, IFormatItem
    {
        public newsitems()
        {
            // Starting with empty sets lets callers add related rows without first checking for
            // null.
            this.formatslists = new HashSet<formatslists>();
            this.playlistitems = new HashSet<playlistitems>();
            this.tijdsein_blok = new HashSet<tijdsein_blok>();
            this.tijdsein_playlistitem = new HashSet<tijdsein_playlistitem>();
        }

        public Guid id { get; set; }
        public short typeitem { get; set; }
        public string soundfile { get; set; }
        public short hoursofage { get; set; }
        public int mix { get; set; }
        public string checksum { get; set; }
        public DateTime? lastmodifiedfile { get; set; }
        public string strsunday { get; set; }
        public string strmonday { get; set; }
        public string strtuesday { get; set; }
        public string strwednesday { get; set; }
        public string strthursday { get; set; }
        public string strfriday { get; set; }
        public string strsaturday { get; set; }
        // The item's fade row, which the audio item loaders include.
        public Nullable<System.Guid> fade { get; set; }
        public virtual digitalfade digitalfade { get; set; }
        public string peakfilename { get; set; }
        public string description { get; set; }

        public virtual ICollection<formatslists> formatslists { get; set; }
        public virtual ICollection<playlistitems> playlistitems { get; set; }
        public virtual ICollection<tijdsein_blok> tijdsein_blok { get; set; }
        public virtual ICollection<tijdsein_playlistitem> tijdsein_playlistitem { get; set; }

        public bool AsAudioItemReady { get; set; }

        public bool CheckOnRelation()
        {
            return true;
        }

        /// <summary>
        /// False when soundfile is null or empty; whitespace alone still counts as set.
        /// </summary>
        public bool IsSet { get { return !string.IsNullOrEmpty(soundfile); } }

        public override string ToString()
        {
            try
            {
                // A non-blank description always wins over the type label and is returned without
                // surrounding whitespace.
                if (!string.IsNullOrWhiteSpace(description)) return description.Trim();

                switch ((NewsitemTypeEnum)typeitem)
                {
                    case NewsitemTypeEnum.NationaalNews:
                        return "Nationaal nieuws";
                    case NewsitemTypeEnum.NationaalSport:
                        return "Nationaal sport";
                    case NewsitemTypeEnum.RegionaalNews:
                        return "Regionaal nieuws";
                    case NewsitemTypeEnum.RegionaalSport:
                        return "Regionaal sport";
                    case NewsitemTypeEnum.Weerbericht:
                        return "Weerbericht";
                    default:
                        // Any typeitem not matched above is shown offset by ten, so typeitem 13
                        // gives "Item 3".
                        return string.Format("Item {0}", typeitem - 10);
                }

            }
            catch
            {
                // Any exception in the lookup falls back to the default object text, which is the
                // type name.
                return base.ToString();
            }
        }

        /// <summary>
        /// Exposes typeitem widened to int as the source id, paired with the fixed source code
        /// "NI".
        /// </summary>
        public int sourceid { get { return typeitem; } }
        public string SourceIdentity { get { return "NI"; } }
        /// <summary>
        /// These getters return constants and the empty setters discard whatever is assigned.
        /// </summary>
        public string sounddisk { get { return null; } set { } }
        public string soundpath { get { return _soundpath; } set { _soundpath = value; } }
        public int autostart { get { return 0; } set { } }
        private string _soundpath;
        public int duration { get { return _duration; } set { _duration = value; } }
        private int _duration;
        /// <summary>
        /// Uses the enum member name of typeitem; for a value with no named member, Enum.ToString
        /// returns the number as text.
        /// </summary>
        public string title { get { return ((NewsitemTypeEnum)this.typeitem).ToString(); } set { } }
        /// <summary>
        /// Without an override the fade time is the absolute value of mix, so mix -500 gives
        /// FadeData(-500, 500); with an override of 300 it gives FadeData(-500, 300).
        /// </summary>
        public IFadeData FadeOutData { get { if (_fadeouttimeoverride.HasValue) return new FadeData(mix, _fadeouttimeoverride.Value); else return new FadeData(mix, Math.Abs(mix)); } }
        public void FadeOutDataTimeLength(int pFadeOutTime)
        {
            // Once set, the override stays for the life of this instance, because nothing here
            // resets it to null.
            _fadeouttimeoverride = pFadeOutTime;
        }
        private int? _fadeouttimeoverride = null;
        public TypeAudioItemsEnum TypeAudioItem { get { return TypeAudioItemsEnum.NewsItem; } set { } }
        public int timesonair { get { return 0; } set { } }
        public DateTime lasttimeonair { get { return DateTime.MinValue; } set { } }
        public int intro { get { return 0; } set { } }
        public int outtro { get { return 0; } set { } }
        public int cue { get { return 0; } set { } }
        public int? bitrate { get; set; }
        public ICollection<streamsurls> streamsurls { get; set; }
    }
}
