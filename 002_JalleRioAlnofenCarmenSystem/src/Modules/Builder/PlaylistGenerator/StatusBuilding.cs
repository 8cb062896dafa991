/*
 * States of playlist building, from sleeping and busy through done, cancelled, error or items not
 * found.
 */
namespace JalleRio.Alnofen.CarmenSystem.Modules.Builder.PlaylistGenerator;

public enum StatusBuilding {
    Sleeping,
    Busy,
    CannotFindItems,
    CancelledByUser,
    Error,
    Done
}
