using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using System.Threading.Tasks;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.DataContracts;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.ServiceContracts;

namespace JalleRio.Alnofen.CarmenSystem.NetworkCommunication
{
    /// <summary>
    /// The net.tcp link between servers. A master hosts ClientAndServerSlave for its slaves and
    /// answers them through ServerMasterCallback; a slave subscribes at the master named in its
    /// settings and receives the master's data through its callback, which hands it to ServerMaster.
    /// </summary>
    public class NetworkTcpCommunicationHost
    {
        public static NetworkTcpCommunicationHost Default { get; } = new NetworkTcpCommunicationHost();

        public event NetworkCommunicationMessageDelegate NetworkCommunicationMessageEvent;

        private ServiceHost _host;
        private DuplexChannelFactory<IClientAndServerSlave> _factory;
        private IClientAndServerSlave _master;

        /// <summary>
        /// Receives the master's calls on a slave.
        /// </summary>
        [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
        public class SlaveCallback : IClientAndServerSlaveCallback
        {
            private readonly ServerMaster _receiver = new ServerMaster();

            public string Computername() => Environment.MachineName;
            public bool PingToClient() => true;
            public void AddPlaylistItem(ServerPlaylistCommunicationData SrvPlCommData, int ListChangeType, string PropertyChanged) => _receiver.AddPlaylistItem(SrvPlCommData, ListChangeType, PropertyChanged);
            public void ServerGoingDown() => Default.Message("Master server gaat uit.", EventLogEntryType.Warning);
            public void MessageBar(string Message, bool Alert) => _receiver.MessageBar(Message, Alert);
            public void TijdseinForceStartTime(DateTime? ForceTijdseinStart) => _receiver.TijdseinForceStartTime(ForceTijdseinStart);
            public void TijdseinStartNow(DateTime StartimeTijdsein, DateTime CurrentHourUtc) => _receiver.TijdseinStartNow(StartimeTijdsein, CurrentHourUtc);
        }

        /// <summary>
        /// Mono's WCF leaves a transaction behind as the ambient one of the thread that opens or
        /// calls a link, which breaks every later database call of that thread; links are therefore
        /// used from a thread of their own.
        /// </summary>
        private static void OnOwnThread(Action pAction)
        {
            Exception failure = null;
            var thread = new System.Threading.Thread(() =>
            {
                try { pAction(); }
                catch (Exception e) { failure = e; }
            });
            thread.Start();
            thread.Join();
            if (failure != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
        }

        private static NetTcpBinding Binding() => new NetTcpBinding(SecurityMode.None);

        private void Message(string pMessage, EventLogEntryType pType)
        {
            NetworkCommunicationMessageEvent?.Invoke(this, pMessage, pType);
        }

        /// <summary>
        /// Starts the side of the link that the server mode asks for; with the mode off nothing starts.
        /// </summary>
        public void StartByServer(int pPort)
        {
            var section = ServerConfiguration.Default.AutomaatSection;
            try
            {
                OnOwnThread(() => StartLink(pPort, section));
            }
            catch (Exception e)
            {
                Message("Netwerkcommunicatie kan niet starten: " + e.Message, EventLogEntryType.Error);
            }
        }

        private void StartLink(int pPort, AutomaatSection section)
        {
            if (section.ServerMode == AutomaatSection.ServerModeEnum.Master)
            {
                ClientAndServerSlave.ReceiverClients = new List<IClientAndServerSlaveCallback>();
                ServerMaster.CurrentServerMasterCallback = new ServerMasterCallback();
                _host = new ServiceHost(typeof(ClientAndServerSlave));
                _host.AddServiceEndpoint(typeof(IClientAndServerSlave), Binding(), string.Format("net.tcp://localhost:{0}/ClientAndServerSlave", pPort));
                _host.Open();
                // Every change of the server playlist and every message for the slaves goes to them.
                serverplaylistAdmin.ServerPlaylistBindingList.ServerplaylistChangedEvent += (data, type, property) => SendPlaylistItem(new ServerPlaylistCommunicationData(data), (int)type, property);
                ServerControl.MessageForUserEvent += (sender, message, alert, alsoForSlave) =>
                {
                    if (alsoForSlave) SendMessageBar(message, alert);
                };
                Message("Master luistert op poort " + pPort, EventLogEntryType.Information);
            }
            else if (section.ServerMode == AutomaatSection.ServerModeEnum.Slave)
            {
                _factory = new DuplexChannelFactory<IClientAndServerSlave>(new InstanceContext(new SlaveCallback()), Binding(),
                    new EndpointAddress(string.Format("net.tcp://{0}:{1}/ClientAndServerSlave", section.ServerModeSlaveHostnameMaster, pPort)));
                _master = _factory.CreateChannel();
                _master.Subscribe(Environment.MachineName, "Carmen");
                Message("Verbonden met master " + section.ServerModeSlaveHostnameMaster, EventLogEntryType.Information);
            }
        }

        /// <summary>
        /// Sends a change of a server-playlist entry to every subscribed slave; a slave that does
        /// not answer is dropped.
        /// </summary>
        public void SendPlaylistItem(ServerPlaylistCommunicationData pData, int pListChangedType, string pPropertyChanged)
        {
            ForEachSlave(slave => slave.AddPlaylistItem(pData, pListChangedType, pPropertyChanged));
        }

        /// <summary>
        /// Sends the message-bar text to every subscribed slave.
        /// </summary>
        public void SendMessageBar(string pMessage, bool pAlert)
        {
            ForEachSlave(slave => slave.MessageBar(pMessage, pAlert));
        }

        private Task _sending = Task.CompletedTask;

        /// <summary>
        /// Sends to the slaves one call after another, away from the caller's thread.
        /// </summary>
        private void ForEachSlave(Action<IClientAndServerSlaveCallback> pAction)
        {
            lock (this)
                _sending = _sending.ContinueWith(previous => SendToSlaves(pAction), TaskContinuationOptions.LongRunning);
        }

        private void SendToSlaves(Action<IClientAndServerSlaveCallback> pAction)
        {
            if (ClientAndServerSlave.ReceiverClients == null) return;
            lock (ClientAndServerSlave.ReceiverClients)
            {
                foreach (var slave in ClientAndServerSlave.ReceiverClients.ToArray())
                {
                    try
                    {
                        pAction(slave);
                    }
                    catch (Exception e)
                    {
                        ClientAndServerSlave.ReceiverClients.Remove(slave);
                        Message("Slave verwijderd: " + e.Message, EventLogEntryType.Warning);
                    }
                }
            }
        }

        public void InsertPlaylistItem(IAudioItem pAudioItem, bool pSetTop, bool pSetBelow, Guid pSetOnPositionWithId)
        {
            OnOwnThread(() => _master?.InsertPlaylistItem((int)pAudioItem.TypeAudioItem, pAudioItem.id, pSetTop, pSetBelow, pSetOnPositionWithId));
        }

        public void RemovePlaylistItem(Guid pRemoveId)
        {
            OnOwnThread(() => _master?.RemovePlaylistItem(pRemoveId));
        }

        public void SwitchPlaylistItems(Guid pSwitchItem1, Guid pSwitchItem2)
        {
            OnOwnThread(() => _master?.SwitchPlaylistItems(pSwitchItem1, pSwitchItem2));
        }

        public void MovePlaylistItemToEnd(Guid pMoveItem)
        {
            OnOwnThread(() => _master?.MovePlaylistItemToEnd(pMoveItem));
        }

        public void Stop()
        {
            ForEachSlave(slave => slave.ServerGoingDown());
            _sending.Wait(2000);
            foreach (ICommunicationObject link in new ICommunicationObject[] { _master as ICommunicationObject, _factory, _host })
            {
                if (link == null) continue;
                try
                {
                    OnOwnThread(() => link.Close(TimeSpan.FromSeconds(2)));
                }
                catch (Exception e)
                {
                    link.Abort();
                    Message("Netwerkcommunicatie stoppen: " + e.Message, EventLogEntryType.Warning);
                }
            }
            _host = null;
            _master = null;
            _factory = null;
        }
    }
}
