/*
 * Plain pair of name and value strings with no behavior.
 */
namespace Alnofen.DataModel
{
    public class systemstatus
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
