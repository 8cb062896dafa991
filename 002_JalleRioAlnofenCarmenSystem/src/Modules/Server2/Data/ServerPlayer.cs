using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using System;
using System.Collections.Concurrent;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data {
    /// <summary>
    /// Identifies one slot in ServerData.ServerPlayers by its type and its zero-based index within
    /// that type.
    /// </summary>
    public class ServerPlayer {
        /// <summary>
        /// the type of the player
        /// </summary>
        public PlayerTypeEnum PlayerType;

        /// <summary>
        /// the id within the type category
        /// </summary>
        public int PlayerId;


        public override string ToString()
        {
            // Shows the id one-based for display, so PlayerId 0 of AutomaatPlayer is shown as
            // "AutomaatPlayer Speler #1".
            return String.Format("{0} Speler #{1}",PlayerType.ToString(), (PlayerId+1).ToString());
        }

        public string Description
        {
            get
            {
                return ToString();
            }
        }

        /// <summary>
        /// gebruikt om speciale dingen met dit player object te doen, indien nodig
        /// bijvoorbeeld om bepaalde reeksen van dit player object te groeperen. Deze zelfgekozen sleutel wordt bijvoorbeeld gebruikt als
        /// we de audiofile items gebruiker per player willen laten groeperen (bij automaat) als eventen (ook gegroepeerd)...
        /// </summary>
        public string Id
        {
            get
            {
                // Key that is unique across all types because it includes the type name, for
                // example "Feed_2". It uses the zero-based id, unlike ToString.
                return String.Format("{0}_{1}", PlayerType.ToString(), PlayerId.ToString());
            }
        }

    }
}
