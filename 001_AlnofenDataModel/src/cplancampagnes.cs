/*
 * Campaign entity for commercials or programme items. It holds per-day hours and spot counts, a
 * date range, cycle flags, up to three reminder spot files and rotating-block entries. The
 * IfAvailable accessors hide related rows whose record_status is not 1. IsValidateAndComplete
 * builds on them to decide whether a campaign is active and has a usable audio file for its type.
 * Voices collects the voice of each file the campaign uses, following the same split between
 * reminders and rotating block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
    public class cplancampagnes : IDataEntitie, IRecordStatus
    {
        /// <summary>
        /// Bit flags, so values combine: DayAtDat | MonthAtMonth gives 5.
        /// </summary>
        [Flags]
        public enum PlanCycleEnum
        {
            NothingSelected = 0,
            DayAtDat = 1,
            WeekAtWeek = 2,
            MonthAtMonth = 4,
        }

        /// <summary>
        /// Stored as a byte in the nullable type column.
        /// </summary>
        /// <summary>
        /// The type as the reports read it: a commercial campaign or programme information.
        /// </summary>
        public enum TYPE : byte
        {
            COMMERCIAL = 0,
            PROGRAM = 1
        }

        /// <summary>
        /// IsValidateAndComplete and Voices compare the type byte with Reminders: 1 selects the
        /// three reminder slots, and any other value selects the rotating block.
        /// </summary>
        public enum TypeEnum : byte
        {
            [Description("Roterende blok")]
            RotateBlock = 0,
            [Description("1 of meerdere spots in één blok")]
            Reminders = 1
        }

        public enum PositionEnum
        {
            [Description("Willekeurig")]
            Random,
            [Description("Begin")]
            First,
            [Description("Vooraan")]
            AtBegin,
            [Description("Midden")]
            Middle,
            [Description("Achteraan")]
            AtLast,
            [Description("Als laatste")]
            Latest
        }

        /// <summary>
        /// Collections start empty, so IsValidateAndComplete and Voices can enumerate them on a new
        /// instance.
        /// </summary>
        public cplancampagnes()
        {
            this.cplancampagnes_rotateblock = new HashSet<cplancampagnes_rotateblock>();
            this.cplancampagnes_editions = new HashSet<cplancampagnes_editions>();
            this.playlistcommercialblockitems = new HashSet<playlistcommercialblockitems>();
        }

        public Guid id { get; set; }
        public string name { get; set; }
        public Guid? cplancustomer_id { get; set; }
        /// <summary>
        /// IsValidateAndComplete and Voices read type.Value, so they need a stored type; when it is
        /// null they throw InvalidOperationException.
        /// </summary>
        public byte? type { get; set; }
        public int plancycle { get; set; }
        public bool? editions_planonsametimes { get; set; }
        public string hours_sunday { get; set; }
        public string hours_monday { get; set; }
        public string hours_tuesday { get; set; }
        public string hours_wednesday { get; set; }
        public string hours_thursday { get; set; }
        public string hours_friday { get; set; }
        public string hours_saturday { get; set; }
        public string planbloks { get; set; }
        public int spots_sunday { get; set; }
        public int spots_monday { get; set; }
        public int spots_tuesday { get; set; }
        public int spots_wednesday { get; set; }
        public int spots_thursday { get; set; }
        public int spots_friday { get; set; }
        public int spots_saturday { get; set; }
        public Guid? cplansectoren_id { get; set; }
        public Guid? reminder_spot_cplanaudiofile_id { get; set; }
        public int? reminder_spot_position { get; set; }
        public Guid? reminder_spot1_cplanaudiofile_id { get; set; }
        public int? reminder_spot1_position { get; set; }
        public Guid? reminder_spot2_cplanaudiofile_id { get; set; }
        public int? reminder_spot2_position { get; set; }
        public int? reminder_spot1_spotsbefore { get; set; }
        public int? reminder_spot2_spotsbefore { get; set; }
        public bool dontuseperiodplanner { get; set; }
        public DateTime startdate { get; set; }
        public DateTime enddate { get; set; }
        public int record_status { get; set; }

        /// <summary>
        /// These three are the main, first and second reminder spot files, as the
        /// CPlanAudioFileRemainder properties below expose them.
        /// </summary>
        public virtual cplanaudiofiles cplanaudiofiles { get; set; }
        public virtual cplanaudiofiles cplanaudiofiles1 { get; set; }
        public virtual cplanaudiofiles cplanaudiofiles2 { get; set; }
        public virtual ICollection<cplancampagnes_rotateblock> cplancampagnes_rotateblock { get; set; }
        public virtual cplancustomers cplancustomers { get; set; }
        public virtual cplansectoren cplansectoren { get; set; }
        public virtual ICollection<cplancampagnes_editions> cplancampagnes_editions { get; set; }
        public virtual ICollection<playlistcommercialblockitems> playlistcommercialblockitems { get; set; }

        /// <summary>
        /// Each IfAvailable accessor returns the related row only when its record_status is 1, so a
        /// missing or inactive row reads as null.
        /// </summary>
        public cplansectoren cplansectorenIfAvailable { get { return cplansectoren == null || cplansectoren.record_status != 1 ? null : cplansectoren; } }

        public cplancustomers cplancustomersIfAvailable
        {
            get
            {
                return cplancustomers == null || cplancustomers.record_status != 1 ? null : cplancustomers;
            }
        }

        public cplanaudiofiles cplanaudiofilesIfAvailable { get { return cplanaudiofiles == null || cplanaudiofiles.record_status != 1 ? null : cplanaudiofiles; } }

        public cplanaudiofiles cplanaudiofiles1IfAvailable { get { return cplanaudiofiles1 == null || cplanaudiofiles1.record_status != 1 ? null : cplanaudiofiles1; } }

        public cplanaudiofiles cplanaudiofiles2IfAvailable { get { return cplanaudiofiles2 == null || cplanaudiofiles2.record_status != 1 ? null : cplanaudiofiles2; } }

        public bool IsValidateAndComplete()
        {
            // A campaign whose own record_status is not 1 is never valid, whatever its files.
            if (record_status != 1)
            {
                //Geen actieve Remainder reclame
                return false;
            }

            // A reminder campaign needs at least one of its three files to be active; for example,
            // an inactive main slot, an active slot 1 and an empty slot 2 still pass.
            if (type.Value == (byte)TypeEnum.Reminders)
            {
                var awv = cplanaudiofilesIfAvailable != null;
                var wat = cplanaudiofiles1IfAvailable != null;
                var owv = cplanaudiofiles2IfAvailable != null;

                if (!awv && !wat && !owv)
                {
                    //Geen actieve audiofiles
                    return false;
                }
            }
            else
            {
                // Any other type counts the rotating-block entries with an active file: three
                // entries with only one active file gives 1 and passes, while zero fails.
                var aantalspots = cplancampagnes_rotateblock.Where(a => a.cplanaudiofilesIfAvailable != null).Count();
                if (aantalspots == 0)
                {
                    //Geen actieve audiofiles
                    return false;
                }
            }
            // Reached only when the campaign is active and at least one usable file exists for its
            // type.
            return true;
        }

        public bool CheckOnRelation()
        {
            return true;
        }

        public override string ToString()
        {
            return name;
        }

        public static string GetPropertyForDisplay
        {
            get
            {
                return "name";
            }
        }

        /// <summary>
        /// These return the raw navigation properties without the record_status filter that the
        /// IfAvailable accessors apply.
        /// </summary>
        public cplanaudiofiles CPlanAudioFileRemainderMainSpot { get { return this.cplanaudiofiles; } }
        public cplanaudiofiles CPlanAudioFileRemainderSpot1 { get { return this.cplanaudiofiles1; } }
        public cplanaudiofiles CPlanAudioFileRemainderSpot2 { get { return this.cplanaudiofiles2; } }

        public List<cplanvoices> Voices
        {
            get
            {
                // For reminders the list always has three entries in slot order, with null where a
                // slot has no file or its file has no voice; otherwise there is one entry per
                // rotating-block item. Voices are not filtered by record_status.
                if (this.type.Value == (byte)cplancampagnes.TypeEnum.Reminders)
                    return new cplanvoices[] { this.cplanaudiofiles?.cplanvoices, this.cplanaudiofiles1?.cplanvoices, this.cplanaudiofiles2?.cplanvoices }.ToList();
                else return this.cplancampagnes_rotateblock.Select(a => a.cplanaudiofiles.cplanvoices).ToList();
            }
        }
    }
}
