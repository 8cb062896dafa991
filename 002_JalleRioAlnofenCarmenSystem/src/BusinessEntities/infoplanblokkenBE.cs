namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
	using global::Alnofen.DataModel;
	using System;
	using System.Linq;

	/// <summary>
	/// Business entity class for infoplanblocks
	/// </summary>
	public class infoplanblokkenBE
	{
		/// <summary>
		/// The total number of Info blocks on each item.
		/// </summary>
		public const int TotalInfoBlock = 10;

		/// <summary>
		/// This method will make sure all 10 info blocks are created (on a new database, they are not created by default).
		/// </summary>
		/// <param name="pDc">The source/destination <see cref="AlnofenEntities"/> to work on.</param>
		public static void EnsureAllInfoPlanBlokkenTypesAreCreated(AlnofenEntities pDc)
		{
			// One save at the end, only when something was added.
			bool lRecordAreCreated = false;
			// Info block numbers run from 1 to TotalInfoBlock and are stored as bytes.
			for (byte i = 1; i <= TotalInfoBlock; i++)
			{
				// SingleOrDefault throws if two info blocks share a number.
				var lRecord = pDc.infoplanblocks.Where(x => x.number == i).SingleOrDefault();
				if (lRecord == null)
				{
					lRecord = new infoplanblocks() { id = Guid.NewGuid() };
					lRecord.number = i;
					pDc.infoplanblocks.Add(lRecord);
					lRecordAreCreated = true;
				}
			}

			if (lRecordAreCreated)
			{
				pDc.SaveChanges();
			}
		}
	}
}
