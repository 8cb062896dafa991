/*
 * Entity scheduling a time-signal audio item for one weekday and hour. ToString shows the day
 * name, the hour and the item.
 */
using System;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
    public class tijdsein_audioschema : IDataEntitie
	{
		public Guid id { get; set; }
		public Guid? tijdsein_audioitem_id { get; set; }
		public byte weekday { get; set; }
		public byte hour { get; set; }

		public virtual tijdsein_audioitem tijdsein_audioitem { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}

		public override string ToString()
		{
			try
			{
				// The weekday byte is cast directly, so 0 is Sunday and values above 6 print as
				// numbers.
				return $"{(DayOfWeek)weekday} {hour}.00: {tijdsein_audioitem}";
			}
			catch
			{
				return base.ToString();
			}
		}
	}
}
