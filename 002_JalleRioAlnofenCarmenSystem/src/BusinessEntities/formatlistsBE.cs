namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
	using global::Alnofen.DataModel;

	/// <summary>
	/// Business Entity class for formatlists.
	/// </summary>
	public class formatlistsBE
	{
		/// <summary>
		/// Deactivates the specific <see cref="formatslists"/>
		/// </summary>
		/// <param name="pFormatList">The item to remove</param>
		/// <param name="pDc">The source <see cref="AlnofenEntities"/></param>
		public static void Remove(formatslists pFormatList, AlnofenEntities pDc)
		{
			// This is a soft delete: the record stays in the context, the context parameter is not
			// used, and the change needs a save.
			pFormatList.active = 0;
		}

		/// <summary>
		/// Attaches the source/destination <see cref="AlnofenEntities"/> to the specific related type of the source <see cref="formatslists"/>
		/// </summary>
		/// <param name="dc">The source <see cref="AlnofenEntities"/></param>
		/// <param name="fm">the source <see cref="formatslists"/> to attach.</param>
		public static void AttachRelatedItemsFromDc(AlnofenEntities dc, formatslists fm)
		{
			// Only the navigation matching the item type is attached. The attach is meant for an
			// entity loaded elsewhere, and a null navigation of that type makes Attach throw.
			if (fm.Type == formatslists.ItemTypeEnum.BroadcastNotes)
			{
				dc.syntaxen.Attach(fm.syntaxen);
			}
			if (fm.Type == formatslists.ItemTypeEnum.CommercialBlock)
			{
				dc.cplancommercialblock.Attach(fm.cplancommercialblock);
			}
			if (fm.Type == formatslists.ItemTypeEnum.Infoplan)
			{
				dc.infoplanblocks.Attach(fm.infoplanblocks);
			}
			if (fm.Type == formatslists.ItemTypeEnum.IPlanItems)
			{
				dc.items.Attach(fm.items);
			}
			if (fm.Type == formatslists.ItemTypeEnum.FeedContents)
			{
				dc.feeds.Attach(fm.feeds);
			}

			if (fm.Type == formatslists.ItemTypeEnum.NewsContents)
			{
				dc.newsitems.Attach(fm.newsitems);
			}
		}
	}
}
