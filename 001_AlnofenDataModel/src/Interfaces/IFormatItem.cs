namespace Alnofen.DataModel.Interfaces
{
	/// <summary>
	/// Marker for the entities that a format list row can point to (syntax, news item, commercial block, item, stream, voice track).
	/// </summary>
	public interface IFormatItem
	{
	}
}
