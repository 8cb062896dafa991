/*
 * Kinds of audio item. Tracks is 0 and the next fourteen members count up implicitly to Stream at
 * 14, so inserting or reordering among them shifts every later number. For example, Voicetrack is
 * 10 and Logcom is 13. The aliases reuse those numbers, and Intro through ItemSpotListItem take
 * explicit values 15 to 19.
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public enum TypeAudioItemsEnum
    {
        Tracks = 0,
        Jingles,
        Tijdsein,
        Audiofile,
        NewsItem,
        Feed,
        CplanPingle,
        CplanAudiofile,
        IplanAudiofile,
        IplanPingle,
        Voicetrack,
        ItemSpot,
        Item,
        Logcom,
        Stream,
        // The names the rest of the program uses for the same kinds.
        Track = Tracks,
        DigitalTrack = Tracks,
        Digitaltrack = Tracks,
        DigitalAudio = Tracks,
        Music = Tracks,
        scriptmusic = Tracks,
        digitaltracks = Tracks,
        Jingle = Jingles,
        JingleAudioItem = Jingles,
        jingle = Jingles,
        jingles = Jingles,
        Flitser = Tijdsein,
        tijdsein_audioitem = Tijdsein,
        AudioFile = Audiofile,
        audiofile = Audiofile,
        audiofiles = Audiofile,
        Newsitem = NewsItem,
        InternNews = NewsItem,
        newsitem = NewsItem,
        newsitems = NewsItem,
        Input = Feed,
        feed = Feed,
        feeds = Feed,
        CPlanPingle = CplanPingle,
        cplanpingles = CplanPingle,
        CPlanAudiofile = CplanAudiofile,
        cplanspots = CplanAudiofile,
        InfoplanSpot = IplanAudiofile,
        infoplanspots = IplanAudiofile,
        InfoplanPingle = IplanPingle,
        infoplanpingles = IplanPingle,
        opname = Voicetrack,
        voicetracks = Voicetrack,
        items = Item,
        /// <summary>
        /// This enum member has value 13, the same as Logcom, which the LogcomAudioFile class
        /// reports from its TypeAudioItem.
        /// </summary>
        LogcomAudioFile = Logcom,
        carmenstream = Stream,
        Intro = 15,
        RubriekItem = 16,
        jingleslist = 17,
        infoitems = 18,
        // An itemspots row (one file of an item); the loaders read ItemSpot as an items row.
        ItemSpotListItem = 19
    }
}
