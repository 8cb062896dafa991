/*
 * Plain name and value pair with no behaviour beyond its two properties.
 */
namespace Alnofen.DataModel
{
    public class externcommunication
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
