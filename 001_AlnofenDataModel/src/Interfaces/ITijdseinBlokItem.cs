namespace Alnofen.DataModel.Interfaces
{
	/// <summary>
	/// Marker for the entities that a time-signal block can hold (news item, commercial block, info plan block).
	/// </summary>
	public interface ITijdseinBlokItem
	{
	}
}
