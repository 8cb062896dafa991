namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
	using JalleRio.Alnofen.CarmenSystem.Support;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;
	using global::Alnofen.DataModel;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Business entity for cplancampagnes
	/// </summary>
	public class cplancampagnesBE
	{
		/// <summary>
		/// Fills a dictionary with the <see cref="CPlanIPlanPositionEnum"/> as values and a description from the <see cref="DescriptionAttribute"/> as
		/// the dictionary key.
		/// </summary>
		/// <returns>A dictionary with the position description as the dictionary key and the <see cref="CPlanIPlanPositionEnum"/> as value.</returns>
		public static Dictionary<string, CPlanIPlanPositionEnum> GetPositionAsDictionary()
		{
			var lReturnValue = new Dictionary<string, CPlanIPlanPositionEnum>();
			foreach (var lValue in Enum.GetValues(typeof(CPlanIPlanPositionEnum)))
			{
				// Each enum member must carry a DescriptionAttribute as its first custom
				// attribute, or First() throws or the cast fails.
				var lDescription = (DescriptionAttribute)((object)lValue).GetType()
					.GetField(lValue.ToString()).GetCustomAttributes(false).First();
				// Descriptions become keys, so two members sharing a description make Add throw.
				lReturnValue.Add(lDescription.Description, (CPlanIPlanPositionEnum)lValue);
			}
			return lReturnValue;
		}

		/// <summary>
		/// Gets the description (from DescriptionAttribute) for the specific selected value.
		/// </summary>
		/// <param name="pValue">The selected value.</param>
		/// <returns>Text from the assigned <see cref="DescriptionAttribute"/>;</returns>
		public static string GetPositionDescriptionByValue(int pValue)
		{
			// An int outside the enum still casts, but GetField then returns null and the next
			// call throws.
			var lPosition = (CPlanIPlanPositionEnum)pValue;
			return
				((DescriptionAttribute)((object)lPosition).GetType()
					.GetField(lPosition.ToString()).GetCustomAttributes(false).First()).Description;
		}

		/// <summary>
		/// Fills a dictionary with the <see cref="CplanIPlanTypeEnum"/> as values and a description from the <see cref="DescriptionAttribute"/> as
		/// the dictionary key.
		/// </summary>
		/// <returns>A dictionary with the position description as the dictionary key and the <see cref="CplanIPlanTypeEnum"/> as value.</returns>
		public static Dictionary<string, CplanIPlanTypeEnum> GetTypeAsDictionary()
		{
			var lReturnValue = new Dictionary<string, CplanIPlanTypeEnum>();
			foreach (var lValue in Enum.GetValues(typeof(CplanIPlanTypeEnum)))
			{
				// Same rule as the position dictionary: the first attribute must be a
				// DescriptionAttribute.
				var lDescription = (DescriptionAttribute)((object)lValue).GetType()
					.GetField(lValue.ToString()).GetCustomAttributes(false).First();
				// Duplicate descriptions across members make Add throw.
				lReturnValue.Add(lDescription.Description, (CplanIPlanTypeEnum)lValue);
			}
			return lReturnValue;
		}


		/// <summary>
		/// Gets the total spots required for a specific week day.
		/// </summary>
		/// <param name="pCplanCampange">The <see cref="cplancampagnes"/> to get the number of spots from.</param>
		/// <param name="pDayOfWeek">The selected day o <see cref="DayOfWeek"/></param>
		/// <returns>The total number of spots selected.</returns>
		public static int GetTotalSpotsOnWeekday(cplancampagnes pCplanCampange, DayOfWeek pDayOfWeek)
		{
			// The entity must expose int properties spots_sunday to spots_saturday; the lowercase
			// day name forms the property name, e.g. Monday gives spots_monday.
			return
				(int)
				pCplanCampange.GetType()
					.GetProperty(string.Format("spots_{0}", pDayOfWeek.ToString().ToLower()))
					.GetValue(pCplanCampange, null);
		}

		/// <summary>
		/// Converts the string value or the <see cref="WeekdayAndHours"/> to a collection of hours to broadcast a <see cref="cplancampagnes"/>
		/// </summary>
		/// <param name="pCplanCampagne">Source campagna to convert from.</param>
		/// <param name="pDayOfWeek">The selected <see cref="DayOfWeek"/></param>
		/// <returns>a <see cref="Collection{Int32}"/> with all the available hours.</returns>
		public static Collection<int> GetCollectionOfAvailableHours(cplancampagnes pCplanCampagne, DayOfWeek pDayOfWeek)
		{
			// Reads hours_<day> as a string; a null value makes ToString throw.
			return WeekdayAndHours.GetCollectionOfHours(pCplanCampagne.GetType()
					.GetProperty(string.Format("hours_{0}", pDayOfWeek.ToString().ToLower()))
					.GetValue(pCplanCampagne, null).ToString());
		}

		/// <summary>
		/// Converts the string value to a collection value of blocks to broadcast a campagna <see cref="cplancampagnes"/>
		/// </summary>
		/// <param name="pCplanCampange">The cplancampagne to convert.</param>
		/// <returns><see cref="Collection{Int32}"/> with all available blocks where a value of 1 means that it is available.</returns>
		public static Collection<int> GetCollectionOfSelectedBlocks(cplancampagnes pCplanCampange)
		{
			var lReturnValue = new Collection<int>();
			// planbloks is a string of '0'/'1' flags, and position i maps to block number i + 1.
			// For example, "1010" gives blocks 1 and 3. A null string throws.
			for (var i = 0; i < pCplanCampange.planbloks.Length; i++)
				if (pCplanCampange.planbloks[i] == '1') lReturnValue.Add(i + 1);
			return lReturnValue;
		}

		/// <summary>
		/// Gets a new <see cref="cplancampagnes"/> record and initialize the default values.
		/// </summary>
		/// <param name="pDc">The <see cref="AlnofenEntities"/> to get the default setting record from.</param>
		/// <returns>A new initialize <see cref="cplancampagnes"/></returns>
		public static cplancampagnes GetNewCPlanCampagne(AlnofenEntities pDc)
		{
			// record_status 1 marks a new record as live, the same as in the other Create helpers.
			var lCampagna = new cplancampagnes
			{
				id = Guid.NewGuid(),
				record_status = 1
			};
			//set all day hours to the default hours
			var lAllDaysAvailable = cplansettingsBE.GetDefaultSettings(pDc).defaulthours;
			// Copies the settings' defaulthours string into each hours_<day> property, so every
			// day starts with the same hours.
			foreach (var lDayValue in Enum.GetValues(typeof(DayOfWeek)))
			{
				lCampagna.GetType().GetProperty(string.Format("hours_{0}", ((DayOfWeek)lDayValue).ToString().ToLower())).SetValue(
					lCampagna, lAllDaysAvailable, null);
			}

			//set the blocks to the default blocks
			lCampagna.planbloks = cplansettingsBE.GetDefaultSettings(pDc).defaultblocks;
			// The settings row is fetched twice; if no row exists, either read throws, so the
			// default settings must be created first.
			return lCampagna;
		}
	}
}
