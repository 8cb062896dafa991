/*
 * WCF duplex contract that a client calls on the server; the server answers back through
 * IClientAndServerSlaveCallback.
 */
using System;
using System.ServiceModel;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.DataContracts;

namespace JalleRio.Alnofen.CarmenSystem.NetworkCommunication.ServiceContracts;

[ServiceContract(CallbackContract = typeof(IClientAndServerSlaveCallback))]
public interface IClientAndServerSlave {
    [OperationContract]
    bool Subscribe(string Computername, string Application);
    [OperationContract]
    bool CommunicationServicesUpAndRunning();
    [OperationContract]
    bool CarmenServerUpAndRunning();
    [OperationContract]
    CurrentStateServerData GetCurrentStateServer(bool TimeOnly);
    [OperationContract]
    void StartTijdsein();
    [OperationContract]
    void ServerplaylistChange(ServerPlaylistActionData CommData);
    /// <summary>
    /// The item type travels as an int, not as an enum, and its position is described by SetTop,
    /// SetBelow and SetOnPositionWithId.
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
