using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.DataContracts;
using global::Alnofen.DataModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
  public partial class serverplaylistAdmin
  {
    /// <summary>
    /// Haalt de te spelen d.m.v. de aanwezige item infoplanitem en het komende commerciele block na het geselecteerde infoplanitem;
    /// De op te halen items zullen van het type commercial of info zijn.
    /// </summary>
    public List<serverplaylistData> SelectPlaylistItemsForEvent(serverplaylistData pSelected)
    {
      // Als het item geen infoplanitem of commericelblok is, dan gaan we verder, anders breken we de activatie van het infoplanitem af.
      if (!pSelected.IsInfoOrCommercialAudioItem)
      {
        // Null, not an empty list, tells the caller that activation is cancelled for items that
        // are neither info nor commercial.
        return null;
      }
      var dataSelection = GetPlaylistItemsByCommercialOrInfoItems(pSelected);
      // Selecteren van de items van hetzelfde uur als het geselecteerde item

      var query = ServerPlaylistBindingList.Where(a => a.DateHour == pSelected.DateHour);

      // The selection already holds the whole block of pSelected, so the walk upward starts from
      // its lowest PositionServerPlaylist; an empty block makes First throw here.
      var pos = dataSelection.OrderBy(a => a.PositionServerPlaylist).First().PositionServerPlaylist;
      // The loop ends when no item lies above, or at the first item that is not info, commercial
      // or news; the pos >= 0 test alone does not stop it.
      while (pos >= 0)
      {
        // Candidates are filtered on Position but ordered on PositionServerPlaylist, so the
        // nearest item above is found only while both positions keep the same order.
        var rel = query.Where(p => p.Position < pos).OrderBy(p => p.PositionServerPlaylist).LastOrDefault();
        if (rel == null) break;

        if (rel.IsInfoOrCommercialAudioItem)
        {
          // Als het relatief item een info of commercial item bevat, dan moeten we d'r ook tegen aanlopen.
          var commercials = GetPlaylistItemsByCommercialOrInfoItems(rel);
          dataSelection.AddRange(commercials);
          // After a linked block is added the lower bound moves to the first item of the merged
          // selection, so adjacent info, commercial and news items are chained into one group.
          pos = dataSelection.OrderBy(a => a.PositionServerPlaylist).First().PositionServerPlaylist;
        }
        else
        {
          // Als het relatief item een nieuws bevat, dan moeten we d'r ook tegen aanlopen.
          if (rel.IsNewsItem)
          {
            dataSelection.Add(rel);
            pos = dataSelection.OrderBy(a => a.PositionServerPlaylist).First().PositionServerPlaylist;
          }
          else
          {
            // Als het bovenliggende item geen info, commercial of nieuwsitem is, dan stoppen we.
            break;
          }
        }
      }
      // Ophalen van de positie na het laatste element uit het blok commercial en info
      pos = dataSelection.OrderBy(p => p.PositionServerPlaylist).Last().PositionServerPlaylist + 1;
      // The upper bound is the last position of this hour, so the downward walk never leaves the
      // hour of pSelected.
      while (pos <= query.OrderBy(p => p.PositionServerPlaylist).Last().PositionServerPlaylist)
      {
        var rel = query.Where(p => p.Position >= pos).OrderBy(p => p.PositionServerPlaylist).FirstOrDefault();
        if (rel == null) break;

        if (rel.IsInfoOrCommercialAudioItem)
        {
          // Als het relatief item een info of commercial item bevat, dan moeten we d'r ook tegen aanlopen.
          var commercials = GetPlaylistItemsByCommercialOrInfoItems(rel);
          dataSelection.AddRange(commercials);
          // Example: a block ending at position 12 and a linked block ending at 15 move the next
          // search start to 16.
          pos = dataSelection.OrderBy(a => a.PositionServerPlaylist).Last().PositionServerPlaylist + 1;
        }
        else
        {
          // Als het relatief item een nieuws bevat, dan moeten we d'r ook tegen aanlopen.
          if (rel.IsNewsItem)
          {
            dataSelection.Add(rel);
            pos = dataSelection.OrderBy(a => a.PositionServerPlaylist).Last().PositionServerPlaylist + 1;
          }
          else
          {
            // Als het onderliggende item geen info, commercial of nieuwsitem is, dan stoppen we.
            break;
          }
        }
      }

      // The same item can be added twice when a neighbouring block is fetched again, because
      // AddRange does not remove duplicates.
      return dataSelection.OrderBy(a => a.PositionServerPlaylist).ToList();
    }

    /// <summary>
    /// Haalt de playlistitems  (info of commercial) van de geselecteerde server == pSelected
    /// </summary>
    /// <param name="pSelected">Het geselecteerde infaoplanitem of commerciel block</param>
    /// <remarks>Is van toepassing bij de triggers van de actieve info/commercial pakketen.
    /// Als blijkt dat het oude infoplanitem nog actief is of dat er een nieuwe overlappend actief is, dan moeten de playlistitems na de tweede trigger weer opnieuw worden aangeroepen (alle playlistitems zitten in een info/commercieelblok zijn dezelfde infopan)</remarks>
    private List<serverplaylistData> GetPlaylistItemsByCommercialOrInfoItems(serverplaylistData pSelected)
    {
      // An item matches only within the same playlist hour and only against the same block type:
      // commercial with commercial block, info with info plan block.
      var dataSelection = ServerPlaylistBindingList.Where(x => x.DateHourPlaylist.Equals(pSelected.DateHourPlaylist) &&
                                                              (pSelected.IsCommercialBlockAudioItem && x.IsCommercialBlockAudioItem &&
                                                               x.PlaylistItemCommercial.PlaylistCommerciaBlock.Equals(pSelected.PlaylistItemCommercial.PlaylistCommerciaBlock) ||
                                                              pSelected.IsInfoBlockAudioItem && x.IsInfoBlockAudioItem &&
                                                               x.PlaylistInfoplanItem.PlaylistInfoPlanBlock.Equals(pSelected.PlaylistInfoplanItem.PlaylistInfoPlanBlock))).OrderBy(a => a.PositionServerPlaylist).ToList();
      return dataSelection;
    }

    public List<serverplaylistData> GetTijdseinItems(DateTime pTime)
    {
      return ServerPlaylistBindingList.Where(a => a.DateHourPlaylist == pTime && a.IsTijdseinItem).OrderBy(a => a.PositionTijdsein).ToList();
    }

    public serverplaylistData GetPlayingItem()
    {
      // Playing items are ordered by PlayTime, so the latest started one is returned, or null when
      // nothing plays.
      return GetPlayingItems().LastOrDefault();
    }

    public List<serverplaylistData> GetPlayingItems()
    {
      return ServerPlaylistBindingList.Where(x => x.IsPlaying && !x.IsPlayed).OrderBy(x => x.PlayTime).ToList();
    }

    public List<serverplaylistData> GetPlayingAfterMixItems()
    {
      // Items marked both playing and played are still audible during the mix into the next item.
      return ServerPlaylistBindingList.Where(x => x.IsPlaying && x.IsPlayed).OrderBy(x => x.PlayTime).ToList();
    }

    /// <summary>
    /// Haalt alle spelende en gespeelde items op van het huidige uur
    /// </summary>
    public List<serverplaylistData> GetPlayingAndPlayedItems()
    {
      return ServerPlaylistBindingList.Where(x => x.IsPlaying || x.IsPlayed).OrderBy(x => x.PositionServerPlaylist).ToList();
    }

    public serverplaylistData AddPanicTrack()
    {
      LogData("AddPanicTrack", null);
      serverplaylistData result = null;
      playlistitems newplaylistitem = null;

      using (var context = new AlnofenEntities())
      {
        // Ophaalen van de te spelen paniek playlist
        newplaylistitem = PlaylistItemBE.GetPanicPlaylistItemsToPlaylist(context, PlaylistItemPanicStatus.Permanent, ServerData.Default.CurrentHourUtc);
        // Without a permanent panic item for the current hour nothing is added and the caller gets
        // null.
        if (newplaylistitem == null)
          return null;
        // Toevoegen van de paniek van de playlist
        playlistBE.AddPanicToPlaylist(context, ServerData.Default.CurrentHourUtc, newplaylistitem);

        var visible = true;
        // The new item takes the UI visibility of its loaded hour; when that hour is not loaded it
        // stays visible.
        var loadedPlaylistHour = _loadedplaylisthours.FirstOrDefault(a => a.DateHourPlaylist == ServerData.Default.CurrentHourUtc);
        if (loadedPlaylistHour != null)
          visible = loadedPlaylistHour.ShowOnUserInterface;

        var audioItem = PlaylistItemBE.GetAudioItemOfPlaylistItem(newplaylistitem);
        result = new serverplaylistData(newplaylistitem, visible, context, audioItem);
      }
      // The item is added after the context is disposed, so the constructor above must load
      // everything it needs while the context is open.
      AddToServerplaylist(result);

      // Bereken de tijden
      CalculatePlaytimes(result.DateHourPlaylist, "AddPanicTrack");
      return result;

    }

    /// <summary>
    /// Communicatie tijdens het ontvangen van playlist item gegevens
    /// </summary>
    /// <param name="pPlaylistCommData"></param>
    /// <param name="ListChangedTypeValue"> ListChangedType waarde </param>
    /// <param name="PropertyChanged"> de naam van de property die verandert is</param>
    public void CommunicationPlaylistItem(ServerPlaylistCommunicationData pPlaylistCommData, int ListChangedTypeValue, String PropertyChanged)
    {
      ListChangedType listChangedType = (ListChangedType)ListChangedTypeValue;
      if (listChangedType == ListChangedType.ItemAdded)
      {
        //check of het item al bestaat.
        var aantal = ServerPlaylistBindingList.Where(a => a.ID == pPlaylistCommData.ID).Count();
        if (aantal > 0)
        {
          // A repeated add message for a known ID is treated as a change, so the same item never
          // appears twice in the list.
          listChangedType = ListChangedType.ItemChanged;
        }
        else
        {
          serverplaylistData pLData = new serverplaylistData(pPlaylistCommData);
          AddToServerplaylist(pLData);
        }
      }
      
      // This is a separate if, not else, so an add that was turned into a change above is applied
      // here; a change for an unknown ID is ignored.
      if (listChangedType == ListChangedType.ItemChanged)
      {
        var list = ServerPlaylistBindingList.Where(a => a.ID == pPlaylistCommData.ID).FirstOrDefault();
        if (list != null)
          list.serverplaylistDataUpdate(pPlaylistCommData, PropertyChanged, list.AudioItem);
      }

      if (listChangedType == ListChangedType.ItemDeleted)
      {
        List<Guid> LijstMetPlaylistItemsIDs = new List<Guid>();
        LijstMetPlaylistItemsIDs.Add(pPlaylistCommData.ID);
        RemovePlaylistItem(LijstMetPlaylistItemsIDs);
      }
    }
  }
}
