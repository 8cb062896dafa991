/*
 * Contract for a server form that returns the UserControl for a given player type and id.
 */
using System.Windows.Forms;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Interfaces;

public interface IServerForm {
    UserControl GetUserControlPlayer(PlayerTypeEnum pTypePlayer, short pId);
}
