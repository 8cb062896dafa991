namespace JalleRio.Alnofen.CarmenSystem.Configuration
{
    /// <summary>
    /// Settings of every module: folders and audio devices, in general.config of the ConfigurationFiles folder.
    /// </summary>
    public class GeneralConfiguration : BaseConfiguration
    {
        private static GeneralConfiguration _default;

        public static GeneralConfiguration Default
        {
            get { return _default ?? (_default = new GeneralConfiguration()); }
        }

        private GeneralConfiguration()
            : base(new[] { "GeneralSection" }, "general.config")
        {
        }

        public GeneralConfig.GeneralSection GeneralSection
        {
            get { return GetOrAddSection<GeneralConfig.GeneralSection>("GeneralSection"); }
        }
    }
}
