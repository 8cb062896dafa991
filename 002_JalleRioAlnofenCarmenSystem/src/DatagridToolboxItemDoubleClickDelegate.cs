/*
 * Handler shape passing the double-clicked data grid toolbox item, typed as object.
 */
namespace JalleRio.Alnofen.CarmenSystem;

public delegate void DatagridToolboxItemDoubleClickDelegate(object sender, object item);
