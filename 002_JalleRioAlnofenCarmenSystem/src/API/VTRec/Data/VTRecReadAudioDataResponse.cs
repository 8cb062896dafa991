/*
 * Carries raw audio bytes and peak bytes; either array may be null.
 */
namespace JalleRio.Alnofen.CarmenSystem.API.VTRec.Data
{
    public class VTRecReadAudioDataResponse
    {
        public byte[] audiodata { get; set; }
        public byte[] peakdata { get; set; }
    }
}
