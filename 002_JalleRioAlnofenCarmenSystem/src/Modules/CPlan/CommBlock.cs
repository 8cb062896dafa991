/*
 * Models one commercial block at a local day and hour, holding the playlist items planned into it.
 * Callers set CPlanCommBlock, HourLocal and DayLocal, then add items built by the
 * CommBlockPlaylistItem factories. The block reports its summed length, checks that length against
 * the block's configured maximum, and decides whether a campaign may still be placed in it. Clone
 * gives a copy whose item list can change without touching the original, although both copies
 * share the same entity objects.
 */
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.Modules.CPlan
{
    public class CommBlock : ICloneable
    {
        public CommBlock()
        {
            // The list is created here so that TotalDuration and the other checks work on a new
            // block. An empty list gives a TotalDuration of 0.
            this.CurrentPlaylistBlock = new List<CommBlockPlaylistItem>();
        }

        /// <summary>
        /// Must be set before calling CurrentBlockIsOverTime, CampagneAllowedThisBlock or ToString,
        /// because all three read it without a null check.
        /// </summary>
        public cplancommercialblock CPlanCommBlock { get; set; }

        /// <summary>
        /// Hour of transmission of the commercial block in local time
        /// </summary>
        public int HourLocal { get; set; }

        /// <summary>
        /// DayOfeek in local time of the commercial block
        /// </summary>
        public DayOfWeek DayLocal { get; set; }

        /// <summary>
        /// List of playlist items which are in use to build the playlist. Both absolute and relative ones.
        /// </summary>
        public List<CommBlockPlaylistItem> CurrentPlaylistBlock { get; set; }

        public int SortNumber { get; set; }
        /// <summary>
        /// Sum of item durations in milliseconds, not seconds. For example, items of 20000 and
        /// 15000 give 35000.
        /// </summary>
        public double TotalDuration => this.CurrentPlaylistBlock.Sum(a => a.Duration);
        /// <summary>
        /// Returns true only when maxlengthenabled is true and maxlength has a value, so a missing
        /// flag or length means no limit. The comparison is in seconds. With items of 20000 ms and
        /// 15000 ms (35 s) and maxlength 30, it returns true. With maxlength 35 it returns false,
        /// because equal is not over.
        /// </summary>
        public bool CurrentBlockIsOverTime()
        {
            if (this.CPlanCommBlock.maxlengthenabled.HasValue && this.CPlanCommBlock.maxlengthenabled.Value && (this.CPlanCommBlock.maxlength.HasValue))
            {
                return (this.CPlanCommBlock.maxlength.Value < TimeSpan.FromMilliseconds(this.CurrentPlaylistBlock.Sum(a => a.Duration)).TotalSeconds);
            }
            return false;
        }

        /// <summary>
        /// A campaign is allowed only if all of these hold: no item of the same campaign id is
        /// already in the block, HourLocal is an available hour for DayLocal, and the block number
        /// is among the campaign's selected blocks. The cheap duplicate check comes first so that
        /// &amp;&amp; skips the lookups when it fails. Each enabled filter then rejects the
        /// campaign when the block already has a spot of the same customer or sector, or shares any
        /// voice id. A campaign with no customer, no sector, or only null voices passes that
        /// filter.
        /// </summary>
        public bool CampagneAllowedThisBlock(cplancampagnes campagne, bool FilterCustomerEnable, bool FilterSectorEnable, bool FilterVoiceEnable)
        {
            return this.CurrentPlaylistBlock.All(a => a.Campagne.id != campagne.id) &&
                cplancampagnesBE.GetCollectionOfAvailableHours(campagne, DayLocal).Contains(HourLocal) &&
                cplancampagnesBE.GetCollectionOfSelectedBlocks(campagne).Contains((int)this.CPlanCommBlock.number) &&
                (!FilterCustomerEnable ||
                    (campagne.cplancustomersIfAvailable == null) ||
                    !(this.CurrentPlaylistBlock.Any(a => ((a.Campagne.cplancustomersIfAvailable != null) && (a.Campagne.cplancustomersIfAvailable.id == campagne.cplancustomersIfAvailable.id))))) &&
                (!FilterSectorEnable ||
                    (campagne.cplansectorenIfAvailable == null) ||
                    !(this.CurrentPlaylistBlock.Any(a => ((a.Campagne.cplansectorenIfAvailable != null) && (a.Campagne.cplansectorenIfAvailable.id == campagne.cplansectorenIfAvailable.id))))) &&
                (!FilterVoiceEnable ||
                    (campagne.Voices.All(a => a == null)) ||
                    !(this.CurrentPlaylistBlock.Any(
                        a => campagne.Voices.Any(b => (a.Voice != null) && (b != null) && (b.id == a.Voice.id)))));
        }

        public override string ToString()
        {
            // Reads CPlanCommBlock.number, so it needs CPlanCommBlock to be set.
            return String.Format("Block: {0}, uur: {1}", this.CPlanCommBlock.number, this.HourLocal);
        }

        /// <summary>
        /// CPlanCommBlock, HourLocal and DayLocal are copied by reference or value. SortNumber is
        /// not set in the initializer, so it stays 0 in the copy. Each item is cloned, so adding,
        /// removing or editing items in the copy leaves this block's list unchanged.
        /// </summary>
        public object Clone()
        {
            var o = new CommBlock {CPlanCommBlock = this.CPlanCommBlock, HourLocal = this.HourLocal, DayLocal = this.DayLocal};

            o.CurrentPlaylistBlock = new List<CommBlockPlaylistItem>();
            foreach (var item in this.CurrentPlaylistBlock)
            {
                o.CurrentPlaylistBlock.Add((CommBlockPlaylistItem)item.Clone());
            }

            return o;
        }

        /// <summary>
        /// One spot in the block, with its duration in milliseconds. Each factory below sets
        /// Position to 0, takes PositionType from its source, and sets the lock flag from its Lock
        /// argument.
        /// </summary>
        public class CommBlockPlaylistItem : ICloneable
        {
            /// <summary>
            /// playlistitem
            /// </summary>
            public playlistcommercialblockitems PlaylistItem { get; set; }
            /// <summary>
            /// duration in miliseconds
            /// </summary>
            public double Duration { get; set; }
            /// <summary>
            /// campagne
            /// </summary>
            public cplancampagnes Campagne { get; set; }
            /// <summary>
            /// position in playlist
            /// </summary>
            public int Position { get; set; }
            /// <summary>
            /// is relative or absolute
            /// </summary>
            public CPlanIPlanPositionEnum PositionType { get; set; }
            /// <summary>
            /// sector
            /// </summary>
            public cplansectoren Sector { get; set; }
            /// <summary>
            /// voice
            /// </summary>
            public cplanvoices Voice { get; set; }

            public bool IsLockedInCommBlock { get; set; }

            /// <summary>
            /// Member-wise copy: the entity references (PlaylistItem, Campagne, Sector, Voice) are
            /// shared with the original, not duplicated.
            /// </summary>
            public object Clone()
            {
                return new CommBlockPlaylistItem
                {
                    PlaylistItem = this.PlaylistItem,
                    Duration = this.Duration,
                    Campagne = this.Campagne,
                    Position = this.Position,
                    PositionType = this.PositionType,
                    Sector = this.Sector,
                    Voice = this.Voice,
                    IsLockedInCommBlock = this.IsLockedInCommBlock
                };
            }
            
            /// <summary>
            /// Create generator playlist item from rotationblockitem
            /// </summary>
            /// <param name="RotateItem"></param>
            /// <param name="Lock"></param>
            /// <returns></returns>
            public static CommBlockPlaylistItem GetCommBlockPlaylistItem(cplancampagnes_rotateblock RotateItem, bool Lock)
            {
                // Builds a new playlist item for the rotate entry's audio file at position 0. The
                // entry's numeric position is cast to CPlanIPlanPositionEnum. The duration is the
                // play-to-mix length of the audio file in milliseconds. The voice comes from the
                // audio file, while the sector comes from the campaign.
                return new CommBlockPlaylistItem
                {
                    PlaylistItem = playlistcommercialblockitemBE.Create(RotateItem.cplanaudiofiles, RotateItem.cplancampagnes, 0, (CPlanIPlanPositionEnum)RotateItem.position),
                    Campagne = RotateItem.cplancampagnes,
                    Position = 0,
                    PositionType = (CPlanIPlanPositionEnum)RotateItem.position,
                    Duration = AudioItemBE.GetDurationOfPlayToMix(RotateItem.cplanaudiofiles).TotalMilliseconds,
                    IsLockedInCommBlock = Lock,
                    Voice = RotateItem.cplanaudiofiles.cplanvoices,
                    Sector = RotateItem.cplancampagnes.cplansectoren
                };
            }

            /// <summary>
            /// Wraps an existing playlist item instead of creating one. It dereferences
            /// cplanaudiofiles and cplancampagnes, so both must be loaded on the item.
            /// </summary>
            public static CommBlockPlaylistItem GetCommBlockPlaylistItem(playlistcommercialblockitems PlaylistItem, bool Lock)
            {
                return new CommBlockPlaylistItem
                {
                    PlaylistItem = PlaylistItem,
                    Campagne = PlaylistItem.cplancampagnes,
                    Position = 0,
                    PositionType = (CPlanIPlanPositionEnum)PlaylistItem.position,
                    Duration = AudioItemBE.GetDurationOfPlayToMix(PlaylistItem.cplanaudiofiles).TotalMilliseconds,
                    IsLockedInCommBlock = Lock,
                    Voice = PlaylistItem.cplanaudiofiles.cplanvoices,
                    Sector = PlaylistItem.cplancampagnes.cplansectoren
                };
            }

            /// <summary>
            /// Get generaor playlistitems from remainder spots
            /// </summary>
            /// <param name="campagne"></param>
            /// <param name="Lock"></param>
            /// <returns></returns>
            public static List<CommBlockPlaylistItem> GetCommBlockPlaylistItem(cplancampagnes campagne, bool Lock)
            {
                // Yields up to three items, in the order main spot, spot 1, spot 2. Each spot is
                // checked and added on its own, so any subset can appear. The list is empty when
                // the campaign has no reminder audio.
                var o = new List<CommBlockPlaylistItem>();

                if (campagne.CPlanAudioFileRemainderMainSpot != null)
                {
                    // A missing reminder position falls back to 0 before the cast to
                    // CPlanIPlanPositionEnum. Spots 1 and 2 below follow the same rule with their
                    // own position fields.
                    var positiontype = (CPlanIPlanPositionEnum)(campagne.reminder_spot_position.HasValue ? campagne.reminder_spot_position.Value : 0);
                    CommBlockPlaylistItem newitem = new CommBlockPlaylistItem
                    {
                        PlaylistItem = playlistcommercialblockitemBE.Create(campagne.CPlanAudioFileRemainderMainSpot, campagne, 0, positiontype),
                        Campagne = campagne,
                        Position = 0,
                        PositionType = positiontype,
                        Duration = AudioItemBE.GetDurationOfPlayToMix(campagne.CPlanAudioFileRemainderMainSpot).TotalMilliseconds,
                        IsLockedInCommBlock = Lock,
                        Voice = campagne.CPlanAudioFileRemainderMainSpot.cplanvoices,
                        Sector = campagne.cplansectoren
                    };
                    o.Add(newitem);
                }
                if (campagne.CPlanAudioFileRemainderSpot1 != null)
                {
                    var positiontype = (CPlanIPlanPositionEnum)(campagne.reminder_spot1_position.HasValue ? campagne.reminder_spot1_position.Value : 0);
                    CommBlockPlaylistItem newitem = new CommBlockPlaylistItem
                    {
                        PlaylistItem = playlistcommercialblockitemBE.Create(campagne.CPlanAudioFileRemainderSpot1, campagne, 0, positiontype),
                        Campagne = campagne,
                        Position = 0,
                        PositionType = positiontype,
                        Duration = AudioItemBE.GetDurationOfPlayToMix(campagne.CPlanAudioFileRemainderSpot1).TotalMilliseconds,
                        IsLockedInCommBlock = Lock,
                        Voice = campagne.CPlanAudioFileRemainderSpot1.cplanvoices,
                        Sector = campagne.cplansectoren
                    };
                    o.Add(newitem);
                }
                if (campagne.CPlanAudioFileRemainderSpot2 != null)
                {
                    var positiontype = (CPlanIPlanPositionEnum)(campagne.reminder_spot2_position.HasValue ? campagne.reminder_spot2_position.Value : 0);
                    CommBlockPlaylistItem newitem = new CommBlockPlaylistItem
                    {
                        PlaylistItem = playlistcommercialblockitemBE.Create(campagne.CPlanAudioFileRemainderSpot2, campagne, 0, positiontype),
                        Campagne = campagne,
                        Position = 0,
                        PositionType = positiontype,
                        Duration = AudioItemBE.GetDurationOfPlayToMix(campagne.CPlanAudioFileRemainderSpot2).TotalMilliseconds,
                        IsLockedInCommBlock = Lock,
                        Voice = campagne.CPlanAudioFileRemainderSpot2.cplanvoices,
                        Sector = campagne.cplansectoren
                    };
                    o.Add(newitem);
                }
                
                // Every returned item refers to the same campaign. CampagneAllowedThisBlock
                // therefore treats them as already placed once any one of them is in the block.
                return o;
            }
        }

        /// <summary>
        /// A plain holder of per-spot planning flags: rotation, reminder-set membership, which
        /// reminder spots to use, and their distances. It has no behaviour of its own.
        /// </summary>
        public class PlanItem
        {
            /// <summary>
            /// item in commblock
            /// </summary>
            public playlistcommercialblockitems item { get; set; }
            /// <summary>
            /// absolute or relative in commblock
            /// </summary>
            public CPlanIPlanPositionEnum positiontype { get; set; }
            /// <summary>
            /// is rotated spot
            /// </summary>
            public bool isRotatedSpot { get; set; }
            /// <summary>
            /// is current spot a mainspot of remindergroup
            /// </summary>
            public bool isMainSpotOfReminderSet { get; set; }
            /// <summary>
            /// use reminderspot 1
            /// </summary>
            public bool reminder1 { get; set; }
            /// <summary>
            /// use reminderspot 2
            /// </summary>
            public bool reminder2 { get; set; }
            /// <summary>
            /// is current spot a reminderspot
            /// </summary>
            public bool isReminder { get; set; }
            /// <summary>
            /// campagne id of reminder campagne
            /// </summary>
            public Guid campagneid { get; set; }
            /// <summary>
            /// distance of mainspot &lt;-- | reminder
            /// </summary>
            public int reminder1Before { get; set; }
            /// <summary>
            /// distance of reminder followingspot --&gt; | 
            /// </summary>
            public int reminder2Before { get; set; }

            public PlanItem()
            {
            }
        }

    }
}
