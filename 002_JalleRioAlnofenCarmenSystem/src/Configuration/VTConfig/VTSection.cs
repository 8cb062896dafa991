/*
 * Holds the voicetrack recording settings. These include the play and record device names, silence
 * removal and countdown numbers, two keyboard keys, and a foreground and background color for each
 * item type. They also cover how audio data is loaded for external communication and how
 * recordings are encoded. Values live in the base section's property bag, and several getters read
 * them back through their text form with Convert or Enum.Parse instead of a direct cast. The
 * nested LoadAudioDataType enum is the type of one of these properties.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.Configuration.VTConfig
{
	public sealed class VTSection : ConfigurationSection
	{
		[ConfigurationProperty("AudioDevicePlay", DefaultValue = "")]
		public string AudioDevicePlay
		{
			get { return this["AudioDevicePlay"].ToString(); }
			set { this["AudioDevicePlay"] = value; }
		}

		/// <summary>
		/// A separate device setting for playback while a recording runs, kept apart from
		/// AudioDevicePlay.
		/// </summary>
		[ConfigurationProperty("AudioDevicePlayDuringRecording", DefaultValue = "")]
		public string AudioDevicePlayDuringRecording
		{
			get { return this["AudioDevicePlayDuringRecording"].ToString(); }
			set { this["AudioDevicePlayDuringRecording"] = value; }
		}

		[ConfigurationProperty("AudioDeviceRecording", DefaultValue = "")]
		public string AudioDeviceRecording
		{
			get { return this["AudioDeviceRecording"].ToString(); }
			set { this["AudioDeviceRecording"] = value; }
		}

		[ConfigurationProperty("RemoveSilenceDuringRecording", DefaultValue = false)]
		public bool RemoveSilenceDuringRecording
		{
			// Reads through ToString and Convert.ToBoolean, so the stored text must be True or
			// False, in any letter case.
			get { return Convert.ToBoolean(this["RemoveSilenceDuringRecording"].ToString()); }
			set { this["RemoveSilenceDuringRecording"] = value; }
		}

		[ConfigurationProperty("SilenceThreshold", DefaultValue = 60)]
		public int SilenceThreshold
		{
			// Converted through its text form with Convert.ToInt32. An absent attribute gives 60.
			get { return Convert.ToInt32(this["SilenceThreshold"].ToString()); }
			set { this["SilenceThreshold"] = value; }
		}

		[ConfigurationProperty("SilenceMinLength", DefaultValue = 0)]
		public int SilenceMinLength
		{
			get { return Convert.ToInt32(this["SilenceMinLength"].ToString()); }
			set { this["SilenceMinLength"] = value; }
		}

		[ConfigurationProperty("CountdownTime", DefaultValue = 3)]
		public int CountdownTime
		{
			// Read the same way, giving 3 when unset.
			get { return Convert.ToInt32(this["CountdownTime"].ToString()); }
			set { this["CountdownTime"] = value; }
		}

		[ConfigurationProperty("OverlapSpectrum", DefaultValue = true)]
		public bool OverlapSpectrum
		{
			get { return Convert.ToBoolean(this["OverlapSpectrum"].ToString()); }
			set { this["OverlapSpectrum"] = value; }
		}

		[ConfigurationProperty("KeyboardKeyStartStopRecording", DefaultValue = Keys.None)]
		public Keys KeyboardKeyStartStopRecording
		{
			// The key is kept as its enum name and parsed back with Enum.Parse. For example,
			// Keys.F5 is written as F5, and a combination round-trips as text like Shift, F5. The
			// default is Keys.None.
			get { return (Keys)Enum.Parse(typeof(Keys), this["KeyboardKeyStartStopRecording"].ToString()); }
			set { this["KeyboardKeyStartStopRecording"] = value.ToString(); }
		}

		[ConfigurationProperty("KeyboardKeyNextItem", DefaultValue = Keys.None)]
		public Keys KeyboardKeyNextItem
		{
			get { return (Keys)Enum.Parse(typeof(Keys), this["KeyboardKeyNextItem"].ToString()); }
			set { this["KeyboardKeyNextItem"] = value.ToString(); }
		}

		/// <summary>
		/// Color defaults are given as text, either a known color name or a # hex value, and the
		/// property's type converter turns them into Color. The getter then casts the stored object
		/// directly.
		/// </summary>
		[ConfigurationProperty("ColorMusicBackground", DefaultValue = "Blue")]
		public Color ColorMusicBackground
		{
			get { return (Color)this["ColorMusicBackground"]; }
			set { this["ColorMusicBackground"] = value; }
		}

		[ConfigurationProperty("ColorMusicFore", DefaultValue = "White")]
		public Color ColorMusicFore
		{
			get { return (Color)this["ColorMusicFore"]; }
			set { this["ColorMusicFore"] = value; }
		}

		[ConfigurationProperty("ColorJinglesBackground", DefaultValue = "#807FFE")]
		public Color ColorJinglesBackground
		{
			get { return (Color)this["ColorJinglesBackground"]; }
			set { this["ColorJinglesBackground"] = value; }
		}

		[ConfigurationProperty("ColorJingleFore", DefaultValue = "Black")]
		public Color ColorJingleFore
		{
			get { return (Color)this["ColorJingleFore"]; }
			set { this["ColorJingleFore"] = value; }
		}

		[ConfigurationProperty("ColorReclameBackground", DefaultValue = "Red")]
		public Color ColorReclameBackground
		{
			get { return (Color)this["ColorReclameBackground"]; }
			set { this["ColorReclameBackground"] = value; }
		}

		[ConfigurationProperty("ColorReclameFore", DefaultValue = "Black")]
		public Color ColorReclameFore
		{
			get { return (Color)this["ColorReclameFore"]; }
			set { this["ColorReclameFore"] = value; }
		}

		[ConfigurationProperty("ColorInfoBackground", DefaultValue = "#00FF01")]
		public Color ColorInfoBackground
		{
			get { return (Color)this["ColorInfoBackground"]; }
			set { this["ColorInfoBackground"] = value; }
		}

		[ConfigurationProperty("ColorInfoFore", DefaultValue = "Black")]
		public Color ColorInfoFore
		{
			get { return (Color)this["ColorInfoFore"]; }
			set { this["ColorInfoFore"] = value; }
		}

		[ConfigurationProperty("ColorEventsBackground", DefaultValue = "#004080")]
		public Color ColorEventsBackground
		{
			get { return (Color)this["ColorEventsBackground"]; }
			set { this["ColorEventsBackground"] = value; }
		}

		[ConfigurationProperty("ColorEventsFore", DefaultValue = "White")]
		public Color ColorEventsFore
		{
			get { return (Color)this["ColorEventsFore"]; }
			set { this["ColorEventsFore"] = value; }
		}

		[ConfigurationProperty("ColorPresentationBackground", DefaultValue = "#81FF81")]
		public Color ColorPresentationBackground
		{
			get { return (Color)this["ColorPresentationBackground"]; }
			set { this["ColorPresentationBackground"] = value; }
		}

		[ConfigurationProperty("ColorPresenstationFore", DefaultValue = "Black")]
		public Color ColorPresenstationFore
		{
			get { return (Color)this["ColorPresenstationFore"]; }
			set { this["ColorPresenstationFore"] = value; }
		}

		[ConfigurationProperty("LoadAudioDataExternCommunication", DefaultValue = LoadAudioDataType.Complete)]
		public LoadAudioDataType LoadAudioDataExternCommunication
		{
			// Cast directly to the nested enum. The default is Complete, the first member.
			get { return (LoadAudioDataType)this["LoadAudioDataExternCommunication"]; }
			set { this["LoadAudioDataExternCommunication"] = value; }
		}

		[ConfigurationProperty("LoadAudioDataExternCommunicationAudioRange", DefaultValue = 10)]
		public int LoadAudioDataExternCommunicationAudioRange
		{
			// A plain int with a default of 10, read by direct cast.
			get { return (int)this["LoadAudioDataExternCommunicationAudioRange"]; }
			set { this["LoadAudioDataExternCommunicationAudioRange"] = value; }
		}

		/// <summary>
		/// The encoding format is a string defaulting to Wave, not an enum, so any name stored here
		/// is returned as is.
		/// </summary>
		[ConfigurationProperty("EncodingFormat", DefaultValue = "Wave")]
		public string EncodingFormat
		{
			get { return this["EncodingFormat"].ToString(); }
			set { this["EncodingFormat"] = value; }
		}

		[ConfigurationProperty("EncodingChannel", DefaultValue = 2)]
		public int EncodingChannel
		{
			get { return (int)this["EncodingChannel"]; }
			set { this["EncodingChannel"] = value; }
		}

		[ConfigurationProperty("EncodingMp3Bitrate", DefaultValue = 128000)]
		public int EncodingMp3Bitrate
		{
			// Stored as a whole number, 128000 by default.
			get { return (int)this["EncodingMp3Bitrate"]; }
			set { this["EncodingMp3Bitrate"] = value; }
		}

		[ConfigurationProperty("PlayPositionSpace", DefaultValue = 0.0)]
		public double PlayPositionSpace
		{
			// A direct double cast of the stored value. The default 0.0 is written as a double
			// literal, so the cast matches.
			get { return (double)this["PlayPositionSpace"]; }
			set { this["PlayPositionSpace"] = value; }
		}

		/// <summary>
		/// Two modes for loading audio data. Because it is nested, code outside this class names it
		/// VTSection.LoadAudioDataType.
		/// </summary>
		public enum LoadAudioDataType
		{
			Complete,
			Buffer
		}
	}
}
