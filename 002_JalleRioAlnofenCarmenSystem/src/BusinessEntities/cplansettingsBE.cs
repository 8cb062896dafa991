namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
	using JalleRio.Alnofen.CarmenSystem.Support;
	using System;
	using System.Collections.ObjectModel;
	using System.Linq;
	using global::Alnofen.DataModel;

	/// <summary>
	/// Business Entity class for cplansettings.
	/// </summary>
	public class cplansettingsBE
	{
		/// <summary>
		/// Gets the default settings from the <see cref="AlnofenEntities"/>
		/// </summary>
		/// <param name="pDc">the source/destination <see cref="AlnofenEntities"/></param>
		/// <returns>The first <see cref="cplansettings"/> found.</returns>
		public static cplansettings GetDefaultSettings(AlnofenEntities pDc)
		{
			// With no ORDER BY, "first" is whatever row the database returns. This yields null
			// when the table is empty.
			return pDc.cplansettings.FirstOrDefault();
		}


		/// <summary>
		/// Gets the default broadcast hours for a cplan campaign (reclame).
		/// </summary>
		/// <param name="pDc">The source/destination <see cref="AlnofenEntities"/> to work on.</param>
		/// <returns>a <see cref="Collection{Int32}"/> with all the values based on the planner and broadcast hours.</returns>
		public static Collection<int> GetDefaultBroadcastHoursForReclame(AlnofenEntities pDc)
		{
			return WeekdayAndHours.GetCollectionOfHours(GetDefaultSettings(pDc).defaulthours);
		}

		/// <summary>
		/// Gets the default broadcast commercial blocks for a cplan reclame campaign.
		/// </summary>
		/// <param name="pDc">The source/destination <see cref="AlnofenEntities"/> to work on.</param>
		/// <returns>a <see cref="Collection{Int32}"/> with all the default values based on the planner and commercial blocks</returns>
		public static Collection<int> GetDefaultBroadcastBlocksForReclame(AlnofenEntities pDc)
		{
			var lSettings = GetDefaultSettings(pDc);
			var lReturnValue = new Collection<int>();
			// Uses the same '1'-flag encoding as planbloks: position i becomes block i + 1.
			for (var i = 0; i < lSettings.defaultblocks.Length; i++)
			{
				if (lSettings.defaultblocks[i] == '1') lReturnValue.Add(i + 1);
			}
			return lReturnValue;
		}

		/// <summary>
		/// Creates a new initialized <see cref="cplansettings"/> instance.
		/// </summary>
		/// <returns>a new instance</returns>
		public static cplansettings CreateNewSettingsProfile()
		{
			return new cplansettings
			{
				id = Guid.NewGuid(),
				defaultblocks = new string('1', 10),
				defaulthours = new string('1', 24),
				defaultplanconsecutiveenabled = false,
				defaultpreferenceblockenabled = false,
				defaultplanneraction = (byte)PlannerActionEnum.RemovePrevious
			};
		}

		/// <summary>
		/// Checks if there is a default cplansettings available and if not, then a new defaults are created.
		/// </summary>
		/// <param name="pDc">The source <see cref="AlnofenEntities"/> to work on.</param>
		public static void CheckAndCreastDefaultCPlanSettings(AlnofenEntities pDc)
		{
			// Run this before any helper that dereferences GetDefaultSettings, since they throw on
			// an empty table.
			var lRecord = GetDefaultSettings(pDc);
			if (lRecord == null)
			{
				lRecord = CreateNewSettingsProfile();
				pDc.cplansettings.Add(lRecord);
				pDc.SaveChanges();
			}
		}

		/// <summary>
		/// The two possible actions to be performed against a CPlanner schema-to-commercial block mapping request.
		/// </summary>
		public enum PlannerActionEnum : byte
		{
			/// <summary>
			/// Deletes all of the previous mapping and creates a new on wit the new mappings.
			/// </summary>
			RemovePrevious,
			/// <summary>
			/// keeps the previous mapping and adds new ones to the current.
			/// </summary>
			AddToCurrent
		}
	}
}
