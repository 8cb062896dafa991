using JalleRio.Alnofen.CarmenSystem.Mixeditor3.Data;

namespace JalleRio.Alnofen.CarmenSystem.Mixeditor3.UC
{
    /// <summary>
    /// The audio source behind one wave: the mix object it was loaded from.
    /// </summary>
    public class AudioSourceData
    {
        public MixObjects RelatedMixObject { get; set; }
    }
}
