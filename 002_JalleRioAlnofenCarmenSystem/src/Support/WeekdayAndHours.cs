/*
 * Turns a 24-character hour mask into the list of hours whose character is '1'; any other
 * character skips that hour.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.Support
{
    public class WeekdayAndHours
    {
        public static System.Collections.ObjectModel.Collection<Int32> GetCollectionOfHours(string pBitsOfHours)
        {
            System.Collections.ObjectModel.Collection<Int32> returnCollection = new System.Collections.ObjectModel.Collection<int>();

            // Reads indexes 0 to 23 only, so a string shorter than 24 characters throws and extra
            // characters are ignored.
            for (Int32 count = 0; count <= 23; count++)
            {
                if (pBitsOfHours[count] == '1')
                {
                    returnCollection.Add(count);
                }
            }

            return returnCollection;
        }
    }
}
