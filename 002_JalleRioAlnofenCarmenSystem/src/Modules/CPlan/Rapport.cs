/*
 * Builds PDF advertising reports from the Alnofen entity model with MigraDoc. There are four
 * kinds: the plan generated per campaign, planned spots per playlist hour, broadcast spots per
 * hour and block, and campaigns ending in a period. Each public method opens its own
 * AlnofenEntities context and starts from CreateDocument. It fills the document's first section
 * with bold headings, two-column tables (6 cm title, 10 cm description) or a sentence saying
 * nothing was found, then passes the document to CreatePDF, which renders it, saves it under a
 * free name in the configured reports directory and returns the path. Playlist hours and play
 * times are compared in UTC and shown in local time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Alnofen.DataModel;

using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;
using JalleRio.Alnofen.CarmenSystem;
using System.IO;
using JalleRio.Alnofen.CarmenSystem.Modules;

using JalleRio.Alnofen.CarmenSystem.DateTimeType;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using System.Data.Entity;

namespace JalleRio.Alnofen.CarmenSystem.Modules.CPlan
{
    /// <summary>
    /// Holds no state; every method is static and builds its own document and database context, so
    /// the reports can be generated in any order.
    /// </summary>
    public class Rapport
    {
        /// <summary>
        /// Collects the broadcast spots of one commercial block within one hour; both broadcast
        /// queries feed these entries, so rows sharing an hour and block number end up together.
        /// </summary>
        private class BroadcastedDataBlock
        {
            /// <summary>
            /// Playtime with minutes and seconds cut off; it is shown later as a UTC value
            /// converted to local time.
            /// </summary>
            public DateTime DateHourUtc;
            /// <summary>
            /// Together with DateHourUtc this forms the merge key; the block entity itself isn't
            /// kept.
            /// </summary>
            public int CplanCommercialBlockNr;
            public List<BroadcastedDataItem> Items = new List<BroadcastedDataItem>();
        }

        /// <summary>
        /// One played spot: when it played, which audio file, and the campaign it was attributed
        /// to.
        /// </summary>
        private class BroadcastedDataItem
        {
            public DateTime playtime;
            public cplanaudiofiles cplanaudiofiles;
            public cplancampagnes cplancampagnes;
        }

        /// <summary>
        /// Lists, per campaign in pCampagnes, the commercial block items its plan data maps onto
        /// and returns the saved PDF path. Fnet plans contribute the blocks in the plan period that
        /// hold the campaign, and specific-time plans contribute only the listed hour and block.
        /// </summary>
        public static string GenerateRapport(List<RecplanGeneratorCampagnePlanData> pCampagnes)
        {
            //
            // Master Head Table
            //
            Document document = CreateDocument();
            Section section = document.Sections[0];

            //
            // Master Detail table - RecplanGenerator data
            //
            using (AlnofenEntities db = new AlnofenEntities())
            {
                // Plan entries are grouped by campaign id so each campaign gets one heading and
                // one table, however many plan entries it has.
                foreach (var groupobj in pCampagnes.GroupBy(x => x.CplanCampagneId))
                {
                    // FirstOrDefault gives null for an id not in the database; such a campaign is
                    // skipped entirely, heading included.
                    cplancampagnes campagne = db.cplancampagnes.Where(x => x.id.Equals(groupobj.Key)).FirstOrDefault();
                    if (campagne != null)
                    {
                        {
                            Paragraph paragraph = section.AddParagraph();
                            paragraph.Format.Font.Color = Color.FromCmyk(100, 30, 20, 50);
                            paragraph.AddFormattedText(campagne.name, TextFormat.Bold);
                        }
                        //
                        // Bepaal de start en end date van de campagnes in de RecplanGenerator.
                        //
                        DateTime startdate = DateTime.MinValue;
                        // Both bounds stay at MinValue unless an Fnet plan exists, and they are
                        // only read inside that branch.
                        DateTime enddate = DateTime.MinValue;

                        // Gathers items from both plan types without de-duplication, so an item
                        // matched by an Fnet period and by a specific time appears twice.
                        List<playlistcommercialblockitems> itemslist = new List<playlistcommercialblockitems>();

                        IEnumerable<RecplanGeneratorCampagnePlanData> fnet = pCampagnes.Where(x => x.Type == RecplanGeneratorCampagnePlanData.TypePlan.Fnet && x.CplanCampagneId.Equals(campagne.id));
                        if (fnet.Any())
                        {
                            // The span runs from the earliest start to the latest end over all
                            // Fnet plans of the campaign, gaps included; plans for 1–7 March and
                            // 15–20 March give 1 to 20 March.
                            startdate = fnet.OrderBy(x => x.Planperiode.PlanPeriodStartDate).First().Planperiode.PlanPeriodStartDate;
                            // playlists.datehour is compared in UTC, so both bounds are converted
                            // first; both ends of the range are inclusive.
                            startdate = startdate.ToUniversalTime();

                            enddate = fnet.OrderBy(x => x.Planperiode.PlanPeriodEndDate).Last().Planperiode.PlanPeriodEndDate;
                            enddate = enddate.ToUniversalTime();

                            // Only blocks holding at least one item of this campaign come back,
                            // sorted by playlist hour.
                            List<playlistcommercialblock> blockCampagneItems = db.playlistcommercialblock.Where(x => x.playlists.datehour >= startdate && x.playlists.datehour <= enddate && x.playlistcommercialblockitems.Any(y => y.cplancampagnes.id.Equals(campagne.id))).OrderBy(x => x.playlists.datehour).ToList();
                            foreach (playlistcommercialblock playlistcommercialblock in blockCampagneItems)
                            {
                                // A block can hold items of several campaigns; only this
                                // campaign's items are taken.
                                IEnumerable<playlistcommercialblockitems> items = playlistcommercialblock.playlistcommercialblockitems.Where(x => x.cplancampagnes.id.Equals(campagne.id));

                                // COMMERCIAL campaigns contribute only items that play the
                                // campaign's main reminder audio file, so reminder spots 1 and 2
                                // get no rows of their own; other types contribute every item.
                                switch (campagne.type.Value)
                                {
                                    case (byte)cplancampagnes.TYPE.COMMERCIAL:
                                        {
                                            itemslist.AddRange(items.Where(a => a.cplanaudiofiles.Equals(a.cplancampagnes.CPlanAudioFileRemainderMainSpot)));

                                        }
                                        break;
                                    default:
                                        {
                                            // alle andere type spots.
                                            itemslist.AddRange(items);
                                        }
                                        break;
                                }
                            }
                        }

                        IEnumerable<RecplanGeneratorCampagnePlanData> specifictimes = pCampagnes.Where(x => x.Type == RecplanGeneratorCampagnePlanData.TypePlan.PlanSpecificTimesAndBlocks && x.CplanCampagneId.Equals(campagne.id));
                        if (specifictimes.Any())
                        {
                            foreach (RecplanGeneratorCampagnePlanData plan in specifictimes)
                            {
                                foreach (PlanPosition position in plan.PlanSpecificTimesToPlan.PlanSpecificPlanPosition)
                                {
                                    // Position times are converted to UTC and then matched by
                                    // exact equality, so a position only hits a playlist whose
                                    // hour equals it to the tick.
                                    DateTime datehourUtc = position.DateAndHour.ToUniversalTime();

                                    // The filter pins both the playlist hour and the block GUID
                                    // from the plan position.
                                    List<playlistcommercialblock> programs = db.playlistcommercialblock.Where(x => x.playlists.datehour == datehourUtc && x.cplancommercialblock.id.Equals(position.CPlanCommercialBlockGuid)).OrderBy(x => x.playlists.datehour).ToList();

                                    foreach (playlistcommercialblock program in programs)
                                    {

                                        // As in the Fnet branch, only this campaign's items in the
                                        // block are looked at.
                                        IEnumerable<playlistcommercialblockitems> items = program.playlistcommercialblockitems.Where(x => x.cplancampagnes.id.Equals(campagne.id));
                                        foreach (playlistcommercialblockitems item in items)
                                        {
                                            // The rule differs from the Fnet branch: PROGRAM items
                                            // are all added, and every other type only when the
                                            // item plays the main reminder file.
                                            switch (item.cplancampagnes.type)
                                            {
                                                case (byte)cplancampagnes.TYPE.PROGRAM: // programma informatie
                                                    {
                                                        itemslist.Add(item);

                                                    }
                                                    break;
                                                default:
                                                    {
                                                        // alle andere type spots.
                                                        if (item.cplanaudiofiles.Equals(item.cplancampagnes.CPlanAudioFileRemainderMainSpot))
                                                        {
                                                            itemslist.Add(item);
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }


                        // A campaign with no matched items still gets its heading, followed by
                        // this sentence.
                        if (itemslist.Count == 0)
                        {
                            Paragraph paragraph = section.AddParagraph();
                            paragraph.AddText("Geen planning bekend.");
                        }
                        else
                        {
                            // Ordered by playlist hour, so First and Last give the earliest and
                            // latest planned dates, shown in local time.
                            var listorderdbydate = itemslist.OrderBy(x => x.playlistcommercialblock.playlists.datehour);
                            {
                                Paragraph paragraph = section.AddParagraph();
                                paragraph.AddText(string.Format("Periode: {0} - {1}", listorderdbydate.First().playlistcommercialblock.playlists.datehour.ToLocalTime().ToShortDateString(), listorderdbydate.Last().playlistcommercialblock.playlists.datehour.ToLocalTime().ToShortDateString()));
                            }
                            Table table = section.AddTable();
                            table.AddColumn(Unit.FromCentimeter(6));
                            table.AddColumn(Unit.FromCentimeter(10));
                            // Starts at -1 and is incremented right after AddRow, so it always
                            // indexes the row just added.
                            int row = -1;

                            foreach (playlistcommercialblockitems item in itemslist.OrderBy(x => x.playlistcommercialblock.playlists.datehour))
                            {
                                // With local hour 15, formatposition 20 and block number 3 this
                                // reads "<short date> ~15:20u (blok #3)"; formatposition fills the
                                // minutes slot, padded to two digits.
                                string title = string.Format("{0} ~{1}:{2}u (blok #{3})", item.playlistcommercialblock.playlists.datehour.ToLocalTime().ToShortDateString(), item.playlistcommercialblock.playlists.datehour.ToLocalTime().Hour.ToString("00"), item.playlistcommercialblock.cplancommercialblock.formatposition.ToString("00"), item.playlistcommercialblock.cplancommercialblock.number);
                                string itemdescription = null;
                                // Branches on the campaign reached through the audio file, not on
                                // item.cplancampagnes.
                                switch (item.cplanaudiofiles.CPlanCampagne.type)
                                {
                                    case (byte)cplancampagnes.TYPE.PROGRAM: // programma informatie
                                        {
                                            // PROGRAM rows show the position of the file's first
                                            // rotate-block entry; First throws if the file has
                                            // none.
                                            itemdescription = string.Format("{0} ({1})", item.cplanaudiofiles.name, cplancampagnesBE.GetPositionDescriptionByValue(item.cplanaudiofiles.cplancampagnes_rotateblock.First().position));
                                        }
                                        break;
                                    default:
                                        {
                                            // alle andere type spots.
                                            itemdescription = string.Format("{0} ({1})", item.cplanaudiofiles.name, cplancampagnesBE.GetPositionDescriptionByValue((int)item.cplanaudiofiles.CPlanCampagne.reminder_spot_position));
                                            // Below the main reminder line, reminder spots 1 and 2
                                            // each add a line when set; the (int) casts on the
                                            // position values throw when the position is null.
                                            if (item.cplanaudiofiles.CPlanCampagne.CPlanAudioFileRemainderSpot1 != null)
                                            {
                                                itemdescription += Environment.NewLine + string.Format("R1: {0} ({1})", item.cplanaudiofiles.CPlanCampagne.CPlanAudioFileRemainderSpot1.name, cplancampagnesBE.GetPositionDescriptionByValue((int)item.cplanaudiofiles.CPlanCampagne.reminder_spot1_position));
                                            }
                                            if (item.cplanaudiofiles.CPlanCampagne.CPlanAudioFileRemainderSpot2 != null)
                                            {
                                                itemdescription += Environment.NewLine + string.Format("R2: {0} ({1})", item.cplanaudiofiles.CPlanCampagne.CPlanAudioFileRemainderSpot2.name, cplancampagnesBE.GetPositionDescriptionByValue((int)item.cplanaudiofiles.CPlanCampagne.reminder_spot2_position));
                                            }
                                        }
                                        break;
                                }


                                table.AddRow();
                                row++;
                                table[row, 0].AddParagraph().AddText(title);
                                table[row, 1].AddParagraph().AddText(itemdescription);
                            }
                        }
                        // Blank paragraph that separates this campaign from the next heading.
                        section.AddParagraph(Environment.NewLine);
                    }
                }
            }
            // Even when no campaign matched, the document with only its title frame is rendered
            // and saved.
            return CreatePDF(document, "Gegenereerd");
        }

        /// <summary>
        /// Lists, per playlist hour in the range, the commercial blocks and their planned items,
        /// optionally limited to one campaign, and returns the saved PDF path.
        /// </summary>
        public static string GenerateRapportPlanned(DateTime pFrom, DateTime pTo, cplancampagnes pFilterCampage)
        {
            //
            // Master Head Table
            //
            using (AlnofenEntities db = new AlnofenEntities())
            {
                Document document = CreateDocument();
                Section section = document.Sections[0];
                bool printed = false;

                // Bounds come from the DateTimeFunctions day helpers and are then converted to
                // UTC, because playlists.datehour is stored and compared in UTC; both ends are
                // inclusive.
                DateTime begindatum = DateTimeFunctions.ConvertToBeginDay(pFrom);
                DateTime einddatum = DateTimeFunctions.ConvertToEndDay(pTo);

                DateTime beginutc = begindatum.ToUniversalTime();
                DateTime endutc = einddatum.ToUniversalTime();

                // loop alle playlists af.
                foreach (playlists playlist in db.playlists.Where(x => x.datehour >= beginutc && x.datehour <= endutc).OrderBy(x => x.datehour).ToList())
                {
                    // Blocks without items are dropped; with a filter, only blocks holding an item
                    // of that campaign remain. Blocks are ordered by formatposition within the
                    // hour.
                    IOrderedEnumerable<playlistcommercialblock> blocks = null;
                    if (pFilterCampage == null)
                    {
                        blocks = playlist.playlistcommercialblock.Where(x => x.playlistcommercialblockitems.Count > 0).OrderBy(x => x.cplancommercialblock.formatposition);
                    }
                    else
                    {
                        blocks = playlist.playlistcommercialblock.Where(x => x.playlistcommercialblockitems.Count > 0 && x.playlistcommercialblockitems.Where(y => y.cplancampagnes.id.Equals(pFilterCampage.id)).Count() > 0).OrderBy(x => x.cplancommercialblock.formatposition);
                    }

                    // An hour with no remaining blocks produces neither heading nor table.
                    if (blocks.Count() > 0)
                    {
                        Paragraph paragraph = section.AddParagraph();
                        paragraph.Format.Font.Color = Color.FromCmyk(100, 30, 20, 50);
                        // A playlist hour shown locally as 9 o'clock reads "Planning: <long date>,
                        // 09:xx".
                        paragraph.AddFormattedText(string.Format("Planning: {0}, {1}:xx", playlist.datehour.ToLocalTime().ToString("D"), playlist.datehour.ToLocalTime().Hour.ToString("00")), TextFormat.Bold);

                        Table table = section.AddTable();
                        table.AddColumn(Unit.FromCentimeter(6));
                        table.AddColumn(Unit.FromCentimeter(10));
                        // Incremented after each AddRow so it indexes the newest row; one table
                        // collects the rows of every block in the hour.
                        int row = -1;

                        foreach (playlistcommercialblock playlistcommercialblock in blocks)
                        {
                            string title = string.Format("Blok #{0} ({1}:{2}u)", playlistcommercialblock.cplancommercialblock.number, playlist.datehour.ToLocalTime().Hour.ToString("00"), playlistcommercialblock.cplancommercialblock.formatposition.ToString("00"));

                            List<playlistcommercialblockitems> items = null;

                            // With a filter, other campaigns' items in the same block are hidden;
                            // rows follow the item position.
                            if (pFilterCampage != null)
                            {
                                items = playlistcommercialblock.playlistcommercialblockitems.Where(a => a.cplancampagnes.id == pFilterCampage.id).OrderBy(x => x.position).ToList();
                            }
                            else
                            {
                                items = playlistcommercialblock.playlistcommercialblockitems.OrderBy(x => x.position).ToList();
                            }

                            foreach (playlistcommercialblockitems item in items)
                            {
                                string itemdescription = string.Format("{0}, spot: {1}", item.cplancampagnes.name, item.cplanaudiofiles.name);

                                table.AddRow();
                                row++;
                                // The block title fills only the block's first row; clearing it
                                // leaves the left cell blank for the block's remaining rows.
                                table[row, 0].AddParagraph().AddText(title); title = string.Empty;
                                table[row, 1].AddParagraph().AddText(itemdescription);

                            }
                            // Added to the section after this hour's table, one blank paragraph
                            // per block.
                            section.AddParagraph(Environment.NewLine);
                            // Every block kept has at least one item, so once this is set the
                            // document holds at least one row.
                            printed = true;

                        }
                    }
                }

                // With nothing printed, one coloured sentence names the period, and the campaign
                // when filtered, instead of leaving an empty body.
                if (printed == false)
                {
                    string titletext = null;
                    if (pFilterCampage == null)
                    {
                        titletext = string.Format("Periode {0} 00:00u - {1} 23:59u zijn er geen reclamespots gepland.", DateTimeFunctions.ConvertToBeginDay(pFrom).ToString("D"), DateTimeFunctions.ConvertToEndDay(pTo).ToString("D"));
                    }
                    else
                    {
                        titletext = string.Format("Periode {0} 00:00u - {1} 23:59u zijn er geen reclamespots gepland voor de campagne {2}.", DateTimeFunctions.ConvertToBeginDay(pFrom).ToString("D"), DateTimeFunctions.ConvertToEndDay(pTo).ToString("D"), pFilterCampage.name);
                    }
                    Paragraph paragraph = section.AddParagraph();
                    paragraph.Format.Font.Color = Color.FromCmyk(100, 30, 20, 50);
                    paragraph.AddFormattedText(titletext);
                }

                return CreatePDF(document, "Planning");
            }
        }

        /// <summary>
        /// Reports what actually played, per hour and block, from two sources. The first is
        /// serverplaylist rows tied to a commercial block item; the second is time-signal rows
        /// whose audio file links to a commercial block. Both passes fill one BroadcastedDataBlock
        /// list before anything is rendered.
        /// </summary>
        public static string GenerateRapportBroadcasted(DateTime pFrom, DateTime pTo, cplancampagnes pFilterCampage)
        {
            //
            // Master Head Table
            //
            using (AlnofenEntities db = new AlnofenEntities())
            {
                Document document = CreateDocument();
                Section section = document.Sections[0];
                bool printed = false;

                IEnumerable<IGrouping<DateTime, serverplaylist>> groupbyitems;

                // The range runs from local midnight of pFrom to local midnight after pTo, with
                // the upper bound inclusive. For example, pFrom 3 March 14:00 and pTo 5 March give
                // 3 March 00:00 through 6 March 00:00 local, both bounds as UTC.
                DateTime dt1 = pFrom.Date;
                DateTime beginday = dt1.ToUniversalTime();
                dt1 = pTo.Date;
                dt1 = dt1.AddDays(1);
                DateTime endday = dt1.ToUniversalTime();

                groupbyitems = null;
                if (pFilterCampage == null)
                {

                    // Rows with a block item in the range are loaded with block and campaign
                    // eagerly, materialized, and grouped in memory by playtime truncated to the
                    // hour; the key's Kind is Unspecified.
                    groupbyitems = db.serverplaylist.Include("playlistcommercialblockitems.playlistcommercialblock.cplancommercialblock").Include("playlistcommercialblockitems.cplancampagnes").Where(x => x.playtime >= beginday && x.playtime <= endday && x.playlistcommercialblockitems != null).OrderBy(x => x.playtime).ToList().GroupBy(x => new DateTime(x.playtime.Year, x.playtime.Month, x.playtime.Day, x.playtime.Hour, 0, 0));
                }
                else
                {
                    dt1 = pFrom.Date;
                    beginday = dt1.ToUniversalTime();
                    dt1 = pTo.Date;
                    dt1 = dt1.AddDays(1);
                    endday = dt1.ToUniversalTime();

                    // Limits the rows to items of the filter campaign; this query isn't ordered,
                    // and item order is set by playtime at render time.
                    groupbyitems = db.serverplaylist.Include("playlistcommercialblockitems.playlistcommercialblock.cplancommercialblock").Where(x => x.playtime >= beginday && x.playtime <= endday && x.playlistcommercialblockitems != null && x.playlistcommercialblockitems.cplancampagnes.id.Equals(pFilterCampage.id)).ToList().GroupBy(x => new DateTime(x.playtime.Year, x.playtime.Month, x.playtime.Day, x.playtime.Hour, 0, 0));
                }

                // Shared by both passes; entries are found or created by hour and block number.
                List<BroadcastedDataBlock> broadcasteddatablocks = new List<BroadcastedDataBlock>();

                // loop alle playlists af.
                foreach (var hour in groupbyitems)
                {
                    // Within an hour, rows are grouped per commercial block entity, but entries
                    // are merged by block number, so blocks sharing a number in one hour share one
                    // entry.
                    foreach (var commercialblock in hour.GroupBy(a => a.playlistcommercialblock.cplancommercialblock))
                    {
                        // Linear lookup on the same (hour, number) key the time-signal pass uses,
                        // so both passes can add to one entry.
                        BroadcastedDataBlock foundblock = broadcasteddatablocks.FirstOrDefault(a => a.DateHourUtc == hour.Key && a.CplanCommercialBlockNr == commercialblock.Key.number);
                        if (foundblock == null)
                        {
                            foundblock = new BroadcastedDataBlock() { DateHourUtc = hour.Key, CplanCommercialBlockNr = commercialblock.Key.number };
                            broadcasteddatablocks.Add(foundblock);
                        }
                        foreach (var serverplaylist in commercialblock)
                        {
                            // Campaign and audio file are taken from the block item the played row
                            // links to.
                            BroadcastedDataItem found = new BroadcastedDataItem() { playtime = serverplaylist.playtime, cplancampagnes = serverplaylist.playlistcommercialblockitems.cplancampagnes, cplanaudiofiles = serverplaylist.playlistcommercialblockitems.cplanaudiofiles };
                            foundblock.Items.Add(found);
                        }
                    }
                }

                // The time-signal query has no campaign filter; when pFilterCampage is set, spots of
                // other campaigns are skipped after their campaign is resolved.
                IQueryable<serverplaylist> serverplaylists = db.serverplaylist
                    .Include("tijdsein_playlistitem.cplanaudiofiles.cplancampagnes")
                    .Include("tijdsein_playlistitem.cplanaudiofiles.cplancampagnes1")
                    .Include("tijdsein_playlistitem.cplanaudiofiles.cplancampagnes2")
                    .Include("tijdsein_playlistitem.cplanaudiofiles.playlistcommercialblockitems.playlistcommercialblock.playlists")
                    .Include("tijdsein_playlistitem.cplanaudiofiles.playlistcommercialblockitems.playlistcommercialblock.cplancommercialblock")
                    .Include("tijdsein_playlistitem.cplanaudiofiles.cplancampagnes_rotateblock.cplancampagnes")
                    .Include("playlistitems.playlists")
                    .Where(x => x.playtime >= beginday && x.playtime <= endday && x.tijdsein_playlistitem != null && x.tijdsein_playlistitem.cplanaudiofiles != null);
                
                // The rows come with their includes into memory (SQLite has no APPLY join), where
                // both projections run, the hour is truncated and the groups are formed.
                foreach (var hourts in serverplaylists.ToList().Select(x => new {
                    id = x.id,
                    playtime = x.playtime,
                    commercialblock = x.tijdsein_playlistitem.cplanaudiofiles.playlistcommercialblockitems.Where(z => z.cplanaudiofiles.id == x.tijdsein_playlistitem.cplanaudiofiles.id).FirstOrDefault()?.playlistcommercialblock.cplancommercialblock,
                    cplancampagnefromremindermain = x.tijdsein_playlistitem.cplanaudiofiles.cplancampagnes.FirstOrDefault(),
                    cplancampagnefromreminderspot1 = x.tijdsein_playlistitem.cplanaudiofiles.cplancampagnes1.FirstOrDefault(),
                    cplancampagnefromreminderspot2 = x.tijdsein_playlistitem.cplanaudiofiles.cplancampagnes2.FirstOrDefault(),
                    cplancampagnefromrotate = x.tijdsein_playlistitem.cplanaudiofiles.cplancampagnes_rotateblock.FirstOrDefault(),
                    cplanaudiofile = x.tijdsein_playlistitem.cplanaudiofiles
                }).ToList().Select(x => new {
                    playtime = x.playtime,
                    commercialblock = x.commercialblock,
                    cplancampagnefromremindermain = x.cplancampagnefromremindermain,
                    cplancampagnefromreminderspot1 = x.cplancampagnefromreminderspot1,
                    cplancampagnefromreminderspot2 = x.cplancampagnefromreminderspot2,
                    cplancampagnefromrotate = x.cplancampagnefromrotate,
                    cplanaudiofile = x.cplanaudiofile
                }).GroupBy(x => new DateTime(x.playtime.Year, x.playtime.Month, x.playtime.Day, x.playtime.Hour, 0, 0)).OrderBy(a => a.Key))
                {
                    // Each time-signal row's block is the block of the first block item linked to
                    // its audio file; the null-conditional yields null when the file has no block
                    // item.
                    foreach (var commercialblock in hourts.GroupBy(a => a.commercialblock))
                    {
                        // Rows whose audio file links to no commercial block item are dropped
                        // here.
                        if (commercialblock.Key == null)
                        {
                            continue;
                        }

                        BroadcastedDataBlock foundblock = broadcasteddatablocks.FirstOrDefault(a => a.DateHourUtc == hourts.Key && a.CplanCommercialBlockNr == commercialblock.Key.number);
                        if (foundblock == null)
                        {
                            foundblock = new BroadcastedDataBlock() { DateHourUtc = hourts.Key, CplanCommercialBlockNr = commercialblock.Key.number };
                            broadcasteddatablocks.Add(foundblock);
                        }

                        foreach (var serverplaylist in commercialblock)
                        {
                            // Attribution order is the rotate-block campaign, then the campaign
                            // using the file as main reminder, then reminder spot 1, then reminder
                            // spot 2; the first non-null wins. A file used in a rotate block and
                            // as reminder spot 1 goes to the rotate block's campaign.
                            cplancampagnes campagnefound = serverplaylist.cplancampagnefromrotate != null ? serverplaylist.cplancampagnefromrotate.cplancampagnes : null;
                            if (campagnefound == null)
                            {
                                campagnefound = serverplaylist.cplancampagnefromremindermain;
                            }
                            if (campagnefound == null)
                            {
                                campagnefound = serverplaylist.cplancampagnefromreminderspot1;
                            }
                            if (campagnefound == null)
                            {
                                campagnefound = serverplaylist.cplancampagnefromreminderspot2;
                            }
                            if (campagnefound == null)
                            {
                                // Placeholder used only for display, with an empty Guid and the
                                // name "onbekend"; it isn't added to the db context here.
                                campagnefound = new cplancampagnes() { id = Guid.Empty, name = "onbekend" };
                            }
                            // The campaign filter for time-signal rows takes effect here; rows
                            // attributed to another campaign, the placeholder included, are
                            // skipped.
                            if (pFilterCampage != null && !campagnefound.id.Equals(pFilterCampage.id))
                            {
                                continue;
                            }

                            BroadcastedDataItem found = new BroadcastedDataItem() { playtime = serverplaylist.playtime, cplancampagnes = campagnefound, cplanaudiofiles = serverplaylist.cplanaudiofile };
                            foundblock.Items.Add(found);
                        }
                    }
                }

                // Entries created in the time-signal pass whose rows were all skipped stay empty;
                // removing them keeps empty block sections out of the report.
                broadcasteddatablocks.RemoveAll(a => a.Items.Count == 0);
                if (broadcasteddatablocks.Count() > 0)
                {
                    // Hours are ordered by key. Within an hour, blocks keep insertion order, so
                    // first-pass entries come before ones added by the time-signal pass, not
                    // sorted by block number.
                    foreach (var group in broadcasteddatablocks.GroupBy(a => a.DateHourUtc).OrderBy(a=> a.Key))
                    {
                        Paragraph paragraph = section.AddParagraph();
                        paragraph.Format.Font.Color = Color.FromCmyk(100, 30, 20, 50);
                        // The hour key has Unspecified Kind, which ToLocalTime treats as UTC,
                        // matching how playtime is stored.
                        paragraph.AddFormattedText(string.Format("Afspeellijst: {0}, {1}:xx", group.Key.ToLocalTime().ToString("D"), group.Key.ToLocalTime().Hour.ToString("00")), TextFormat.Bold);

                        Table table = section.AddTable();
                        table.AddColumn(Unit.FromCentimeter(6));
                        table.AddColumn(Unit.FromCentimeter(10));
                        int row = -1;

                        foreach (BroadcastedDataBlock broadcasteddatablock in group)
                        {
                            string title = string.Format("Blok #{0}", broadcasteddatablock.CplanCommercialBlockNr);
                            // Items are sorted by playtime here, so row order doesn't depend on
                            // the order either query returned.
                            foreach (BroadcastedDataItem broadcasteddataitem in broadcasteddatablock.Items.OrderBy(x => x.playtime))
                            {
                                string itemdescription = string.Format("{0}: spot: {1} (campagne {2})", broadcasteddataitem.playtime.ToLocalTime().ToString("HH:mm:ss"), broadcasteddataitem.cplanaudiofiles.name, broadcasteddataitem.cplancampagnes.name);

                                table.AddRow();
                                row++;
                                table[row, 0].AddParagraph().AddText(title); title = string.Empty;
                                table[row, 1].AddParagraph().AddText(itemdescription);
                            }
                            section.AddParagraph(Environment.NewLine);
                            // Only reached when a group is rendered, which needs a non-empty item
                            // list after RemoveAll.
                            printed = true;
                        }
                    }
                }

                // With nothing rendered, one coloured sentence replaces the tables, naming the
                // campaign when filtered.
                if (printed == false)
                {
                    string titletext = null;
                    if (pFilterCampage == null)
                    {
                        titletext = string.Format("Periode {0} 00:00u - {1} 23:59u zijn er geen reclamespots uitgezonden.", beginday.ToLocalTime().ToString("D"), endday.ToLocalTime().ToString("D"));
                    }
                    else
                    {
                        titletext = string.Format("Periode {0} 00:00u - {1} 23:59u zijn er geen reclamespots uitgezonden voor de campagne {2}.", beginday.ToLocalTime().ToString("D"), endday.ToLocalTime().ToString("D"), pFilterCampage.name );
                    }
                    Paragraph paragraph = section.AddParagraph();
                    paragraph.Format.Font.Color = Color.FromCmyk(100, 30, 20, 50);
                    paragraph.AddFormattedText(titletext);
                }

                return CreatePDF(document, "Uitgezonden");
            }
        }

        /// <summary>
        /// Lists campaigns whose enddate falls in the range, each with the day after its enddate as
        /// the date the campaign ends; returns the saved PDF path.
        /// </summary>
        public static string GenerateRapportCampagnesEnding(DateTime pFrom, DateTime pTo)
        {
            //
            // Master Head Table
            //
            using (AlnofenEntities db = new AlnofenEntities())
            {
                Document document = CreateDocument();
                Section section = document.Sections[0];

                DateTime beginday = DateTimeFunctions.ConvertToBeginDay(pFrom);
                DateTime endday = DateTimeFunctions.ConvertToEndDay(pTo);

                // The query is deferred and runs when enumerated below, still inside the using
                // block; campaigns come in database order.
                IQueryable<cplancampagnes> campagnes = db.cplancampagnes.Where(a => a.enddate >= beginday && a.enddate <= endday);

                {
                    Paragraph paragraph = section.AddParagraph();
                    paragraph.Format.Font.Color = Color.FromCmyk(100, 30, 20, 50);
                    // The heading shows the range bounds themselves, before any conversion.
                    paragraph.AddFormattedText(string.Format("Campagnes welke beëindigen tussen {0} en {1}", beginday.ToLongDateString(), endday.ToLongDateString()), TextFormat.Bold);
                }
                foreach (cplancampagnes campagne in campagnes)
                {
                    section.AddParagraph(Environment.NewLine);

                    Paragraph paragraph = section.AddParagraph();
                    // Adds one day, so a campaign with enddate 31 March is shown as ending per 1
                    // April.
                    paragraph.AddFormattedText(campagne.name + " (beëindiging per " + campagne.enddate.AddDays(1).ToLongDateString() + ")");

                }

                return CreatePDF(document, "Beeindigde campagnes");
            }
        }

        /// <summary>
        /// Every report starts here: a CMYK document with one section whose first element is a text
        /// frame holding the bold report title. Callers take Sections[0] and append to it.
        /// </summary>
        private static Document CreateDocument()
        {
            //
            // Create document
            //
            Document document = new Document
            {
                UseCmykColor = true,
            };

            // Add Section
            Section section = document.AddSection();

            // Add title text frame
            TextFrame textframe = section.AddTextFrame();
            textframe.Width = new Unit(100, UnitType.Centimeter);
            Paragraph paragraph = textframe.AddParagraph();
            paragraph.AddFormattedText("Carmen - Reclame rapport.", TextFormat.Bold);

            return document;
        }

        /// <summary>
        /// Renders the document, picks a file name not yet present in the configured reports
        /// directory, saves there and returns the full path.
        /// </summary>
        private static string CreatePDF(Document pDocument, string pDescription)
        {
            PdfDocumentRenderer renderer = new PdfDocumentRenderer(false);

            renderer.Document = pDocument;
            renderer.RenderDocument();

            string filename = null;
            // Starts at 1; the first try carries no suffix.
            int sequencenr = 1;
            while (true)
            {
                // The pattern is "Carmen rapport <description> - dd-MM-yyyy HH mm.pdf". When that
                // exists, " #2", " #3" and so on are appended, so a second planning report in the
                // same minute becomes "... 14 30 #2.pdf". DateTime.Now is read again on each try,
                // so the minute can change between tries.
                string filenameonly = string.Format("Carmen rapport {0} - {1}{2}.pdf", pDescription, DateTime.Now.ToString("dd-MM-yyyy HH mm"), sequencenr > 1 ? string.Format(" #{0}", sequencenr) : string.Empty);
                filename = Path.Combine(GeneralConfiguration.Default.GeneralSection.RapportsDirectory, filenameonly);
                if (File.Exists(filename) == false)
                {
                    break;
                }
                sequencenr++;
            }
            // Rendering already happened above; Save only writes the result to the chosen path.
            renderer.Save(filename);
            // Full path, including the reports directory, is returned to the caller.
            return filename;
        }
    }
}
