using System;
using System.Linq;
using System.Threading;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The link between a master and a slave server. Mono's WCF does not deliver the
/// master's request-reply callbacks to the slave (see the README), so this covers the slave's
/// side of the link: its subscription and the playlist actions it hands to the master.
/// </summary>
[Collection("Station")]
public class NetworkTests
{
    [Fact]
    [Trait("Category", "Database")]
    public void A_slave_subscribes_at_its_master_and_hands_it_the_operators_actions()
    {
        using (var station = new TestStation())
        {
            station.Install();
            new serverplaylistAdmin();
            TestStation.ResetSingleton(typeof(ServerData));
            // Made here, before the hosts' threads ask for it at the same time.
            var actions = ServerData.Default.UserActionEvents;
            var section = ServerConfiguration.Default.AutomaatSection;
            section.ServerModeSlaveHostnameMaster = "127.0.0.1";
            var master = new NetworkTcpCommunicationHost();
            var slave = new NetworkTcpCommunicationHost();
            string messages = "";
            master.NetworkCommunicationMessageEvent += (s, message, type) => messages += message + "\n";
            slave.NetworkCommunicationMessageEvent += (s, message, type) => messages += message + "\n";
            try
            {
                section.ServerMode = AutomaatSection.ServerModeEnum.Master;
                master.StartByServer(18181);
                section.ServerMode = AutomaatSection.ServerModeEnum.Slave;
                slave.StartByServer(18181);
                Assert.True(SpinWait.SpinUntil(() => ClientAndServerSlave.ReceiverClients.Count == 1, 10000), "subscribe\n" + messages);

                section.ServerMode = AutomaatSection.ServerModeEnum.Master;
                Guid item = Guid.NewGuid();
                slave.RemovePlaylistItem(item);
                Assert.True(SpinWait.SpinUntil(() => actions.OfType<UserActionEventPlaylistRemove>().Any(a => a.ServerplaylistDataId == item), 20000), "remove\n" + messages);
            }
            finally
            {
                ClientAndServerSlave.ReceiverClients.Clear();
                slave.Stop();
                master.Stop();
                section.ServerMode = AutomaatSection.ServerModeEnum.Off;
            }
        }
    }
}
