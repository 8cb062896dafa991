/*
 * Resolves the program's data folders from one configuration section, along with its audio output
 * and volume settings. When a folder attribute is empty, the property falls back to a fixed
 * subfolder of DirectoryCarmenData. DirectoryCarmenData itself falls back to the application's
 * base directory, so an empty section still yields a complete folder tree. Configured folders are
 * returned either as written or, for TemporaryDirectory and the properties after it, expanded by
 * Path.GetFullPath. The audio device properties are plain strings passed through the indexer.
 */
using System;
using System.Configuration;
using System.IO;

namespace JalleRio.Alnofen.CarmenSystem.Configuration.GeneralConfig
{
    public sealed class GeneralSection : ConfigurationSection
    {
		/// <summary>
		/// Root for the fallback paths of the folder properties below. It has no setter, so it can
		/// only be changed through the configuration file.
		/// </summary>
		[ConfigurationProperty("DirectoryCarmenData")]
		public string DirectoryCarmenData
		{
			get
			{
				// An empty attribute means the directory the program was loaded from, for example
				// C:\Carmen\ when the executable sits there.
				if (String.IsNullOrEmpty(this["DirectoryCarmenData"].ToString()))
				{
					return AppDomain.CurrentDomain.BaseDirectory;
				}
				else
				{
					return this["DirectoryCarmenData"].ToString();
				}
			}
		}

		[ConfigurationProperty("AudioTracksFolder")]
		public string AudioTracksFolder
		{
			get
			{
				if (String.IsNullOrEmpty(this["AudioTracksFolder"].ToString()))
				{
					// The nested Combine builds DirectoryCarmenData\audio\tracks. With a base of
					// C:\Carmen\ this gives C:\Carmen\audio\tracks.
					return Path.Combine(Path.Combine(DirectoryCarmenData, "audio"), "tracks");
				}
				else
				{
					// A configured value is returned unchanged, so a relative entry stays relative
					// until it is used.
					return this["AudioTracksFolder"].ToString();
				}
			}
		}

		[ConfigurationProperty("AudioJinglesFolder")]
		public string AudioJinglesFolder
		{
			get
			{
				if (String.IsNullOrEmpty(this["AudioJinglesFolder"].ToString()))
				{
					return Path.Combine(Path.Combine(DirectoryCarmenData, "audio"), "jingles");
				}
				else
				{
					return this["AudioJinglesFolder"].ToString();
				}
			}
		}

		[ConfigurationProperty("LogsFolder")]
		public string LogsFolder
		{
			get
			{
				if (String.IsNullOrEmpty(this["LogsFolder"].ToString()))
				{
					return Path.Combine(DirectoryCarmenData, "logfiles");
				}
				else
				{
					return this["LogsFolder"].ToString();
				}
			}
		}

		[ConfigurationProperty("ExportFolder")]
		public string ExportFolder
		{
			get
			{
				if (String.IsNullOrEmpty(this["ExportFolder"].ToString()))
				{
					return Path.Combine(DirectoryCarmenData, "export");
				}
				else
				{
					return this["ExportFolder"].ToString();
				}
			}
		}

		[ConfigurationProperty("TemporaryDirectory")]
		public string TemporaryDirectory
		{
			get
			{
				if (String.IsNullOrEmpty(this["TemporaryDirectory"].ToString()))
				{
					return Path.Combine(DirectoryCarmenData, "temp");
				}
				else
				{
					// Unlike the folders above, a configured value is expanded with GetFullPath.
					// That resolves a relative entry such as temp2 against the process's current
					// directory at the time of the call, and it can throw on a path with invalid
					// characters.
					return Path.GetFullPath(this["TemporaryDirectory"].ToString());
				}
			}
		}

		[ConfigurationProperty("RapportsDirectory")]
		public string RapportsDirectory
		{
			get
			{
				if (String.IsNullOrEmpty(this["RapportsDirectory"].ToString()))
				{
					// The fallback folder name is used exactly as written, capital letter
					// included, which matters on case-sensitive file systems.
					return Path.Combine(DirectoryCarmenData, "Rapporten");
				}
				else
				{
					return Path.GetFullPath(this["RapportsDirectory"].ToString());
				}
			}
		}


		

		[ConfigurationProperty("CPlanPinglesDirectory")]
		public string CPlanPinglesDirectory
		{
			get
			{
				if (String.IsNullOrEmpty(this["CPlanPinglesDirectory"].ToString()))
				{
					return Path.Combine(DirectoryCarmenData, "CPlanPingles");
				}
				else
				{
					return Path.GetFullPath(this["CPlanPinglesDirectory"].ToString());
				}
			}
		}


