/*
 * Entity for a weekday-and-hour slot holding a time-signal value; ToString renders it as day name,
 * hour and enum name.
 */
using System;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
	public class server_tijdsein:IDataEntitie
	{
		public int weekday { get; set; }
		public int hour { get; set; }
		public int value { get; set; }
		public Guid id { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}

		public override string ToString()
		{
			return $"{(DayOfWeek)weekday} {hour}.00: {(ServerTijdseinValuesEnum)value}";
		}
    }
}
