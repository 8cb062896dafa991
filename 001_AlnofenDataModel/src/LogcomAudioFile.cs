/*
 * IAudioItem for a Logcom audio file, mostly a bag of settable properties with a fixed identity.
 * SourceIdentity always returns "LC". TypeAudioItem always reads Logcom (13) and drops writes.
 * FadeOutData returns a new zero fade on every read. PlayHourUtc is an addition beyond the
 * interface.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
    public class LogcomAudioFile: IAudioItem
    {
		#region IAudioItem Members

        public Guid id { get; set; }

        public DateTime PlayHourUtc { get; set; }

        public bool AsAudioItemReady { get; set; }

        /// <summary>
        /// A null or empty soundfile counts as not set, while a name made only of spaces still
        /// counts as set.
        /// </summary>
        public bool IsSet
        {
            get { return !string.IsNullOrEmpty(this.soundfile); }
        }

        public int sourceid
        {
            get;
            set;
        }

        public string SourceIdentity
        {
            get { return "LC"; }
        }

        public string sounddisk { get; set; }

        public string soundpath { get; set; }

        public string soundfile { get; set; }

        public int autostart { get; set; }

        public int mix { get; set; }

        public int duration { get; set; }

        public int intro { get; set; }

        public int outtro { get; set; }

        public int cue { get; set; }

        public string title { get; set; }

        public string peakfilename { get; set; }

        public string checksum { get; set; }

        public IFadeData FadeOutData
        {
            // There is no fade row: FadeData(0, 0) gives start 0, length 0 and a null digitalfade.
            get { return new FadeData(0, 0); }
        }

        public TypeAudioItemsEnum TypeAudioItem
        {
            get { return TypeAudioItemsEnum.Logcom; }
            set { object val = value; }
        }

        public int timesonair { get; set; }

        public DateTime lasttimeonair { get; set; }

        public int? bitrate { get; set; }

        public ICollection<streamsurls> streamsurls { get; set; }
        #endregion
    }
}
