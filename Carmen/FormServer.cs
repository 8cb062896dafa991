/*
 * Lays out a fixed set of players, the server playlist grid, a toolbox and a status line, and
 * serves as the server's form through IServerForm and IFormAutomaat. The players are created in
 * the constructor and kept per type in _players, where GetUserControlPlayer looks them up by type
 * and id. Only once the window is shown are they initialized, the server's events hooked and the
 * server started with this window; closing runs the rights check and then takes the server down.
 * Most server events reach the controls through BeginInvoke onto the window's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Interfaces;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Interfaces;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls;
using JalleRio.Alnofen.CarmenSystem.UC.Players;

namespace Carmen;

/// <summary>
/// The server window: the automaat, feed and jingle players, with live on the live players and
/// the jingle pads and their sequencer, the server playlist and the toolbox. It starts the server
/// once it is shown and takes it down when it closes.
/// </summary>
public class FormServer : Form, IServerForm, IFormAutomaat
{
    private readonly Timer _uiTimer = new Timer();
    private readonly bool _live;
    private readonly Dictionary<PlayerTypeEnum, UCPlayerAbstract[]> _players;
    private readonly DataGridView _serverplaylistGrid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
    private readonly Label _status = new Label { Dock = DockStyle.Top, Height = 24 };
    /// <summary>
    /// Kept in a field so the same delegate can be removed from the static event on closing.
    /// </summary>
    private ServerControl.MessageForUserDelegate _showMessage;

    public FormServer(bool pLive)
    {
        _live = pLive;
        Text = "Carmen server";
        Width = 1280;
        Height = 900;
        // Ids run from 0 to the count minus one for each type: four automaat players, four feeds,
        // four jingle players, two live players and twelve pads.
        _players = new Dictionary<PlayerTypeEnum, UCPlayerAbstract[]>
        {
            [PlayerTypeEnum.AutomaatPlayer] = CreatePlayers<UCAutomaatPlayer>(4),
            [PlayerTypeEnum.Feed] = CreatePlayers<UCFeed>(4),
            [PlayerTypeEnum.JinglePlayer] = CreatePlayers<UCJinglePlayer>(4),
            [PlayerTypeEnum.LivePlayer] = CreatePlayers<UCLivePlayer>(2),
            [PlayerTypeEnum.JinglePad] = CreatePlayers<UCJingePlayerSmall>(12)
        };
        var players = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 660, AutoScroll = true };
        players.Controls.AddRange(_players.Values.SelectMany(p => p).ToArray<Control>());
        players.Controls.Add(new UCJingleSequencer { Width = 630 });
        // The grid is added first so it docks last and fills the space left after the status line,
        // the player panel and the toolbox take their edges.
        Controls.Add(_serverplaylistGrid);
        Controls.Add(new ItemToolBox { Dock = DockStyle.Right, Width = 300 });
        Controls.Add(players);
        Controls.Add(_status);
        Shown += FormServer_Shown;
        FormClosing += FormServer_FormClosing;
    }

    /// <summary>
    /// The operator closes the server only with the CloseServer right; it goes down whenever the
    /// window closes.
    /// </summary>
    private void FormServer_FormClosing(object sender, FormClosingEventArgs e)
    {
        users_account user = ServerData.Default.CurrentUser.CurrentUserAccount;
        // Only a close by the user is checked; other close reasons, and a user with the right, go
        // straight on. No logged-in user counts as having no right.
        if (e.CloseReason == CloseReason.UserClosing && (user == null || !UsersAccountBE.CheckUserOnPolicyFunction(user, UsersAccountBE.PolicyFunctions.CloseServer)))
        {
            e.Cancel = true;
            _status.Text = "U mag de server niet afsluiten.";
            return;
        }
        ServerControl.Default.ServerDown();
        ServerControl.MessageForUserEvent -= _showMessage;
    }

    private static UCPlayerAbstract[] CreatePlayers<T>(int pCount) where T : UCPlayerAbstract, new()
    {
        return Enumerable.Range(0, pCount).Select(id => (UCPlayerAbstract)new T { PlayerID = id }).ToArray();
    }

    public UserControl GetUserControlPlayer(PlayerTypeEnum pTypePlayer, short pId)
    {
        // An id beyond the count throws, as LivePlayer with id 2 does; a type not in the
        // dictionary throws too.
        return _players[pTypePlayer][pId];
    }

    public Timer GetUiTimer => _uiTimer;

    private void FormServer_Shown(object sender, EventArgs e)
    {
        foreach (UCPlayerAbstract player in _players.Values.SelectMany(p => p))
            player.InitControl();
        ServerControl server = ServerControl.Default;
        server.StatusChangedEvent += (s, status) => _status.Text = "Status: " + status;
        server.StatusFeedChangedEvent += s => BeginInvoke((MethodInvoker)_serverplaylistGrid.Refresh);
        server.ResetNextHourStatusEvent += (s, light) => { };
        server.AutomaatPauseEvent += (s, pause) => BeginInvoke((MethodInvoker)(() => _status.Text = pause ? "Automaat gepauzeerd" : "Automaat"));
        server.ShowMixEditor += (s, args) => MessageBox.Show(this, "De mix-editor is niet beschikbaar.", Text);
        server.ServerControlNewMessagesForUserEvent += (s, messages) => BeginInvoke((MethodInvoker)(() => _status.Text = string.Join(" | ", messages)));
        _showMessage = (s, message, alert, alsoForSlave) => BeginInvoke((MethodInvoker)(() => _status.Text = message));
        ServerControl.MessageForUserEvent += _showMessage;
        // The second argument is this window only in live mode, otherwise null.
        server.Init(this, _live ? this : null, this);
        foreach (string column in new[] { "Tijd", "Item", "Soort", "Speelt", "Gespeeld" })
            _serverplaylistGrid.Columns.Add(column, column);
        // Hooked only after the five columns exist, since each change writes five values into a
        // row.
        serverplaylistAdmin.ServerPlaylistBindingList.ServerplaylistChangedEvent += ShowServerplaylistChange;
    }

    /// <summary>
    /// The server reports each change of its playlist on this window's thread; the grid shows the
    /// entries that are on the user interface.
    /// </summary>
    private void ShowServerplaylistChange(serverplaylistData pData, System.ComponentModel.ListChangedType pType, string pProperty)
    {
        // Rows are matched to entries by reference through their Tag, with one linear search per
        // change.
        DataGridViewRow row = _serverplaylistGrid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == pData);
        if (pType == System.ComponentModel.ListChangedType.ItemDeleted)
        {
            // A deleted entry without a row is ignored.
            if (row != null) _serverplaylistGrid.Rows.Remove(row);
            return;
        }
        if (row == null)
        {
            row = _serverplaylistGrid.Rows[_serverplaylistGrid.Rows.Add()];
            row.Tag = pData;
        }
        // Example: a PlayTime of 12:00:00 UTC shows as 13:00:00 on a machine one hour ahead of
        // UTC.
        row.SetValues(pData.PlayTime.ToLocalTime().ToString("HH:mm:ss"), pData.AudioItem, pData.Type, pData.IsPlaying, pData.IsPlayed);
    }
}
