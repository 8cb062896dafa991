/*
 * Decides whether a news item may play and provides its timing data. An item may play when the
 * character for the current hour in that weekday's schedule string is '1', and when its audio file
 * is not older than hoursofage. News item type codes are translated from string ids, and one
 * record per NewsitemTypeEnum value is created when missing. GetAudioItem and GetTimes both read
 * the duration from the audio file, and other code reaches them through the playlist and tijdsein
 * layers.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JetBrains.Annotations;
using log4net;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class newsitemBE
    {
        /// <summary>
        /// One logger is shared by all methods of this class; it records news items that are
        /// skipped or whose file is missing.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        [Pure]
        public static bool AllowPlayingInHour([NotNull] newsitems pNewsitem, DateTime pHourLocal)
        {
            // The schedule property is found by reflection from the weekday name, and the
            // character at the hour index is tested. For example, Tuesday at 14:20 checks
            // strtuesday[14]. The string therefore needs at least 24 characters.
            var hourprop = $"str{pHourLocal.DayOfWeek.ToString().ToLower()}";
            var allowedhours =
                pNewsitem.GetType().GetProperty(hourprop).GetValue(pNewsitem, null).ToString();

            var mayplay = allowedhours[pHourLocal.Hour] == '1';
            return mayplay;
        }

        /// <summary>
        /// A hoursofage of 0 switches the check off. A missing file is only logged, and the item is
        /// still allowed.
        /// </summary>
        public static bool AllowPlayingOfAge(newsitems pNewsitem)
        {
            // Controleer leeftijd van het audiobestand. (sttNews.HoursOfAge)
            if (pNewsitem.hoursofage != 0)
            {
                var audiofile = new FileInfo(AudioItemBE.GetFullAudioFile(pNewsitem));
                if (audiofile.Exists)
                {
                    // The later of the creation time and the last write time counts as the file's
                    // age origin. The hours are truncated to a whole number: with hoursofage 6, a
                    // file written 6.5 h ago gives 6, and the item is rejected.
                    var fileagefrom = audiofile.CreationTimeUtc > audiofile.LastWriteTimeUtc
                        ? audiofile.CreationTimeUtc
                        : audiofile.LastWriteTimeUtc;
                    var agehours = (int)(TimeControl.CurrentTimeUtc - fileagefrom).TotalHours;
                    // The hoursofage > 0 test means a negative setting never rejects an item.
                    if (pNewsitem.hoursofage > 0 && agehours >= pNewsitem.hoursofage)
                    {
                        log.Info($"Nieuwsitem niet geselecteerd. Audiobestand {audiofile.FullName} is {agehours} uren oud.");
                        return false;
                    }
                }
                else
                {
                    log.Info($"Nieuwsitem niet gevonden. Audiobestand {audiofile.FullName} ");
                }
            }
            return true;

        }


        /// <summary>
        /// Calculates and returns all playable times if this instance of audioitem 
        /// displayed in a playlist
        /// </summary>
        /// <param name="pTSNewsItem"></param>
        /// <param name="pStartTime"></param>
        /// <param name="pMixTime"></param>
        /// <param name="pEoP"></param>
        /// <param name="pDuration"></param>
        public static void GetTimes(newsitems pTSNewsItem, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
        {
            // The duration is read again from the file on every call. Unlike jingles, end of play
            // is the plain duration, and the mix time is the duration plus the mix offset; for
            // example, 60000 ms plus a mix of -500 gives 59500 ms.
            pStartTime = TimeSpan.Zero;
            pMixTime = TimeSpan.Zero;
            pEoP = TimeSpan.Zero;
            pDuration = TimeSpan.Zero;

            AudioItemBE.ReadDurationFromAudiofile(pTSNewsItem, false);
            pDuration = TimeSpan.FromMilliseconds(pTSNewsItem.duration);
            // Only a negative duration stops the method here. A zero duration still sets the start
            // and mix times.
            if (pDuration < TimeSpan.Zero)
                return;

            pStartTime = TimeSpan.FromMilliseconds(pTSNewsItem.autostart);
            pMixTime = pDuration.Add(TimeSpan.FromMilliseconds(pTSNewsItem.mix));
            pEoP = pDuration;

        }
        /// <summary>
        /// Returns wheter a new item is empty. That means that there is no 
        /// sound file instance yet.
        /// </summary>
        /// <param name="pNewsItem"></param>
        /// <returns></returns>
        public static bool IsEmpty(newsitems pNewsItem)
        {
            return string.IsNullOrEmpty(pNewsItem.soundfile);
        }

        /// <summary>
        /// Only "0" to "4" and "11" to "15" are mapped. Any other id, including "5", returns
        /// NewsitemTypeEnum.invalid.
        /// </summary>
        public static NewsitemTypeEnum GetTypeOfId(string pId)
        {
            var rslt = NewsitemTypeEnum.invalid;
            switch (pId)
            {
                case "0":
                    rslt = NewsitemTypeEnum.Begin_uitzending; break;
                case "1":
                    rslt = NewsitemTypeEnum.Einde_uitzending; break;
                case "2":
                    rslt = NewsitemTypeEnum.Berichtindroppost; break;
                case "3":
                    rslt = NewsitemTypeEnum.Weer; break;
                case "4":
                    rslt = NewsitemTypeEnum.Verkeer; break;
                case "11":
                    rslt = NewsitemTypeEnum.Artkop; break;
                case "12":
                    rslt = NewsitemTypeEnum.Sportkop; break;
                case "13":
                    rslt = NewsitemTypeEnum.BinnenlandKop; break;
                case "14":
                    rslt = NewsitemTypeEnum.BuitenlandKop; break;
                case "15":
                    rslt = NewsitemTypeEnum.EconomieKop; break;
            }
            return rslt;
        }
        /// <summary>
        /// The playlist items are copied with ToList because playlistBE removes them from this
        /// collection while the loop runs.
        /// </summary>
        public static void RemoveRelations(AlnofenEntities pDc, newsitems pItem)
        {
            foreach (var pli in pItem.playlistitems.ToList())
            {
                playlistBE.RemovePlaylistItem(pDc, pli);
            }
        }

        /// <summary>
        /// Runs through every NewsitemTypeEnum value, invalid included. A record is added only when
        /// no newsitems row already has that typeitem.
        /// </summary>
        public static void EnsureAllNewsItemsAreCreated(AlnofenEntities pDc)
        {
            var nieuwstyperecords = Enum.GetValues(typeof(NewsitemTypeEnum));
            foreach (NewsitemTypeEnum t in nieuwstyperecords)
            {
                short typenr = (short)t;

                // The lookup runs against the database, and new rows are added without saving, so
                // the check depends on each enum value being distinct.
                var nieuwstyperecord = pDc.newsitems.Where(a => a.typeitem == typenr).FirstOrDefault();
                if (nieuwstyperecord == null)
                {

                    nieuwstyperecord = new newsitems
                    {
                        id = Guid.NewGuid(),
                        typeitem = typenr,
                        title = Enum.GetName(typeof(NewsitemTypeEnum), t),
                        strfriday = new String('1', 24),
                        strmonday = new String('1', 24),
                        strsaturday = new String('1', 24),
                        strsunday = new String('1', 24),
                        strthursday = new String('1', 24),
                        strtuesday = new String('1', 24),
                        strwednesday = new String('1', 24)

                    };
                    // The sound file name is the enum name plus .mp3; for example, Weer gives
                    // "Weer.mp3". All additions are saved in a single SaveChanges after the loop.
                    nieuwstyperecord.soundfile = $"{nieuwstyperecord.title}.mp3";
                    pDc.newsitems.Add(nieuwstyperecord);

                }


            }
            pDc.SaveChanges();
        }

        /// <summary>
        /// Unlike the jingle version, the duration is cleared before it is read. The first call on
        /// each instance therefore always measures the file again, or leaves the duration at 0 if
        /// the file is missing.
        /// </summary>
        [NotNull]
        public static IAudioItem GetAudioItem([NotNull]newsitems pItem)
        {
            if (pItem.AsAudioItemReady)
                return pItem;

             pItem.duration = 0;

            if (File.Exists(AudioItemBE.GetFullAudioFile(pItem)))
                AudioItemBE.ReadDurationFromAudiofile(pItem, false);

            pItem.AsAudioItemReady = true;
            return pItem;
        }
    }
}
