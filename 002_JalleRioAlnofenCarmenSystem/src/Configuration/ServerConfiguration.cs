/*
 * Gives one shared instance over server.config, which holds the automaat, live, internet stream,
 * X-keys, Velleman hardware and keyboard sections. The base class receives the section names and
 * the file name, and each property asks it for its typed section by name, adding that section when
 * it is absent.
 */
namespace JalleRio.Alnofen.CarmenSystem.Configuration
{
    /// <summary>
    /// Settings of the server: automaat, live studio, internet streams and hardware, in server.config of the ConfigurationFiles folder.
    /// </summary>
    public class ServerConfiguration : BaseConfiguration
    {
        private static ServerConfiguration _default;

        public static ServerConfiguration Default
        {
            // Built on the first read of Default and reused afterwards; the private constructor
            // leaves this as the only instance.
            get { return _default ?? (_default = new ServerConfiguration()); }
        }

        /// <summary>
        /// Each property below reads its section under the same string listed here.
        /// </summary>
        private ServerConfiguration()
            : base(new[] { "AutomaatSection", "LiveSection", "InternetStreamSection", "XKeysSection", "VellemanHardwareSection", "KeyboardSection" }, "server.config")
        {
        }

        public ServerConfig.AutomaatSection AutomaatSection
        {
            // Nothing is cached here; every read goes through GetOrAddSection again.
            get { return GetOrAddSection<ServerConfig.AutomaatSection>("AutomaatSection"); }
        }

        public ServerConfig.LiveSection LiveSection
        {
            get { return GetOrAddSection<ServerConfig.LiveSection>("LiveSection"); }
        }

        public ServerConfig.InternetStreamSection InternetStreamSection
        {
            get { return GetOrAddSection<ServerConfig.InternetStreamSection>("InternetStreamSection"); }
        }

        public ServerConfig.XKeysSection XKeysSection
        {
            get { return GetOrAddSection<ServerConfig.XKeysSection>("XKeysSection"); }
        }

        public ServerConfig.VellemanHardwareSection VellemanHardwareSection
        {
            get { return GetOrAddSection<ServerConfig.VellemanHardwareSection>("VellemanHardwareSection"); }
        }

        public ServerConfig.KeyboardSection KeyboardSection
        {
            get { return GetOrAddSection<ServerConfig.KeyboardSection>("KeyboardSection"); }
        }
    }
}
