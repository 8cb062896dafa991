/*
 * Entity for a user function, holding a description and a code and linked to policies through
 * userpolicy_function. The constructor sets that link to an empty HashSet.
 */
using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;

namespace Alnofen.DataModel
{
	public class user_functions : IDataEntitie
	{
		public Guid id { get; set; }
		public string description { get; set; }
		public string code { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}

		public override string ToString()
		{
			// A null or empty description falls back to object.ToString, which returns the full
			// type name.
			if (string.IsNullOrEmpty(this.description) == true)
				return base.ToString();
			else
				return string.Format("user function: {0}", this.description);
		}

		public virtual ICollection<userpolicy_function> userpolicy_function { get; set; }

		public user_functions()
		{
			this.userpolicy_function = new HashSet<userpolicy_function>();
		}

	}

}
