/*
 * Builds tijdsein_playlistitem rows and reads playback data back from them. Each factory gives the
 * row a new Guid, a byte type_item taken from TijdseinPlaylistItemTypeEnum, a position and a
 * blokgroup, and attaches exactly one related entity. GetAudioItem and GetTimes later switch on
 * that same type_item to decide which navigation property holds the audio. The timing helpers at
 * the end all go through GetAudioItem and then delegate to AudioItemBE. Remove deletes the row's
 * serverplaylist rows before the row itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AudioDjStudioApi;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JetBrains.Annotations;
using JalleRio.Alnofen.CarmenSystem.Configuration;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class TijdseinPlaylistItemBE
    {
        /// <summary>
        /// Unlike the other factories, blokgroup is fixed at 2 here instead of coming from a
        /// TijdseinPlaylistItemBlokGroup argument.
        /// </summary>
        public static tijdsein_playlistitem CreateTypeTijdseinItem(tijdsein_audioitem pTijdseinAudioItem,int position)
        {
            return new tijdsein_playlistitem
            {
                id = Guid.NewGuid(),
                type_item = (byte)TijdseinPlaylistItemTypeEnum.Tijdseinitem,
                position = position,
                tijdsein_audioitem = pTijdseinAudioItem,
                blokgroup = 2
            };
        }

        /// <summary>
        /// Only the block's newsitems reference is stored on the new row; the block itself is not
        /// linked.
        /// </summary>
        public static tijdsein_playlistitem CreateTypeNewsItem(tijdsein_blok pTijdseinBlok, int pPosition,TijdseinPlaylistItemBlokGroup pBlockgroup)
        {
            return new tijdsein_playlistitem
            {
                id = Guid.NewGuid(),
                type_item = (byte)TijdseinPlaylistItemTypeEnum.TSNewsItem,
                blokgroup = (int)pBlockgroup,
                position = pPosition,
                newsitems= pTijdseinBlok.newsitems,
                
            };
        }

        /// <summary>
        /// Only a TypeItem of CommercialItem yields a CPlanCommercialItem row that carries
        /// CPlanAudioFile. Every other TypeItem is treated as a pingle and stores CPlanPingle
        /// instead, so the matching reference must be set on the input.
        /// </summary>
        public static tijdsein_playlistitem CreateTypeCPlanItem(cplangeneralBE.PlaylistItemCommercial pCPlanCommercialItem,int pPosition, TijdseinPlaylistItemBlokGroup pBlockgroup)
        {
            tijdsein_playlistitem rslt=null;
            if (pCPlanCommercialItem.TypeItem == cplangeneralBE.PlaylistItemCommercial.Type.CommercialItem)
            {
                // we got an commercial item
                rslt =new tijdsein_playlistitem
                {
                    id = Guid.NewGuid(),
                    type_item = (byte)TijdseinPlaylistItemTypeEnum.CPlanCommercialItem,
                    blokgroup = (int)pBlockgroup,
                    position=pPosition,
                    cplanaudiofiles=pCPlanCommercialItem.CPlanAudioFile
                    
                };
            }
            else
            {
                // we got a pingle
             rslt = new tijdsein_playlistitem
                {
                    id = Guid.NewGuid(),
                    type_item = (byte)TijdseinPlaylistItemTypeEnum.CPlanCommercialPingle,
                    blokgroup = (int)pBlockgroup,
                    position=pPosition,
                    cplanpingles = pCPlanCommercialItem.CPlanPingle
                    
                };
            }

            return rslt;

        }

        /// <summary>
        /// Mirrors CreateTypeCPlanItem: an InfoplanSpot becomes a PlaylistInfoPlanSpot row with
        /// InfoplanSpot attached, and any other TypeItem becomes a PlaylistInfoPlanPingle row with
        /// InfoplanPingle attached.
        /// </summary>
        public static tijdsein_playlistitem CreateTypeInfoPlanItem(infoplangeneralBE.PlaylistItemInfoplan pInfoPlanPlaylistItem, int pPosition, TijdseinPlaylistItemBlokGroup pBlockgroup)
        {
            tijdsein_playlistitem rslt=null;
            if (pInfoPlanPlaylistItem.TypeItem == infoplangeneralBE.PlaylistItemInfoplan.Type.InfoplanSpot)
            {
                // we got an infoplan spot item
                rslt = new tijdsein_playlistitem
                {
                    id = Guid.NewGuid(),
                    type_item = (byte)TijdseinPlaylistItemTypeEnum.PlaylistInfoPlanSpot,
                    blokgroup = (int)pBlockgroup,
                    position=pPosition,
                    infoplanspots = pInfoPlanPlaylistItem.InfoplanSpot
                    
                };
            }
            else
            {
                // we got a pingle
                rslt = new tijdsein_playlistitem
                {
                    id = Guid.NewGuid(),
                    type_item = (byte)TijdseinPlaylistItemTypeEnum.PlaylistInfoPlanPingle,
                    blokgroup = (int)pBlockgroup,
                    position=pPosition,
                    infoplanpingles= pInfoPlanPlaylistItem.InfoplanPingle
               };
            }

            return rslt;


        }


        /// <summary>
        /// The serverplaylist collection is copied with ToList because removing rows changes it
        /// while it is being enumerated. The dependent server rows are removed before the item
        /// itself.
        /// </summary>
        public static void Remove(AlnofenEntities pdc, tijdsein_playlistitem pRemove)
        {
            foreach (serverplaylist sp in pRemove.serverplaylist.ToList())
            {
                serverplaylistBE.RemoveServerPlaylistItem(pdc, sp);
            }


            pdc.tijdsein_playlistitem.Remove(pRemove);

        }

        /// <summary>
        /// Returns the IAudioItem of a playlist item.
        /// </summary>
        /// <param name="pTijdseinItem"></param>
        /// <returns></returns>
        [CanBeNull]
        public static IAudioItem GetAudioItem([NotNull] tijdsein_playlistitem pTijdseinItem)
        {
            
            IAudioItem retval = null;
            // If type_item holds a value that no case handles, retval stays null and the method
            // returns null, as the CanBeNull attribute allows.
            TijdseinPlaylistItemTypeEnum type = (TijdseinPlaylistItemTypeEnum)pTijdseinItem.type_item;
            switch (type)
            {
                case TijdseinPlaylistItemTypeEnum.Tijdseinitem:
                    retval = pTijdseinItem.tijdsein_audioitem;
                    break;
                case TijdseinPlaylistItemTypeEnum.TSNewsItem:
                    retval = pTijdseinItem.newsitems;
                    // This writes the configured intern news folder into the news entity itself.
                    // It happens before the duration read below, so the full file path used there
                    // is built from that folder.
                    retval.soundpath = GeneralConfiguration.Default.GeneralSection.InternNewsFolder;
                    break;
                case TijdseinPlaylistItemTypeEnum.CPlanCommercialItem:
                retval = pTijdseinItem.cplanaudiofiles;
                    break;
                case TijdseinPlaylistItemTypeEnum.CPlanCommercialPingle:
                    retval = pTijdseinItem.cplanpingles;
                    break;
                case TijdseinPlaylistItemTypeEnum.PlaylistInfoPlanPingle:
                    retval = pTijdseinItem.infoplanpingles;
                    break;
                case TijdseinPlaylistItemTypeEnum.PlaylistInfoPlanSpot:
                    retval = pTijdseinItem.infoplanspots;
                    break;

            }
            // A duration of 0 means the value is not known yet. It is measured from the sound file
            // once, written back onto the entity so later calls skip this step, and the measuring
            // object is disposed right after.
            if (retval != null && retval.duration == 0)
            {
                var dj = new AudioDjStudioApiObj();
                retval.duration= dj.GetSoundFileDuration(AudioItemBE.GetFullAudioFile(retval));
                dj.Dispose();
                
            }
            return retval;
        }


        /// <summary>
        /// All four outputs start at zero, and each type_item delegates to the GetTimes of its own
        /// business entity. A type_item that matches none of the checks returns four zero spans.
        /// </summary>
        public static void GetTimes(tijdsein_playlistitem pTSPlaylistItem, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
        {
            pStartTime = TimeSpan.Zero;
            pMixTime = TimeSpan.Zero;
            pEoP = TimeSpan.Zero;
            pDuration = TimeSpan.Zero;
            if (pTSPlaylistItem.type_item == (byte)TijdseinPlaylistItemTypeEnum.Tijdseinitem)
            {
                TijdseinAudioItemBE.GetTimes(pTSPlaylistItem.tijdsein_audioitem, out pStartTime, out pMixTime, out pEoP, out pDuration);
                return;
            }
            if (pTSPlaylistItem.type_item == (byte)TijdseinPlaylistItemTypeEnum.CPlanCommercialItem)
            {
                cplanaudiofileBE.GetTimes(pTSPlaylistItem.cplanaudiofiles, out pStartTime, out pMixTime, out pEoP, out pDuration);
                return;
            }

            if (pTSPlaylistItem.type_item == (byte)TijdseinPlaylistItemTypeEnum.CPlanCommercialPingle)
            {
                cplanpingleBE.GetTimes(pTSPlaylistItem.cplanpingles, out pStartTime, out pMixTime, out pEoP, out pDuration);
                return;
            }

            if (pTSPlaylistItem.type_item == (byte)TijdseinPlaylistItemTypeEnum.PlaylistInfoPlanPingle)
            {
                infoplanpingleBE.GetTimes(pTSPlaylistItem.infoplanpingles, out pStartTime, out pMixTime, out pEoP, out pDuration);
                return;
            }

            if (pTSPlaylistItem.type_item == (byte)TijdseinPlaylistItemTypeEnum.PlaylistInfoPlanSpot)
            {
                infoplanspotsBE.GetTimes(pTSPlaylistItem.infoplanspots, out pStartTime, out pMixTime, out pEoP, out pDuration);
                return;
            }
            if (pTSPlaylistItem.type_item == (byte)TijdseinPlaylistItemTypeEnum.TSNewsItem)
            {
                newsitemBE.GetTimes(pTSPlaylistItem.newsitems, out pStartTime, out pMixTime, out pEoP, out pDuration);
                return;
            }

           
        }


        /// <summary>
        /// These four helpers only resolve the audio item through GetAudioItem and pass it on to
        /// AudioItemBE, so they share its type dispatch and its lazy duration read.
        /// </summary>
        public static TimeSpan GetStartPosition(tijdsein_playlistitem pAudioItem)
        {
            return AudioItemBE.GetStartPosition(GetAudioItem(pAudioItem));
        }


        public static TimeSpan GetDurationOfPlayToFadeOut(tijdsein_playlistitem pTsPlaylistItem)
        {
            return AudioItemBE.GetDurationOfPlayToFadeOut(GetAudioItem(pTsPlaylistItem));
        }
        public static TimeSpan GetDurationOfPlayToMix(tijdsein_playlistitem pTsPlaylistItem)
        {
            return AudioItemBE.GetDurationOfPlayToMix(GetAudioItem(pTsPlaylistItem));
        }
        public static TimeSpan GetDurationOfEnd(tijdsein_playlistitem pTsPlaylistItem)
        {
            return AudioItemBE.GetDurationOfEnd(GetAudioItem(pTsPlaylistItem));
        }

        /// <summary>
        /// When the span from play to mix is zero, no mix point is reported. Otherwise the raw mix
        /// field is read as milliseconds; for example, mix 178000 gives 00:02:58.
        /// </summary>
        public static TimeSpan GetMixPosition(tijdsein_playlistitem pTSPlaylistItem)
        {
            if (GetDurationOfPlayToMix(pTSPlaylistItem) == TimeSpan.Zero)
                return TimeSpan.Zero;
            return TimeSpan.FromMilliseconds(GetAudioItem(pTSPlaylistItem).mix);

        }
    }
}
