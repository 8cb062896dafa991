namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
	using System;
	using System.Linq;
	using global::Alnofen.DataModel;
	using global::Alnofen.DataModel.Interfaces;
	using std = System.TimeSpan;
	using log4net;
	using System.Reflection;

	/// <summary>
	/// Business Entity class for feeds
	/// </summary>
	public class feedBE
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Converts the <see cref="feeds"/> type to a <see cref="IAudioItem"/>
		/// </summary>
		/// <param name="pItem">The <see cref="feeds"/> to convert from.</param>
		/// <returns>The specific <see cref="IAudioItem"/></returns>
		public static IAudioItem GetAudioItem(feeds pItem)
		{
			// feeds already implements IAudioItem, so it is returned unchanged.
			return pItem;
		}

		/// <summary>
		/// Calculates various important times based on the specific <see cref="feeds"/> 
		/// </summary>
		/// <param name="pFeed">The source <see cref="feeds"/></param>
		/// <param name="pStartTime">Out parameter for start time</param>
		/// <param name="pMixTime">Out parameter for mix time</param>
		/// <param name="pEoP">Out parameter end of pingle</param>
		/// <param name="pDuration">Out parameter for duration</param>
		public static void GetTimes(feeds pFeed, out std pStartTime, out std pMixTime, out std pEoP, out std pDuration)
		{
			// Feeds have no fixed times, so all out values are zero.
			pStartTime = TimeSpan.Zero;
			pMixTime = TimeSpan.Zero;
			pEoP = TimeSpan.Zero;
			pDuration = TimeSpan.Zero;
		}

		/// <summary>
		/// Checks an <see cref="feeds"/> has the local peak file and an audio file. If the peak file is missing, it is set.
		/// </summary>
		/// <param name="pTSAudioItem">The <see cref="feeds"/> to check.</param>
		/// <returns>true if the audio file exists, otherwise false.</returns>
		public static bool CheckItem(feeds pTSAudioItem)
		{
			// A peak file name is set only when a sound file is named; this changes the entity but
			// does not save it.
			if (string.IsNullOrEmpty(pTSAudioItem.peakfilename) && !string.IsNullOrEmpty(pTSAudioItem.soundfile))
			{
				pTSAudioItem.peakfilename = AudioItemBE.GetPeakFile(pTSAudioItem);
			}
			// The return value reflects only whether the audio file exists, not the peak file.
			return System.IO.File.Exists(AudioItemBE.GetFullAudioFile(pTSAudioItem));
		}

		/// <summary>
		/// Makes sure all 4 feeds exists (each represent a specific feed number from 0 until 3.
		/// </summary>
		/// <param name="pDc">The source/destination <see cref="AlnofenEntities"/> to work on.</param>
		public static void EnsureAllFeedRecords(AlnofenEntities pDc)
		{
			bool lRecordAreCreated = false;
			// Feed numbers are fixed at 0 to 3. Only missing ones are added, and existing records
			// are left untouched.
			for (var i = 0; i < 4; i++)
			{
				var lRecord = pDc.feeds.Where(a => a.feednumber == i).FirstOrDefault();
				if (lRecord == null)
				{
					// A new feed starts inactive at volume 100, with empty-Guid device ids that
					// point to no device yet.
					lRecord = new feeds()
					{
						id = Guid.NewGuid(),
						active = 0,
						volume = 100,
						feednumber = (byte)i,
						soundcard_description = string.Format("Feed {0}", i),
						soundcard_guid = Guid.Empty.ToString(),
						channel_description = "Master Channel",
						channgel_guid = Guid.Empty.ToString(),
						driver_type = 0
					};
					pDc.feeds.Add(lRecord);
					lRecordAreCreated = true;
				}
			}

			if (lRecordAreCreated)
			{
				// Saves once, and only when at least one feed was added.
				pDc.SaveChanges();
			}
		}
	}
}
