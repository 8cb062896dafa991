/*
 * Declares three configuration sections, one element type and its collection.
 * InternetStreamSection holds connection timing and buffer numbers. VellemanHardwareSection and
 * KeyboardSection each hold an enable switch. KeyboardSection also exposes an unnamed default
 * collection of KeyboardMap entries, each pairing an action with a key code. KeyboardMapCollection
 * keys every entry by the element object itself, so its lookups scan the stored keys and compare
 * Action or KeyCode.
 */
using System;
using System.Linq;
using System.Configuration;

namespace JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig
{
	public class InternetStreamSection : ConfigurationSection
	{
		[ConfigurationProperty("ConnectTimeout", DefaultValue = 10000)]
		public int ConnectTimeout
		{
			get { return (int)this["ConnectTimeout"]; }
			set { this["ConnectTimeout"] = value; }
		}

		[ConfigurationProperty("ReconnectWaitTime", DefaultValue = 1000)]
		public int ReconnectWaitTime
		{
			get { return (int)this["ReconnectWaitTime"]; }
			set { this["ReconnectWaitTime"] = value; }
		}

		[ConfigurationProperty("ReconnectAttempts", DefaultValue = 3)]
		public int ReconnectAttempts
		{
			get { return (int)this["ReconnectAttempts"]; }
			set { this["ReconnectAttempts"] = value; }
		}

		[ConfigurationProperty("DownloadBuffer", DefaultValue = 5000)]
		public int DownloadBuffer
		{
			get { return (int)this["DownloadBuffer"]; }
			set { this["DownloadBuffer"] = value; }
		}
	}

	public class VellemanHardwareSection : ConfigurationSection
	{
		/// <summary>
		/// The default is given as the text false and converted to bool by the property, so an
		/// absent attribute reads as disabled.
		/// </summary>
		[ConfigurationProperty("Enabled", DefaultValue = "false")]
		public bool Enabled
		{
			get { return (bool)this["Enabled"]; }
			set { this["Enabled"] = value; }
		}
	}

	public class KeyboardSection : ConfigurationSection
	{
		[ConfigurationProperty("Enabled", DefaultValue = "false")]
		public bool Enabled
		{
			get { return (bool)this["Enabled"]; }
			set { this["Enabled"] = value; }
		}

		[ConfigurationProperty("HandleKeyboardSignals", DefaultValue = "")]
		public string HandleKeyboardSignals
		{
			get { return this["HandleKeyboardSignals"].ToString(); }
			set { this["HandleKeyboardSignals"] = value; }
		}

		/// <summary>
		/// An empty name combined with IsDefaultCollection lets the map entries sit directly inside
		/// the section element instead of under a named child.
		/// </summary>
		[ConfigurationProperty("", Options = ConfigurationPropertyOptions.IsDefaultCollection)]
		public KeyboardMapCollection KeyboardMapping
		{
			// The mapping is read through the name given in the attribute above; Mono does not know
			// the static property object, whose name is null.
			get { return (KeyboardMapCollection)base[""]; }
		}

		private static readonly ConfigurationProperty _propKeyboardMapping =
		new ConfigurationProperty(null, typeof(KeyboardMapCollection), null, ConfigurationPropertyOptions.IsDefaultCollection);
	}

	public class KeyboardMap : ConfigurationElement
	{
		[ConfigurationProperty("Action", IsRequired = true)]
		public string Action
		{
			get { return (string)this["Action"]; }
			set { this["Action"] = value; }
		}

		[ConfigurationProperty("KeyCode", IsRequired = true)]
		public int KeyCode
		{
			get { return Convert.ToInt32(this["KeyCode"]); }
			// The key code is stored as text. The getter uses Convert.ToInt32, so both string and
			// int stored values read back as a number; for example, 65 is written as "65" and read
			// as 65.
			set { this["KeyCode"] = value.ToString(); }
		}

		internal string Key
		{
			get { return Action; }
		}
	}

	public class KeyboardMapCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new KeyboardMap();
		}
		public void Add(KeyboardMap element)
		{
			BaseAdd(element);
		}

		public void Clear()
		{
			BaseClear();
		}
		public int IndexOf(KeyboardMap element)
		{
			return BaseIndexOf(element);
		}

		public void Remove(string Action)
		{
			for (int a = 0; a < Count; a++)
			{
				if (((KeyboardMap)BaseGetAllKeys()[a]).Action == Action)
				{
					this.BaseRemoveAt(a);
				}
			}
		}
		public void RemoveAt(int index)
		{
			BaseRemoveAt(index);
		}

		public KeyboardMap this[int index]
		{
			get { return (KeyboardMap)BaseGet(index); }
			set
			{
				// Replacing at an index first removes the existing entry, so that BaseAdd inserts
				// the new one in the same position.
				if (BaseGet(index) != null)
				{
					BaseRemoveAt(index);
				}
				BaseAdd(index, value);
			}
		}

		/// <summary>
		/// The element object is its own key, so BaseGetAllKeys returns the KeyboardMap instances.
		/// Remove and the lookup methods rely on this.
		/// </summary>
		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((KeyboardMap)(element));
		}

		public KeyboardMap GetElement(string Action)
		{
			// Returns the first entry whose Action equals the argument, or null when none matches.
			// The inner select turns keys that are not KeyboardMap into null, and the filter drops
			// them.
			return (KeyboardMap)(from KeyboardMap keyboardMap in (from object element in base.BaseGetAllKeys()
																  select element as KeyboardMap) where keyboardMap != null && keyboardMap.Action == Action select keyboardMap).FirstOrDefault();
		}

		public KeyboardMap GetElementByKeyCode(int KeyCode)
		{
			// Same scan, by key code. If two entries share a code, the one stored first wins.
			return (KeyboardMap)(from KeyboardMap keyboardMap in (from object element in base.BaseGetAllKeys()
																  select element as KeyboardMap) where keyboardMap != null && keyboardMap.KeyCode == KeyCode select keyboardMap).FirstOrDefault();
		}
	}
}
