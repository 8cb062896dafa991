/*
 * Handler shape passing the double-clicked toolbox item together with its TypeAudioItemsEnum.
 */
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void ToolboxItemDoubleClickDelegate(object sender, TypeAudioItemsEnum Type, object item);
