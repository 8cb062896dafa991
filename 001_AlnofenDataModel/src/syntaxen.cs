/*
 * Entity for a format syntax: a described rule with a category, an optional track-type group and a
 * set of conditions, used by formats lists. Clone builds a detached copy with fresh ids for the
 * syntax and for each condition, so the copy can be saved alongside the source.
 */
using System;
using System.Collections.Generic;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
    public class syntaxen : IDataEntitie, IFormatItem, ICloneable
    {
        /// <summary>
        /// Categorie item enum
        /// </summary>
        public enum CategorieItemEnum : byte { Unknown = 0, Tracks = 1, Jingles = 2 }

        public syntaxen()
        {
            this.conditions = new HashSet<conditions>();
            this.formatslists = new HashSet<formatslists>();
        }

        public Guid id { get; set; }
        public string description { get; set; }
        public byte category { get; set; }
        public Guid? digitaltracktype_group { get; set; }

        public virtual ICollection<conditions> conditions { get; set; }
        public virtual digitaltracktypes digitaltracktypes { get; set; }
        public virtual ICollection<formatslists> formatslists { get; set; }

        public override string ToString()
        {
            // Both null and empty descriptions fall back to the full class name.
            return string.IsNullOrEmpty(description) ? base.ToString() : description;
        }

		public string GetCategorieDescription
		{
			get 
			{
				// A category byte outside the enum, for example 7, gives the number text "7".
				return ((CategorieItemEnum)category).ToString();
			}
		}
		
		 /// <summary>
		 /// Only description, category and the conditions are copied. digitaltracktype_group and
		 /// formatslists stay at their defaults, and the track-type navigation is left unset.
		 /// </summary>
		 public object Clone()
        {
            syntaxen AS = new syntaxen()
                {
                    id = Guid.NewGuid(),
                    description = description,
                    category = category,
                };
            // Enumerating the conditions may trigger a lazy load. Each copy gets a new id and is
            // not attached to the source syntax.
            foreach (conditions c in conditions)
            {
                conditions CON = new conditions()
                {
                    id = Guid.NewGuid(),
                    active = c.active,
                    conditionumber = c.conditionumber,
                    mustcondition = c.mustcondition,
                    typecondition = c.typecondition,
                    value = c.value
                };
                AS.conditions.Add(CON);
            }
            return AS;
        }
    }
}
