/*
 * Supplies the Dutch (Netherlands) culture, and every read constructs a new CultureInfo.
 */
namespace Alnofen.DataModel
{
    class DataModelConfiguration
    {
        static public System.Globalization.CultureInfo GetCultureInfo { get { return new System.Globalization.CultureInfo("nl-NL"); } }
    }
}
