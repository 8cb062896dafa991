/*
 * Turns each PlayerTypeEnum value into a readable label for display.
 */
namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data
{
    public class EnumsSupport
    {
        public static string DescriptionOfPlayerTypeEnum(PlayerTypeEnum pPlayerType)
        {
            switch (pPlayerType)
            {
                case PlayerTypeEnum.AutomaatPlayer:
                    return "Automaat Player";
                case PlayerTypeEnum.Feed:
                    return "Feed";
                case PlayerTypeEnum.JinglePad:
                    return "Jingle Pad";
                case PlayerTypeEnum.JinglePlayer:
                    return "Jingle Player";
                case PlayerTypeEnum.LivePlayer:
                    return "Live Player";
                // Any value not listed above gets this fallback text instead of an exception,
                // including an integer cast to the enum that matches no member.
                default:
                    return "Unknown type player";
            }
        }
    }
}
