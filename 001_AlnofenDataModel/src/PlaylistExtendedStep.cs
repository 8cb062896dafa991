namespace Alnofen.DataModel
{
	/// <summary>
	/// Source kind reported as sourceid by items that have no numbered source of their own.
	/// </summary>
	public enum PlaylistExtendedStep
	{
		none = 0,
		stream = 1
	}
}
