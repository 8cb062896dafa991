/*
 * Entity for one element played before or after a time signal: a news item, a commercial block or
 * an info plan block, chosen by type, with blokgroup marking the side and number giving the order.
 */
using System;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
	public class tijdsein_blok : IDataEntitie
	{
		public Guid id { get; set; }
		public short blokgroup { get; set; }
		public short number { get; set; }
		public Guid? newsitem_id { get; set; }
		/// <summary>
		/// The nested TypeEnum gives a second name to values 0 and 2 (Newsitem, InfoPlanBlock), so
		/// either spelling compares equal to the stored number.
		/// </summary>
		public short type { get; set; }
		public Guid? cplancommercialblock_id { get; set; }
		public Guid? infoplanblocks_id { get; set; }

		public virtual cplancommercialblock cplancommercialblock { get; set; }
		public virtual newsitems newsitems { get; set; }
		public virtual infoplanblocks infoplanblocks { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}

		/// <summary>
		/// Blok group enum
		/// </summary>
		public enum BlockGroupEnum { Before = 0, After = 1 }

		/// <summary>
		/// Type enum
		/// </summary>
		public enum TypeEnum { NewsItem = 0, CPlanCommercialBlock = 1, InfoPlanCommercialBlock = 2, Newsitem = NewsItem, InfoPlanBlock = InfoPlanCommercialBlock }
	}

}
