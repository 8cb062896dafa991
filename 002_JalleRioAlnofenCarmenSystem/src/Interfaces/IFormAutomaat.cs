/*
 * Contract exposing a form's Windows Forms UI timer through a read-only property.
 */
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.Interfaces;

public interface IFormAutomaat {
    Timer GetUiTimer { get; }
}
