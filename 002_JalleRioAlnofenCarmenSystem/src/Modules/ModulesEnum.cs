/*
 * Numbers each application module explicitly from 0 to 26.
 */
namespace JalleRio.Alnofen.CarmenSystem.Modules;

/// <summary>
/// Explicit values keep each member's number fixed whatever the declaration order, so new modules
/// need a new, unused number.
/// </summary>
public enum ModulesEnum {
    /// <summary>
    /// Zero is the default value of an uninitialized enum field, so such a field reads as Unknown.
    /// </summary>
    Unknown = 0,
    CarmenPlayer = 1,
    Server = 2,
    Automaat = 3,
    Builder = 4,
    Digital = 5,
    CarmenCommunication = 6,
    Mixeditor = 7,
    Playlist = 8,
    PlaylistGenerator = 9,
    AudioInfoData = 10,
    PlayerBase = 11,
    Maintenance = 12,
    FileImport = 13,
    SimplePlayer = 14,
    Live = 15,
    JinglePlayerSmall = 16,
    JinglePlayer = 17,
    Feed = 18,
    CPlan = 19,
    Users = 20,
    Configuration = 21,
    IPlan = 22,
    VTRecHandler = 23,
    VTRecApp = 24,
    DatabaseAdmin = 25,
    Logcom = 26
}
