namespace Alnofen.DataModel.Interfaces
{
	/// <summary>
	/// Marker for audio that can be played as part of a time signal.
	/// </summary>
	public interface ITijdseinAudio
	{
	}
}
