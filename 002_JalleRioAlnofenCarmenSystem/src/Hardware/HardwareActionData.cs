/*
 * Describes one action a hardware control can trigger: an action kind and, for the start, pause
 * and stop kinds, which player by type and zero-based number. ToString turns an instance into its
 * display label. GetPlayers expands one player kind into an entry per player slot. GetAllActions
 * joins the start, pause and stop expansions with the four actions that need no player, giving the
 * complete list of choices.
 */
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using System;
using System.Collections.Generic;

namespace JalleRio.Alnofen.CarmenSystem.Hardware
{
    public class HardwareActionData
    {
        /// <summary>
        /// Starting at None makes a fresh instance render as an empty string until a kind is
        /// assigned.
        /// </summary>
        public HardwareActionData()
        {
            Type = TypeChannel.None;
        }
        public enum TypeChannel
        {
            StartPlayer,
            PausePlayer,
            StopPlayer,
            Event,
            ShowMixEditor,
            StartAutomaat,
            StartLive,
            None
        }

        public TypeChannel Type { get; set; }

        /// <summary>
        /// PlayerTypePlayer and PlayerNumber are only read by ToString for the start, pause and
        /// stop kinds.
        /// </summary>
        public PlayerTypeEnum PlayerTypePlayer { get; set; }
        /// <summary>
        /// Zero-based; ToString shows it plus one, so slot 0 appears as 1.
        /// </summary>
        public Int32 PlayerNumber { get; set; }

        /// <summary>
        /// None and the four player-less kinds return fixed labels; the player kinds format as
        /// verb, player type, number, e.g. StartPlayer with PlayerNumber 2 gives "Start
        /// &lt;type&gt; 3".
        /// </summary>
        public override string ToString()
        {
            if (Type == TypeChannel.None)
            {
                return string.Empty;
            }
            else if (Type == TypeChannel.Event)
            {
                return "Event";
            }
            if (Type == TypeChannel.ShowMixEditor)
            {
                return "Open mixeditor";
            }
            if (Type == TypeChannel.StartLive)
            {
                return "Ga naar live";
            }
            if (Type == TypeChannel.StartAutomaat)
            {
                return "Ga naar automaat";
            }
            string action = null;
            switch (Type)
            {
                case TypeChannel.StartPlayer: action = "Start"; break;
                case TypeChannel.PausePlayer: action = "Pauze"; break;
                case TypeChannel.StopPlayer: action = "Stop"; break;
                default: break;
            }
            if (action != null)
            {
                return string.Format("{0} {1} {2}", action, PlayerTypePlayer, PlayerNumber + 1);
            }
            // Reached only for a Type value outside the declared members, since every named member
            // returns earlier.
            return "(onbekend)";

        }

        public static List<HardwareActionData> GetPlayers(HardwareActionData.TypeChannel TypeChannel)
        {
            List<HardwareActionData> actions = new List<HardwareActionData>();
            // Feed slots are added only for start and stop, so those lists hold 4+12+4+2 = 22
            // entries while any other kind gets 18.
            if (TypeChannel == HardwareActionData.TypeChannel.StartPlayer || TypeChannel == HardwareActionData.TypeChannel.StopPlayer)
            {
                //Add 4 Feeds
                for (int i = 0; i <= 3; i++)
                {
                    actions.Add(new HardwareActionData() { Type = TypeChannel, PlayerTypePlayer = PlayerTypeEnum.Feed, PlayerNumber = i });

                }
            }
            //Add 12 Jinglepad
            for (int i = 0; i <= 11; i++)
            {
                actions.Add(new HardwareActionData() { Type = TypeChannel, PlayerTypePlayer = PlayerTypeEnum.JinglePad, PlayerNumber = i });

            }
            //Add 4 fullfat
            for (int i = 0; i <= 3; i++)
            {
                actions.Add(new HardwareActionData() { Type = TypeChannel, PlayerTypePlayer = PlayerTypeEnum.JinglePlayer, PlayerNumber = i });

            }
            //Add 2 volrecord
            for (int i = 0; i <= 1; i++)
            {
                actions.Add(new HardwareActionData() { Type = TypeChannel, PlayerTypePlayer = PlayerTypeEnum.LivePlayer, PlayerNumber = i });

            }
            return actions;
        }

        /// <summary>
        /// Gives 22 start, 18 pause and 22 stop entries, then the four player-less actions: 66 in
        /// this order.
        /// </summary>
        public static List<HardwareActionData> GetAllActions()
        {
            List<HardwareActionData> actions = new List<HardwareActionData>();
            actions.AddRange(GetPlayers(HardwareActionData.TypeChannel.StartPlayer));
            actions.AddRange(GetPlayers(HardwareActionData.TypeChannel.PausePlayer));
            actions.AddRange(GetPlayers(HardwareActionData.TypeChannel.StopPlayer));

            actions.Add(new HardwareActionData() { Type = TypeChannel.Event });
            actions.Add(new HardwareActionData() { Type = TypeChannel.ShowMixEditor });
            actions.Add(new HardwareActionData() { Type = TypeChannel.StartAutomaat });
            actions.Add(new HardwareActionData() { Type = TypeChannel.StartLive });
            return actions;
        }
    }
}