		[ConfigurationProperty("CPlanAudiofilesDirectory")]
		public string CPlanAudiofilesDirectory
		{
			get
			{
				if (String.IsNullOrEmpty(this["CPlanAudiofilesDirectory"].ToString()))
				{
					// Each planning folder has its own fallback name under DirectoryCarmenData.
					// This one, CPlanAudioFiles, differs in case from the attribute name.
					return Path.Combine(DirectoryCarmenData, "CPlanAudioFiles");
				}
				else
				{
					return Path.GetFullPath(this["CPlanAudiofilesDirectory"].ToString());
				}
			}
		}

		[ConfigurationProperty("InfoPlanPinglesDirectory")]
		public string InfoPlanPinglesDirectory
		{
			get
			{
				if (String.IsNullOrEmpty(this["InfoPlanPinglesDirectory"].ToString()))
				{
					return Path.Combine(DirectoryCarmenData, "InfoplanPingles");
				}
				else
				{
					return Path.GetFullPath(this["InfoPlanPinglesDirectory"].ToString());
				}
			}
		}

		[ConfigurationProperty("InfoPlanAudiofilesDirectory")]
		public string InfoPlanAudiofilesDirectory
		{
			get
			{
				if (String.IsNullOrEmpty(this["InfoPlanAudiofilesDirectory"].ToString()))
				{
					return Path.Combine(DirectoryCarmenData, "InfoplanSpots");
				}
				else
				{
					return Path.GetFullPath(this["InfoPlanAudiofilesDirectory"].ToString());
				}
			}
		}


		[ConfigurationProperty("DirectoryPeakFiles")]
		public string DirectoryPeakFiles
		{
			get
			{
				if (String.IsNullOrEmpty(this["DirectoryPeakFiles"].ToString()))
				{
					return Path.Combine(DirectoryCarmenData, "peakdata");
				}
				else
				{
					return Path.GetFullPath(this["DirectoryPeakFiles"].ToString());
				}
			}
		}

		[ConfigurationProperty("InternNewsFolder")]
		public string InternNewsFolder
		{
			get
			{
				if (String.IsNullOrEmpty(this["InternNewsFolder"].ToString()))
				{
					return Path.Combine(DirectoryCarmenData, "news");
				}
				else
				{
					return Path.GetFullPath(this["InternNewsFolder"].ToString());
				}
			}
			// Writes the raw value. The getter still applies the fallback or GetFullPath on each
			// read, so writing an empty string restores the default folder.
			set
			{
				this["InternNewsFolder"] = value;
			}
		}




		/// <summary>
		/// Readable and writable, with the same fallback and GetFullPath expansion on read as
		/// InternNewsFolder.
		/// </summary>
		[ConfigurationProperty("VoicetrackFolder")]
		public string VoicetrackFolder
		{
			get
			{
				if (String.IsNullOrEmpty(this["VoicetrackFolder"].ToString()))
				{
					return Path.Combine(DirectoryCarmenData, "voicetrack");
				}
				else
				{
					return Path.GetFullPath(this["VoicetrackFolder"].ToString());
				}
			}
			set
			{
				this["VoicetrackFolder"] = value;
			}
		}



		[ConfigurationProperty("LogcomFolder")]
		public string LogcomFolder
		{
			get
			{
				if (String.IsNullOrEmpty(this["LogcomFolder"].ToString()))
				{
					return Path.Combine(DirectoryCarmenData, "Logcom");
				}
				else
				{
					return Path.GetFullPath(this["LogcomFolder"].ToString());
				}
			}
			set
			{
				this["LogcomFolder"] = value;
			}
		}

		[ConfigurationProperty("AudiofilesVolume", DefaultValue = 100)]
		public int AudiofilesVolume
		{
			get
			{
				// The stored value is cast straight to int. The literal 100 in the else branch
				// matches the declared default.
				if (!String.IsNullOrEmpty(this["AudiofilesVolume"].ToString()))
				{
					return (int)this["AudiofilesVolume"];
				}
				else
				{
					return 100;
				}
			}
			set { this["AudiofilesVolume"] = value; }
		}

		[ConfigurationProperty("NewsItemDefaultFadeOutTime", DefaultValue = 150)]
		public int NewsItemDefaultFadeOutTime
		{
			// Reads the value through its text form and Int32.Parse, giving 150 when the attribute
			// is absent.
			get { return Int32.Parse(this["NewsItemDefaultFadeOutTime"].ToString()); }
			set { this["NewsItemDefaultFadeOutTime"] = value; }
		}

