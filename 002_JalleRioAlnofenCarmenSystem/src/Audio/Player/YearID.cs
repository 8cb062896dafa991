/*
 * Wraps a 16-bit year, with zero meaning that no year is set.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.Audio.Player
{
    public class YearID
    {
        private Int16 _year;
        
        public YearID()
        {
            _year = 0;
        }
        public YearID(Int16 pYear)
        {
            _year = pYear;
        }

        /// <summary>
        /// Year has been set
        /// </summary>
        public bool YearAvailable
        {
            get
            {
                // Zero is what the parameterless constructor stores, so a new YearID reports no
                // year.
                return _year != 0;
            }
        }

        /// <summary>
        /// Year
        /// </summary>
        public Int16 Year
        {
            get
            {
                return _year;
            }
            set
            {
                _year = value;
            }
        }


        public override string ToString()
        {
            // An unset year is shown as an empty string instead of "0", which matches
            // YearAvailable being false.
            if (_year == 0)
            {
                return "";
            }
            return _year.ToString();
        }
    }
}
