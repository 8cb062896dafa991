/*
 * Handler shape carrying the HardwareActionData of an input signal.
 */
using JalleRio.Alnofen.CarmenSystem.Hardware;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void InputSignalDelegate(object sender, HardwareActionData pHardwareActionData);
