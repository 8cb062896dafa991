/*
 * Local jingle record that implements IAudioItem: the stored jingle columns are plain properties,
 * and the interface's playback members return fixed values. Readiness depends on the sound file
 * name alone. Reading lasttimeonair, cue, bitrate or TypeAudioItem through the interface never
 * returns stored data.
 */
using System;
using System.Collections.Generic;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;

namespace JalleRio.Alnofen.CarmenSystem.UC.Models;

public class jinglesLocal : IAudioItem
{
    public bool AsAudioItemReady { get; set; }

    /// <summary>
    /// Only soundfile counts, so an item with a path or disk but a null or empty file name is not
    /// set.
    /// </summary>
    public bool IsSet => !string.IsNullOrEmpty(soundfile);

    /// <summary>
    /// Each read creates a new FadeData(0, 0), so changes made to a returned instance are not kept.
    /// </summary>
    public IFadeData FadeOutData => new FadeData(0, 0);

    public Guid id { get; set; }
    public byte active { get; set; }
    public string tag { get; set; }
    public string title { get; set; }
    public string description { get; set; }
    public string comment { get; set; }
    public string sounddisk { get; set; }
    public string soundpath { get; set; }
    public string soundfile { get; set; }

    public Guid category { get; set; }
    public Guid? tempo { get; set; }
    public byte[] waveimage { get; set; }
    public int intro { get; set; }
    public int outtro { get; set; }
    public int mix { get; set; }
    public string strmonday { get; set; }
    public string strtuesday { get; set; }
    public string strwednesday { get; set; }
    public string strthursday { get; set; }
    public string strfriday { get; set; }
    public string strsaturday { get; set; }
    public string strsunday { get; set; }
    public string strmonth { get; set; }
    public byte hourseperation { get; set; }
    public byte settings { get; set; }
    public Guid fade { get; set; }
    public int duration { get; set; }
    public int autostart { get; set; }
    public string peakfilename { get; set; }
    public string checksum { get; set; }
    public int sourceid { get; set; }
    public int timesonair { get; set; }
    public DateTime? lasttimeonair { get; set; }
    public string jinglescat_description { get; set; }
    public ICollection<streamsurls> streamsurls { get; set; }
    public string SourceIdentity => string.Empty;

    public TypeAudioItemsEnum TypeAudioItem
    {
        get => default;
        set { }
    }

    /// <summary>
    /// Explicit implementation: callers going through IAudioItem get DateTime.MinValue, while the
    /// public nullable lasttimeonair keeps its own value.
    /// </summary>
    DateTime IAudioItem.lasttimeonair
    {
        get => DateTime.MinValue;
        set { }
    }

    public int cue
    {
        get => 0;
        set { }
    }

    public int? bitrate
    {
        get => null;
        set { }
    }
}
