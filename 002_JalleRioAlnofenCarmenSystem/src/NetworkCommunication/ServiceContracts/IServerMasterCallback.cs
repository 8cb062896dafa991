/*
 * Callback side of IServerMaster, repeating the status queries and playlist edit operations of
 * IClientAndServerSlave except Subscribe and CommunicationServicesUpAndRunning, with two renamed
 * to FromClient forms.
 */
using System;
using System.ServiceModel;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.DataContracts;

namespace JalleRio.Alnofen.CarmenSystem.NetworkCommunication.ServiceContracts;

public interface IServerMasterCallback {
    [OperationContract]
    bool CarmenServerUpAndRunning();
    [OperationContract]
    CurrentStateServerData GetCurrentStateServer(bool TimeOnly);
    [OperationContract]
    void StartTijdseinRequestFromClient();
    [OperationContract]
    void ServerplaylistChangeFromClient(ServerPlaylistActionData DataObj);
    /// <summary>
    /// Parameters match IClientAndServerSlave.InsertPlaylistItem one for one, as do those of the
    /// remove, switch and move operations below.
    /// </summary>
    [OperationContract]
    void InsertPlaylistItem(int TypeAudioItemsEnum, Guid AudioItemID, bool SetTop, bool SetBelow, Guid SetOnPositionWithId);
    [OperationContract]
    void RemovePlaylistItem(Guid pRemoveId);
    [OperationContract]
    void SwitchPlaylistItems(Guid pSwitchItem1, Guid pSwitchItem2);
    [OperationContract]
    void MovePlaylistItemToEnd(Guid pMoveItem);
}
