/*
 * Works out the timing layout of one broadcast hour from the serverplaylist table and writes it
 * into the caller's model. GetPlayHourData merges that hour's tijdsein items with its regular
 * playlist items and takes the first merged item as the actual start. Every other value is an
 * offset from that start, bounded by the first item of the following hour, and offsets still zero
 * at the end fall back to the playlist span.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.API.Server
{
    public class ServerMessage
    {

        /// <summary>
        /// The model is filled in place; internet and rebroadcasting fields already nonzero on
        /// entry are kept, since every write to them is guarded by a zero check.
        /// </summary>
        public void GetPlayHourData(ref Data.PlayHourDataModel DataRequest)
        {
            using (AlnofenEntities db = new AlnofenEntities())
            {
                DateTime utcHour = DataRequest.PlayHourUtc;
                    
                // Tijdsein items are added to the merged list first, so when the hour has any,
                // First() below picks one of them as the start.
                var plslistinternet = db.serverplaylist.Where(a => a.tijdsein_playlistitem.tijdsein_playlist.playlists.datehour == utcHour).OrderBy(a => a.tijdsein_playlistitem.position).Select(a => new { playtime = a.playtime, position = a.tijdsein_playlistitem.position, istijdsein = true, type = formatslists.ItemTypeEnum.tijdsein, isevent = false }).ToList();
                plslistinternet.AddRange(db.serverplaylist.Where(a => a.playlistitems.playlists.datehour == utcHour).OrderBy(a => a.playlistitems.position).Select(a => new
                {
                    playtime = a.playtime,
                    position = (int)a.playlistitems.position,
                    istijdsein = false,
                    type = (a.playlistitems.formatslists != null) ? (formatslists.ItemTypeEnum)a.playlistitems.formatslists.item_type : formatslists.ItemTypeEnum.tijdsein,
                    isevent = ((a.playlistitems.formatslists != null) ? (formatslists.ItemTypeEnum)a.playlistitems.formatslists.item_type : formatslists.ItemTypeEnum.tijdsein) == formatslists.ItemTypeEnum.rebroadcasting
                              || ((a.playlistitems.formatslists != null) ? (formatslists.ItemTypeEnum)a.playlistitems.formatslists.item_type : formatslists.ItemTypeEnum.tijdsein) == formatslists.ItemTypeEnum.internet
                }).ToList());

                if (plslistinternet.Count > 0)
                {
                    DataRequest.StartHourUtc = plslistinternet.First().playtime;
                    DateTime nexthour = utcHour.AddHours(1);

                    // The next hour's first tijdsein item is preferred as the end point, matching
                    // how the start is chosen; its first playlist item is used only when it has
                    // none.
                    var next = db.serverplaylist.Where(a => a.tijdsein_playlistitem.tijdsein_playlist.playlists.datehour == nexthour).OrderBy(a => a.position).FirstOrDefault();
                    if (next == null)
                    {
                        next = db.serverplaylist.Where(a => a.playlistitems.playlists.datehour == nexthour).OrderBy(a => a.position).FirstOrDefault();
                    }

                    if (next != null)
                    {
                        // Example: a start of 10:00:05 and a next-hour item at 11:00:02 give a
                        // TotalPlayTime of 59:57.
                        DataRequest.TotalPlayTime = next.playtime - DataRequest.StartHourUtc;
                    }
                    else
                    {
                        // With no item in the next hour, the span runs to the nominal top of that
                        // hour.
                        DataRequest.TotalPlayTime = nexthour - DataRequest.StartHourUtc;
                    }

                    var gionline = plslistinternet.Where(a => !a.istijdsein && !a.isevent).FirstOrDefault();
                    if (gionline != null)
                    {
                        DataRequest.StartPlaylist = gionline.playtime - DataRequest.StartHourUtc;
                    }

                    // For each internet or rebroadcasting item, the offset is the play time of the
                    // next regular item at a higher position; only the first match per type is
                    // kept.
                    foreach (var intern in plslistinternet.Where(a => !a.istijdsein))
                    {
                        var external = plslistinternet.Where(a => a.position > intern.position && !a.isevent && !a.istijdsein).OrderBy(a => a.position).FirstOrDefault();
                        if (external != null)
                        {
                            if (intern.type == formatslists.ItemTypeEnum.internet)
                            {
                                if (DataRequest.StartInternet == TimeSpan.Zero)
                                {
                                    DataRequest.StartInternet = external.playtime - DataRequest.StartHourUtc;
                                }
                            }
                            else if (intern.type == formatslists.ItemTypeEnum.rebroadcasting)
                            {
                                if (DataRequest.StartRebroadcasting == TimeSpan.Zero)
                                {
                                    DataRequest.StartRebroadcasting = external.playtime - DataRequest.StartHourUtc;
                                }
                            }
                        }
                    }
                }

                // Zero means unset, so a real zero offset also falls back; an empty hour leaves
                // StartPlaylist and TotalPlayTime as passed in.
                if (DataRequest.StartInternet == TimeSpan.Zero)
                {
                    DataRequest.StartInternet = DataRequest.StartPlaylist;
                }
                if (DataRequest.EndInternet == TimeSpan.Zero)
                {
                    DataRequest.EndInternet = DataRequest.TotalPlayTime;
                }
                if (DataRequest.StartRebroadcasting == TimeSpan.Zero)
                {
                    DataRequest.StartRebroadcasting = DataRequest.StartPlaylist;
                }
                if (DataRequest.EndRebroadcasting == TimeSpan.Zero)
                {
                    DataRequest.EndRebroadcasting = DataRequest.TotalPlayTime;
                }

            }
        }
    }    
}
