using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig;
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
                if (section.ServerMode == AutomaatSection.ServerModeEnum.Master)
                {
                    ClientAndServerSlave.ReceiverClients = new List<IClientAndServerSlaveCallback>();
                    ServerMaster.CurrentServerMasterCallback = new ServerMasterCallback();
                    _host = new ServiceHost(typeof(ClientAndServerSlave));
                    _host.AddServiceEndpoint(typeof(IClientAndServerSlave), Binding(), string.Format("net.tcp://localhost:{0}/ClientAndServerSlave", pPort));
                    _host.Open();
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
            catch (Exception e)
            {
                Message("Netwerkcommunicatie kan niet starten: " + e.Message, EventLogEntryType.Error);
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

        private void ForEachSlave(Action<IClientAndServerSlaveCallback> pAction)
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
            _master?.InsertPlaylistItem((int)pAudioItem.TypeAudioItem, pAudioItem.id, pSetTop, pSetBelow, pSetOnPositionWithId);
        }

        public void RemovePlaylistItem(Guid pRemoveId)
        {
            _master?.RemovePlaylistItem(pRemoveId);
        }

        public void SwitchPlaylistItems(Guid pSwitchItem1, Guid pSwitchItem2)
        {
            _master?.SwitchPlaylistItems(pSwitchItem1, pSwitchItem2);
        }

        public void MovePlaylistItemToEnd(Guid pMoveItem)
        {
            _master?.MovePlaylistItemToEnd(pMoveItem);
        }

        public void Stop()
        {
            ForEachSlave(slave => slave.ServerGoingDown());
            try
            {
                _host?.Close();
                (_master as ICommunicationObject)?.Close();
                _factory?.Close();
            }
            catch (Exception e)
            {
                Message("Netwerkcommunicatie stoppen: " + e.Message, EventLogEntryType.Warning);
            }
            _host = null;
            _master = null;
            _factory = null;
        }
    }
}
