using System;
using System.ServiceModel;
using System.Collections.Generic;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.ServiceContracts;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.DataContracts;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;

namespace JalleRio.Alnofen.CarmenSystem.NetworkCommunication
{
    /// <summary>
    /// Runs inside the master playout process. ServerMaster.Hello stores the callback channel to
    /// it, and ClientAndServerSlave forwards client requests through that channel, so every method
    /// here acts on the server's own playlist and state.
    /// </summary>
    public class ServerMasterCallback : IServerMasterCallback
    {

        #region IServerMasterCallback implementatie

        /// <summary>
        /// Geeft aan dat de Server actief is of niet.
        /// </summary>
        /// <returns></returns>
        public bool CarmenServerUpAndRunning()
        {
            // A reply proves that the callback channel to the server works. The value itself is
            // constant.
            return true;
        }

        /// <summary>
        /// Geeft de huidige status van de server terug. Deze data kan gebruikt worden door andere Carmen client-computers.
        /// </summary>
        /// <param name="TimeOnly">Geeft aan of alleen de huidige tijd terug wordt gegeven, zonder verdere gegevens. Omdat de response dan sneller is.</param>
        /// <returns></returns>
        public CurrentStateServerData GetCurrentStateServer(bool TimeOnly)
        {
            CurrentStateServerData _CurrentState = new CurrentStateServerData();
            _CurrentState.ServerTime = TimeControl.CurrentTimeUtc;

            // With TimeOnly true only ServerTime is filled in. Playlist stays null and the hour
            // and time-signal fields keep their defaults, so callers must not read them from a
            // time-only answer.
            if (TimeOnly == false)
            {
                _CurrentState.Playlist = new List<ServerPlaylistCommunicationData>();
                // Event entries such as the time signal, and entries not shown on the user
                // interface, are skipped. Clients get ServerPlaylistCommunicationData copies
                // instead of the server's own entries.
                foreach (serverplaylistData _d in serverplaylistAdmin.ServerPlaylistBindingList)
                {
                    //Tijdsein niet meenemen en ook wel iets lossen op een ander station.
                    if (_d.IsEvent == false && _d.ShowOnUserInterface == true)
                    {
                        ServerPlaylistCommunicationData _newPCData = new ServerPlaylistCommunicationData(_d);
                        _CurrentState.Playlist.Add(_newPCData);
                    }
                }
                _CurrentState.CurrentPlayHour = ServerData.Default.CurrentHourUtc;
                _CurrentState.CurrentTijdseinForceStartTime = ServerData.Default.TijdseinTimeToForceStartTijdsein;
                // While the time signal is already playing, the force-start time is sent as null,
                // so clients do not show a pending start for a signal that is running.
                if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.TijdseinPlaying)
                {
                    _CurrentState.CurrentTijdseinForceStartTime = null;
                }
            }

            return _CurrentState;
        }

        /// <summary>
        /// Voegt een nieuw item aan de server-playlist toe.
        /// </summary>
        /// <param name="TypeAudioItemsEnum">Het type audio-item welke aan de playlist moet worden toegevoegd.</param>
        /// <param name="AudioItemID">Guid van het item welke aan de playlist moet worden toegevoegd.</param>
        /// <param name="SetTop">Plaatst item vóór huidig playlist-item.</param>
        /// <param name="SetBelow">Plaatst item ná huidig playlist-item.</param>
        /// <param name="SetOnPositionWithId">Plaatst item na audio-item met deze Guid. Hierbij gaat deze parameter ten koste van de 2 andere.</param>
        public void InsertPlaylistItem(int TypeAudioItemsEnum, Guid AudioItemID, bool SetTop, bool SetBelow, Guid SetOnPositionWithId)
        {
            global::Alnofen.DataModel.Interfaces.IAudioItem _NewAudioItem = AudioItemBE.GetAudioItemByTypeAndId(TypeAudioItemsEnum, AudioItemID);
            ServerControl.Default.InsertPlaylistItem(_NewAudioItem, SetTop, SetBelow, SetOnPositionWithId);
        }
        /// <summary>
        /// Verplaatst het indien zelve naar de laatste plaats.
        /// </summary>
        /// <param name="pMoveItem"></param>
        public void MovePlaylistItemToEnd(Guid pMoveItem)
        {
            ServerControl.Default.MovePlaylistItemToEnd(pMoveItem);
        }

        /// <summary>
        /// Verwijdert deze playlist-item uit de playlist
        /// </summary>
        /// <param name="pRemoveId">De Guid van het uit te verwijdere playlistitem.</param>
        public void RemovePlaylistItem(Guid pRemoveId)
        {
            ServerControl.Default.RemovePlaylistItem(pRemoveId);
        }

        /// <summary>
        /// Server playlist changed from client
        /// </summary>
        /// <param name="DataObj"></param>
        public void ServerplaylistChangeFromClient(ServerPlaylistActionData DataObj)
        {
        }

        /// <summary>
        /// Start Tijdsein
        /// </summary>
        public void StartTijdseinRequestFromClient()
        {
            // This only sets a flag and starts nothing itself. The request takes effect when the
            // server next reads TijdseinRunNowStartFromClient.
            ServerData.Default.TijdseinRunNowStartFromClient = true;
        }

        /// <summary>
        /// Wisselt 2 items van de serverplaylist om.
        /// </summary>
        /// <param name="pSwitchItem1"></param>
        /// <param name="pSwitchItem2"></param>
        public void SwitchPlaylistItems(Guid pSwitchItem1, Guid pSwitchItem2)
        {
            ServerControl.Default.SwitchPlaylistItems(pSwitchItem1, pSwitchItem2);
        }

        #endregion IServerMasterCallback implementatie
    }
}
