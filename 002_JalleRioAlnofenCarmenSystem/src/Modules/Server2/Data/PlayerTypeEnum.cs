/*
 * Lists player kinds, each tagged with a Description attribute that holds its display text.
 */
using System.ComponentModel;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;

/// <summary>
/// Members have implicit values starting at 0 for LivePlayer, so inserting a member shifts the
/// numbers of every later member.
/// </summary>
public enum PlayerTypeEnum {
    [Description("Live speler")]
    LivePlayer,
    [Description("Jingle speler")]
    JinglePlayer,
    [Description("Jingle pad speler")]
    JinglePad,
    [Description("Automaat speler")]
    AutomaatPlayer,
    [Description("Feed")]
    Feed,
    /// <summary>
    /// This description is identical to its member name.
    /// </summary>
    [Description("ModulePlayer")]
    ModulePlayer,
    [Description("Vaste feed")]
    VasteFeed,
    [Description("Vooropname")]
    PreRecord,
    [Description("Database speler")]
    DbPlayer,
    [Description("Reserve database speler")]
    SafetyDbPlayer,
    [Description("Jingle in jingle")]
    JingleInJingle
}
