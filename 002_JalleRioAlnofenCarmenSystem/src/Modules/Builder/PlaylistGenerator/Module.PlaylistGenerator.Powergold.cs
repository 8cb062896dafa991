/*
 * Builds hourly playlists in the database from Powergold export files. GetListHoursByFiles reads
 * the .pwg files in a folder and returns one PwgHourItem per local hour, holding that hour's item
 * codes in file order. The caller assigns that list to PwgFiles and calls StartGenerator, which
 * only handles entries whose Handle is true. StartGenerator holds a shared system-status flag
 * while it runs and walks the hours in time order, and for each hour HandlePwgHour turns every
 * code into a playlist item and advances a running start time. Progress and problems go out
 * through BusyTimeEvent and LogMessageEvent, and Cancel sets a flag that is checked between items.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using log4net;
using Alnofen.DataModel;

using System.Data.Entity;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Builder.PlaylistGenerator
{
    public class PlayerlistGeneratorPowergold
    {
        /// <summary>
        /// Only files matching "*.pwg" in the folder are scanned.
        /// </summary>
        private const string POWERGOLD_EXTENSION = "pwg";
        /// <summary>
        /// The file name without its extension must be exactly eight digits in day, month, year
        /// order, and it supplies the date of every hour listed in that file.
        /// </summary>
        private const string POWERGOLD_FILENAME_PARSE_DATETIME = "ddMMyyyy";

        private systemeditions _edition;
        /// <summary>
        /// Start of the hour being built, in UTC, and the key used to look up an existing playlist
        /// for that hour.
        /// </summary>
        private DateTime _currentHourUtc;
        private DateTime _currentTimeUtc; //Tussentijdse starttijden van items
        /// <summary>
        /// Set by Cancel and read after each item in HandlePwgHour.
        /// </summary>
        private bool _cancel;

        public List<PwgHourItem> PwgFiles { get; set; }

        /// <summary>
        /// When false, an hour that already has a playlist is left untouched and nothing is saved
        /// for it.
        /// </summary>
        public bool OverrideAllowed { get; set; }

        public event LogMessageEventHandler LogMessageEvent;
        public event BusyTimeEventHandler BusyTimeEvent;


        /// <summary>
        /// Returns true only when every selected hour was processed without an exception;
        /// ReturnStatus is then Done. The BusyBuildingPlaylist flag is set to "1" for the whole run
        /// and reset to "0" on each exit path after it was set.
        /// </summary>
        public bool StartGenerator(out StatusBuilding ReturnStatus, out string ErrorMessage)
        {
            ErrorMessage = null;
            ReturnStatus = StatusBuilding.Busy;

            // The check against another builder only runs when the kernel setting asks for it;
            // otherwise an existing "1" is simply overwritten.
            if (CarmenKernel.CheckOnAnohterProcessWhenBuilding && CarmenSystem.BusinessEntities.systemstatusBE.GetValue(systemstatusBE.NamesEnum.BusyBuildingPlaylist) == "1")
            {
                ErrorMessage = "Een andere applicatie of proces is momenteel bezig met bouwen van playlisten.";
                ReturnStatus = StatusBuilding.Error;
                return false;
            }
            systemstatusBE.SetValue(systemstatusBE.NamesEnum.BusyBuildingPlaylist, "1");
            using (var dc = new AlnofenEntities())
            {
                try
                {
                    if (systemeditionsBE.GetDefault(dc) == null)
                    {
                        ErrorMessage = "Editie niet gevonden.";
                        ReturnStatus = StatusBuilding.Error;
                        // The flag was already set above, so this early return has to clear it
                        // itself.
                        systemstatusBE.SetValue(systemstatusBE.NamesEnum.BusyBuildingPlaylist, "0");
                        return false;
                    }


                    // Ordering by HourLocal makes hours build chronologically whatever order the
                    // files were read in. A null PwgFiles throws here, inside the try, and ends as
                    // Error.
                    foreach (PwgHourItem pwg in PwgFiles.Where(a=>a.Handle).OrderBy(a=>a.HourLocal))
                    {
                        _currentHourUtc = pwg.HourLocal.ToUniversalTime();
                        // The running item time starts at the top of the hour and HandlePwgHour
                        // moves it forward item by item.
                        _currentTimeUtc = _currentHourUtc.ToUniversalTime();
                        HandlePwgHour(pwg, dc);
                    }
                    ReturnStatus = StatusBuilding.Done;
                }
                catch(Exception ex)
                {
                    // On an exception only the log message carries the cause; ErrorMessage stays
                    // null.
                    LogMessageEvent(this, "Fout: " + ex.Message);
                    ReturnStatus = StatusBuilding.Error;
                }
            }
            // Raised once after the loop on both success and error, so listeners always get a
            // final report with the last hour and time reached.
            BusyTimeEvent(this, _currentHourUtc, _currentTimeUtc, null, -1, 100);
            systemstatusBE.SetValue(systemstatusBE.NamesEnum.BusyBuildingPlaylist, "0");
            return ReturnStatus == StatusBuilding.Done;
        }

        /// <summary>
        /// An existing playlist for the hour is reused and emptied rather than replaced, and
        /// changes are saved only if the hour was not cancelled. Each code's letters choose the
        /// item type and its digits choose the source record; for example "t123" gives char1 "T"
        /// and int1 123, and looks up the digital track whose sourceid is 123.
        /// </summary>
        private void HandlePwgHour(PwgHourItem HourTohandle, AlnofenEntities pDc)
        {
            playlists newPlaylist = pDc.playlists.Where(a => a.datehour == _currentHourUtc).FirstOrDefault();
            if (newPlaylist != null && OverrideAllowed == false)
                return;
            newPlaylist = playlistBE.GetPlaylist(_currentTimeUtc, pDc, true);
            playlistBE.ClearPlaylist(pDc, newPlaylist);
            // Position is a byte, counting 0, 1, 2… for items actually inserted; codes that
            // produce no item do not use up a position.
            byte pos = 0;
            foreach (var item in HourTohandle.ItemCode)
            {
                // IndexOf reports the first occurrence, so a repeated code reports the number of
                // its first appearance.
                BusyTimeEvent(this, _currentHourUtc, _currentTimeUtc, _edition, HourTohandle.ItemCode.IndexOf(item)+1, 0);

                playlistitems newItem = null;
                // Only the first run of letters counts: "TX5" gives "TX", which matches no case
                // and adds nothing.
                string char1 = Regex.Match(item.ToUpper(), @"[A-Z]+").Value;
                int int1;
                // With no digits, or digits too large for an int, the parse fails and int1 stays
                // 0, which makes every numbered case below skip the code without logging.
                int.TryParse(Regex.Match(item, @"\d+").Value, out int1);

                if (char1.Length > 0)
                {
                    switch(char1)
                    {
                        // Tracks, jingles and audio files are matched on sourceid; an unknown id
                        // is logged and the code is skipped.
                        case "T":
                            if(int1 > 0)
                            {
                                digitaltracks DtItem = pDc.digitaltracks.Where(a => a.sourceid == int1).FirstOrDefault();
                                if (DtItem != null)
                                {
                                    newItem = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.SingleItem, DtItem, null, null, PlaylistItemPanicStatus.Undefined, pDc);
                                    playlistBE.InsertPlaylistItem(newPlaylist, null, newItem);
                                }
                                else
                                    LogMessageEvent(this, $"{HourTohandle.HourLocal.ToString("dd-MM-yy, HH")} uur: geen track gevonden voor {item}");
                            }
                            break;
                        case "J":
                            if (int1 > 0)
                            {
                                jingles DtItem = pDc.jingles.Where(a => a.sourceid == int1).FirstOrDefault();
                                if (DtItem != null)
                                {
                                    newItem = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.SingleItemFromCollection, DtItem, null, null, PlaylistItemPanicStatus.Undefined, pDc);
                                    playlistBE.InsertPlaylistItem(newPlaylist, null, newItem);
                                }
                                else
                                    LogMessageEvent(this, $"{HourTohandle.HourLocal.ToString("dd-MM-yy, HH")} uur: geen jingle gevonden voor {item}");
                            }
                            break;
                        case "A":
                            if (int1 > 0)
                            {
                                audiofiles DtItem = pDc.audiofiles.Where(a => a.sourceid == int1).FirstOrDefault();
                                if (DtItem != null)
                                {
                                    newItem = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.Audiofile, DtItem, null, null, PlaylistItemPanicStatus.Undefined, pDc);
                                    playlistBE.InsertPlaylistItem(newPlaylist, null, newItem);
                                }
                                else
                                    LogMessageEvent(this, $"{HourTohandle.HourLocal.ToString("dd-MM-yy, HH")} uur: geen audiobestand gevonden voor {item}");
                            }
                            break;
                        // Commercial blocks, info blocks and news blocks accept only numbers 1 to
                        // 10; a larger number is logged as invalid.
                        case "C":
                            if (int1 > 0 && int1 <= 10)
                            {
                                cplancommercialblock dbItem = pDc.cplancommercialblock.Where(a => a.number == int1).FirstOrDefault();
                                newItem = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.CommercialBlock, null, dbItem, null, PlaylistItemPanicStatus.Undefined, pDc);
                                playlistBE.InsertPlaylistItem(newPlaylist, null, newItem);
                            }
                            else if (int1 > 0)
                                LogMessageEvent(this, $"{HourTohandle.HourLocal.ToString("dd-MM-yy, HH")} uur: commercialblok {item} is ongeldig.");

                            break;
                        case "I":
                            if (int1 > 0 && int1 <= 10)
                            {
                                infoplanblocks dbItem = pDc.infoplanblocks.Where(a => a.number == int1).FirstOrDefault();
                                newItem = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.InfoBlock, null, null, dbItem, PlaylistItemPanicStatus.Undefined, pDc);
                                playlistBE.InsertPlaylistItem(newPlaylist, null, newItem);
                            }
                            else if (int1 > 0)
                                LogMessageEvent(this, $"{HourTohandle.HourLocal.ToString("dd-MM-yy, HH")} uur: infoblock {item} is ongeldig.");

                            break;
                        case "N":
                            if (int1 > 0 && int1 <= 10)
                            {
                                NewsitemTypeEnum newsitemType = NewsitemTypeEnum.Undefined;
                                // News numbers map in order to news types: 1 news, 2 weather, 3
                                // traffic, 4 film, 5 sport, and 6 to 10 the extra types.
                                switch(int1)
                                {
                                    case 1: newsitemType = NewsitemTypeEnum.Nieuws; break;
                                    case 2: newsitemType = NewsitemTypeEnum.Weersverwachting; break;
                                    case 3: newsitemType = NewsitemTypeEnum.Verkeersupdate; break;
                                    case 4: newsitemType = NewsitemTypeEnum.Filmpje; break;
                                    case 5: newsitemType = NewsitemTypeEnum.Sport; break;
                                    case 6: newsitemType = NewsitemTypeEnum.Extra003; break;
                                    case 7: newsitemType = NewsitemTypeEnum.Extra004; break;
                                    case 8: newsitemType = NewsitemTypeEnum.Extra005; break;
                                    case 9: newsitemType = NewsitemTypeEnum.Extra006; break;
                                    case 10: newsitemType = NewsitemTypeEnum.Extra007; break;
                                }
                                short itemnr = (short)newsitemType;
                                // The news item is found by the numeric value of the chosen type.
                                newsitems nItem = pDc.newsitems.Where(a => a.typeitem == itemnr).FirstOrDefault();
                                newItem = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.NewsBlock, nItem, null, null, PlaylistItemPanicStatus.Undefined, pDc);
                                playlistBE.InsertPlaylistItem(newPlaylist, null, newItem);
                            }
                            else if (int1 > 0)
                                LogMessageEvent(this, $"{HourTohandle.HourLocal.ToString("dd-MM-yy, HH")} uur: nieuwsblok {item} is ongeldig.");

                            break;

                        // V needs no number and is inserted whatever digits follow it.
                        case "V":
                            newItem = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.HardLinkBreaker, null, null, null, PlaylistItemPanicStatus.Undefined, pDc);
                            playlistBE.InsertPlaylistItem(newPlaylist, null, newItem);
                            break;
                    }

                }

                if(newItem != null)
                {
                    newItem.position = pos++;
                    newItem.formatslists = null;
                    // Only single audio items move the running time forward, by their play-to-mix
                    // duration; blocks and events add nothing, so an item after a commercial block
                    // starts at the same time as the block.
                    if (!newItem.IsBlockOfPlaylistItems && !newItem.IsEvent)
                        _currentTimeUtc += AudioItemBE.GetDurationOfPlayToMix(PlaylistItemBE.GetAudioItemOfPlaylistItem(newItem, newPlaylist.datehour, false));
                }


                // Cancelling stops the hour part-way through; the cleared and partly refilled
                // playlist is then not saved.
                if (_cancel)
                    break;
            }
            if(!_cancel)
            {
                // A playlist that was empty and now has items is promoted to concept; any other
                // status is kept.
                if (newPlaylist.status == (byte)PlaylistStatus.EMPTY && newPlaylist.playlistitems.Count > 0)
                    newPlaylist.status = (byte)PlaylistStatus.CONCEPT;
                pDc.SaveChanges();
            }
        }

        /// <summary>
        /// Returns null with Error set when the folder is missing or any file name is not a valid
        /// date, discarding the hours already read from other files. Each useful line has the form
        /// hour, code; for example a line "7",T1234 adds "T1234" to 07:00 on the file's date.
        /// </summary>
        public static List<PwgHourItem> GetListHoursByFiles(string Folder, out string Error)
        {
            Error = null;
            if (!Directory.Exists(Folder))
            {
                Error = "Map niet gevonden of bereikbaar.";
                return null;
            }
            var ret = new List<PwgHourItem>();

            var dirfile = new DirectoryInfo(Folder);
            foreach (FileInfo fileTemp in dirfile.GetFiles("*." + POWERGOLD_EXTENSION))
            {
                DateTime dtFile;
                try
                {
                    dtFile = DateTime.ParseExact(Path.GetFileNameWithoutExtension(fileTemp.Name), POWERGOLD_FILENAME_PARSE_DATETIME, System.Threading.Thread.CurrentThread.CurrentCulture);
                }
                catch
                {
                    Error = "Bestandsnaam '" + fileTemp.Name + "' heeft een ongeldig datumnotatie.";
                    return null;
                }

                using (var strmRdr = new StreamReader(fileTemp.FullName))
                {
                    while (!strmRdr.EndOfStream)
                    {
                        string bestand = strmRdr.ReadLine();
                        // Empty lines, lines with fewer than two comma-separated fields, lines
                        // whose first field is not a number once quotes are removed, and lines
                        // with a blank code are skipped without an error.
                        if (bestand.Length == 0)
                            continue;
                        
                        string[] lijst = bestand.Split(',');
                        if (lijst.Length < 2)
                            continue;

                        int hourOfFile;
                        if (!int.TryParse(lijst[0].Replace("\"", ""), out hourOfFile))
                            continue;

                        // The hour is local time with no kind set, which StartGenerator later
                        // converts to UTC.
                        DateTime dthour = new DateTime(dtFile.Year, dtFile.Month, dtFile.Day, hourOfFile, 0, 0);

                        var item = lijst[1].Trim();
                        if (string.IsNullOrEmpty(item))
                            continue;

                        // Hours are shared across all files, so two files with the same date add
                        // their codes to the same entry in read order.
                        if (!ret.Any(a => a.HourLocal == dthour))
                        {
                            // New hours are marked for handling by default.
                            var newItem = new PwgHourItem() { File = fileTemp, HourLocal = dthour, Handle = true, ItemCode = new List<string>() };
                            ret.Add(newItem);
                        }
                        ret.First(a => a.HourLocal == dthour).ItemCode.Add(item);
                    }

                    strmRdr.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// Only sets the flag; the hour being built stops at its next item boundary.
        /// </summary>
        public void Cancel()
        {
            _cancel = true;
        }

        /// <summary>
        /// One hour of the schedule: its source file, local start, ordered item codes, and whether
        /// StartGenerator should build it.
        /// </summary>
        public class PwgHourItem
        {
            public FileInfo File { get; set; }
            public DateTime HourLocal { get; set; }
            public List<string> ItemCode { get; set; }
            public bool Handle { get; set; }
        }
    }
}
