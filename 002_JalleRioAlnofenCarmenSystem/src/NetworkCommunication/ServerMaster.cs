/*
 * Runs as a single WCF service instance through which the connected party pushes server changes
 * into static fields that other code in the process reads. Hello stores the caller's callback
 * channel, which ClientAndServerSlave uses to forward client requests. Playlist changes raise an
 * event and are then queued. Message-bar and time-signal settings replace whole snapshot objects
 * flagged with NewData. Start and playing notifications are passed to ExternCommunicationFunctions
 * on background tasks.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using log4net;
using System.Reflection;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.DataContracts;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.ServiceContracts;
using JalleRio.Alnofen.CarmenSystem.ExternComunication;

namespace JalleRio.Alnofen.CarmenSystem.NetworkCommunication
{
    /// <summary>
    /// De Server is een software-component die in master-functie wordt geplaatst. BIJ deze serverclass kan de communicationservice (de notify service) zich melden en raakt deze met deze service verbonden. 
    /// De master zal hierbij veranderingen doorgeven aan de communicationservice, welke deze veranderingen vervolgens zal doorgeven aan alle aangemelde (geregistreerde) Clients anders gebeld Slafes.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ServerMaster : IServerMaster
    {
        #region Static variabelen

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Null until Hello runs. ClientAndServerSlave returns false or null while it is null, and
        /// its playlist methods poll every 500 ms until it is set, so those requests wait rather
        /// than fail.
        /// </summary>
        public static IServerMasterCallback CurrentServerMasterCallback;

        /// <summary>
        /// Playlist items welke worden gekozen op een andere client
        /// </summary>
        public static ConcurrentQueue<ServerplaylistQueData> ServerplaylistDataReceivedFromServer;

        /// <summary>
        /// One queued playlist change, pairing the item with the list-change kind and property name
        /// passed to AddPlaylistItem.
        /// </summary>
        public class ServerplaylistQueData
        {
            public ServerPlaylistCommunicationData ServerplaylistCommunicationDataItem { get; set; }
            public int ListChangedType { get; set; }
            public string PropertyChanged { get; set; }
        }

        /// <summary>
        /// Both snapshots stay null until their setter is first called, so readers must check for
        /// null before reading NewData.
        /// </summary>
        public static MessageBarData CurrentMessageBarData;
        public class MessageBarData
        {
            public string Message { get; set; }
            public bool Alert { get; set; }
            public bool NewData { get; set; }
        }

        public static event TijdseinStartFromServerDelegate TijdseinStartFromServerEvent;
        public static TijdseinData TijdseinDataObj;
        public class TijdseinData
        {
            public DateTime? ForceTijdseinStart { get; set; }
            public bool NewData { get; set; }
        }
        public static event PlaylistItemChangedDelegate PlaylistItemChangedEvent;

        #endregion Static variabelen



        /// <summary>
        /// Test method
        /// </summary>
        /// <returns></returns>
        public string Hello()
        {
            log.Info("Server hello :)");
            // Takes the channel of the current call and replaces any earlier one, so only the
            // latest caller of Hello receives forwarded client requests.
            CurrentServerMasterCallback = OperationContext.Current.GetCallbackChannel<IServerMasterCallback>();

            return "Hello server!";
        }

        public void AddPlaylistItem(ServerPlaylistCommunicationData ServerplaylistData, int ListChangedType, string PropertyChanged)
        {
            // The queue is created on the first call rather than at startup, so
            // ServerplaylistDataReceivedFromServer is null until a change arrives.
            if (ServerplaylistDataReceivedFromServer == null)
            {
                ServerplaylistDataReceivedFromServer = new ConcurrentQueue<ServerplaylistQueData>();
            }
            if (PlaylistItemChangedEvent != null)
            {
                // Handlers run synchronously on the service call thread, before the item is
                // queued.
                PlaylistItemChangedEvent(this, ServerplaylistData, ListChangedType, PropertyChanged);
            }
            ServerplaylistDataReceivedFromServer.Enqueue(new ServerplaylistQueData() { ServerplaylistCommunicationDataItem = ServerplaylistData, ListChangedType = ListChangedType, PropertyChanged = PropertyChanged });
        }

        public void TijdseinForceStartTime(DateTime? ForceTijdseinStart)
        {
            // A new object is built each time instead of updating fields, so a reader never sees
            // the time of one call with the flag of another.
            TijdseinDataObj = new TijdseinData() { ForceTijdseinStart = ForceTijdseinStart, NewData = true };
        }

        public void TijdseinStartNow(DateTime StartimeTijdsein, DateTime CurrentHourUtc)
        {
            if (TijdseinStartFromServerEvent != null)
            {
                TijdseinStartFromServerEvent(this, StartimeTijdsein, CurrentHourUtc);
            }

            // Runs after the event handlers, on a separate task, so the call returns without
            // waiting for the external notification; any exception there is caught and dropped.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    ExternCommunicationFunctions.TijdseinStarted();
                }
                catch
                { }
            });
        }

        public void MessageBar(string Message, bool Alert)
        {
            // Same snapshot pattern as the time signal: a fresh object with NewData set to true.
            CurrentMessageBarData = new MessageBarData() { Message = Message, Alert = Alert, NewData = true };
        }

        /// <summary>
        /// Welk bericht er wordt gelezen op de server.
        /// </summary>
        /// <param name="ServerplayingData"></param>
        public void IsPlayingItem(ServerPlayingData ServerplayingData)
        {
            // Passes the item's ID, type and UTC play time outward without blocking the caller;
            // failures are caught and ignored.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    ExternCommunicationFunctions.IsPlaying(ServerplayingData.ID, ServerplayingData.Type, ServerplayingData.PlayTimeUtc);
                }
                catch
                { }
            });
        }
    }
}
