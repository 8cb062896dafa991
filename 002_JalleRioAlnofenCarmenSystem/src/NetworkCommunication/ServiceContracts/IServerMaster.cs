/*
 * WCF duplex contract whose operations push playlist changes, playing items, messages and Tijdsein
 * times; IServerMasterCallback carries the reverse direction.
 */
using System;
using System.ServiceModel;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.DataContracts;

namespace JalleRio.Alnofen.CarmenSystem.NetworkCommunication.ServiceContracts;

[ServiceContract(CallbackContract = typeof(IServerMasterCallback))]
public interface IServerMaster {
    [OperationContract]
    string Hello();
    /// <summary>
    /// ListChangedType travels as a plain int rather than as an enum type.
    /// </summary>
    [OperationContract]
    void AddPlaylistItem(ServerPlaylistCommunicationData ServerplaylistData, int ListChangedType, string PropertyChanged);
    [OperationContract]
    void IsPlayingItem(ServerPlayingData ServerplayingData);
    [OperationContract]
    void MessageBar(string Message, bool Alert);
    [OperationContract]
    void TijdseinForceStartTime(DateTime? ForceTijdseinStart);
    [OperationContract]
    void TijdseinStartNow(DateTime StartimeTijdsein, DateTime CurrentHourUtc);
}
