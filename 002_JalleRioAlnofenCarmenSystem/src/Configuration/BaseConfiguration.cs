/*
 * Loads named sections from a settings file in the CarmenKernel.ConfigurationFiles folder and
 * writes changed values back to it. The constructor takes section names and a file name from a
 * subclass. It creates the file with an empty configuration root if it is missing, then caches
 * each listed section that the file holds. Subclasses read sections through GetSection or
 * GetOrAddSection. Save later reloads the file, copies the cached values into it and writes only
 * when something differs. When ConfigurationFiles is null, both the constructor and Save do
 * nothing.
 */
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text;

namespace JalleRio.Alnofen.CarmenSystem.Configuration
{
    public abstract class BaseConfiguration
    {
        /// <summary>
        /// Full path of the settings file; it stays null when no configuration folder is set, and
        /// Save then returns before using it.
        /// </summary>
        private readonly string _configFile;
        private readonly Dictionary<string, ConfigurationSection> _sections = new Dictionary<string, System.Configuration.ConfigurationSection>();

        protected BaseConfiguration(string[] sectionName, string configFilename)
        {
            // With no folder set, nothing is loaded, so every GetSection call returns null and
            // GetOrAddSection hands out sections with default values.
            if (CarmenKernel.ConfigurationFiles == null) { return; }

            _configFile = Path.Combine(CarmenKernel.ConfigurationFiles, configFilename);
            // A missing file is written with an empty configuration element so the open below
            // succeeds and Save can add sections into it.
            if (! File.Exists(_configFile))
            {
                StringBuilder _strBuilder = new StringBuilder();
                _strBuilder.AppendLine(@"<?xml version=""1.0"" encoding=""utf-8"" ?>");
                _strBuilder.AppendLine(@"<configuration>");
                _strBuilder.AppendLine(@"</configuration>");
                File.WriteAllText(_configFile, _strBuilder.ToString());
            }

            System.Configuration.Configuration _configuration = ConfigurationManager.OpenMappedMachineConfiguration(new ConfigurationFileMap( _configFile));

            foreach (string _name in sectionName)
            {
                // Names absent from the file are skipped, which leaves them for GetOrAddSection to
                // create.
                if (_configuration.Sections[_name] != null)
                    _sections.Add(_name, _configuration.Sections[_name]);
            }
        }

         

        protected System.Configuration.ConfigurationSection GetSection(string sectionName)
        {
            if (_sections.ContainsKey(sectionName))
                return _sections[sectionName];

            return null;
        }

        /// <summary>
        /// The section as the file holds it, or a new one with its defaults that Save then writes.
        /// </summary>
        protected T GetOrAddSection<T>(string sectionName) where T : ConfigurationSection, new()
        {
            T section = (T)GetSection(sectionName);
            if (section == null)
            {
                section = new T();
                SetSection(sectionName, section);
            }
            return section;
        }

        protected void SetSection(string sectionName, ConfigurationSection section)
        {
            // Dictionary.Add throws ArgumentException if the name is already held, so call this
            // only for a name that GetSection returned null for.
            _sections.Add(sectionName, section);
        }

        public void Save()
        {
            if (CarmenKernel.ConfigurationFiles == null) { return; }

            // Reopens the file, so the comparison is made against what is on disk now, not against
            // the objects cached by the constructor.
            System.Configuration.Configuration _configuration = ConfigurationManager.OpenMappedMachineConfiguration(new ConfigurationFileMap(_configFile));

            bool _saveNeeded = false;

            foreach (var _section in _sections)
            {
                ConfigurationSection _compareSection = _configuration.Sections[_section.Key];

                // A section the file lacks is added whole with its current values.
                if (_compareSection == null)
                {
                    _configuration.Sections.Add(_section.Key, _section.Value);
                    _saveNeeded = true;
                    continue;
                }
                    
                foreach (PropertyInfo _property in _compareSection.GetType().GetProperties())
                {
                    // These properties describe the section itself (its information, locks and
                    // owning configuration) rather than holding settings, so they are neither
                    // compared nor copied.
                    if (_property.Name == "SectionInformation" ||
                        _property.Name == "ElementInformation" ||
                        _property.Name.StartsWith("Lock") ||
                        _property.Name == "CurrentConfiguration") continue;

                    object _compareValue = _property.GetValue(_compareSection);
                    // The null-conditional yields null when the cached section's type has no
                    // property of that name.
                    object _value = _section.Value.GetType().GetProperty(_property.Name)?.GetValue(_section.Value);

                    // The keyboard map collection is cleared and refilled from the cached one on
                    // every Save, and it always sets the flag, so a file holding this section is
                    // rewritten each time.
                    if (_compareValue is ServerConfig.KeyboardMapCollection)
                    {
                        var _compareCollection = _compareValue as ServerConfig.KeyboardMapCollection;
                        var _collection = _value as ServerConfig.KeyboardMapCollection;
                        _compareCollection.Clear();
                        foreach (var _obj in _collection)
                        {
                            _compareCollection.Add((ServerConfig.KeyboardMap)_obj);
                        }

                        _saveNeeded = true;
                    }
                    else if (_compareValue != null || _value != null)
                    {
                        // Values are compared by their ToString text. For example, an int 5
                        // against 5 gives no change, while null against any value counts as a
                        // change and is copied.
                        if (_compareValue == null || _value == null || (_compareValue.ToString() != _value.ToString()))
                        {
                            _saveNeeded = true;
                            _property.SetValue(_compareSection, _value);
                        }
                    }
                }
            }

            if (_saveNeeded)
                _configuration.Save();
        }
    }
}
