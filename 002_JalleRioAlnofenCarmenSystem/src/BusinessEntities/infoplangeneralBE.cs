/*
 * Builds the ordered playback sequence for one infoplan block of an hourly playlist, and can
 * render that sequence into a single MP3 file. GetPlayItemsForHourAndBlock wraps the block's spots
 * in PlaylistItemInfoplan entries. Optional start and close jingles bracket the spots, and
 * optional middle jingles sit between them. CreateAudioblock takes that list, resolves each
 * entry's audio file, lays the files end to end in a sound composer session and exports the
 * result. PlaylistItemInfoplan derives its audio from TypeItem, so TypeItem must be set together
 * with the matching block or item reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class infoplangeneralBE
    {
        public class PlaylistItemInfoplan
        {
            /// <summary>
            /// Picks the block's jingle that matches TypeItem; jingle entries need
            /// PlaylistInfoPlanBlock set, and spot entries get null.
            /// </summary>
            public infoplanpingles InfoplanPingle
            {
                get
                {
                    if (this.TypeItem == Type.StartJingle)
                        return this.PlaylistInfoPlanBlock.infoplanblocks.PingelStart;
                    else if (this.TypeItem == Type.BetweenJingle)
                        return this.PlaylistInfoPlanBlock.infoplanblocks.PingelMiddle;
                    else if (this.TypeItem == Type.EndJingle)
                        return this.PlaylistInfoPlanBlock.infoplanblocks.PingelClose;
                    else
                        return null;
                }
            }

            /// <summary>
            /// Only spot entries carry PlaylistInfoPlanItem; jingle entries leave it unset and get
            /// null here.
            /// </summary>
            public infoplanspots InfoplanSpot
            {
                get
                {
                    if (this.TypeItem == Type.InfoplanSpot)
                        return this.PlaylistInfoPlanItem.infoplanspots;
                    else
                        return null;
                }
            }

            /// <summary>
            /// Gives CreateAudioblock a single accessor for the playable audio, whether the entry
            /// is a jingle or a spot.
            /// </summary>
            public IAudioItem AudioItem
            {
                get
                {
                    if (TypeItem == Type.StartJingle || TypeItem == Type.BetweenJingle || TypeItem == Type.EndJingle)
                        return this.InfoplanPingle;
                    else if (TypeItem == Type.InfoplanSpot)
                        return this.InfoplanSpot;
                    else
                        return null;
                }
            }

            public enum Type : int
            {
                StartJingle, 
                BetweenJingle, 
                EndJingle, 
                InfoplanSpot
            }
           

            public playlistinfoplan_items PlaylistInfoPlanItem { get; set; }
            public playlistinfoplan PlaylistInfoPlanBlock { get; set; }
            public Type TypeItem { get; set; }
            /// <summary>
            /// Zero-based order within the block, counted up as each entry is appended.
            /// </summary>
            public int Position { get; set; }
            /// <summary>
            /// Id of the block's first server playlist, or Guid.Empty when the block has none.
            /// </summary>
            public Guid ServerPlaylistId { get; set; }
        }

        public static List<PlaylistItemInfoplan> GetPlayItemsForHourAndBlock(Guid pInfoPlanBlockId, playlists pPlaylistId)
        {
            List<PlaylistItemInfoplan> list = new List<PlaylistItemInfoplan>();

            int pos = 0;

            // Only the first playlistinfoplan matching the block id is used; if none matches, the
            // result is an empty list.
            playlistinfoplan plapanplayitem = pPlaylistId.playlistinfoplan.Where(a => a.infoplanblock_id == pInfoPlanBlockId).FirstOrDefault();
            if (plapanplayitem == null)
                return list;
            if (plapanplayitem.infoplanblocks.PingelStart != null)
            {
                list.Add(new PlaylistItemInfoplan() { TypeItem = PlaylistItemInfoplan.Type.StartJingle, PlaylistInfoPlanBlock = plapanplayitem, Position = pos++, ServerPlaylistId = plapanplayitem.serverplaylist.Count > 0 ? plapanplayitem.serverplaylist.First().id : Guid.Empty });
            }
            foreach (playlistinfoplan_items item in plapanplayitem.playlistinfoplan_items.ToList())
            {
                list.Add(new PlaylistItemInfoplan() { TypeItem = PlaylistItemInfoplan.Type.InfoplanSpot, PlaylistInfoPlanItem = item, PlaylistInfoPlanBlock = item.playlistinfoplan, Position = pos++, ServerPlaylistId = plapanplayitem.serverplaylist.Count > 0 ? plapanplayitem.serverplaylist.First().id : Guid.Empty });
                if (plapanplayitem.infoplanblocks.PingelMiddle != null)
                {
                    // A middle jingle follows every spot except the last one. For example, three
                    // spots with all jingles set give Start, S1, Mid, S2, Mid, S3, Close at
                    // positions 0 to 6.
                    if (!plapanplayitem.playlistinfoplan_items.Last().Equals(item))
                        list.Add(new PlaylistItemInfoplan() { TypeItem = PlaylistItemInfoplan.Type.BetweenJingle, PlaylistInfoPlanBlock = plapanplayitem, Position = pos++, ServerPlaylistId = plapanplayitem.serverplaylist.Count > 0 ? plapanplayitem.serverplaylist.First().id : Guid.Empty });
                }
            }

            if (plapanplayitem.infoplanblocks.PingelClose != null)
            {
                list.Add(new PlaylistItemInfoplan() { TypeItem = PlaylistItemInfoplan.Type.EndJingle, PlaylistInfoPlanBlock = plapanplayitem, Position = pos++, ServerPlaylistId = plapanplayitem.serverplaylist.Count > 0 ? plapanplayitem.serverplaylist.First().id : Guid.Empty });
            }


            return list;
        }



        /// <summary>
        /// Returns the exported MP3 path, or null when the block yields no entries, composing or
        /// export fails, or any exception is thrown.
        /// </summary>
        public static string CreateAudioblock(Guid pInfoPlanBlockId, playlists pPlaylistId, string FolderToSave)
        {
            string retVal=null;

            List<PlaylistItemInfoplan> list = GetPlayItemsForHourAndBlock(pInfoPlanBlockId, pPlaylistId);
            if (list != null && list.Count > 0)
            {
                AudioSoundEditorApi.AudioSoundEditorApi SoundEditorApi = new AudioSoundEditorApi.AudioSoundEditorApi();
                try
                {
                    SoundEditorApi.InitEditorNoPlayback();
                    SoundEditorApi.SoundComposer.SessionInit(44100, 2);
                    // item_id names each composer item and counts the items added so far; compos
                    // is the running start offset for the next item.
                    int item_id = 0;
                    int compos = 0;
                    foreach (PlaylistItemInfoplan iplanitem in list)
                    {

                        IAudioItem i = iplanitem.AudioItem;
                        if (i != null)
                        {
                            string file = AudioItemBE.GetFullAudioFile(i);
                            // Entries whose file is unresolved or missing are skipped without
                            // leaving a gap, so the following items move up.
                            if (!string.IsNullOrEmpty(file) && System.IO.File.Exists(file))
                            {
                                int sndcpos=0;
                                if (SoundEditorApi.SoundComposer.ItemSoundFileAdd(item_id.ToString(), 0, file, false, 1.0F, 0, ref sndcpos) == AudioSoundEditorApi.enumErrorCodes.ERR_NOERROR)
                                {
                                    // The first added item keeps its default offset; each later
                                    // item is placed at the running offset.
                                    if (item_id > 0)
                                    {
                                        SoundEditorApi.SoundComposer.ItemOffsetSet(sndcpos, compos);
                                    }
                                    int duration = 0;
                                    if (SoundEditorApi.SoundComposer.ItemDurationGet(sndcpos, ref duration) == AudioSoundEditorApi.enumErrorCodes.ERR_NOERROR)
                                        compos = compos + duration + i.mix;
                                    item_id++;
                                }
                            }
                        }

                    }
                    if (SoundEditorApi.SoundComposer.SessionComposeItems() == AudioSoundEditorApi.enumErrorCodes.ERR_NOERROR)
                    {
                        SoundEditorApi.EncodeFormats.FormatToUse = AudioSoundEditorApi.enumEncodingFormats.ENCODING_FORMAT_MP3;
                        SoundEditorApi.EncodeFormats.MP3.CBR = 96;
                        SoundEditorApi.EncodeFormats.MP3.EncodeMode = AudioSoundEditorApi.enumMp3EncodeModes.MP3_ENCODE_CBR;

                        // The name joins the block id and the playlist hour formatted as "ddMMyyyy
                        // HH", so each block and hour gets its own file.
                        retVal=System.IO.Path.Combine(FolderToSave,  string.Format("{0}_{1}.mp3",pInfoPlanBlockId.ToString(), pPlaylistId.datehour.ToString("ddMMyyyy HH")));
                        if (SoundEditorApi.ExportToFile(44100, 2, 0, 0, -1, retVal) != AudioSoundEditorApi.enumErrorCodes.ERR_NOERROR)
                        {
                            retVal = null;
                        }
                    }
                }
                catch
                {
                    retVal = null;
                }
                finally
                {
                    // Runs on success and on failure, so the editor session is always closed and
                    // disposed.
                    SoundEditorApi.CloseSound();
                    SoundEditorApi.Dispose();
                }
            }
          
            return retVal;
        }
    }
}
