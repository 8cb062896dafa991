/*
 * Holds the switches for saving and importing tracks and jingles, the separator character for file
 * names and two fade-out settings. Each value is read and written through the base
 * ConfigurationSection indexer under the same name as its attribute. Unset attributes take the
 * declared defaults. So a new configuration file saves nothing automatically, but it does read MP3
 * data and copy files into the music and jingle folders.
 */
using System.Configuration;

namespace JalleRio.Alnofen.CarmenSystem.Configuration.DigitalConfig
{
	public sealed class DigitalSection : ConfigurationSection
	{
		[ConfigurationProperty("TrackSaveAutomatic", DefaultValue = false)]
		public bool TrackSaveAutomatic
		{
			get { return (bool)this["TrackSaveAutomatic"]; }
			set { this["TrackSaveAutomatic"] = value; }
		}

		[ConfigurationProperty("JingleSaveAutomatic", DefaultValue = false)]
		public bool JingleSaveAutomatic
		{
			get { return (bool)this["JingleSaveAutomatic"]; }
			set { this["JingleSaveAutomatic"] = value; }
		}

		[ConfigurationProperty("TrackReadMP3DataByNewItem", DefaultValue = true)]
		public bool TrackReadMP3DataByNewItem
		{
			get { return (bool)this["TrackReadMP3DataByNewItem"]; }
			set { this["TrackReadMP3DataByNewItem"] = value; }
		}

		[ConfigurationProperty("TrackCopyFileToMusicFolder", DefaultValue = true)]
		public bool TrackCopyFileToMusicFolder
		{
			get { return (bool)this["TrackCopyFileToMusicFolder"]; }
			set { this["TrackCopyFileToMusicFolder"] = value; }
		}

		[ConfigurationProperty("SplitArtistOnChar", DefaultValue = true)]
		public bool SplitArtistOnChar
		{
			get { return (bool)this["SplitArtistOnChar"]; }
			set { this["SplitArtistOnChar"] = value; }
		}

		[ConfigurationProperty("JingleCopyFileToJingleFolder", DefaultValue = true)]
		public bool JingleCopyFileToJingleFolder
		{
			get { return (bool)this["JingleCopyFileToJingleFolder"]; }
			set { this["JingleCopyFileToJingleFolder"] = value; }
		}

		/// <summary>
		/// Typed as char, so the stored attribute must convert to a single character. The default
		/// is a hyphen.
		/// </summary>
		[ConfigurationProperty("DefaultSeperaterCharacterOfFilename", DefaultValue = '-')]
		public char DefaultSeperaterCharacterOfFilename
		{
			get { return (char)this["DefaultSeperaterCharacterOfFilename"]; }
			set { this["DefaultSeperaterCharacterOfFilename"] = value; }
		}

		[ConfigurationProperty("FadeoutTrack", DefaultValue = "")]
		public string FadeoutTrack
		{
			// Returned as text through ToString, with an empty string when unset. Any format
			// inside the text is left to the caller.
			get { return this["FadeoutTrack"].ToString(); }
			set { this["FadeoutTrack"] = value; }
		}

		[ConfigurationProperty("FadeoutJingle", DefaultValue = "")]
		public string FadeoutJingle
		{
			get { return this["FadeoutJingle"].ToString(); }
			set { this["FadeoutJingle"] = value; }
		}
	}
}
