/*
 * Join entity linking a user policy to a user function, one row per pair.
 */
using System;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
    public class userpolicy_function : IDataEntitie
	{
		public Guid id { get; set; }
		public Guid user_policy_id { get; set; }
		public Guid function_id { get; set; }

		public virtual user_functions user_functions { get; set; }
		public virtual user_policy user_policy { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}
	}
}
