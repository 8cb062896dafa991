/*
 * Fade settings that are read-only from outside the class and are built through one of three
 * constructors. One copies the length from a digitalfade row's fadetime, or uses 0 when the row is
 * null. One makes a row carrying only an id and leaves the length at 0. One takes a plain start
 * and length with no row. The parameterless constructor throws, so every instance uses one of
 * these.
 */
using System;
using System.Runtime.CompilerServices;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
	public class FadeData : IFadeData
	{
		public FadeData()
		{
			throw new InvalidOperationException("FadeData: Use one of the another constructor.");
		}

		public FadeData(int pFadeStart, digitalfade pDigitalFade)
		{
			this.fadestart = pFadeStart;
			this.digitalfade = pDigitalFade;
			if (pDigitalFade == null)
				this.fadelength = 0;
			else
			  this.fadelength = this.digitalfade.fadetime;
		}

		public FadeData(int pFadeStart, Guid id)
		{
			this.fadestart = pFadeStart;
			// Only the id is set on the new row, so fadelength keeps its default of 0.
			this.digitalfade = new digitalfade();
			this.digitalfade.id = id;
		}

		public FadeData(int pFadeStart, int pFadeLength)
		{
			this.fadestart = pFadeStart;
			this.digitalfade = null;
			this.fadelength = pFadeLength;
		}

		#region IFadeData Members

        public int fadestart { get; private set; }

        public int fadelength { get; private set; }

        public digitalfade digitalfade { get; private set; }
		#endregion
	}
}
