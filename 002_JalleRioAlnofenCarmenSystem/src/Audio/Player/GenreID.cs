/*
 * Stores a genre code and its description, and decides when they are set whether the genre counts
 * as available.
 */
namespace JalleRio.Alnofen.CarmenSystem.Audio.Player
{
    public class GenreID
    {
        private string _genrecode;
        private string _genredescription;
        public void SetValues(string pGenreCode, string pGenreDescription)
        {
            _genrecode = pGenreCode;
            _genredescription = pGenreDescription;
            // The check runs only here, so GenreAvailable stays false until SetValues is called;
            // for example, a code of "255" or a description of "Unknown" gives false, and so does
            // a null or empty code.
            GenreAvailable = !string.IsNullOrEmpty(_genrecode) && _genrecode != "255" && _genredescription != "Unknown";
        }

        /// <summary>
        /// Retrieve genrecode
        /// </summary>
        public string GenreCode
        {
            get
            {
                return _genrecode;
            }
        }

        /// <summary>
        /// Retrieve genre description
        /// </summary>
        public string GenreDescription
        {
            get
            {
                return _genredescription;
            }
        }

        /// <summary>
        /// Genre is available
        /// </summary>
        public bool GenreAvailable { get; private set; }

        public override string ToString()
        {
            return _genredescription;
        }
    }
}
