/*
 * Holds one actions row: trigger id with values, action id with values, and an enable flag.
 */
using System;

namespace Alnofen.DataModel
{
    public class actions
    {
        public System.Guid id { get; set; }
        public System.Guid whentrigger { get; set; }
        public string whenvalues { get; set; }
        public System.Guid action { get; set; }
        public string actionvalues { get; set; }
        public bool enable { get; set; }
    }
}
