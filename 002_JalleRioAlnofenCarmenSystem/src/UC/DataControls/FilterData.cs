/*
 * Supplies the filter choices for a list of tracks or jingles. Each choice pairs a filter name
 * with the input control that edits its value. GetFilterOptions builds a new list and new controls
 * on every call, then links each control back to its option. FilterOption.ToString turns the enum
 * name into label text.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Text.RegularExpressions;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls
{
    public class FilterData
    {
        /// <summary>
        /// Tracks get eleven options and jingles three, in the order added; any other type throws
        /// ArgumentOutOfRangeException. IncludeBewaarTracks is passed only to the TrackType
        /// control.
        /// </summary>
        public static List<FilterData.FilterOption> GetFilterOptions(TypeAudioItemsEnum Type, bool IncludeBewaarTracks)
        {
            List<FilterData.FilterOption> l = new List<FilterData.FilterOption>();
            switch(Type)
            {
                case TypeAudioItemsEnum.Tracks:
                    l.Add(new FilterData.FilterOption{ Name=FilterData.FilterNamesEnum.AfspeelTijd, InputControl=new UCFilterType3()});
                    l.Add(new FilterData.FilterOption { Name = FilterData.FilterNamesEnum.TrackType, InputControl = new UCFilterType1{IncludeBewaarTracks= IncludeBewaarTracks} });
                    l.Add(new FilterData.FilterOption { Name = FilterData.FilterNamesEnum.Genre, InputControl = new UCFilterType1() });
                    l.Add(new FilterData.FilterOption { Name = FilterData.FilterNamesEnum.Subgenre, InputControl = new UCFilterType1() });
                    l.Add(new FilterData.FilterOption { Name = FilterData.FilterNamesEnum.Jaartal, InputControl = new UCFilterType2() });
                    l.Add(new FilterData.FilterOption { Name = FilterData.FilterNamesEnum.Tempo, InputControl = new UCFilterType1() });
                    l.Add(new FilterData.FilterOption { Name = FilterData.FilterNamesEnum.Taal, InputControl = new UCFilterType1() });
                    l.Add(new FilterData.FilterOption { Name = FilterData.FilterNamesEnum.Stemming, InputControl = new UCFilterType1() });
                    l.Add(new FilterData.FilterOption { Name = FilterData.FilterNamesEnum.Nationaliteit, InputControl = new UCFilterType1() });
                    l.Add(new FilterData.FilterOption { Name = FilterData.FilterNamesEnum.Stem, InputControl = new UCFilterType1() });
                    l.Add(new FilterData.FilterOption { Name = FilterData.FilterNamesEnum.TrackOpties, InputControl = new UCFilterType4() });
                    break;
                case TypeAudioItemsEnum.Jingles:
                    l.Add(new FilterData.FilterOption { Name = FilterData.FilterNamesEnum.AfspeelTijd, InputControl = new UCFilterType3() });
                    l.Add(new FilterData.FilterOption { Name = FilterData.FilterNamesEnum.JingleCategorie, InputControl = new UCFilterType1() });
                    l.Add(new FilterData.FilterOption { Name = FilterData.FilterNamesEnum.Tempo, InputControl = new UCFilterType1() });
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // Gives each control a reference to its own option, so the option and its control
            // point at each other.
            foreach (FilterData.FilterOption filterOption in l)
            {
                filterOption.InputControl.FilterOption = filterOption;
            }
            return l;
        }

        /// <summary>
        /// Empty is listed first, so it has the value 0 and is the default of an unset
        /// FilterOption.Name.
        /// </summary>
        public enum FilterNamesEnum
        {
            Empty,
            TrackType,
            Genre,
            Subgenre,
            Jaartal,
            Tempo,
            Taal,
            JingleCategorie,
            AfspeelTijd,
            Stemming,
            Nationaliteit,
            Stem,
            TrackOpties
        }

        public class FilterOption
        {
            public FilterNamesEnum Name { get; set; }
            /// <summary>
            /// The control that edits this filter's value. CreateEmpty leaves it null, so callers
            /// must check it before use.
            /// </summary>
            public IFilterInputControl InputControl { get; set; }
            public override string ToString()
            {
                // Empty shows as blank text rather than " Empty".
                if (Name == FilterNamesEnum.Empty)
                {
                    return string.Empty;
                }
                // Puts a space before every capital letter, so AfspeelTijd gives " Afspeel Tijd"
                // with a leading space, and TrackOpties gives " Track Opties".
                return Regex.Replace(Name.ToString(), "[A-Z]", " $0");
            }

            /// <summary>
            /// Creates an option with no input control, whose ToString returns an empty string.
            /// </summary>
            public static FilterOption CreateEmpty()
            {
                return new FilterOption { Name = FilterNamesEnum.Empty, InputControl = null };
            }
        }
    }
}
