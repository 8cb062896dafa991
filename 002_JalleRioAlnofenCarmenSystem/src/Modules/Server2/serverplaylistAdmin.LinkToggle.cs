/*
 * Changes how one playlist entry is linked to its neighbours in ServerPlaylistBindingList and
 * records every item it touches. For a linked entry it does one of three things: it splits the
 * entry off into a fresh group from that point down, it unlinks the entry's whole group, or it
 * unlinks the entry with its group members below it. An unlinked entry either joins the linked
 * group directly above it or starts a group with the entry below it. Commercial and info block
 * items move as whole blocks. All changes go through LinkChange, and the split case calls the
 * method again to do its unlinking.
 */
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class serverplaylistAdmin
    {
        /// <summary>
        /// The two flags pick the branch, and pStartNewGroup wins when both are set. ItemsAdd and
        /// ItemsRemoved are only appended to and never cleared, so across the recursive call they
        /// collect every change. Removed entries keep the old group Guid and the related audio
        /// player, and added entries carry the group they joined.
        /// </summary>
        public void LinkToggle(serverplaylistData pSrvData,
            bool pStartNewGroup, 
            bool pRemoveNewgroup,
            ref List<serverplaylistLinkData> ItemsAdd, 
            ref List<serverplaylistLinkData> ItemsRemoved)
        {
            // Nothing is changed and neither list gets an entry when the item cannot be linked.
            if (!pSrvData.LinkPossible) return;

            if (pSrvData.IsLinked && pStartNewGroup)
            {
                // A block item is swapped for the first matching member of its block in
                // binding-list order, so the split starts at the block and not in its middle.
                if(pSrvData.IsInfoOrCommercialAudioItem)
                {
                    if(pSrvData.IsCommercialBlockAudioItem)
                    {
                        pSrvData = ServerPlaylistBindingList.Where(a => a.IsCommercialBlockAudioItem && a.PlaylistItemCommercial.PlaylistCommerciaBlock.Equals(pSrvData.PlaylistItemCommercial.PlaylistCommerciaBlock)).First();
                    }
                    else if(pSrvData.IsInfoBlockAudioItem)
                    {
                        pSrvData = ServerPlaylistBindingList.Where(a => a.IsInfoBlockAudioItem && a.PlaylistInfoplanItem.PlaylistInfoPlanBlock.Equals(pSrvData.PlaylistInfoplanItem.PlaylistInfoPlanBlock)).First();
                    }
                }
                
                // The list is built before the recursive call below, because that call unlinks
                // these items and this query would then no longer find them.
                var linkgroup = ServerPlaylistBindingList.Where(a => a.IsLinked && a.LinkGroup.Value == pSrvData.LinkGroup.Value && a.PositionServerPlaylist >= pSrvData.PositionServerPlaylist).ToList();
                // The item is still linked and both flags are false, so this runs the plain unlink
                // branch. Example: group at positions 3 to 6, split at 5, collects 5 and 6. The
                // call unlinks 5 and 6, and 4 becomes LinkEnd of the old group.
                LinkToggle(pSrvData, false, false, ref ItemsAdd, ref ItemsRemoved);
                var newgroup = Guid.NewGuid();

                // With a single collected item, it is both first and last, and the LinkEnd test
                // runs first, so it gets LinkEnd and no LinkBegin.
                foreach (var item in linkgroup)
                {
                    if (item.Equals(linkgroup.Last()))
                    {
                        item.LinkChange(serverplaylistData.LinkOption.LinkEnd, newgroup);
                    }
                    else if (item.Equals(linkgroup.First()))
                    {
                        item.LinkChange(serverplaylistData.LinkOption.LinkBegin, newgroup);
                    }
                    else
                    {
                        item.LinkChange(serverplaylistData.LinkOption.LinkFollow, newgroup);
                    }

                    ItemsAdd.Add(new serverplaylistLinkData
                    {
                        serverplaylistData = item,
                        LinkGroup = newgroup
                    });
                }
            }
            else if (pSrvData.IsLinked && pRemoveNewgroup)
            {
                // The Guid is read once here because LinkChange with Unlink clears each item's
                // group during the loop.
                var group = pSrvData.LinkGroup.Value;
                foreach (var item in ServerPlaylistBindingList.Where(a => a.IsLinked && a.LinkGroup.Value.Equals(group)))
                {
                    // The old group is captured before the unlink so the removal record still
                    // names it.
                    var g = item.LinkGroup.Value;
                    item.LinkChange(serverplaylistData.LinkOption.Unlink, null);
                    ItemsRemoved.Add(new serverplaylistLinkData
                    {
                        serverplaylistData = item,
                        LinkGroup = g,
                        LoadedCarmenAudioPlayer = item.GetCarmenAudioPlayerRelated
                    });
                }
            }
            else if(!pSrvData.IsLinked)
            {
                // Both queries are limited to the same DateHourPlaylist and sorted by position, so
                // all_from.Last() is the entry right above and all_to.First() the entry right
                // below.
                var all_from = ServerPlaylistBindingList.Where(a => a.DateHourPlaylist.Equals(pSrvData.DateHourPlaylist) && a.PositionServerPlaylist < pSrvData.PositionServerPlaylist).OrderBy(a => a.PositionServerPlaylist);
                var all_to = ServerPlaylistBindingList.Where(a => a.DateHourPlaylist.Equals(pSrvData.DateHourPlaylist) && a.PositionServerPlaylist > pSrvData.PositionServerPlaylist).OrderBy(a => a.PositionServerPlaylist);
                // Joining upward needs an item directly above that is linked and not inerror, and
                // it is skipped when a new group is requested.
                if (!pStartNewGroup && all_from.Count() > 0 && all_from.Last().IsLinked && !all_from.Last().inerror)
                {
                    var group = all_from.Last().LinkGroup.Value;
                    // The former group end above is turned into a follower, because the chain now
                    // continues into pSrvData.
                    all_from.Last().LinkChange(serverplaylistData.LinkOption.LinkFollow, group);
                    var itemsingroup_extend_bidi = new List<serverplaylistData> { pSrvData };
                    
                    // A block item pulls in the rest of its block below it, matched by block id,
                    // but only when CommercialOrInfoBlockCanBeBroadcasted allows it. Otherwise
                    // only pSrvData joins.
                    if (pSrvData.IsCommercialBlockAudioItem) 
                    {
                        if(CommercialOrInfoBlockCanBeBroadcasted(pSrvData))
                        {
                            itemsingroup_extend_bidi.AddRange(all_to.Where(a => a.IsCommercialBlockAudioItem && 
                                                                            a.PlaylistItemCommercial.PlaylistCommerciaBlock.id.Equals(pSrvData
                                                                                .PlaylistItemCommercial.PlaylistCommerciaBlock.id)));
                        }
                    }
                    else if(pSrvData.IsInfoBlockAudioItem)
                    {
                        if (CommercialOrInfoBlockCanBeBroadcasted(pSrvData))
                        {
                            itemsingroup_extend_bidi.AddRange(all_to.Where(a => a.IsInfoBlockAudioItem && a.PlaylistInfoplanItem.PlaylistInfoPlanBlock.id
                                                                            .Equals(pSrvData.PlaylistInfoplanItem.PlaylistInfoPlanBlock.id)));
                        }
                    }

                    // The first and middle items both get LinkFollow here, since the group's
                    // LinkBegin already lies above. Only the last item gets LinkEnd.
                    foreach (var item in itemsingroup_extend_bidi)
                    {
                        if (item.Equals(itemsingroup_extend_bidi.Last()))
                        {
                            item.LinkChange(serverplaylistData.LinkOption.LinkEnd, group);
                        }
                        else if (item.Equals(itemsingroup_extend_bidi.First()))
                        {
                            item.LinkChange(serverplaylistData.LinkOption.LinkFollow, group);
                        }
                        else
                        {
                            item.LinkChange(serverplaylistData.LinkOption.LinkFollow, group);
                        }

                        ItemsAdd.Add(new serverplaylistLinkData
                        {
                            serverplaylistData = item,
                            LinkGroup = group
                        });
                    }
                }
                else if (all_to.Count() > 0 && 
                         all_to.First().LinkPossible && all_to.First().IsAvailable
                        )
                {
                    // Stays empty in the info/commercial case when the lines below hold no playlist
                    // audio item, and nothing is linked then.
                    var itemsingroup_extend = default(List<serverplaylistData>);

                    if (pSrvData.IsInfoOrCommercialAudioItem)
                    {
                        itemsingroup_extend = new List<serverplaylistData>();
                        // A block item links to the nearest plain playlist audio item below it.
                        // With none found, the list stays empty and the return below ends the
                        // call.
                        var matching = all_to.Where(a => a.IsPlaylistAudioItem)
                            .FirstOrDefault();

                        if (matching != null)
                        {
                            if (pSrvData.IsCommercialBlockAudioItem)
                            {
                                // Here the block members are taken from the whole binding list,
                                // not only from the items below, so the block's entries above
                                // pSrvData are included too.
                                itemsingroup_extend.AddRange(ServerPlaylistBindingList
                                   .Where(a => a.IsCommercialBlockAudioItem && a.PlaylistItemCommercial.PlaylistCommerciaBlock.id
                                   .Equals(pSrvData.PlaylistItemCommercial.PlaylistCommerciaBlock.id)));

                            }
                            else if (pSrvData.IsInfoBlockAudioItem)
                            {
                                itemsingroup_extend.AddRange(ServerPlaylistBindingList
                                   .Where(a => a.IsInfoBlockAudioItem && a.PlaylistInfoplanItem.PlaylistInfoPlanBlock.id
                                   .Equals(pSrvData.PlaylistInfoplanItem.PlaylistInfoPlanBlock.id)));

                            }
                            itemsingroup_extend.Add(matching);
                            

                        }
                    }
                    else
                    {
                        // A plain item is grouped with the entry right below it. Index 1 in the
                        // checks below is always that entry.
                        itemsingroup_extend = new List<serverplaylistData>{ pSrvData };
                        itemsingroup_extend.Add(all_to.First());

                        // When the entry below starts a block, its remaining block members not
                        // inerror are added so the block is not split. Example: plain item at 7,
                        // commercial block at 8 to 10, gives the list 7, 8, 9, 10.
                        if (itemsingroup_extend[1].IsCommercialBlockAudioItem)
                        {
                            itemsingroup_extend.AddRange(all_to.Skip(1).Where(a => !a.inerror && a.IsCommercialBlockAudioItem && a.PlaylistItemCommercial.PlaylistCommerciaBlock.id.Equals(itemsingroup_extend[1].PlaylistItemCommercial.PlaylistCommerciaBlock.id)));
                        }
                        else if (itemsingroup_extend[1].IsInfoBlockAudioItem)
                        {
                            itemsingroup_extend.AddRange(all_to.Skip(1).Where(a => !a.inerror && a.IsInfoBlockAudioItem && a.PlaylistInfoplanItem.PlaylistInfoPlanBlock.id.Equals(itemsingroup_extend[1].PlaylistInfoplanItem.PlaylistInfoPlanBlock.id)));
                        }
                    }

                    if (itemsingroup_extend.Count == 0) return;

                    var newgroup = Guid.NewGuid();
                    // A new group ends with LinkEnd unless the next entry is already linked, as
                    // decided below.
                    var lastoption = serverplaylistData.LinkOption.LinkEnd;
                    
                    // The entry right after the last collected item decides whether the new chain
                    // merges into an existing group.
                    var expand_below = all_to
                        .Where(a => a.PositionServerPlaylist > itemsingroup_extend.Last().PositionServerPlaylist).FirstOrDefault();
                    if (expand_below != null)
                    {
                        // When that entry is linked, the collected items take its group Guid and
                        // the last one becomes a follower, so the two chains join into one.
                        if(expand_below.IsLinked)
                        {
                            var related = expand_below.LinkGroup.Value;
                            newgroup = related;
                            lastoption = serverplaylistData.LinkOption.LinkFollow;
                        }
                    }

                    foreach (var item in itemsingroup_extend)
                    {
                        if (item.Equals(itemsingroup_extend.First()))
                        {
                            item.LinkChange(serverplaylistData.LinkOption.LinkBegin, newgroup);
                        }
                        else if (item.Equals(itemsingroup_extend.Last()))
                        {
                            item.LinkChange(lastoption, newgroup);
                        }
                        else
                        {
                            item.LinkChange(serverplaylistData.LinkOption.LinkFollow, newgroup);
                        }

                        ItemsAdd.Add(new serverplaylistLinkData
                        {
                            serverplaylistData = item,
                            LinkGroup = newgroup
                        });
                    }
                }
            }
            else
            {
                // The old group Guid is kept for the clean-up of the members that stay linked
                // after the range is cleared.
                var linkgroup = pSrvData.LinkGroup.Value;
                var removefrom = pSrvData;
                // The range starts at the first member of pSrvData's block by position, so a block
                // is never left half linked.
                if (removefrom.IsInfoOrCommercialAudioItem)
                {
                    if (removefrom.IsCommercialBlockAudioItem)
                    {
                        removefrom = ServerPlaylistBindingList.Where(a => a.IsCommercialBlockAudioItem && a.PlaylistItemCommercial.PlaylistCommerciaBlock.Equals(removefrom.PlaylistItemCommercial.PlaylistCommerciaBlock)).OrderBy(a => a.PositionServerPlaylist).First();
                    }
                    else if (removefrom.IsInfoBlockAudioItem)
                    {
                        removefrom = ServerPlaylistBindingList.Where(a => a.IsInfoBlockAudioItem && a.PlaylistInfoplanItem.PlaylistInfoPlanBlock.Equals(removefrom.PlaylistInfoplanItem.PlaylistInfoPlanBlock)).OrderBy(a => a.PositionServerPlaylist).First();
                    }
                }
                // With no group member below, the range ends in pSrvData's own block, or at pSrvData
                // itself.
                var removeto = ServerPlaylistBindingList.Where(a => a.IsLinked && a.LinkGroup.Equals(pSrvData.LinkGroup) && a.PositionServerPlaylist > pSrvData.PositionServerPlaylist).OrderBy(a => a.PositionServerPlaylist).LastOrDefault() ?? pSrvData;
                // The range end is moved to the last member of its block by position.
                if (removeto.IsCommercialBlockAudioItem)
                {
                    removeto = ServerPlaylistBindingList.Where(a => a.IsCommercialBlockAudioItem && a.PlaylistItemCommercial.PlaylistCommerciaBlock.Equals(removeto.PlaylistItemCommercial.PlaylistCommerciaBlock)).OrderBy(a => a.PositionServerPlaylist).Last();
                }
                else if (removeto.IsInfoBlockAudioItem)
                {
                    removeto = ServerPlaylistBindingList.Where(a => a.IsInfoBlockAudioItem && a.PlaylistInfoplanItem.PlaylistInfoPlanBlock.Equals(removeto.PlaylistInfoplanItem.PlaylistInfoPlanBlock)).OrderBy(a => a.PositionServerPlaylist).Last();
                }
                // Every linked item between the two positions is unlinked, whatever group it
                // belongs to. ToList fixes the set before LinkChange changes the items.
                foreach (var item in ServerPlaylistBindingList
                    .Where(a => a.IsLinked && a.PositionServerPlaylist >= removefrom.PositionServerPlaylist && !(a.PositionServerPlaylist > removeto.PositionServerPlaylist)).ToList())
                {
                    var group = item.LinkGroup.Value;
                    // Each item is recorded before the unlink so the entry keeps its group and
                    // audio player.
                    ItemsRemoved.Add(new serverplaylistLinkData
                    {
                        serverplaylistData = item,
                        LinkGroup = group,
                        LoadedCarmenAudioPlayer = item.GetCarmenAudioPlayerRelated
                    });
                    item.LinkChange(serverplaylistData.LinkOption.Unlink, null);
                }
                // Only the old group's members above the cleared range are left here.
                var itemsingroup = ServerPlaylistBindingList.Where(a => a.LinkGroup.Equals(linkgroup)).ToList();
                // A group of one cannot link anything, so a lone leftover is unlinked as well.
                // Example: group 3 to 6, unlink at 4, leaves only 3, which is then unlinked.
                if (itemsingroup.Count() < 2)
                {
                    foreach (var item in itemsingroup)
                    {
                        var ser = ServerPlaylistBindingList.Where(a => a.Equals(item)).First();
                        var group = ser.LinkGroup.Value;
                        ItemsRemoved.Add(new serverplaylistLinkData
                        {
                            serverplaylistData = item,
                            LinkGroup = group,
                            LoadedCarmenAudioPlayer = item.GetCarmenAudioPlayerRelated
                        });
                        ser.LinkChange(serverplaylistData.LinkOption.Unlink, null);
                    }
                }
                else
                {
                    // With two or more left, the last one in binding-list order is closed with
                    // LinkEnd and keeps its group.
                    var befored_create = ServerPlaylistBindingList.Where(a => a.Equals(itemsingroup.Last())).First();
                    befored_create.LinkChange(serverplaylistData.LinkOption.LinkEnd, befored_create.LinkGroup);
                }
            }
        }
    }

}
