/*
 * Gives one shared instance over builder.config, whose single BuilderSection is fetched, or added
 * when absent, through the base class on every read.
 */
namespace JalleRio.Alnofen.CarmenSystem.Configuration
{
    /// <summary>
    /// Settings of the playlist builder, in builder.config of the ConfigurationFiles folder.
    /// </summary>
    public class BuilderConfiguration : BaseConfiguration
    {
        private static BuilderConfiguration _default;

        public static BuilderConfiguration Default
        {
            get { return _default ?? (_default = new BuilderConfiguration()); }
        }

        /// <summary>
        /// Private, so Default is the only way to obtain an instance.
        /// </summary>
        private BuilderConfiguration()
            : base(new[] { "BuilderSection" }, "builder.config")
        {
        }

        public BuilderConfig.BuilderSection BuilderSection
        {
            get { return GetOrAddSection<BuilderConfig.BuilderSection>("BuilderSection"); }
        }
    }
}
