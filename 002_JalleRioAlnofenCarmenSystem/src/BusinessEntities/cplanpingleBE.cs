namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
	using std = System.TimeSpan;
	using global::Alnofen.DataModel;
	using System;

	/// <summary>
	/// Business Entity class for cplanpingles
	/// </summary>
	public class cplanpingleBE
	{
		/// <summary>
		/// Creates a new/empty <see cref="cplanpingles"/>
		/// </summary>
		/// <param name="dc">The source <see cref="AlnofenEntities"/> to work on</param>
		/// <returns>A new <see cref="cplanpingles"/></returns>
		public static cplanpingles Create(AlnofenEntities dc)
		{
			// The context is not used. The caller must add the new record.
			return new cplanpingles { id = Guid.NewGuid(), record_status = 1 };
		}

		/// <summary>
		/// Calculates various important times based on the specific <see cref="cplanpingles"/> 
		/// </summary>
		/// <param name="pCplanPingle">The source <see cref="cplanpingles"/></param>
		/// <param name="pStartTime">Out parameter for start time</param>
		/// <param name="pMixTime">Out parameter for mix time</param>
		/// <param name="pEoP">Out parameter end of pingle</param>
		/// <param name="pDuration">Out parameter for duration</param>
		public static void GetTimes(cplanpingles pCplanPingle, out std pStartTime, out std pMixTime, out std pEoP,
			out std pDuration)
		{
			// Out parameters must be assigned on every path, so the early return below leaves
			// zeros.
			pStartTime = std.Zero;
			pMixTime = std.Zero;
			pEoP = std.Zero;
			pDuration = std.Zero;

			pDuration = std.FromMilliseconds(pCplanPingle.duration);
			// A zero stored duration triggers a read from the audio file, and pDuration is taken
			// again from the record afterwards.
			if (pDuration == std.Zero)
			{
				AudioItemBE.ReadDurationFromAudiofile(pCplanPingle, false);
				pDuration = std.FromMilliseconds(pCplanPingle.duration);
			}

			// A negative duration leaves start, mix and end at zero.
			if (pDuration < std.Zero) return;
			pStartTime = std.FromMilliseconds(pCplanPingle.autostart);
			// The mix point is the duration plus the mix offset. For example, 30000 ms plus -2000
			// ms gives 28 s.
			pMixTime = pDuration.Add(std.FromMilliseconds(pCplanPingle.mix));
			pEoP = pDuration;
		}
	}
}
