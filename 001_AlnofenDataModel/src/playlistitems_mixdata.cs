/*
 * Entity holding the crossfade settings (fade in/out start and length, mix and cue points) shared
 * by the playlist items that reference it. ToString lists the fade values for display.
 */
using System;
using System.Collections.Generic;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
    public class playlistitems_mixdata : IDataEntitie
	{
		public playlistitems_mixdata()
		{
			this.playlistitems = new HashSet<playlistitems>();
		}

		public Guid id { get; set; }
		public double fadeinstart { get; set; }
		public double fadeinlength { get; set; }
		public double fadeoutstart { get; set; }
		public double fadeoutlength { get; set; }
		public double mix { get; set; }
		public double cue { get; set; }

		public virtual ICollection<playlistitems> playlistitems { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}

		public override string ToString()
		{
			// The cue point is not included in this text.
			return $"Mix: {mix}, FadeInLength: {fadeinlength}, FadeInStart: {fadeinstart}, fadeOutStart: {fadeoutstart}, FadeOutLenght: {fadeoutlength}";
		}
	}
}
