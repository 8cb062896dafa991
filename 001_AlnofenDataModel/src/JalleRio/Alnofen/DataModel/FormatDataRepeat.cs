/*
 * Holds a repeat rule, either a weekday plus hour or a specific date plus hour, and converts it to
 * and from a five-field pipe-separated string. FromJson reads that string and ToJson writes it.
 * ToString renders whichever half Type selects, using the culture from DataModelConfiguration.
 */
using Alnofen.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Alnofen.DataModel
{
    public class FormatDataRepeat
    {
        public enum TypeRepeat
        {
            Weekday = 0,
            Date,
            /// <summary>
            /// Weeklypattern has the value 0, the same as Weekday, so both names compare equal.
            /// </summary>
            Weeklypattern = Weekday
        }
        public TypeRepeat Type { get; set; }
        public int Weekday_DayofWeek { get; set; }
        public int Weekday_HourLocal { get; set; }

        public DateTime Date_SelectedDate { get; set; }
        public int Date_HourLocal { get; set; }

        public static FormatDataRepeat FromJson(string JsonData)
        {
            FormatDataRepeat value = new FormatDataRepeat();
            if (!string.IsNullOrEmpty(JsonData))
            {
                string[] splitdata = JsonData.Split('|');
                // Only exactly five fields are parsed. Anything else, or null or empty input,
                // returns the defaults: Weekday, zeros, and DateTime.MinValue. Non-numeric fields
                // throw FormatException. For example, "0|3|14|<date>|9" yields Weekday, day 3
                // (Wednesday) and hour 14.
                if (splitdata.Count() == 5)
                {
                    value.Type = (TypeRepeat)int.Parse(splitdata[0]);

                    value.Weekday_DayofWeek = int.Parse(splitdata[1]);
                    value.Weekday_HourLocal = int.Parse(splitdata[2]);

                    value.Date_SelectedDate = DateTime.Parse(splitdata[3]);
                    value.Date_HourLocal = int.Parse(splitdata[4]);
                }
            }
            return value;
        }

        public string ToJson()
        {
            List<string> splitdata = new List<string>();
            splitdata.Add(((int)Type).ToString());

            splitdata.Add(Weekday_DayofWeek.ToString());
            splitdata.Add(Weekday_HourLocal.ToString());

            // The date is written with the current culture and read back with DateTime.Parse in
            // the current culture, so round-trips depend on the same culture.
            splitdata.Add(Date_SelectedDate.ToString());
            splitdata.Add(Date_HourLocal.ToString());

            return string.Join("|", splitdata.ToArray());
        }

        public override string ToString()
        {
            // Out-of-range day numbers make GetDayName throw. The catch then falls back to
            // base.ToString(), as does any Type other than Weekday or Date.
            try
            {
                if (Type == TypeRepeat.Weekday)
                {
                    return string.Format("{0}, {1}u", 
                        DataModelConfiguration.GetCultureInfo.DateTimeFormat.GetDayName((DayOfWeek)Weekday_DayofWeek),
                        Weekday_HourLocal);
                }
                else if (Type == TypeRepeat.Date)
                {
                    return string.Format("{0}, {1}u",
                        Date_SelectedDate.ToString("dd-MM-yyyy"), Date_HourLocal);
                }
            }
            catch { }

            return base.ToString();
        }
    }
}
