/*
 * Contract for a user control with read-write description and values text.
 */
namespace JalleRio.Alnofen.CarmenSystem.Actions;

public interface IActionsUserControl {
    string DescriptionOnForm { get; set; }
    string Values { get; set; }
}