		[ConfigurationProperty("AudioDriverTypeServer", DefaultValue = "AsioDirectsound")]
		public string AudioDriverTypeServer
		{
			get
			{
				// A null stored value is mapped to an empty string instead of being passed on, so
				// callers comparing driver names receive text.
				if (this["AudioDriverTypeServer"] != null)
				{
					return this["AudioDriverTypeServer"].ToString();
				}
				else
				{
					return string.Empty;
				}
			}
			set { this["AudioDriverTypeServer"] = value; }
		}

		[ConfigurationProperty("AudioDeviceOutputAutomaat", DefaultValue = "")]
		public string AudioDeviceOutputAutomaat
		{
			get
			{
				// Same null-to-empty mapping as the driver type. An empty name is also the
				// declared default here.
				if (this["AudioDeviceOutputAutomaat"] != null)
				{
					return this["AudioDeviceOutputAutomaat"].ToString();
				}
				else
				{
					return string.Empty;
				}
			}
			set { this["AudioDeviceOutputAutomaat"] = value; }
		}

        [ConfigurationProperty("AudioDeviceOutputLive1", DefaultValue = "")]
        public string AudioDeviceOutputLive1
        {
            // Returns the device name as stored, empty by default. The other live, jingle pad,
            // jingle and voicetrack outputs below follow the same pattern.
            get { return this["AudioDeviceOutputLive1"].ToString(); }
			set { this["AudioDeviceOutputLive1"] = value; }
        }

        [ConfigurationProperty("AudioDeviceOutputLive2", DefaultValue = "")]
        public string AudioDeviceOutputLive2
        {
            get { return this["AudioDeviceOutputLive2"].ToString(); }
			set { this["AudioDeviceOutputLive2"] = value; }
        }
        [ConfigurationProperty("AudioDeviceOutputJinglePad", DefaultValue = "")]
        public string AudioDeviceOutputJinglePad
        {
            get { return this["AudioDeviceOutputJinglePad"].ToString(); }
			set { this["AudioDeviceOutputJinglePad"] = value; }
        }
        [ConfigurationProperty("AudioDeviceOutputJingle1", DefaultValue = "")]
        public string AudioDeviceOutputJingle1
        {
            get { return this["AudioDeviceOutputJingle1"].ToString(); }
			set { this["AudioDeviceOutputJingle1"] = value; }
        }
        [ConfigurationProperty("AudioDeviceOutputJingle2", DefaultValue = "")]
        public string AudioDeviceOutputJingle2
        {
            get { return this["AudioDeviceOutputJingle2"].ToString(); }
			set { this["AudioDeviceOutputJingle2"] = value; }
        }
        [ConfigurationProperty("AudioDeviceOutputJingle3", DefaultValue = "")]
        public string AudioDeviceOutputJingle3
        {
            get { return this["AudioDeviceOutputJingle3"].ToString(); }
			set { this["AudioDeviceOutputJingle3"] = value; }
        }
        [ConfigurationProperty("AudioDeviceOutputJingle4", DefaultValue = "")]
        public string AudioDeviceOutputJingle4
        {
            get { return this["AudioDeviceOutputJingle4"].ToString(); }
			set { this["AudioDeviceOutputJingle4"] = value; }
        }
        [ConfigurationProperty("AudioDeviceOutputVoicetracks", DefaultValue = "")]
        public string AudioDeviceOutputVoicetracks
        {
            get { return this["AudioDeviceOutputVoicetracks"].ToString(); }
			set { this["AudioDeviceOutputVoicetracks"] = value; }
        }
		/// <summary>
		/// Although it holds a yes-or-no choice, this is a string property whose default is the
		/// text True. Callers must compare or parse the text themselves.
		/// </summary>
		[ConfigurationProperty("AudioDeviceOutputMixeditorByLivePlayers", DefaultValue = "True")]
        public string AudioDeviceOutputMixeditorByLivePlayers
		{
			get { return this["AudioDeviceOutputMixeditorByLivePlayers"].ToString(); }
			set { this["AudioDeviceOutputMixeditorByLivePlayers"] = value; }
		}
		/// <summary>
		/// Free-text channel setting for the mix editor, empty unless configured.
		/// </summary>
		[ConfigurationProperty("AudioDeviceOutputMixeditorChannel", DefaultValue = "")]
		public string AudioDeviceOutputMixeditorChannel
		{
			get { return this["AudioDeviceOutputMixeditorChannel"].ToString(); }
			set { this["AudioDeviceOutputMixeditorChannel"] = value; }
		}
	}
}
