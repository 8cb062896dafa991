/*
 * Maps one condition row of a syntaxen entry, linked through syntaxen_id and the syntaxen
 * navigation. Its flags are stored as bytes.
 */
using Alnofen.DataModel.Interfaces;
using System;

namespace Alnofen.DataModel
{
    public class conditions : IDataEntitie
    {
        public System.Guid id { get; set; }
        public System.Guid syntaxen_id { get; set; }
        public byte conditionumber { get; set; }
        public byte active { get; set; }
        public byte mustcondition { get; set; }
        public byte typecondition { get; set; }
        public string value { get; set; }
    
        public virtual syntaxen syntaxen { get; set; }

        /// <summary>
        /// Returns true unconditionally.
        /// </summary>
        public bool CheckOnRelation()
        {
            return true;
        }
    }
}
