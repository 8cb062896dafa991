/*
 * Operations that the server invokes on a subscribed client over the duplex channel of
 * IClientAndServerSlave.
 */
using System;
using System.ServiceModel;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.DataContracts;

namespace JalleRio.Alnofen.CarmenSystem.NetworkCommunication.ServiceContracts;

public interface IClientAndServerSlaveCallback {
    [OperationContract]
    string Computername();
    [OperationContract]
    bool PingToClient();
    [OperationContract]
    void AddPlaylistItem(ServerPlaylistCommunicationData SrvPlCommData, int ListChangeType, string PropertyChanged);
    /// <summary>
    /// IsOneWay lets the server send this without waiting for a reply, so it does not block on a
    /// client that is going down.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void ServerGoingDown();
    /// <summary>
    /// The other callbacks are request-reply, so the server waits on each client until it answers.
    /// </summary>
    [OperationContract]
    void MessageBar(string Message, bool Alert);
    [OperationContract]
    void TijdseinForceStartTime(DateTime? ForceTijdseinStart);
    [OperationContract]
    void TijdseinStartNow(DateTime StartimeTijdsein, DateTime CurrentHourUtc);
}
