/*
 * Translates planning conditions between three forms: values chosen in editing controls, a
 * pipe-separated string kept in a condition's value, and a SQL comparison fragment built from that
 * string. The BuildValueFromControlData methods write strings whose part 0 is a column reference,
 * part 1 usually a comparison operator and the rest the values. The GetControlDataFromValue
 * methods and GetCompareValueByString read these strings back, and BuildDbQueryFromValue turns
 * them into OR-joined column tests. GetCompareStringValue and GetCompareValueByString are inverses
 * for every set operator. The panic helpers build fallback conditions through the same builders
 * without adding them to any context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class conditionBE
    {
        /// <summary>
        /// NotSet maps to an empty operator string, and any unknown operator string maps back to
        /// NotSet.
        /// </summary>
        public enum CompareValuesEnum { NotSet, Equal, NotEqual, LowerThan, HigherThan, LowerAndEqualThan, HigherAndEqualThan }

        /// <summary>
        /// Only removes the entity from the context's set; the row is deleted when the caller saves
        /// the context.
        /// </summary>
        public static void Remove(conditions condition, AlnofenEntities pDc)
        {
            pDc.conditions.Remove(condition);
        }

        /// <summary>
        /// Returns the SQL fragment for one stored condition value. It returns an empty string when
        /// the type has no case below or the value yields no comparisons. Each comparison is
        /// preceded by a space. A null pConditionValue throws NullReferenceException, because it is
        /// split without a check.
        /// </summary>
        public static string BuildDbQueryFromValue(TypeConditionEnum pTypeCondition, String pConditionValue)
        {
            StringBuilder wBuffer = null;
            // Holds the values already emitted in this call, so a repeated value is written only
            // once.
            List<string> wValues = new List<string>();
            String[] wValuesSeperate = null;
            String wDestinationFieldName = null;
            switch (pTypeCondition)
            {
                case TypeConditionEnum.Genre:
                case TypeConditionEnum.Language:
                case TypeConditionEnum.Tempo:
                case TypeConditionEnum.Mood:
                case TypeConditionEnum.Voice:
                case TypeConditionEnum.JingleCategory:
                case TypeConditionEnum.SubGenre:
                case TypeConditionEnum.Nationality:
                    // Genre and SubGenre are stored in three columns each, so a value is tested
                    // against all three. The other types map to a single column, and
                    // JingleCategory falls through to category.
                    if (pTypeCondition == TypeConditionEnum.Genre)
                        wDestinationFieldName = "genre_1|genre_2|genre_3";
                    else if (pTypeCondition == TypeConditionEnum.SubGenre)
                        wDestinationFieldName = "subgenre_1|subgenre_2|subgenre_3";
                    else if (pTypeCondition == TypeConditionEnum.Voice)
                        wDestinationFieldName = "voice";
                    else if (pTypeCondition == TypeConditionEnum.Mood)
                        wDestinationFieldName = "mood";
                    else if (pTypeCondition == TypeConditionEnum.Language)
                        wDestinationFieldName = "language";
                    else if (pTypeCondition == TypeConditionEnum.Tempo)
                        wDestinationFieldName = "tempo";
                    else if (pTypeCondition == TypeConditionEnum.Nationality)
                        wDestinationFieldName = "nationality";
                    else
                        wDestinationFieldName = "category";
                    //
                    wValuesSeperate = pConditionValue.Split('|');
                    // Parts 0 and 1 are the column reference and the operator written by
                    // BuildValueFromControlDataType1, so values start at index 2. A string with
                    // fewer than three parts yields no comparisons. Part 0 is not read; the column
                    // names come from the condition type instead.
                    String[] wDestinationFieldNameSeperate = wDestinationFieldName.Split('|');
                    for (Int32 iLoop = 2; iLoop < wValuesSeperate.Count(); iLoop++)
                    {
                        if (wValues.Contains(wValuesSeperate[iLoop]) == false)
                        {
                            if (wBuffer == null)
                            {
                                wBuffer = new StringBuilder();
                            }
                            //
                            foreach(string field in wDestinationFieldNameSeperate)
                            {
                                if (wBuffer.Length > 0)
                                {
                                    wBuffer.AppendFormat(" OR");
                                }
                                // Single quotes inside a value are doubled before it is quoted.
                                // Example: Genre with "[digitalgenre].[id]|=|A|B|A" gives "
                                // genre_1='A' OR genre_2='A' OR genre_3='A' OR genre_1='B' OR
                                // genre_2='B' OR genre_3='B'", and the second A is skipped.
                                wBuffer.AppendFormat(" {0}{1}'{2}'", field,
                                    wValuesSeperate[1],
                                    wValuesSeperate[iLoop].Replace("'", "''"));
                            }
                            wValues.Add(wValuesSeperate[iLoop]);
                        }
                    }

                    break;
                case TypeConditionEnum.Year:
                    // The Year value comes from BuildValueFromControlDataType2 as
                    // column|startOperator|startYear|endOperator|endYear, with the operators at
                    // indexes 1 and 3.
                    wValuesSeperate = pConditionValue.Split('|');
                    // The stored "=>" and "=<" operators are written as ">=" and "<=" in the query.
                    for (Int32 iLoop = 1; iLoop < wValuesSeperate.Length; iLoop += 2)
                        wValuesSeperate[iLoop] = wValuesSeperate[iLoop].Replace("=>", ">=").Replace("=<", "<=");
                    wDestinationFieldName = "year";
                    if (wBuffer == null)
                    {
                        wBuffer = new StringBuilder();
                    }
                    else
                    {
                        wBuffer.Append(" OR");
                    }

                    // An empty end operator (NotSet) gives a single bound, such as " year>=1980".
                    // Otherwise both bounds are ANDed: "=>|1980|=<|1989" gives " (year>=1980 AND
                    // year<=1989)". A string without exactly five parts appends nothing, so the
                    // result is empty. Years are inserted unquoted.
                    if ((wValuesSeperate.Count() == 5) && (wValuesSeperate[3] == ""))
                    {
                        wBuffer.AppendFormat(" {0}{1}{2}", wDestinationFieldName, 
                            wValuesSeperate[1], 
                            wValuesSeperate[2]);
                    }
                    else if (wValuesSeperate.Count() == 5)
                    {
                        wBuffer.AppendFormat(" ({0}{1}{2} AND {0}{3}{4})", wDestinationFieldName,
                            wValuesSeperate[1],
                            wValuesSeperate[2],
                            wValuesSeperate[3],
                            wValuesSeperate[4]);
                    }
                    break;
                case TypeConditionEnum.Score:
                    wDestinationFieldName = "score";
                    // Only part 1 is used, so "[digitaltracks].[score]|4" gives " score=4".
                    wValuesSeperate = pConditionValue.Split('|');
                    if (wValues.Contains(wValuesSeperate[1]) == false)
                    {
                        if (wBuffer == null)
                        {
                            wBuffer = new StringBuilder();
                        }
                        else
                        {
                            wBuffer.Append(" OR");
                        }
                        wBuffer.AppendFormat(" {0}={1}", wDestinationFieldName, wValuesSeperate[1]);
                        wValues.Add(wValuesSeperate[1]);
                    }
                    break;
                case TypeConditionEnum.DigitaltrackCategorie:
                case TypeConditionEnum.JingleCategorie:
                    wDestinationFieldName = "settings";
                    // Part 1 is a bit mask from BuildValueFromControlDataType4, and the test holds
                    // when every bit of the mask is set in settings. Example: mask 6 gives " (6 &
                    // settings) = 6", which is true for settings 7 or 14 and false for 4.
                    wValuesSeperate = pConditionValue.Split('|');
                    if (wValues.Contains(wValuesSeperate[1]) == false)
                    {
                        if (wBuffer == null)
                        {
                            wBuffer = new StringBuilder();
                        }
                        else
                        {
                            wBuffer.Append(" OR");
                        }
                        wBuffer.AppendFormat(" ({1} & {0}) = {1}", wDestinationFieldName, wValuesSeperate[1]);
                        wValues.Add(wValuesSeperate[1]);
                    }
                    break;

            }
            if(wBuffer == null)
            {
                return string.Empty;
            }
            return wBuffer.ToString();
        }

        /// <summary>
        /// Builds column|operator|id|id for the lookup-based types; Genre with Equal and two ids
        /// gives "[digitalgenre].[id]|=|id1|id2". No ids returns null. A type with no column below
        /// returns an empty string.
        /// </summary>
        public static string BuildValueFromControlDataType1(TypeConditionEnum pTypeCondition, CompareValuesEnum pCompareValue, Guid[] pData)
        {
            if ((pData == null) || (pData.Length == 0))
            {
                return null;
            }
            StringBuilder wBuffer = new StringBuilder();
            switch (pTypeCondition)
            {
                case TypeConditionEnum.Genre:
                    wBuffer.Append("[digitalgenre].[id]");
                    break;
                case TypeConditionEnum.SubGenre:
                    wBuffer.Append("[digitalsubgenre].[id]");
                    break;
                case TypeConditionEnum.Language:
                    wBuffer.Append("[digitallanguage].[id]");
                    break;
                case TypeConditionEnum.Tempo:
                    wBuffer.Append("[digitaltempo].[id]");
                    break;
                case TypeConditionEnum.Mood:
                    wBuffer.Append("[digitalmood].[id]");
                    break;
                case TypeConditionEnum.Voice:
                    wBuffer.Append("[digitalvoice].[id]");
                    break;
                case TypeConditionEnum.Nationality:
                    wBuffer.Append("[digitalnationality].[id]");
                    break;
                case TypeConditionEnum.JingleCategory:
                    wBuffer.Append("[jinglescategorie].[id]");
                    break;
            }
            if (wBuffer.Length > 0)
            {
                wBuffer.Append("|");
                wBuffer.Append(GetCompareStringValue(pCompareValue));
                foreach (Guid item in pData)
                {
                    wBuffer.AppendFormat("|{0}", item.ToString());
                }
            }
            return wBuffer.ToString();
        }

        /// <summary>
        /// A start year of 0 means no year condition and returns null. The end part is always
        /// written, so an unset end appears as "[digitaltracks].[year]|=&gt;|1980||0".
        /// BuildDbQueryFromValue treats that as a single bound.
        /// </summary>
        public static string BuildValueFromControlDataType2(CompareValuesEnum pCompareValueStartYear, Int32 pStartYead, CompareValuesEnum pCompareValueEndYear, Int32 pEndYear)
        {
            if (pStartYead == 0)
            {
                return null;
            }
            StringBuilder wBuffer = new StringBuilder();
            wBuffer.Append("[digitaltracks].[year]");
            wBuffer.Append("|");
            wBuffer.Append(GetCompareStringValue(pCompareValueStartYear));
            wBuffer.Append("|");
            wBuffer.Append(pStartYead);
            wBuffer.Append("|");
            wBuffer.Append(GetCompareStringValue(pCompareValueEndYear));
            wBuffer.Append("|");
            wBuffer.Append(pEndYear);
            return wBuffer.ToString();
        }

        /// <summary>
        /// Reads back the five-part string written by BuildValueFromControlDataType2. Fewer than
        /// five parts throws IndexOutOfRangeException, and a year that does not parse is set to 0
        /// by TryParse.
        /// </summary>
        public static void GetControlDataFromValueType2(String pValue, 
            out CompareValuesEnum pCompareValueStartYear, 
            out Int32 pStartYear, 
            out CompareValuesEnum pCompareValueEndYear, 
            out Int32 pEndYear)
        {
            pCompareValueStartYear = CompareValuesEnum.NotSet;
            pStartYear = 0;
            pCompareValueEndYear = CompareValuesEnum.NotSet;
            pEndYear = 0;
            String[] wValues = pValue.Split('|');
            pCompareValueStartYear = GetCompareValueByString(wValues[1]);
            Int32.TryParse(wValues[2], out pStartYear);
            pCompareValueEndYear = GetCompareValueByString(wValues[3]);
            Int32.TryParse(wValues[4], out pEndYear);
        }

        /// <summary>
        /// A score of 0 means no score condition and returns null; 4 gives
        /// "[digitaltracks].[score]|4".
        /// </summary>
        public static string BuildValueFromControlDataType3(Int32 pScore)
        {
            if (pScore == 0)
            {
                return null;
            }
            StringBuilder wBuffer = new StringBuilder();
            wBuffer.Append("[digitaltracks].[score]");
            wBuffer.Append("|");
            wBuffer.Append(pScore);
            return wBuffer.ToString();
        }

        /// <summary>
        /// Part 1 holds the score. A missing part throws IndexOutOfRangeException, and an
        /// unparsable one yields 0.
        /// </summary>
        public static void GetControlDataFromValueType3(String pValue,
            out Int32 pScore)
        {
            pScore = 0;
            String[] wValues = pValue.Split('|');
            Int32.TryParse(wValues[1], out pScore);
        }

        /// <summary>
        /// Builds column|setting. For a syntax value with no case below the column is left out, and
        /// the result is just "|setting".
        /// </summary>
        public static string BuildValueFromControlDataType4(SyntaxenCategorieItemEnum pCategorieSyntax, Int32 pSetting)
        {
            
            StringBuilder wBuffer = new StringBuilder();
            switch (pCategorieSyntax)
            {
                case SyntaxenCategorieItemEnum.Spotify:
                    wBuffer.Append("[digitaltracks].[settings]");
                    break;
                case SyntaxenCategorieItemEnum.Jinglescategorien:
                    wBuffer.Append("[jingles].[settings]");
                    break;
            }
            wBuffer.AppendFormat("|{0}", pSetting);
            return wBuffer.ToString();
        }

        /// <summary>
        /// Greater-or-equal and lower-or-equal are stored as "=&gt;" and "=&lt;", not as SQL
        /// operators. BuildDbQueryFromValue rewrites them for Year queries, and
        /// GetCompareValueByString reads these same spellings.
        /// </summary>
        private static string GetCompareStringValue(CompareValuesEnum pCompareValue)
        {
            switch (pCompareValue)
            {
                case CompareValuesEnum.Equal:
                    return "=";
                case CompareValuesEnum.NotEqual:
                    return "<>";
                case CompareValuesEnum.HigherThan:
                    return ">";
                case CompareValuesEnum.HigherAndEqualThan:
                    return "=>";
                case CompareValuesEnum.LowerThan:
                    return "<";
                case CompareValuesEnum.LowerAndEqualThan:
                    return "=<";
                default:
                    return string.Empty;
            }
        }

        public static CompareValuesEnum GetCompareValueByString(String pCompareValue)
        {
            switch (pCompareValue)
            {
                case "=":
                    return CompareValuesEnum.Equal;
                case "<>":
                    return CompareValuesEnum.NotEqual;
                case ">":
                    return CompareValuesEnum.HigherThan;
                case "=>":
                    return CompareValuesEnum.HigherAndEqualThan;
                case "<":
                    return CompareValuesEnum.LowerThan;
                case "=<":
                    return CompareValuesEnum.LowerAndEqualThan;
                default:
                    return CompareValuesEnum.NotSet;
            }
        }

        /// <summary>
        /// Builds an active fallback condition with condition number 0 and mustcondition 1. Its
        /// value is "[digitalgenre].[id]|=|&lt;GenreId&gt;". The numeric typecondition is set
        /// directly, beside the enum used for the value.
        /// </summary>
        public static conditions GetPanicConditionTrack(Guid GenreId)
        {
            conditions condition = new conditions()
            {
                id = Guid.NewGuid(),
            };
            condition.active = 1;
            condition.conditionumber = 0;
            condition.mustcondition = 1;
            condition.typecondition = 1; //Genre
            condition.value = BuildValueFromControlDataType1(TypeConditionEnum.Genre, CompareValuesEnum.Equal, new Guid[] {GenreId} );
            return condition;
        }

        /// <summary>
        /// Has the same shape as GetPanicConditionTrack but for a jingle category, with
        /// mustcondition 0 and typecondition 10.
        /// </summary>
        public static conditions GetPanicConditionJingle(Guid JingleCategoryId)
        {
            conditions condition = new conditions()
            {
                id = Guid.NewGuid(),
            };
            condition.active = 1;
            condition.conditionumber = 0;
            condition.mustcondition = 0;
            condition.typecondition = 10; //Jingle categorie
            condition.value = BuildValueFromControlDataType1(TypeConditionEnum.JingleCategory, CompareValuesEnum.Equal, new Guid[] { JingleCategoryId });
            return condition;
        }
    }
}
