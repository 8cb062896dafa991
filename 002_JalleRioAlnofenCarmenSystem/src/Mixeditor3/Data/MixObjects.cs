/*
 * Holds the data a mix editor needs for one playlist item: the audio and peak files, mix point,
 * duration, fade windows, display text and colours, and flags for edits and placement.
 * GetMixObjects builds an instance from a playlist item. It takes mix and fade timings from the
 * item's own mix data when present, and otherwise falls back to the audio item's stored defaults.
 * All stored timings are milliseconds converted to TimeSpan. Fades are loaded only for audio items
 * that are not intros. Zero and the constructor both give an instance whose fade windows are zero
 * rather than null.
 */
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using System;
using System.Drawing;
using System.IO;

namespace JalleRio.Alnofen.CarmenSystem.Mixeditor3.Data
{
	public class MixObjects
	{
		public Guid IDRef;
		public FileInfo File;
		public FileInfo PeakFile;


		public TimeSpan? AudioDataAvailableFrom;
		public TimeSpan? AudioDataAvailableTo;

		public TimeSpan Mixtime;
		public TimeSpan Duration;


		public FadeData FadeIn;
		public FadeData FadeOut;

		public bool WavePositionIsChanged;
		public bool FadeDataIsChanged;
		public bool LockWavePositon;
		public bool FadeEnabled;
		public string Text;

		public Brush TextColor;

		public bool WaveCanBeMovedAfterEndOfPrevious;
		public Color? WaveColor;
		public bool OverlapWave;
		public TimeSpan? Outro;
		public TimeSpan? VoicetrackIntro;

		public bool NextWaveMaMoveBeforeFadeIn;

		public class FadeData
		{
			public TimeSpan Start;
			public TimeSpan Lengte;
		}

		/// <summary>
		/// True only when both bounds are set. One bound alone counts as not partial.
		/// </summary>
		public bool PartialAudioDataAvailable
		{
			get
			{
				return AudioDataAvailableTo.HasValue && AudioDataAvailableFrom.HasValue;
			}
		}

		/// <summary>
		/// The fade objects are created here so callers can read FadeIn and FadeOut without null
		/// checks, even when the factory skips loading them.
		/// </summary>
		public MixObjects() 
		{
			FadeIn = new FadeData();
			FadeOut = new FadeData();
			WavePositionIsChanged = false;
			FadeDataIsChanged = false;
			NextWaveMaMoveBeforeFadeIn = false;
		}


		public static MixObjects GetMixObjects(global::Alnofen.DataModel.playlistitems pPlaylistItem, MixObjects pPrevMixObject)
		{
			global::Alnofen.DataModel.Interfaces.IAudioItem audioItem = PlaylistItemBE.GetAudioItemOfPlaylistItem(pPlaylistItem);

			MixObjects mixObject = new MixObjects();
			mixObject.IDRef = pPlaylistItem.id;
			mixObject.File = AudioItemBE.GetFullAudioFileAsFileinfo(audioItem);

			string peakFileNaam = AudioItemBE.GetFullPathOfPeakFile(audioItem);
			if (!string.IsNullOrEmpty(peakFileNaam))
			{
				mixObject.PeakFile = new FileInfo(peakFileNaam);
			}
	
			mixObject.Duration = PlaylistItemBE.GetDuration(pPlaylistItem);

			mixObject.Text = audioItem.ToString();
			mixObject.TextColor = GetBrushForText((global::Alnofen.DataModel.PlaylistItemTypeEnum)pPlaylistItem.type_item);

			// For intros the fades keep the zero windows made by the constructor, whichever branch
			// follows.
			mixObject.FadeEnabled = audioItem.TypeAudioItem != global::Alnofen.DataModel.TypeAudioItemsEnum.Intro;

			// Per-item mix data overrides the audio item's defaults for both the mix time and the
			// fades.
			if (pPlaylistItem.playlistitems_mixdata != null)
			{
				mixObject.Mixtime = TimeSpan.FromMilliseconds(pPlaylistItem.playlistitems_mixdata.mix);

				if (mixObject.FadeEnabled)
				{
					mixObject.FadeIn = new FadeData() { Start = TimeSpan.FromMilliseconds(pPlaylistItem.playlistitems_mixdata.fadeinstart), Lengte = TimeSpan.FromMilliseconds(pPlaylistItem.playlistitems_mixdata.fadeinlength) };
					mixObject.FadeOut = new FadeData() { Start = TimeSpan.FromMilliseconds(pPlaylistItem.playlistitems_mixdata.fadeoutstart), Lengte = TimeSpan.FromMilliseconds(pPlaylistItem.playlistitems_mixdata.fadeoutlength) };
				}

			}
			else
			{
				mixObject.Mixtime = TimeSpan.FromMilliseconds(audioItem.mix);

				if (mixObject.FadeEnabled)
				{
					// In the fallback path the fade-in is just a start point. For example,
					// autostart 1500 gives Start 1.5 s with zero Lengte.
					mixObject.FadeIn = new FadeData() { Start = TimeSpan.FromMilliseconds(audioItem.autostart), Lengte = TimeSpan.Zero };
					mixObject.FadeOut = new FadeData() { Start = TimeSpan.FromMilliseconds(audioItem.FadeOutData.fadestart), Lengte = TimeSpan.FromMilliseconds(audioItem.FadeOutData.fadelength) };
				}
			}

			// Outro is set on every path, so it is never null from this factory, though it can be
			// zero.
			mixObject.Outro = TimeSpan.FromMilliseconds(audioItem.outtro);

			// Only voicetracks get VoicetrackIntro, and it comes from the item's digitaltracks
			// rather than the audio item.
			if (audioItem.TypeAudioItem == global::Alnofen.DataModel.TypeAudioItemsEnum.Voicetrack)
				mixObject.VoicetrackIntro = TimeSpan.FromMilliseconds(pPlaylistItem.digitaltracks.voicetrackintro);

			return mixObject;
		}

		/// <summary>
		/// Returns a new instance on every access, so changing one result doesn't affect another.
		/// </summary>
		public static MixObjects Zero
		{
			get
			{
				return new MixObjects();
			}
		}

		/// <summary>
		/// PresentItem maps to YellowGreen and ParallelItemInMix to Red. Every other type falls
		/// through to WhiteSmoke.
		/// </summary>
		public static Brush GetBrushForText(global::Alnofen.DataModel.PlaylistItemTypeEnum pTypePlaylistItem)
		{
			switch (pTypePlaylistItem)
			{
				case global::Alnofen.DataModel.PlaylistItemTypeEnum.PresentItem: return Brushes.YellowGreen;
				case global::Alnofen.DataModel.PlaylistItemTypeEnum.ParallelItemInMix: return Brushes.Red;
			}

			return Brushes.WhiteSmoke;
		}

	}
}
