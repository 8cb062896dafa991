/*
 * Entity for a user policy with a description and an issystem byte. It is linked to functions
 * through userpolicy_function and to accounts through users_account, and the constructor starts
 * both as empty HashSets.
 */
using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;

namespace Alnofen.DataModel
{
	public class user_policy : IDataEntitie
	{
		public Guid id { get; set; }
		public string description { get; set; }
		public byte issystem { get; set; }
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
				return string.Format("user policy: {0}", this.description);
		}

		public virtual ICollection<userpolicy_function> userpolicy_function { get; set; }
		public virtual ICollection<users_account> users_account { get; set; }

		public user_policy()
		{
			this.userpolicy_function = new HashSet<userpolicy_function>();
			this.users_account = new HashSet<users_account>();
		}

	}

}
