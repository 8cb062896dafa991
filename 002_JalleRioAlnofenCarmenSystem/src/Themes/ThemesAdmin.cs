/*
 * Loads three theme settings sections, each from its own config file in the kernel's themes
 * folder, through a lazily created shared instance. Each property opens its file on first access
 * and keeps that Configuration object for later reads. If the section is missing, the property
 * creates a default one, marks it for saving and writes the file at once. Save writes back only
 * the files some property has already opened.
 */
using System.Configuration;
using JalleRio.Alnofen.CarmenSystem.Themese.Mixeditor;
using JalleRio.Alnofen.CarmenSystem.Themese.General;
using System.IO;
using JalleRio.Alnofen.CarmenSystem.Themes.Server;

namespace JalleRio.Alnofen.CarmenSystem.Themes
{
    using Configuration = System.Configuration.Configuration;

    public class ThemesAdmin
    {

        static ThemesAdmin _defaultinstance;
        /// <summary>
        /// Created on the first read and reused after that; the constructor is public, so separate
        /// instances with their own Configuration objects can still exist.
        /// </summary>
        public static ThemesAdmin DefaultInstance
        {
            get
            {
                if (_defaultinstance == null)
                {
                    _defaultinstance = new ThemesAdmin();
                }
                return _defaultinstance;
            }
        }

        private const string CONFIGFILE_GENERAL = "general.theme.config";
        private const string CONFIGFILE_MIXEDITOR = "mixeditor.theme.config";
        private const string CONFIGFILE_SERVER = "server.theme.config";

        private Configuration _configurationgeneral;
        GeneralThemeSection _general;
        public GeneralThemeSection GeneralTheme
        {
            get
            {
                if (_configurationgeneral == null)
                {
                    // The file map points the machine configuration at the themes folder joined
                    // with the file name. The file is opened only once, so section objects that
                    // were changed but not saved remain visible to later reads.
                    _configurationgeneral = ConfigurationManager.OpenMappedMachineConfiguration(new ConfigurationFileMap(Path.Combine(CarmenKernel.ThemesFiles, CONFIGFILE_GENERAL)));
                }
                if (_configurationgeneral.Sections["GeneralThemeSection"] == null)
                {
                    _general = new GeneralThemeSection();
                    // ForceSave makes Save write the new section even though it holds only default
                    // values; without it, the section might be left out of the file.
                    _general.SectionInformation.ForceSave = true;
                    _configurationgeneral.Sections.Add("GeneralThemeSection", _general);
                    // Saving here puts the section in the file, so later reads take the GetSection
                    // branch instead of creating another default.
                    _configurationgeneral.Save();
                }
                else
                {
                    // The cast throws InvalidCastException if the file declares this section name
                    // with a different section type.
                    _general = (GeneralThemeSection)_configurationgeneral.GetSection("GeneralThemeSection");
                }
                return _general;
            }
        }

        private Configuration _configurationmixeditor;
        MixeditorTheme _mixeditor;
        public MixeditorTheme MixeditorTheme
        {
            get
            {
                if (_configurationmixeditor == null)
                {
                    _configurationmixeditor = ConfigurationManager.OpenMappedMachineConfiguration(new ConfigurationFileMap(Path.Combine(CarmenKernel.ThemesFiles, CONFIGFILE_MIXEDITOR)));
                }
                // Follows the same open, create-or-load steps as GeneralTheme, but for the
                // mixeditor file and section name.
                if (_configurationmixeditor.Sections["MixeditorTheme"] == null)
                {
                    _mixeditor = new MixeditorTheme();
                    _mixeditor.SectionInformation.ForceSave = true;
                    _configurationmixeditor.Sections.Add("MixeditorTheme", _mixeditor);
                    _configurationmixeditor.Save();
                }
                else
                {
                    _mixeditor = (MixeditorTheme)_configurationmixeditor.GetSection("MixeditorTheme");
                }
                return _mixeditor;
            }
        }

        private Configuration _configurationserver;
        ServerTheme _server;
        public ServerTheme ServerTheme
        {
            get
            {
                if (_configurationserver == null)
                {
                    _configurationserver = ConfigurationManager.OpenMappedMachineConfiguration(new ConfigurationFileMap(Path.Combine(CarmenKernel.ThemesFiles, CONFIGFILE_SERVER)));
                }
                // Follows the same steps again for the server file and section.
                if (_configurationserver.Sections["ServerTheme"] == null)
                {
                    _server = new ServerTheme();
                    _server.SectionInformation.ForceSave = true;
                    _configurationserver.Sections.Add("ServerTheme", _server);
                    _configurationserver.Save();
                }
                else
                {
                    _server = (ServerTheme)_configurationserver.GetSection("ServerTheme");
                }
                return _server;
            }
        }

        /// <summary>
        /// Files whose property was never read stay unopened and are neither created nor written
        /// here.
        /// </summary>
        public void Save()
        {
            if (_configurationgeneral != null)
            {
                _configurationgeneral.Save();
            }
            if (_configurationmixeditor != null)
            {
                _configurationmixeditor.Save();
            }
            if (_configurationserver != null)
            {
                _configurationserver.Save();
            }
        }

    }
}
