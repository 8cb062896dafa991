/*
 * Byte-sized kinds of playlist item. Values 0 to 12 each have one primary name plus aliases with
 * the same number, so Logitem and Event both store 10 and compare equal. Values 13 to 18 are
 * separate kinds with no aliases. Because aliases share values, converting a value to its name can
 * return any of its aliases.
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public enum PlaylistItemTypeEnum : byte
    {
        Unkown = 0,
        Track = 1,
        Jingle = 2,
        AudioFile = 3,
        Feed = 4,
        NewsItem = 5,
        Voicetrack = 6,
        CommercialBlock = 7,
        InfoBlock = 8,
        Item = 9,
        Event = 10,
        Repeat = 11,
        Stream = 12,
        // The names the rest of the program uses for the same kinds.
        SingleItem = Track,
        SingleItemFromCollection = Jingle,
        AudioFiles = AudioFile,
        Audiofile = AudioFile,
        Feeds = Feed,
        FeedItem = Feed,
        Newsitem = NewsItem,
        Newsitems = NewsItem,
        NewsBlock = NewsItem,
        VoiceTrack = Voicetrack,
        Commercialblock = CommercialBlock,
        Infobanner = InfoBlock,
        InfoGeneral = InfoBlock,
        Items = Item,
        Logitem = Event,
        /// <summary>
        /// ResetPlayTimes has the same value as Repeat, which is 11.
        /// </summary>
        ResetPlayTimes = Repeat,
        CarmenStreams = Stream,
        StreamItem = Stream,
        AudioItemIdent = 13,
        Funnel = 14,
        HardLinkBreaker = 15,
        InfoTweeKoppen = 16,
        PresentItem = 17,
        ParallelItemInMix = 18
    }
}
