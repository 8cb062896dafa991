namespace Alnofen.DataModel.Interfaces
{
	/// <summary>
	/// Record status as the commercial planning tables compare it; values come from DataFields like RecordStatusEnum.
	/// </summary>
	public enum RecordStatus
	{
		NotAvailable = DataFields.RecordRemoved,
		Available = DataFields.RecordAvailable
	}
}
