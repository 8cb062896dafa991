namespace Alnofen.DataModel.Interfaces
{
	/// <summary>
	/// Marker for the tables that keep a record_status column (1 available, 0 removed) instead of deleting rows.
	/// </summary>
	public interface IRecordStatus
	{
	}
}
