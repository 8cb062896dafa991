using System;
using System.Collections.Generic;
using System.ServiceModel;
using log4net;
using System.Reflection;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.ServiceContracts;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.DataContracts;
using System.Threading.Tasks;
using System.Threading;

namespace JalleRio.Alnofen.CarmenSystem.NetworkCommunication
{
    /// <summary>
    /// De Slave is de ´Client´ of ´ontvanger´ die op basis van regionalisatie zich ´aanmeldt´ bij de Communicationservice (de notifyservice).
    /// IClientAndServerSlave hoeft alleen toegevoegd te worden aan de configuration van een executable van Carmen als die zich wil aanmelden om als subscriber mee te doen.
    /// </summary>
    public class ClientAndServerSlave : IClientAndServerSlave
    {
        #region Static variabelen

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared by all instances. A list must be assigned before the first Subscribe, because
        /// both the lock and Add need an object. A client that subscribes twice is added twice.
        /// </summary>
        public static List<IClientAndServerSlaveCallback> ReceiverClients = null;

        #endregion Static variabelen

        /// <summary>
        /// Set by Subscribe and used only in log lines. Calls made before Subscribe log it as
        /// empty.
        /// </summary>
        private string _computerName;

        public bool Subscribe(string Computername, string Application)
        {
            log.Info("Client subscribe: " + Computername + ", Application: " + Application);
            _computerName = Computername;

            var newSubscriber = OperationContext.Current.GetCallbackChannel<IClientAndServerSlaveCallback>();

            lock (ReceiverClients)
            {
                ReceiverClients.Add(newSubscriber);
            }

            return true;
        }

        /// <summary>
        /// Test of het servicecommunication al draait.
        /// </summary>
        /// <returns></returns>
        public bool CommunicationServicesUpAndRunning()
        {
            return true;
        }

        /// <summary>
        /// Test of de Carmen Server draait
        /// </summary>
        /// <returns></returns>
        public bool CarmenServerUpAndRunning()
        {
            // False means no server has called Hello yet. It does not mean the server process is
            // down.
            if (ServerMaster.CurrentServerMasterCallback == null)
            {
                return false;
            }
            return ServerMaster.CurrentServerMasterCallback.CarmenServerUpAndRunning();
        }

        public CurrentStateServerData GetCurrentStateServer(bool TimeOnly)
        {
            if (ServerMaster.CurrentServerMasterCallback != null)
            {
                return ServerMaster.CurrentServerMasterCallback.GetCurrentStateServer(TimeOnly);
            }
            // Returns null when no master is connected, so callers must handle a null result.
            return null;
        }

        /// <summary>
        /// Start het tijdsein op de server.
        /// </summary>
        public void StartTijdsein()
        {
            log.Info("StartTijdsein: request from client");
            // Without a connected master the request is dropped. This differs from the playlist
            // calls below, which wait for a master.
            if (ServerMaster.CurrentServerMasterCallback != null)
            {
                ServerMaster.CurrentServerMasterCallback.StartTijdseinRequestFromClient();
            }
        }

        /// <summary>
        /// Changed serverplaylist on server.
        /// 
        /// De acties zijn:
        ///     1) Insert new item in playlist at position x 
        ///     2) Clear playlist
        ///     3) Delete one item from the playlist
        /// </summary>
        /// <param name="CommData"></param>
        public void ServerplaylistChange(ServerPlaylistActionData CommData)
        {
            log.InfoFormat("ServerplaylistChange from client {0}: {1}", _computerName, CommData.ToString());
            // The action is handed to a task so the client's call returns at once. The task polls
            // every 500 ms until a master has called Hello, then forwards the action. There is no
            // timeout, so it keeps waiting while no master is connected. Separately started tasks
            // can reach the master in any order.
            Task _t = new Task(() =>
            {
                while (ServerMaster.CurrentServerMasterCallback == null)
                {
                    Thread.Sleep(500);
                }
                ServerMaster.CurrentServerMasterCallback.ServerplaylistChangeFromClient(CommData);
            });
            _t.Start();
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
            log.InfoFormat("InsertPlaylistItem from client {0}. Type: {1}, ID:{2}", _computerName, TypeAudioItemsEnum, AudioItemID);
            // Same pattern: polls every 500 ms until a master exists, with no timeout, then
            // forwards the insert.
            Task _t = new Task(() =>
            {
                while (ServerMaster.CurrentServerMasterCallback == null)
                {
                    Thread.Sleep(500);
                }
                ServerMaster.CurrentServerMasterCallback.InsertPlaylistItem(TypeAudioItemsEnum, AudioItemID, SetTop, SetBelow, SetOnPositionWithId);
            });
            _t.Start();
        }

        /// <summary>
        /// Verwijdert deze playlist-item uit de playlist
        /// </summary>
        /// <param name="pRemoveId">De Guid van het uit te verwijdere playlistitem.</param>
        public void RemovePlaylistItem(Guid pRemoveId)
        {
            log.InfoFormat("RemovePlaylistItem from client {0}. ID:{1}", _computerName, pRemoveId);
            // Same waiting pattern as the insert, with no timeout.
            Task _t = new Task(() =>
            {
                while (ServerMaster.CurrentServerMasterCallback == null)
                {
                    Thread.Sleep(500);
                }
                ServerMaster.CurrentServerMasterCallback.RemovePlaylistItem(pRemoveId);
            });
            _t.Start();
        }

        /// <summary>
        /// Wisselt 2 items van de serverplaylist om.
        /// </summary>
        /// <param name="pSwitchItem1"></param>
        /// <param name="pSwitchItem2"></param>
        public void SwitchPlaylistItems(Guid pSwitchItem1, Guid pSwitchItem2)
        {
            log.InfoFormat("SwitchPlaylistItems from client {0}. ID 1:{1}, ID 2:{2}", _computerName, pSwitchItem1, pSwitchItem2);
            // Same waiting pattern. The two IDs are passed on in the order the client gave them.
            Task _t = new Task(() =>
            {
                while (ServerMaster.CurrentServerMasterCallback == null)
                {
                    Thread.Sleep(500);
                }
                ServerMaster.CurrentServerMasterCallback.SwitchPlaylistItems(pSwitchItem1, pSwitchItem2);
            });
            _t.Start();
        }

        /// <summary>
        ///  Verplaatst het indien zelve naar de laatste plaats.
        /// </summary>
        /// <param name="pMoveItem"></param>
        public void MovePlaylistItemToEnd(Guid pMoveItem)
        {
            log.InfoFormat("MovePlaylistItemToEnd from client {0}. ID:{1}", _computerName, pMoveItem);
            // Same waiting pattern as the other playlist actions, with no timeout.
            Task _t = new Task(() =>
            {
                while (ServerMaster.CurrentServerMasterCallback == null)
                {
                    Thread.Sleep(500);
                }
                ServerMaster.CurrentServerMasterCallback.MovePlaylistItemToEnd(pMoveItem);
            });
            _t.Start();
        }
    }
}
