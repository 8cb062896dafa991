/*
 * Chooses where a campaign's spots go among commercial blocks. SelectRotateItem picks which of a
 * campaign's rotating audio files to use next, based on how often each already appears in the
 * given blocks. SelectedCommBlock picks a block for a set of audio items by testing them against
 * clones of the blocks. It narrows the choice by hour, by preferred block number and by campaign
 * type. As a last step it may move another campaign's unlocked items to a different block to make
 * room. Ties are broken at random through Guid ordering.
 */
using Alnofen.DataModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.Modules.CPlan
{
    public class CPlanSupport
    {
        /// <summary>
        /// Counts, for each rotate entry, the blocks (not the items) that hold a spot of this
        /// campaign with that entry's audio file, and returns the least planned entry. For example,
        /// counts A=3 and B=1 return B, and equal counts are settled by a random Guid order. A
        /// single entry is returned as is, and no entries give null.
        /// </summary>
        public static cplancampagnes_rotateblock SelectRotateItem(cplancampagnes campagne, DateTime DayLocal, AlnofenEntities dc, List<CommBlock> availableBlocksOnHoursAndCommblocks)
        {
            var items = campagne.cplancampagnes_rotateblock.ToList();
            if (items.Count() > 1)
            {
                return items.Select(a => new { rotateblock = a, totalplanned = availableBlocksOnHoursAndCommblocks.Count(b => b.CurrentPlaylistBlock.Any(c => c.Campagne.id == campagne.id && c.PlaylistItem.cplanaudiofiles.id == a.cplanaudiofiles.id)) }).ToList()
                    .OrderBy(a => a.totalplanned)
                    .ThenBy(a => Guid.NewGuid())
                    .First().rotateblock; //obv we want the campagne that is least played
            }
            if (items.Count() == 1)
            {
                return items.First();
            }
            return null; // no spots
        }
        public static CommBlock SelectedCommBlock(cplancampagnes campagne, List<CommBlock> availableBlocks, List<CommBlock> completedBlocks, List<CommBlock.CommBlockPlaylistItem> audioItems, DateTime DayLocal, byte prefenceBlockNr)
        {
            CommBlock selectedCommBlock = null;
            // Works on clones with audioItems appended, so that CurrentBlockIsOverTime below
            // judges each block as it would be once the new items are placed.
            var availableBlocksWorkDataset = new List<CommBlock>(availableBlocks.Select(a => ((CommBlock)((ICloneable)a).Clone())).ToList());
            foreach (var cab in availableBlocksWorkDataset)
            {
                cab.CurrentPlaylistBlock.AddRange(audioItems);
            }

            // These are the blocks whose hour already holds this campaign in completedBlocks.
            var withCampagneOnSameHour = availableBlocksWorkDataset.Where(a =>
            {
                var isOnHour = completedBlocks.Any(b => b.HourLocal == a.HourLocal && b.CurrentPlaylistBlock.Any(c => c.Campagne.id == campagne.id));

                return isOnHour;
            }).ToList();

            // Drops those blocks only if some would remain. With 4 blocks of which 2 share an hour
            // with the campaign, 2 are left. If all 4 do, none are dropped.
            if (withCampagneOnSameHour.Count() < availableBlocksWorkDataset.Count())
            {
                availableBlocksWorkDataset.RemoveAll(a => withCampagneOnSameHour.Contains(a)); //preference 1: also no campagne on same hour
            }

            List<CommBlock> preferredBlocks = null;
            // A block number of 0 means there is no preferred block, and preferredBlocks then
            // stays null.
            if (prefenceBlockNr > 0)
            {
                preferredBlocks = availableBlocksWorkDataset.Where(a => a.CPlanCommBlock.number == prefenceBlockNr).ToList();
            }

            if (campagne.type.HasValue)
            {
#pragma warning disable S1871 // Two branches in a conditional structure should not have exactly the same implementation
                // For placeholder campaigns with a first remainder spot, favour blocks that
                // already hold another campaign which is a timeslot or a placeholder without
                // remainder spots, then any block with another campaign. Fuller blocks come first,
                // and the first one that is not over time wins. The preferred blocks are tried
                // before the whole work set.
                if (campagne.type.Value == (int)EnumCampagneType.PlaceholderAudio && campagne.CPlanAudioFileRemainderSpot1 != null)
                {
                    if (preferredBlocks != null)
                    {
                        if (preferredBlocks.Count > 0)
                        {
                            selectedCommBlock = preferredBlocks.Where(a => a.CurrentPlaylistBlock.Any(b => b.Campagne.id != campagne.id && b.Campagne.type.HasValue && (b.Campagne.type.Value == (int)EnumCampagneType.Timeslot || (b.Campagne.type.Value == (int)EnumCampagneType.PlaceholderAudio && b.Campagne.CPlanAudioFileRemainderSpot1 == null && b.Campagne.CPlanAudioFileRemainderSpot2 == null))))
                                .OrderByDescending(a => a.CurrentPlaylistBlock.Count)
                                .ThenBy(a => Guid.NewGuid())
                                .FirstOrDefault(a => !a.CurrentBlockIsOverTime());

                            if (selectedCommBlock == null)
                            {
                                selectedCommBlock = preferredBlocks.Where(a => a.CurrentPlaylistBlock.Any(b => b.Campagne.id != campagne.id))
                                    .OrderByDescending(a => a.CurrentPlaylistBlock.Count)
                                    .ThenBy(a => Guid.NewGuid())
                                    .FirstOrDefault(a => !a.CurrentBlockIsOverTime());
                            }
                        }
                    }

                    if (selectedCommBlock == null)
                    {
                        selectedCommBlock = availableBlocksWorkDataset.Where(a => a.CurrentPlaylistBlock.Any(b => b.Campagne.id != campagne.id && b.Campagne.type.HasValue && (b.Campagne.type.Value == (int)EnumCampagneType.Timeslot || (b.Campagne.type.Value == (int)EnumCampagneType.PlaceholderAudio && b.Campagne.CPlanAudioFileRemainderSpot1 == null && b.Campagne.CPlanAudioFileRemainderSpot2 == null))))
                            .OrderByDescending(a => a.CurrentPlaylistBlock.Count)
                            .ThenBy(a => Guid.NewGuid())
                            .FirstOrDefault(a => !a.CurrentBlockIsOverTime());

                        if (selectedCommBlock == null)
                        {
                            selectedCommBlock = availableBlocksWorkDataset.Where(a => a.CurrentPlaylistBlock.Any(b => b.Campagne.id != campagne.id))
                                .OrderByDescending(a => a.CurrentPlaylistBlock.Count)
                                .ThenBy(a => Guid.NewGuid())
                                .FirstOrDefault(a => !a.CurrentBlockIsOverTime());
                        }
                    }
                }
#pragma warning restore S1871 // Two branches in a conditional structure should not have exactly the same implementation
            }

            // Otherwise pick at random among blocks that are not over time, trying the preferred
            // ones first and then all remaining ones.
            if (selectedCommBlock == null)
            {

                if (preferredBlocks != null)
                {
                    if (preferredBlocks.Count > 0)
                    {
                        //preference 2: is it on this preferred commblock
                        selectedCommBlock = preferredBlocks.OrderBy(a => Guid.NewGuid()).FirstOrDefault(a => !a.CurrentBlockIsOverTime()); //random
                    }
                }
                if (selectedCommBlock == null)
                {
                    //selection block preference 3
                    selectedCommBlock = availableBlocksWorkDataset.OrderBy(a => Guid.NewGuid()).FirstOrDefault(a => !a.CurrentBlockIsOverTime()); //random
                }
            }

            // As a last resort, in a block without this campaign, try to free room by moving one
            // other campaign's unlocked items to another block.
            if (selectedCommBlock == null)
            {
                foreach(var cab in availableBlocks.OrderBy(a => Guid.NewGuid()))
                {
                    if(!cab.CurrentPlaylistBlock.Any(a => a.Campagne.id == campagne.id))
                    {
                        var campagneGroups = cab.CurrentPlaylistBlock.GroupBy(a => a.Campagne);
                        foreach(var moveCampagne in campagneGroups)
                        {
                            // The move is tested on a clone first: with that campaign's unlocked
                            // items taken out and audioItems put in, the block must not be over
                            // time.
                            CommBlock selectedWorkBlock = (CommBlock)cab.Clone();

                            var forMove = selectedWorkBlock.CurrentPlaylistBlock.Where(a => !a.IsLockedInCommBlock && a.Campagne.id == moveCampagne.Key.id).ToList();
                            selectedWorkBlock.CurrentPlaylistBlock.RemoveAll(a => !a.IsLockedInCommBlock && a.Campagne.id == moveCampagne.Key.id);
                            selectedWorkBlock.CurrentPlaylistBlock.AddRange(audioItems);

                            if (!selectedWorkBlock.CurrentBlockIsOverTime())
                            {
                                foreach (var otherBlock in availableBlocks)
                                {
                                    if(otherBlock.Equals(cab))
                                    {
                                        continue;
                                    }
                                    if (otherBlock.CampagneAllowedThisBlock(moveCampagne.Key, true, true ,true))
                                    {
                                        // The target block is also tested on a clone with the
                                        // moved items added. Only when both fit are the real
                                        // blocks in availableBlocks changed, so this path, unlike
                                        // the earlier ones, alters the caller's blocks.
                                        var otherBlockWork = (CommBlock)otherBlock.Clone();
                                        otherBlockWork.CurrentPlaylistBlock.AddRange(forMove);
                                        if (otherBlockWork.CurrentBlockIsOverTime())
                                        {
                                            continue;
                                        }
                                        otherBlock.CurrentPlaylistBlock.AddRange(forMove);
                                        // Only the moved items leave cab; audioItems are not added
                                        // to it here.
                                        cab.CurrentPlaylistBlock.RemoveAll(a => !a.IsLockedInCommBlock && a.Campagne.id == moveCampagne.Key.id);
                                        selectedCommBlock = cab;
                                        break;
                                    }
                                }
                            }
                            if (selectedCommBlock != null)
                            {
                                break;
                            }
                        }
                    }
                    if (selectedCommBlock != null)
                    {
                        break;
                    }
                }
            }

            if(selectedCommBlock == null)
            {
                return null;
            }
            // Maps the chosen block, which may be a clone, back to the matching instance in
            // availableBlocks by hour, day and block number; First throws if none matches.
            return availableBlocks.First(a => a.HourLocal == selectedCommBlock.HourLocal && a.DayLocal == selectedCommBlock.DayLocal && a.CPlanCommBlock.number == selectedCommBlock.CPlanCommBlock.number);
        }

    }
}
