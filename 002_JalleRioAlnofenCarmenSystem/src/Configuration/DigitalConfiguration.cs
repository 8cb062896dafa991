namespace JalleRio.Alnofen.CarmenSystem.Configuration
{
    /// <summary>
    /// Settings of the track and jingle administration, in digital.config of the ConfigurationFiles folder.
    /// </summary>
    public class DigitalConfiguration : BaseConfiguration
    {
        private static DigitalConfiguration _default;

        public static DigitalConfiguration Default
        {
            get { return _default ?? (_default = new DigitalConfiguration()); }
        }

        private DigitalConfiguration()
            : base(new[] { "DigitalSection" }, "digital.config")
        {
        }

        public DigitalConfig.DigitalSection DigitalSection
        {
            get { return GetOrAddSection<DigitalConfig.DigitalSection>("DigitalSection"); }
        }
    }
}
