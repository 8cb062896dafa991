/*
 * Contract for a playable audio item, implemented here by LogcomAudioFile and voicetracks. It
 * covers id and source, the file location split into disk, path and file name, timing marks,
 * title, peak file and checksum, fade-out data, item kind, air count and last air time, bitrate
 * and stream URLs. The identity, readiness, source and fade members are read-only and the rest are
 * settable, although voicetracks discards most writes.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Alnofen.DataModel.Interfaces
{
    [ServiceContract]
    public interface IAudioItem
    {
        [DataMember]
        Guid id { get; }

        bool AsAudioItemReady { get; }

        /// <summary>
        /// Both implementations shown here report true as soon as soundfile is non-null and
        /// non-empty.
        /// </summary>
        bool IsSet { get; }
        [DataMember]
        int sourceid { get; }
        [DataMember]
        string SourceIdentity { get; }
        [DataMember]
        string sounddisk { get; set; }
        [DataMember]
        string soundpath { get; set; }
        [DataMember]

		string soundfile { get; set; }
        [DataMember]
        int autostart { get; set; }
        [DataMember]
        int mix { get; set; }
        [DataMember]
        int duration { get; set; }
        [DataMember]
        int intro { get; set; }
        [DataMember]
        int outtro { get; set; }
        [DataMember]
        int cue { get; set; }
        [DataMember]
        string title { get; set; }
        [DataMember]
        string peakfilename { get; set; }
        [DataMember]
        string checksum { get; set; }
        [DataMember]
        IFadeData FadeOutData { get; }
        [DataMember]
        TypeAudioItemsEnum TypeAudioItem { get; set; }
        [DataMember]
        int timesonair { get; set; }
        [DataMember]
        DateTime lasttimeonair { get; set; }

        /// <summary>
        /// Nullable; voicetracks always reports null.
        /// </summary>
        [DataMember]
        int? bitrate { get; set; }

        [DataMember]
		ICollection<streamsurls> streamsurls { get; set; }
    }
}
