/*
 * Shared yes/no prompts that player controls show before acting. One always asks whether to stop a
 * linked group that is playing. The other asks only when the server reports this player is loaded
 * with semilive content and is playing a commercial or info block.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;

namespace JalleRio.Alnofen.CarmenSystem.UC.Players
{
    public class SharedSupportForPlayers
    {
        /// <summary>
        /// Returns the raw DialogResult; the callers in UCPlayerAbstract cancel the close on any
        /// answer other than Yes.
        /// </summary>
        public static DialogResult ConfirmClosePlayerOfPlayingLinkedGroup(IWin32Window pWindow)
        {
            return MessageBoxEx.Show(pWindow, "Momenteel wordt deze groep items afgespeeld." +
                Environment.NewLine + Environment.NewLine + "Afspelen stoppen?",
                            "Waarschuwing",
                                        MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question);
        }

        /// <summary>
        /// Returns true, meaning go ahead, when the server check is false or the user answers Yes;
        /// only a No answer returns false.
        /// </summary>
        public static bool ConfirmActionWhenPlayingSemiliveAndCommercialInfoBlockItem(IWin32Window pWindow, PlayerTypeEnum pType, int pPlayerId)
        {
            if (ServerControl.Default.PlayerLoadedWithSemiliveAndPlayingCommercialOrInfo(pType, pPlayerId))
            {
                if (MessageBoxEx.Show(pWindow, "Momenteel wordt er een info of commercial blok afgespeeld. " +
                        Environment.NewLine + Environment.NewLine + "Toch stoppen?", "Bevestiging",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }
    }

}
