/*
 * Builds hourly playlists for every system edition over a local time range. StartGenerator checks
 * the range and sets a shared busy flag. It then clears or skips hours that already have
 * playlists, loads a cache, and walks the range hour by hour in UTC, calling CreatePlaylist for
 * each edition. CreatePlaylist picks the scheduled format for the local weekday and hour and turns
 * its active entries into playlist items, drawing tracks and jingles from the cache so artists do
 * not repeat within the hour. Errors and cancellation travel through _errorMessage and _status,
 * which both loops check; StartTimeLocal and EndTimeLocal must be set before StartGenerator runs.
 */
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Caching;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.DateTimeType;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Data.Entity;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Builder.PlaylistGenerator
{
    /// <summary>
    /// One run is started by StartGenerator after the properties are set; progress, hour completion
    /// and warnings are reported only through the events below, and Dispose detaches the cache
    /// handler.
    /// </summary>
    public class PlayerlistGenerator : IDisposable
    {
        /// <summary>
        /// Receives only Warning and Error messages, because LogMessage drops Information.
        /// </summary>
        public event LogMessageEventHandler LogMessageEvent;
        /// <summary>
        /// Raised with the UTC hour, a time cursor, the edition, an index and the overall
        /// percentage; the index is 0 before an edition's hour, -1 after it, and the 1-based format
        /// entry number while items are being added.
        /// </summary>
        public event BusyTimeEventHandler BusyTimeEvent;
        /// <summary>
        /// Raised with the UTC hour when CreatePlaylist finishes an hour, on error as well, but not
        /// when the run was cancelled.
        /// </summary>
        public event EndTimeEventHandler EndTimeEvent;

        /// <summary>
        /// Codes compared with formatslists.item_type to decide which kind of playlist item a
        /// format entry produces; Ident and Customvalue both produce an ident item.
        /// </summary>
        private const byte ItemTypeSyntax = 1;
        private const byte ItemTypeFeed = 2;
        private const byte ItemTypeNewsitem = 3;
        private const byte ItemTypeCommercialblockPlaceholder = 4;
        private const byte ItemTypeResetPlayTimes = 5;
        private const byte ItemTypeInfobanner = 6;
        private const byte ItemTypeCustomvalue = 7;
        private const byte ItemTypeItem = 8;
        private const byte ItemTypeIdent = 9;
        private const byte ItemTypeFormatdata = 10;
        private const byte ItemTypeStream = 11;

        /// <summary>
        /// Empty while a run succeeds; any non-empty value makes StartGenerator stop after the
        /// current CreatePlaylist call.
        /// </summary>
        string _errorMessage = string.Empty;
        /// <summary>
        /// MinValue means "not set" and is rejected by StartGenerator; the setters store values
        /// already passed through ConvertToHour.
        /// </summary>
        DateTime _startTimeLocal = DateTime.MinValue;
        DateTime _endTimeLocal = DateTime.MinValue;
        /// <summary>
        /// Read by CheckOrRemovePreviousPlaylists to choose between clearing an existing playlist
        /// and skipping its hour.
        /// </summary>
        bool _overrideAllowed = true;
        bool _dontRepeatItems = true;

        /// <summary>
        /// Busy while building; Cancel can change it, and both the hour loop and the format loop
        /// stop as soon as it is no longer Busy.
        /// </summary>
        StatusBuilding _status;
        /// <summary>
        /// Overall progress from 0 to 100, recomputed after each edition/hour pair and passed along
        /// in every BusyTimeEvent.
        /// </summary>
        int _percentage;

        /// <summary>
        /// UTC hours that already had a playlist and must not be rebuilt because overriding is off;
        /// cleared at the start of every run.
        /// </summary>
        List<DateTime> _skiphours = new List<DateTime>();

        /// <summary>
        /// Recreated for every run and loaded for the start hour; it supplies random tracks and
        /// jingles and records play times and artist use as items are chosen.
        /// </summary>
        CacheObjects _cacheObjects;

        public void StartGenerator()
        {
            // The date checks run before the busy flag is set, so a rejected call leaves the
            // shared flag untouched.
            if (_startTimeLocal == DateTime.MinValue)
            {
                _errorMessage = "Geen start datum opgegeven.";
                _status = StatusBuilding.Error;
                return;
            }

            if (_endTimeLocal == DateTime.MinValue)
            {
                _errorMessage = "Geen eind datum opgegeven.";
                _status = StatusBuilding.Error;
                return;
            }

            if (_startTimeLocal > _endTimeLocal)
            {
                _errorMessage = "Start datum/uur ligt later dan eind datum.";
                _status = StatusBuilding.Error;
                return;
            }

            // Compares with today at the start's own hour, so only the date matters: a start at
            // 03:00 today is accepted at 10:00 (both sides are 03:00 today), while any hour
            // yesterday is rejected.
            if (_startTimeLocal < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, _startTimeLocal.Hour, 0, 0))
            {
                _errorMessage = "Start datum/uur kan niet eerder zijn dan vandaag.";
                _status = StatusBuilding.Error;
                return;
            }

            // Refuses to start while another process has the shared flag at "1", but only when the
            // kernel setting asks for this check.
            if (CarmenKernel.CheckOnAnohterProcessWhenBuilding && systemstatusBE.GetValue(systemstatusBE.NamesEnum.BusyBuildingPlaylist) == "1")
            {
                _errorMessage = "Een andere applicatie of proces is momenteel bezig met bouwen van playlisten.";
                _status = StatusBuilding.Error;
                return;
            }

            // The busy flag is shared with other processes, so every exit below, an exception
            // included, resets it to "0" in the finally block.
            systemstatusBE.SetValue(systemstatusBE.NamesEnum.BusyBuildingPlaylist, "1");
            try
            {

            // Resetting the message matters because a non-empty _errorMessage is how
            // CreatePlaylist reports failure to the loop below.
            _errorMessage = string.Empty;
            _status = StatusBuilding.Busy;

            _skiphours.Clear();

            //verwijder eventuele playlists
            using (AlnofenEntities dc = new AlnofenEntities())
            {
                // Must run before the hour loop, because it fills _skiphours and clears the items
                // of playlists that will be rebuilt.
                CheckOrRemovePreviousPlaylists(dc, _startTimeLocal, _endTimeLocal);
            }

            // Detaches the previous run's cache handler so the old cache no longer raises progress
            // through this generator.
            if (_cacheObjects != null)
            {
                _cacheObjects.BuilderBusyPreparePlaylistGeneratorEvent -= _cacheObjects_BuilderBusyPreparePlaylistGeneratorEvent;
            }

            _cacheObjects = new CacheObjects();
            _cacheObjects.BuilderBusyPreparePlaylistGeneratorEvent += _cacheObjects_BuilderBusyPreparePlaylistGeneratorEvent;
            _cacheObjects.LoadData(_startTimeLocal.ToUniversalTime());

            using (AlnofenEntities dc = new AlnofenEntities())
            {
                List<systemeditions> editions = dc.systemeditions.ToList();

                //maak de playlists aan
                DateTime loopUtc = _startTimeLocal.ToUniversalTime();

                //controleer het percentage
                _percentage = 0;
                // Used only as the denominator of the percentage; the truncated hour difference is
                // incremented so the start and end hours both count.
                int numberOfHours = (int)_endTimeLocal.Subtract(loopUtc).TotalHours + 1;
                int itemsExecuted = 0;
                int itemsCreated = numberOfHours * editions.Count;

                //loop door de uren
                while (loopUtc.ToLocalTime() <= _endTimeLocal)
                {
                    //loop door de edities
                    foreach (var edition in editions)
                    {
                        BusyTimeEvent(this, loopUtc, loopUtc, edition, 0, _percentage);

                        {
                            // A skipped hour is skipped for all editions, since _skiphours holds
                            // only the UTC hour.
                            if (!_skiphours.Contains(loopUtc))
                            {
                                CreatePlaylist(dc, loopUtc, edition.id);
                                // Any error set inside CreatePlaylist ends the whole run here; the
                                // finally block still clears the busy flag.
                                if (!string.IsNullOrEmpty(_errorMessage))
                                {
                                    _status = StatusBuilding.Error;
                                    return;
                                }
                            }
                        }


                        itemsExecuted++;
                        // Example: with 3 hours and 2 editions, itemsCreated is 6, so after the
                        // fourth pair the percentage is (4/6)*100 truncated to 66.
                        _percentage = (int)(((float)itemsExecuted / (float)itemsCreated) * 100f);
                        BusyTimeEvent(this, loopUtc, loopUtc, edition, -1, _percentage);
                    }

                    // Checked after all editions of an hour, so a Cancel stops the run before the
                    // next hour begins.
                    if (_status != StatusBuilding.Busy)
                    {
                        break;
                    }

                    loopUtc = loopUtc.AddHours(1);
                }

                // Final progress report with a null edition; it is sent even when the loop broke
                // early.
                BusyTimeEvent(this, loopUtc, loopUtc, null, -1, 100);

                // Only a run that is still Busy becomes Done, so CancelledByUser and Error are
                // kept as the final status.
                if (_status == StatusBuilding.Busy)
                {
                    _status = StatusBuilding.Done;
                }
            }

            }
            finally
            {
                systemstatusBE.SetValue(systemstatusBE.NamesEnum.BusyBuildingPlaylist, "0");
            }
        }

        /// <summary>
        /// Forwards cache-loading progress as a BusyTimeEvent with MinValue times, a null edition
        /// and index -1.
        /// </summary>
        private void _cacheObjects_BuilderBusyPreparePlaylistGeneratorEvent(object sender, int Percentage)
        {
            BusyTimeEvent(this, DateTime.MinValue, DateTime.MinValue, null, -1, Percentage);
        }

        /// <summary>
        /// Walks the range hour by hour in local time, converts each hour to UTC and looks for
        /// playlists at that hour that already hold items; empty playlists are ignored.
        /// </summary>
        private void CheckOrRemovePreviousPlaylists(AlnofenEntities pDc, DateTime pStartTimeLocal, DateTime pStopTimeLocal)
        {
            //controleer eerst of er overlap is in de playlists. zoja dan wordt deze playlist overschreven.
            for (DateTime hourLocal = DateTimeFunctions.ConvertToHour(pStartTimeLocal); hourLocal <= pStopTimeLocal; hourLocal = hourLocal.AddHours(1))
            {
                DateTime hourUtc = hourLocal.ToUniversalTime();
                // Matches on the hour alone, so playlists of any edition at that hour are found
                // together.
                List<playlists> pb = (from a in pDc.playlists where a.datehour == hourUtc && a.playlistitems.Count > 0 select a).ToList();
                if (pb.Count > 0)
                {
                    if (OverrideAllowed)
                    {
                        // The items are cleared and saved at once, but the playlist rows
                        // themselves remain for CreatePlaylist to reuse.
                        LogMessage(string.Format("({0}) Voor dit uur is reeds een playlist beschikbaar. Deze wordt overschreven.", hourLocal), TraceEventType.Warning);

                        // Clear items, keep playlist
                        foreach (playlists P in pb)
                        {
                            playlistBE.ClearPlaylist(pDc, P);
                        }

                        // Save
                        pDc.SaveChanges();
                    }
                    else if (!OverrideAllowed)
                    {
                        LogMessage(string.Format("({0}) Voor dit uur is reeds een playlist beschikbaar. Deze wordt NIET overschreven.", hourLocal), TraceEventType.Warning);
                        // Stored in UTC so StartGenerator can compare it directly with its UTC
                        // loop value.
                        _skiphours.Add(hourUtc);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the playlist for one edition and one UTC hour; failures are reported through
        /// _errorMessage and _status, and changes are saved only if the run is still Busy
        /// afterwards.
        /// </summary>
        private void CreatePlaylist(AlnofenEntities pCarmenDataContext, DateTime pSelectedHourUtc, Guid pEditionGuid)
        {
            // 1-based count of format entries visited, reported in BusyTimeEvent.
            int formatsIndex = 0;
            // This counter is used to make sure the items are in order in the playlist
            byte itemPosition = 0;

            // Each missing link below (edition, week schema, hour schedule) sets _errorMessage and
            // returns before anything is changed.
            systemeditions edition = (from x in pCarmenDataContext.systemeditions where x.id.Equals(pEditionGuid) select x).FirstOrDefault();
            if (edition == null)
            {
                _errorMessage = "Editie niet gevonden.";
                return;
            }

            if (edition.weekschemas == null)
            {
                _errorMessage = "Editie heeft geen weekprogrammering.";
                return;
            }

            // The schedule row is chosen by local hour, so a UTC hour is built from the row for
            // the clock hour listeners see.
            var scheduling = edition.weekschemas.programmering.Where(x => x.hour == pSelectedHourUtc.ToLocalTime().Hour).FirstOrDefault();
            if (scheduling == null)
            {
                _errorMessage = "Geen weekprogrammering gevonden.";
                return;
            }

            string formatName = null;
            // The schedule holds one format per weekday in separate properties: Sunday uses
            // formats, Monday formats1, and so on up to Saturday with formats6.
            switch (pSelectedHourUtc.ToLocalTime().DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    formatName = nameof(scheduling.formats);
                    break;
                case DayOfWeek.Monday:
                    formatName = nameof(scheduling.formats1);
                    break;
                case DayOfWeek.Tuesday:
                    formatName = nameof(scheduling.formats2);
                    break;
                case DayOfWeek.Wednesday:
                    formatName = nameof(scheduling.formats3);
                    break;
                case DayOfWeek.Thursday:
                    formatName = nameof(scheduling.formats4);
                    break;
                case DayOfWeek.Friday:
                    formatName = nameof(scheduling.formats5);
                    break;
                case DayOfWeek.Saturday:
                    formatName = nameof(scheduling.formats6);
                    break;
            }

            // Reads the property named above through reflection on programmering, so renaming
            // those properties would break this lookup.
            formats f = TypeDescriptor.GetProperties(typeof(programmering)).Find(formatName, false).GetValue(scheduling) as formats;

            // The playlist is emptied and given the chosen format before items are added, so a
            // rebuild starts from no items.
            playlists pl = playlistBE.GetPlaylist(pSelectedHourUtc, pCarmenDataContext, true, f);
            playlistBE.ClearPlaylist(pCarmenDataContext, pl);
            pl.formats = f;

            // Format cusseur
            DateTime formatTime = pSelectedHourUtc;

            // Keep track of played artists this hour
            // This list is used to prevent repeating the same artists during the hour
            List<Guid> selectedArtist = new List<Guid>();

            // Only entries with active equal to 1 are used, in ascending position order, which
            // sets the playlist order.
            foreach (formatslists currentfm in f.formatslists.Where(a => a.active == 1).OrderBy(a => a.position))
            {
                formatsIndex++;
                BusyTimeEvent(this, pSelectedHourUtc, formatTime, edition, formatsIndex, _percentage);

                // Remains null when an entry yields nothing, for example a news item not allowed
                // this hour or a commercial block with no slot, and then no position is used.
                playlistitems item = null;

                //als het een syntax item is, geef dan de naam van de syntax terug
                if (currentfm.item_type == ItemTypeSyntax)
                {
                    PlaylistItemPanicStatus ps = PlaylistItemPanicStatus.None;

                    // Stays 0 for a syntax category other than Jingle or Track; only Track takes
                    // the track paths below.
                    PlaylistItemTypeEnum ity = 0;
                    switch ((SyntaxenCategorieItemEnum)currentfm.syntaxen.category)
                    {
                        case SyntaxenCategorieItemEnum.Jingle:
                            ity = PlaylistItemTypeEnum.Jingle;
                            break;
                        case SyntaxenCategorieItemEnum.Track:
                            ity = PlaylistItemTypeEnum.Track;
                            break;
                    }

                    Guid audioitem = Guid.Empty;

                    if (ity == PlaylistItemTypeEnum.Track)
                    {
                        // Picks a track of the syntax's track type for this hour, using the
                        // configured artist interval, the entry position and the artists already
                        // used.
                        audioitem = _cacheObjects.RandomTrackForAutomaat(currentfm.syntaxen.digitaltracktypes.id, currentfm.syntaxen,
                            BuilderConfiguration.Default.BuilderSection.ArtistInterval, currentfm.position, pSelectedHourUtc, selectedArtist);
                    }
                    else
                    {
                        audioitem = _cacheObjects.RandomJingleForAutomaat(currentfm.syntaxen, pSelectedHourUtc);
                    }

                    // Guid.Empty means nothing matched the syntax; the panic pool for the playlist
                    // hour is tried next, and the item is flagged as coming from it.
                    if (audioitem == Guid.Empty)
                    {
                        StringBuilder sbMessage = new StringBuilder();
                        sbMessage.AppendFormat("(uur, {0}, format: {1}, syntax: {2}). Er kunnen geen items worden geselecteerd. Een paniek item wordt geselecteerd.", pSelectedHourUtc.ToLocalTime().ToString("dd-MM-yyyy, HH:mm"), currentfm, currentfm.syntaxen);

                        LogMessage(sbMessage.ToString(), TraceEventType.Warning);

                        if (ity == PlaylistItemTypeEnum.Track)
                        {
                            audioitem = _cacheObjects.RandomTrackForPanic(pl.datehour);
                        }
                        else
                        {
                            audioitem = _cacheObjects.RandomJingleForPanic(pl.datehour);
                        }
                        ps = PlaylistItemPanicStatus.ItemFromPanicCategory;
                    }

                    // If the panic pool is also empty the hour fails: the loop is left, nothing is
                    // saved because the status is no longer Busy, and StartGenerator stops on the
                    // message.
                    if (audioitem == Guid.Empty)
                    {
                        _errorMessage = string.Format("Geen playlist item gekregen uit paniek categorie.");
                        LogMessage(_errorMessage, TraceEventType.Error);

                        _status = StatusBuilding.Error;
                        break;
                    }

                    if (audioitem != Guid.Empty)
                    {
                        IAudioItem da = null;
                        switch (ity)
                        {
                            case PlaylistItemTypeEnum.Track:
                                // The chosen id is resolved from the track or jingle table to
                                // match the item type.
                                da = pCarmenDataContext.digitaltracks.Where(a => a.id == audioitem).FirstOrDefault();
                                break;
                            case PlaylistItemTypeEnum.Jingle:
                                da = pCarmenDataContext.jingles.Where(a => a.id == audioitem).FirstOrDefault();
                                break;
                        }

                        // The third and fourth arguments are the commercial block and the info
                        // block, so audio items pass null for both.
                        item = PlaylistItemBE.CreatePlaylistItem(ity, da, null, null, ps, pCarmenDataContext);
                        playlistBE.InsertPlaylistItem(pl, null, item);

                        // Keep track of played artists this hour
                        if (ity == PlaylistItemTypeEnum.Track)
                        {
                            // Add playtime track
                            _cacheObjects.ChangePlayTimeTrack(audioitem, pl.datehour);

                            // The cast holds because only the Track case loads da from
                            // digitaltracks.
                            digitaltracks track = (digitaltracks)da;
                            // Change artist order
                            _cacheObjects.ChangeArtist(track.artist1, track.artist2, pl.datehour, currentfm.position);

                            // Add track artist
                            selectedArtist.Add(track.artist1);
                            if (track.artist2.HasValue)
                            {
                                selectedArtist.Add(track.artist2.Value);
                            }

                            // Add selected artist relations for first artist
                            foreach (digitalartist_relations r in pCarmenDataContext.digitalartist_relations.Where(a => a.digitalartist.id == track.artist1 || a.digitalartist1.id == track.artist1))
                            {
                                // A relation row links two artists in either column, so the other
                                // side is taken; for example a track by A with relation A–B adds
                                // B.
                                selectedArtist.Add(r.digitalartist.id == track.artist1 ? r.digitalartist1.id : r.digitalartist.id);
                            }

                            // Add selected artist relations for second artist
                            if (track.artist2.HasValue)
                            {
                                // The second artist's relations are added the same way, so both
                                // artists' related artists are avoided.
                                foreach (digitalartist_relations r in pCarmenDataContext.digitalartist_relations.Where(a => a.digitalartist.id == track.artist2.Value || a.digitalartist1.id == track.artist2.Value))
                                {
                                    selectedArtist.Add(r.digitalartist.id == track.artist2.Value ? r.digitalartist1.id : r.digitalartist.id);
                                }
                            }
                        }
                        else
                        {
                            // Add playtime jingle
                            _cacheObjects.ChangePlayTimeJingle(audioitem, pl.datehour);
                        }
                    }
                }

                //Feed, haal een feed op (live) en voeg deze toe
                if (currentfm.item_type == ItemTypeFeed)
                {
                    //secundes kunnen verschoven zijn in een playlist, haal ze hier op in de officiele tabel
                    feeds feed = pCarmenDataContext.feeds.Where(a => a.id.Equals(currentfm.feeds.id)).FirstOrDefault();
                    // The feed is loaded again from its own table; if it is missing, the Error
                    // status stops the loop at the check after this entry.
                    if (feed == null)
                    {
                        _errorMessage = string.Format("Feed niet gevonden.");
                        LogMessage(_errorMessage, TraceEventType.Error);

                        _status = StatusBuilding.Error;
                    }
                    else
                    {
                        item = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.Feed, feed, null, null, PlaylistItemPanicStatus.None, pCarmenDataContext);
                        playlistBE.InsertPlaylistItem(pl, null, item);
                    }
                }

                if (currentfm.item_type == ItemTypeNewsitem)
                {
                    // The news item is added only when it may play in this local hour; otherwise
                    // no item is made and no position used.
                    if (newsitemBE.AllowPlayingInHour(currentfm.newsitems, pSelectedHourUtc.ToLocalTime()))
                    {
                        item = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.Newsitem, currentfm.newsitems, null, null, PlaylistItemPanicStatus.None, pCarmenDataContext);
                        playlistBE.InsertPlaylistItem(pl, null, item);
                    }
                }

                //Commercialblok placeholder
                if ((currentfm.item_type == ItemTypeCommercialblockPlaceholder))
                {
                    // This is called with the local weekday, matching the local hour it is
                    // compared with below.
                    var hours = cplanschemaBE.GetAvailableHoursForCommercialBlockAndWeekday(pCarmenDataContext, currentfm.cplancommercialblock, pSelectedHourUtc.ToLocalTime().DayOfWeek);
                    // The commercial block is placed only if its plan has this local hour free on
                    // this weekday.
                    if (hours.Contains(pSelectedHourUtc.ToLocalTime().Hour))
                    {
                        item = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.Commercialblock, null, currentfm.cplancommercialblock, null, PlaylistItemPanicStatus.None, pCarmenDataContext);
                        playlistBE.InsertPlaylistItem(pl, null, item);
                    }
                }

                //Infobanner
                if ((currentfm.item_type == ItemTypeInfobanner))
                {
                    // Info banners are added without any checks, passing the entry's info plan
                    // block as the fourth argument.
                    item = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.Infobanner, null, null, currentfm.infoplanblocks, PlaylistItemPanicStatus.None, pCarmenDataContext);
                    playlistBE.InsertPlaylistItem(pl, null, item);
                }

                //Reset secondes
                if ((currentfm.item_type == ItemTypeResetPlayTimes))
                {
                    item = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.ResetPlayTimes, null, null, null, PlaylistItemPanicStatus.None, pCarmenDataContext);
                    playlistBE.InsertPlaylistItem(pl, null, item);
                }

                //items
                if ((currentfm.item_type == ItemTypeItem))
                {
                    items dur = pCarmenDataContext.items.Where(a => a.id == currentfm.items.id).FirstOrDefault();
                    if (dur == null)
                    {
                        _errorMessage = string.Format("Item niet gevonden.");
                        LogMessage(_errorMessage, TraceEventType.Error);
                        _status = StatusBuilding.Error;
                    }
                    else
                    {
                        item = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.Item, dur, null, null, PlaylistItemPanicStatus.None, pCarmenDataContext);
                        playlistBE.InsertPlaylistItem(pl, null, item);
                    }
                }

                //idents
                if ((currentfm.item_type == ItemTypeIdent) || (currentfm.item_type == ItemTypeCustomvalue))
                {
                    // Ident and custom value entries both become an AudioItemIdent item without a
                    // linked source.
                    item = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.AudioItemIdent, null, null, null, PlaylistItemPanicStatus.None, pCarmenDataContext);
                    playlistBE.InsertPlaylistItem(pl, null, item);
                }

                //formatdata logitem
                if ((currentfm.item_type == ItemTypeFormatdata))
                {
                    // Formatdata that cannot be read gives null, and then the entry is skipped
                    // without an error.
                    var formatData = FormatDataRepeat.FromJson(currentfm.formatdata);
                    if (formatData != null)
                    {
                        item = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.Logitem, null, null, null, PlaylistItemPanicStatus.None, pCarmenDataContext);
                        // Stores the hour chosen from the format data as a UTC string in the
                        // item's data field.
                        item.data = logcomBE.SelectHourByFormatData(formatData, pSelectedHourUtc).ToUniversalTime().ToString();
                        playlistBE.InsertPlaylistItem(pl, null, item);
                    }
                }

                //stream
                if ((currentfm.item_type == ItemTypeStream))
                {
                    // Looked up by streams_id; a missing stream sets the error and stops the loop
                    // after this entry.
                    streams s = pCarmenDataContext.streams.FirstOrDefault(a => a.id == currentfm.streams_id);
                    if (s == null)
                    {
                        _errorMessage = string.Format("Stream niet gevonden.");
                        LogMessage(_errorMessage, TraceEventType.Error);
                        _status = StatusBuilding.Error;
                    }
                    else
                    {
                        item = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.Stream, s, null, null, PlaylistItemPanicStatus.None, pCarmenDataContext);
                        playlistBE.InsertPlaylistItem(pl, null, item);
                    }
                }

                if (item != null)
                {
                    // Positions run 0, 1, 2 over the created items only, so skipped entries leave
                    // no gap.
                    item.position = itemPosition++;
                    item.formatslists = currentfm;

                    // Blocks and events do not move the cursor. Streams and feeds jump it to at
                    // least the next hour, because they run to its end. Other items add their
                    // duration. Example: at 10:00 a 3:30 track gives 10:03:30, then a stream gives
                    // 11:00.
                    if (!item.IsBlockOfPlaylistItems && !item.IsEvent)
                    {
                        if (currentfm.item_type == ItemTypeStream || currentfm.item_type == ItemTypeFeed)
                        {
                            //vorm cusseur over naar nieuwe uur
                            if (formatTime < pSelectedHourUtc.AddHours(1)) { formatTime = pSelectedHourUtc.AddHours(1); }
                        }
                        else
                        {
                            formatTime += AudioItemBE.GetDurationOfPlayToMix(PlaylistItemBE.GetAudioItemOfPlaylistItem(item, pl.datehour, false));
                        }
                    }
                }

                // Stops after the first entry that sets Error, or once Cancel has been called.
                if (_status != StatusBuilding.Busy)
                {
                    break;
                }
            }

            //geen blockX opgenomen? Dan geen status 'GenerationPending'.
            if (pl.status == (int)playlistitemsstatus.GenerationPending && pl.playlistitems.Count > 0)
            {
                // A pending playlist that received items is marked New.
                pl.status = (byte)playlistitemsstatus.New;
            }

            if (_status == StatusBuilding.Busy)
            {
                // Skipped on error or cancel, so a failed hour is not written by this call.
                pCarmenDataContext.SaveChanges();
            }

            if (_status != StatusBuilding.CancelledByUser)
            {
                // Raised on success and on error, so listeners learn the hour is finished either
                // way.
                EndTimeEvent(this, pSelectedHourUtc);
            }
        }

        /// <summary>
        /// Forwards Warning and Error messages to LogMessageEvent when it has subscribers.
        /// </summary>
        private void LogMessage(string pMessage, System.Diagnostics.TraceEventType pTraceType)
        {
            // Busy events... EndTime events.. endless.. Need to prevent logging this every second because of LAN traffic
            if (pTraceType != TraceEventType.Information)
            {
                // Does nothing when no one has subscribed.
                if (LogMessageEvent != null) LogMessageEvent(this, pMessage);
            }
        }

        #region properties

        public DateTime StartTimeLocal
        {
            set
            {
                // Stores the value through ConvertToHour, so StartGenerator and the overlap check
                // both work from that converted value.
                _startTimeLocal = DateTimeFunctions.ConvertToHour(value);
            }

            get
            {
                return _startTimeLocal;
            }
        }

        public DateTime EndTimeLocal
        {
            set
            {
                // Passed through ConvertToHour like the start; the hour it gives is still built,
                // since both loops use <=.
                _endTimeLocal = DateTimeFunctions.ConvertToHour(value);
            }

            get
            {
                return _endTimeLocal;
            }
        }

        /// <summary>
        /// Must be set before StartGenerator, since the overlap check reads it at the start of the
        /// run.
        /// </summary>
        public bool OverrideAllowed
        {
            get
            {
                return _overrideAllowed;
            }
            set
            {
                _overrideAllowed = value;
            }
        }

        public bool DontRepeatItems
        {
            get
            {
                return _dontRepeatItems;
            }
            set
            {
                _dontRepeatItems = value;
            }
        }

        /// <summary>
        /// Holds the reason when StatusBuilder is Error or CancelledByUser, and an empty string
        /// after a successful run.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
        }

        /// <summary>
        /// Read after StartGenerator returns, or while it runs, to tell Done from Error or
        /// CancelledByUser.
        /// </summary>
        public StatusBuilding StatusBuilder
        {
            get
            {
                return _status;
            }
        }

        #endregion

        #region cancel

        /// <summary>
        /// Only sets flags; the build stops at the next status check, after the current format
        /// entry or hour. Because the message is also set, StartGenerator also stops after the
        /// current CreatePlaylist call.
        /// </summary>
        public void Cancel()
        {
            _status = StatusBuilding.CancelledByUser;
            _errorMessage = "Proces onderbroken door gebruiker.";
        }

        #endregion

        #region dispose

        /// <summary>
        /// Only detaches the cache progress handler; it does not stop a build or clear the busy
        /// flag.
        /// </summary>
        public void Dispose()
        {
            if (_cacheObjects != null)
            {
                _cacheObjects.BuilderBusyPreparePlaylistGeneratorEvent -= _cacheObjects_BuilderBusyPreparePlaylistGeneratorEvent;
            }
        }

        #endregion
    }
}
