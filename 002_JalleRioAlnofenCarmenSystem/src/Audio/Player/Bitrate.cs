/*
 * Holds a bitrate value that arrives as an unsigned number and offers it as an int, as a flag for
 * whether it is non-zero, and as display text.
 */
namespace JalleRio.Alnofen.CarmenSystem.Audio.Player
{
    public class Bitrate
    {
        private const string STRING_KPBS = "kpbs";
        private int _bitrate;

        public void SetBitrate(uint value)
        {
            _bitrate = (int)value;
        }

        public int GetBitrate
        {
            get
            {
                return _bitrate;
            }
        }
        
        public bool BitrateAvailable
        {
            get
            {
                // Zero means no bitrate, which is what a new instance holds and what SetBitrate(0)
                // stores.
                return _bitrate != 0;
            }
        }
        
        public override string ToString()
        {
            return _bitrate.ToString() + " " + STRING_KPBS;
        }
    }
}
