/*
 * Declares three enums nested in serverplaylistAdmin; two list single choices with fixed integer
 * values, and the third is a flag set whose members combine.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class serverplaylistAdmin
    {
        public enum HowItemPlayedOptions
        {
            ByAutomaat = 0,
            ByLivePlayerInLinkgroup = 1,
            ByLivePlayerWithoutLinkgroup = 2,
            FreeAudiofile = 3,
            ByStudio = 4,
        }

        public enum PlaylistAction
        {
            Add = 0,
            Remove = 1,
            ResetDataGrid = 2,
            RefreshPlaylist = 3,
            StopUpdating = 4,
            ContinueUpdating = 5,
        }

        /// <summary>
        /// Members are separate bits, so AudioPositionChanged | PlaytimeChanged gives 3, meaning
        /// both; None (0) means neither.
        /// </summary>
        [Flags]
        public enum ReasonChangeServerplaylist
        {
            None = 0,
            AudioPositionChanged = 1,
            PlaytimeChanged = 2,
        }
    }
}
