namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
	using System;
	using global::Alnofen.DataModel;

	/// <summary>
	/// Business entity class for cplancustomers
	/// </summary>
	public class cplancustomerBE
	{
		/// <summary>
		/// Creates a new <see cref="cplancustomers"/>
		/// </summary>
		/// <param name="dc">The source/destination <see cref="AlnofenEntities"/></param>
		/// <returns>A newly created <see cref="cplancustomers"/></returns>
		public static cplancustomers Create(AlnofenEntities dc)
		{
			// The context is not used, and the new customer is not added to it. The caller must
			// add it.
			return new cplancustomers { id = Guid.NewGuid(), record_status = 1 };
		}

		/// <summary>
		/// Marks the <see cref="cplancustomers"/> for deletion
		/// </summary>
		/// <param name="pDc">The source <see cref="AlnofenEntities"/></param>
		/// <param name="pToRemove">The contact to remove.</param>
		public static void Remove(AlnofenEntities pDc, cplancustomers pToRemove)
		{
			// Only marks the entity for deletion. The caller must call SaveChanges.
			pDc.cplancustomers.Remove(pToRemove);
		}
	}
}
