namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
	using global::Alnofen.DataModel;
	using System;
	using System.Linq;

	/// <summary>
	/// Business Entity class for cplancommercialblock.
	/// </summary>
	public class cplancommercialblocksBE
	{
		/// <summary>
		/// The total number of commercial blocks on each item.
		/// </summary>
		/// <value>The total number of commercial blocks on each item. i.e. block 1 to 10</value>
		public const int TotalCommercialBlock = 10;

		/// <summary>
		/// This method will make sure all 10 commercial blocks are created (because they are not created by default on a new database)
		/// </summary>
		/// <param name="pDc">The source/destination <see cref="AlnofenEntities"/> to work on.</param>
		public static void EnsureAllCommercialTypesAreCreated(AlnofenEntities pDc)
		{
			// The changes are saved once at the end, and only when something was added.
			bool lRecordAreCreated = false;
			// Block numbers run from 1 to TotalCommercialBlock and are stored as bytes.
			for (byte i = 1; i <= TotalCommercialBlock; i++)
			{
				// SingleOrDefault throws when two blocks share a number.
				var lRecord = pDc.cplancommercialblock.Where(x => x.number == i).SingleOrDefault();
				if (lRecord == null)
				{
					lRecord = new cplancommercialblock() { id = Guid.NewGuid() };
					lRecord.number = i;
					pDc.cplancommercialblock.Add(lRecord);
					lRecordAreCreated = true;
				}

				// A block without schema rows, whether new or existing, gets its schema built, and
				// this also counts as a change.
				if (lRecord.cplanschema.Count == 0)
				{
					cplanschemaBE.GetSchemaForCommercialBlock(pDc, lRecord);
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
