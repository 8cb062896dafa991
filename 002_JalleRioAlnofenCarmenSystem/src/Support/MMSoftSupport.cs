/*
 * Builds a one-time inventory of the machine's audio devices and routes the players of an
 * AudioDjStudioApi component to one of them. PrepareMultimediaSystem must run first: it picks a
 * driver family, enumerates devices with throwaway API objects and stores them in the shared
 * static array _devices. Most other public members throw "Multimedia not init." until that array
 * exists. A stored output setting of the form "device|channel|volume" is resolved against the
 * inventory, after which each deck is bound to the device and channel index, and its volume is
 * set. A lazily created sound-editor instance is also shared here and released by Dispose.
 */
#region
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using AudioDjStudioApi;
using AudioSoundRecorderApi;
using log4net;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Modules;
using AudioDjStudioApi;
using Alnofen.DataModel;

using JalleRio.Alnofen.CarmenSystem.Configuration;
#endregion

namespace JalleRio.Alnofen.CarmenSystem.Support
{
    /// <summary>
    /// Carmen multimedia Support class.
    /// </summary>
    public class MMSoftSupport
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Chosen driver family, written only by PrepareMultimediaSystem; before that call it holds
        /// the enum's default value.
        /// </summary>
        public static AudioDjStudioApi.enumDriverTypes DriverType { get; private set; }

        /// <summary>
        /// Text form of DriverType for display; any enum member other than the three listed yields
        /// "?".
        /// </summary>
        public static string DriverTypeToString
        {
            get
            {
                switch (DriverType)
                {
                    case enumDriverTypes.ASIO:
                        return "ASIO";

                    case enumDriverTypes.DirectSound:
                        return "DirectSound";

                    case enumDriverTypes.WASAPI:
                        return "WASAPI";

                    default:
                        return "?";
                }
            }
        }

        /// <summary>
        /// Created on the first read of GetStaticAudioSoundEditorApi and reset to null by Dispose,
        /// so a later read builds a fresh editor.
        /// </summary>
        private static AudioSoundEditorApi.AudioSoundEditorApi _staticAudioSoundEditorApi = null;
        
        /// <summary>
        /// Idempotent: once _devices is filled, later calls return at once. If an exception escapes
        /// before the array is stored, _devices stays null and the next call starts the whole
        /// detection again.
        /// </summary>
        public static void PrepareMultimediaSystem()
        {
            if (_devices != null)
            {
                return;
            }

                        
            // Both objects exist only to enumerate devices and are disposed at the end; playback
            // later uses the component passed to the other methods.
            var audioDj = new AudioDjStudioApiObj();
            var audioRecorder = new AudioSoundRecorderApiObj();
            // DirectSound is the fallback for every module except Server and Configuration.
            MMSoftSupport.DriverType = AudioDjStudioApi.enumDriverTypes.DirectSound;
            
            // Server and Configuration default to ASIO, or to WASAPI when the general
            // configuration names "wasapi" (case-insensitive); any other value keeps ASIO.
            if (JalleRio.Alnofen.CarmenSystem.CarmenKernel.Module == ModulesEnum.Server
                || JalleRio.Alnofen.CarmenSystem.CarmenKernel.Module == ModulesEnum.Configuration)
            {
                // The app setting "Audio.Type" read below is applied last and overrides this
                // choice, but only for the exact words "wasapi" or "asio"; any other text leaves
                // the earlier decision in place.
                MMSoftSupport.DriverType = AudioDjStudioApi.enumDriverTypes.ASIO;

                //jeżeli wskazane w konfiguracji Server/Configuratin use WASAPI -> 
                if (GeneralConfiguration.Default.GeneralSection.AudioDriverTypeServer != null)
                    if(GeneralConfiguration.Default.GeneralSection.AudioDriverTypeServer.Equals("wasapi", StringComparison.CurrentCultureIgnoreCase))
                        MMSoftSupport.DriverType = AudioDjStudioApi.enumDriverTypes.WASAPI;
                // -> w przeciwnym wyp≥adku === ASIO
            }

            //jeżeli wskazane w konfiguracji jawnie to zastosuj :D
            if (ConfigurationManager.AppSettings["Audio.Type"] != null)
            {
                var atype = ConfigurationManager.AppSettings["Audio.Type"];
                if (atype.Equals("wasapi", StringComparison.CurrentCultureIgnoreCase))
                    DriverType = AudioDjStudioApi.enumDriverTypes.WASAPI;
                else if (atype.Equals("asio", StringComparison.CurrentCultureIgnoreCase))
                    DriverType = AudioDjStudioApi.enumDriverTypes.ASIO;
            }

            // Logged before the driver is initialised, so the log shows the choice even if
            // initialisation or enumeration then fails.
            log.Info("DriverInit: " + DriverType);

            // The driver type must be set on the component before the device counts and
            // descriptions are read, because the enumeration below depends on it.
            audioDj.InitDriversType(DriverType);

            // load devices 

            List<Device> l = null;

            // WASAPI and DirectSound share one enumeration routine that differs only in the type
            // tag written on each Device; ASIO has its own routine because it also lists channel
            // pairs.
            switch (DriverType)
            {
                case AudioDjStudioApi.enumDriverTypes.ASIO:
                    {
                        l = InventoryDevicesForASIO(audioDj, audioRecorder);
                        break;
                    }
                case AudioDjStudioApi.enumDriverTypes.WASAPI:
                    {
                        l = InventoryDevicesForDirectSoundOrWasapi(audioDj, audioRecorder, global::Alnofen.DataModel.TypeAudioDriverEnum.WASAPI);
                        break;
                    }
                default:
                    {
                        l = InventoryDevicesForDirectSoundOrWasapi(audioDj, audioRecorder, global::Alnofen.DataModel.TypeAudioDriverEnum.DS);
                        break;
                    }
            }

            // The array is stored only after a full enumeration; its non-null value is what every
            // later "not init" guard tests.
            _devices = l.ToArray();
            
            audioDj.Dispose();
            audioRecorder.Dispose();
        }


        /// <summary>
        /// DirectSound i Wasapi
        /// </summary> 
        private static List<Device> InventoryDevicesForDirectSoundOrWasapi(AudioDjStudioApiObj audioDj, AudioSoundRecorderApiObj audioRecorder, global::Alnofen.DataModel.TypeAudioDriverEnum typeAudioDriverEnum)
        {
            // Outputs are added first, then inputs. A piece of hardware seen on both sides becomes
            // two entries with the same description, one Output and one Input, each carrying a
            // single "Main" channel only on its own side; the other channel array is left unset.
            var l = new List<Device>();
            for (short i = 0; i < audioDj.GetOutputDevicesCount(); i++)
            {
                // The description string is what every later lookup matches on, both against this
                // list and against the playback component's own device list.
                var d1 = new Device(typeAudioDriverEnum, audioDj.GetOutputDeviceDesc(i)) { StreamDirection = StreamDirectionAudioDriverEnum.Output };
                d1.ChannelsOutput = new Device.Channel[] { Device.Channel.DefaultMain() };
                var d = d1;
                l.Add(d);
            }

            for (short i = 0; i < audioRecorder.GetInputDevicesCount(); i++)
            {
                var d1 = new Device(typeAudioDriverEnum, audioRecorder.GetInputDeviceDesc(i)) { StreamDirection = StreamDirectionAudioDriverEnum.Input };
                d1.ChannelsInput = new Device.Channel[] { Device.Channel.DefaultMain() };
                var d = d1;
                l.Add(d);
            }
            return l;
        }


        /// <summary>
        /// ASIO
        /// </summary>
        private static List<Device> InventoryDevicesForASIO(AudioDjStudioApiObj audioDj, AudioSoundRecorderApiObj audioRecorder)
        {
            // Each output device reported as an ASIO device becomes one entry with direction Both
            // and its channels grouped into pairs; every other output device becomes a DirectSound
            // Output entry with one "Main" channel on each side.
            var l = new List<Device>();
            for (short i = 0; i < audioDj.GetOutputDevicesCount(); i++)
            {
                // Only this branch uses the ASIO channel API; the else branch never queries
                // channels.
                if (audioDj.GetOutputDeviceDriverType(i) == AudioDjStudioApi.enumDriverTypes.ASIODevice)
                {
                    var d = new Device(global::Alnofen.DataModel.TypeAudioDriverEnum.ASIO, audioDj.GetOutputDeviceDesc(i)) { StreamDirection = StreamDirectionAudioDriverEnum.Both };
                    var pairChOut = new List<Device.Channel>();
                    var pairChIn = new List<Device.Channel>();
                    // An ASIO device reporting zero channels in both directions is skipped and
                    // never enters the inventory.
                    if (audioDj.ASIO.DeviceGetChannelsCount(i, false) > 0 || audioDj.ASIO.DeviceGetChannelsCount(i, true) > 0)
                    {

                        //Out channels
                        for (short x = 0; x < audioDj.ASIO.DeviceGetChannelsCount(i, false); x += 2)
                        {
                            // Channels are taken two at a time. For example, four output channels
                            // named A, B, C, D give two entries, "A + B" and "C + D", each
                            // remembering only its first channel (A or C), which
                            // SetStreamOutputDevice later searches for by description to find the
                            // pair's index.
                            var c = new Device.Channel()
                            {
                                ChannelDescriptionFirstChannelOfPair = audioDj.ASIO.DeviceGetChannelDesc(i, x, false),
                                ChannelUserDescription = audioDj.ASIO.DeviceGetChannelDesc(i, x, false) + " + " +
                                                         audioDj.ASIO.DeviceGetChannelDesc(i, (short)(x + 1), false)
                            };
                            pairChOut.Add(c);
                        }

                        //In channels  
                        for (short x = 0; x < audioDj.ASIO.DeviceGetChannelsCount(i, true); x += 2)
                        {
                            // Input pairs are built exactly like output pairs, reading
                            // descriptions with the input flag set to true.
                            var c = new Device.Channel()
                            {
                                ChannelDescriptionFirstChannelOfPair = audioDj.ASIO.DeviceGetChannelDesc(i, x, true),
                                ChannelUserDescription = audioDj.ASIO.DeviceGetChannelDesc(i, x, true) + " + " +
                                                         audioDj.ASIO.DeviceGetChannelDesc(i, (short)(x + 1), true)
                            };
                            pairChIn.Add(c);
                        }

                        // Devices keep the pair arrays even when one side is empty, so an ASIO
                        // entry can have an empty channel array on one side.
                        d.ChannelsOutput = pairChOut.ToArray();
                        d.ChannelsInput = pairChIn.ToArray();

                        l.Add(d);
                    }
                }
                else //DirectSound
                {
                    // Non-ASIO outputs are tagged DS and given "Main" channels on both sides, so
                    // channel lookups on them can fall back to First().
                    var d = new Device(global::Alnofen.DataModel.TypeAudioDriverEnum.DS, audioDj.GetOutputDeviceDesc(i)) { StreamDirection = StreamDirectionAudioDriverEnum.Output };
                    var pairChOut = new List<Device.Channel>();
                    var pairChIn = new List<Device.Channel>();

                    pairChOut.Add(Device.Channel.DefaultMain());
                    pairChIn.Add(Device.Channel.DefaultMain());

                    d.ChannelsOutput = pairChOut.ToArray();
                    d.ChannelsInput = pairChIn.ToArray();
                    
                    l.Add(d);
                    
                }
            }

            
            //Joining 
            for (short i = 0; i < audioRecorder.GetInputDevicesCount(); i++)
            {
                // Recording devices are added only when the output device at the same index
                // reports DirectSound and no entry with the same description already exists, so a
                // card already listed as an output is not duplicated.
                if (audioDj.GetOutputDeviceDriverType(i) == AudioDjStudioApi.enumDriverTypes.DirectSound)
                {
                    // Matching is by exact description text, so a recording device named
                    // differently from its output side produces a separate Input entry.
                    Device d1 = l.FirstOrDefault(a => a.DeviceDescription == audioRecorder.GetInputDeviceDesc(i));

                    if (d1 == null)
                    {
                        // Such added entries are Input only but still receive "Main" channels on
                        // both sides.
                        var d = new Device(global::Alnofen.DataModel.TypeAudioDriverEnum.DS, audioRecorder.GetInputDeviceDesc(i)) { StreamDirection = StreamDirectionAudioDriverEnum.Input };
                        var pairChOut = new List<Device.Channel>();
                        var pairChIn = new List<Device.Channel>() {Device.Channel.DefaultMain()};

                        pairChOut.Add(Device.Channel.DefaultMain());

                        d.ChannelsOutput = pairChOut.ToArray();
                        d.ChannelsInput = pairChIn.ToArray();
                        l.Add(d);
                    }
                }
            }

            return l;
        }


        /// <summary>
        /// Filled once by PrepareMultimediaSystem and shared by all lookups; Dispose does not clear
        /// it.
        /// </summary>
        private static Device[] _devices = null;

        /// <summary>
        /// Returns the shared array itself, so callers see and can alter the same Device objects
        /// the lookups use.
        /// </summary>
        public static Device[] GetDevices()
        {
            if (_devices == null)
            { 
                throw new ApplicationException("Multimedia not init.");
            }
            return _devices;
        }

        /// <summary>
        /// Asks Core Audio for the default playback device of the multimedia role. If that query
        /// fails, the description stays empty and no entry matches, so the result becomes the first
        /// inventory entry regardless of its direction; First() throws when the inventory is empty.
        /// </summary>
        private static Device GetWindowsDefaultOutputDevice(AudioDjStudioApiObj AudioDjComponent)
        {
            int idx = 0;
            string deviceDescription = "";

            if (AudioDjComponent.CoreAudioDevices.DefaultGet(
                    enumCoreAudioDataFlows.dfRender,
                    enumCoreAudioRoles.rlMultimedia,
                    ref idx) == enumErrorCodes.erSuccess)
            {
                deviceDescription = AudioDjComponent.CoreAudioDevices.DescGet(
                    enumCoreAudioDataFlows.dfRender,
                    idx,
                    enumCoreAudioDeviceNames.dnHumanReadable);
            }

            // Only Output or Both entries can match here.
            Device dc = _devices.FirstOrDefault(
                 a => (a.StreamDirection == StreamDirectionAudioDriverEnum.Both
                       || a.StreamDirection == StreamDirectionAudioDriverEnum.Output)
                             && a.DeviceDescription == deviceDescription);
			
			
			return dc ?? _devices.First();
        }

        /// <summary>
        /// Capture-side twin of GetWindowsDefaultOutputDevice; its fallback is also the first
        /// inventory entry, which may be an output-only device.
        /// </summary>
        private static Device GetWindowsDefaultInputDevice(AudioDjStudioApiObj AudioDjComponent)
        {
            int idx = 0;
            string deviceDescription = "";

            if (AudioDjComponent.CoreAudioDevices.DefaultGet(
                    enumCoreAudioDataFlows.dfCapture,
                    enumCoreAudioRoles.rlMultimedia,
                    ref idx) == enumErrorCodes.erSuccess)
            {
                deviceDescription = AudioDjComponent.CoreAudioDevices.DescGet(
                    enumCoreAudioDataFlows.dfCapture,
                    idx,
                    enumCoreAudioDeviceNames.dnHumanReadable);
            }

            Device dc = _devices.FirstOrDefault(
                            a => (a.StreamDirection == StreamDirectionAudioDriverEnum.Both
                             || a.StreamDirection == StreamDirectionAudioDriverEnum.Input)
                             && a.DeviceDescription == deviceDescription
                             );

            return dc ?? _devices.First();
        }

        /// <summary>
        /// Resolves the "device|channel|volume" text first, hands the results back through the out
        /// parameters, then initialises the component through the Device-based overload. An empty
        /// or null description initialises once with one deck to obtain the system default, after
        /// which the overload initialises again with TotalDecks.
        /// </summary>
        public static void InitAudioDjSoundSystem(
          AudioDjStudioApiObj AudioDjComponent,
          string DeviceOutputDescription,
          out Device AudioDevice,
          out Device.Channel AudioDeviceChannel,
          out int Volume,
          short TotalDecks,
          string description = ""
          )
        {
            Device theDevice = null;
            Device.Channel theChannel = null;
            int theVolume = 100;

            GetOutDeviceAndChannel(AudioDjComponent, DeviceOutputDescription, out theDevice, out theChannel, out theVolume);

            AudioDevice = theDevice;
            AudioDeviceChannel = theChannel;
            Volume = theVolume;

            // theDevice is never null here because GetOutDeviceAndChannel either finds a match or
            // falls back to the first entry.
            InitAudioDjSoundSystem(AudioDjComponent, theDevice, theChannel, TotalDecks, theVolume, description);
        }

        /// <summary>
        /// Creats AudioDJ output device to route the player to the output device
        /// </summary>
        /// <param name="AudioDjComponent"></param>
        /// <param name="AudioDevice"></param>
        /// <param name="AudioDeviceChannel"></param>
        /// <param name="TotalDecks"></param>
        /// <param name="Volume"></param>
        public static void InitAudioDjSoundSystem
            (
            AudioDjStudioApiObj AudioDjComponent,
            Device AudioDevice,
            Device.Channel AudioDeviceChannel,
            short TotalDecks = (short)1,
            int Volume = 100,
            string description = ""
            )
        {
            

            // A null device means the Windows default output, which requires _devices to be
            // filled.
            if (AudioDevice == null)
                AudioDevice = GetWindowsDefaultOutputDevice(AudioDjComponent);


            // The inventory stores descriptions, while the component needs its own numeric index;
            // if no description matches, index 0 is used.
            short newDev = 0;
            for (short i = 0; i < AudioDjComponent.GetOutputDevicesCount(); i++)
            {
                string s = AudioDjComponent.GetOutputDeviceDesc(i);
                if (AudioDevice.DeviceDescription == s)
                {
                    newDev = i;
                    break;
                }
            }

            //inicjalizacja urzadzenia
            short result = AudioDjComponent.InitSoundSystem(TotalDecks, newDev, newDev, newDev, newDev);

            // For the return code -14 the initialisation is repeated through ResetControl with
            // identical arguments; the logged result is then the reset's return value.
            if (result == -14)
            {
                result = AudioDjComponent.ResetControl(TotalDecks, newDev, newDev, newDev, newDev);
            }

            //ustawianei karty na wszystkich deckach
            for (int i = 0; i < (int)TotalDecks; i++)
            {
                SetStreamOutputDevice(AudioDjComponent, i, AudioDevice, AudioDeviceChannel, Volume);
            }

            int downloadBuffer = ServerConfiguration.Default.InternetStreamSection.DownloadBuffer; // property; [ms]
            // The download latency is clamped to at least 200 ms, so a configured 50 becomes 200,
            // while 500 passes through unchanged.
            if (downloadBuffer < 200) downloadBuffer = 200;
            AudioDjComponent.InternetSettingsSet(enumInternetSetting.inDownloadLatency, downloadBuffer);

            int connectTimeout = ServerConfiguration.Default.InternetStreamSection.ConnectTimeout; // property
            // The connect timeout is passed on without any clamping.
            AudioDjComponent.InternetSettingsSet(enumInternetSetting.inConnectTimeout, connectTimeout);

            //zalogowanie
            log.InfoFormat("AudioDJ Init. {0}. Device: {1}, Nr. {2}. ({3}). Result total decks: {4}",
                                    description, AudioDevice, newDev, AudioDevice.Type, result);
        }


        /// <summary>
        /// Changes audio device.
        /// </summary>
        /// <param name="deviceOutputDescription">The device description</param>
        /// <param name="Decknr">The decknr.</param>
        public static void ChangeAudioDeviceForOutput(
              AudioDjStudioApiObj AudioDjComponent,
              string DeviceOutputDescription,
              int Decknr
            )
        {
            if (_devices == null) { throw new ApplicationException("Multimedia not init."); }

            Device theDevice = null;
            Device.Channel theChannel = null;
            int theVolume = 100;

            GetOutDeviceAndChannel(AudioDjComponent, DeviceOutputDescription, out theDevice, out theChannel, out theVolume);

            SetStreamOutputDevice(AudioDjComponent, Decknr, theDevice, theChannel, theVolume);

            log.InfoFormat("MMSoftSupport - ChangeAudioDevice for output. Device {0}, channel: {1}, volume: {2}",
                theDevice,
                theChannel,
                theVolume
                );
        }

        /// <summary>
        /// Changes audio device.
        /// </summary>
        /// <param name="deviceOutputDescription">The device description</param>
        /// <param name="Decknr">The decknr.</param>
        public static void ChangeAudioDeviceForOutput(
              AudioDjStudioApiObj AudioDjComponent,
              Device DeviceOutput,
              Device.Channel DeviceOutputChannel,
              int volume,
              int Decknr
            )
        {
            if (_devices == null) { throw new ApplicationException("Multimedia not init."); }

            SetStreamOutputDevice(AudioDjComponent, Decknr, DeviceOutput, DeviceOutputChannel, volume);

            log.InfoFormat("MMSoftSupport - ChangeAudioDevice for output. Device {0}, channel: {1}, volume: {2}",
                DeviceOutput,
                DeviceOutputChannel,
                volume
                );
        }

        /// <summary>
        /// Input-side lookup, with no volume part. A blank description is replaced by the Windows
        /// default capture device's description.
        /// </summary>
        public static void GetInDeviceAndChannel(
              AudioDjStudioApiObj AudioDjComponent,
              string DeviceInputDescription,
              string DeviceInputChannelDescription,
              out Device AudioDevice,
              out Device.Channel AudioDeviceChannel
            )
        {
            if (_devices == null) { throw new ApplicationException("Multimedia not init."); }

            AudioDevice = null;
            AudioDeviceChannel = null;

            // Unlike the output path, no InitSoundSystem call is made before asking for the
            // default capture device.
            if (String.IsNullOrWhiteSpace(DeviceInputDescription))
            {
                log.InfoFormat("Init audio DJ system with InitSoundSystem for getting default device for input."); 

                DeviceInputDescription = GetWindowsDefaultInputDevice(AudioDjComponent).DeviceDescription;
            }

            // Prefers an Input or Both entry with the exact description, otherwise the first Input
            // or Both entry; the second First() throws InvalidOperationException when the
            // inventory has no such entry.
            AudioDevice = _devices.FirstOrDefault( 
                             a => (a.StreamDirection == StreamDirectionAudioDriverEnum.Both
                                   || a.StreamDirection == StreamDirectionAudioDriverEnum.Input) 
                                   && a.DeviceDescription == DeviceInputDescription)
                             ?? _devices.First(a => a.StreamDirection == StreamDirectionAudioDriverEnum.Both
                                   || a.StreamDirection == StreamDirectionAudioDriverEnum.Input);

            // A given channel description must equal the pair's user description, such as "In 1 +
            // In 2" or "Main".
            if (!String.IsNullOrWhiteSpace(DeviceInputChannelDescription))
                AudioDeviceChannel = AudioDevice.ChannelsInput.FirstOrDefault(sd => sd.ChannelUserDescription == DeviceInputChannelDescription);

            // Without a match, the first input channel is used; this requires ChannelsInput to be
            // set and non-empty, and output-only DirectSound/WASAPI entries never carry input
            // channels.
            if (AudioDeviceChannel == null)
                AudioDeviceChannel = AudioDevice.ChannelsInput.First();


            if (AudioDevice == null)
                throw new ApplicationException("No audio input device available.");

        }

        /// <summary>
        /// Lazily creates and initialises one shared editor instance on first read; later reads
        /// return the same object until Dispose clears it.
        /// </summary>
        public static AudioSoundEditorApi.AudioSoundEditorApi GetStaticAudioSoundEditorApi
        {
            get
            {
                if (_staticAudioSoundEditorApi == null)
                {
                    //static version for converter and altered mode
                    _staticAudioSoundEditorApi = new AudioSoundEditorApi.AudioSoundEditorApi();
                    _staticAudioSoundEditorApi.InitEditor();
                }
                return _staticAudioSoundEditorApi;
            }
        }

        /// <summary>
        /// Shared parser for output settings. For example, "Speakers|Main|80" yields the Output or
        /// Both entry described "Speakers", its channel "Main" and volume 80, while "Speakers"
        /// alone yields its first output channel at volume 100.
        /// </summary>
        private static void GetOutDeviceAndChannel(
            AudioDjStudioApiObj AudioDjComponent,
            string DeviceOutputDescription,
            out Device AudioDevice,
            out Device.Channel AudioDeviceChannel,
            out int Volume)
        {

            if (_devices == null) { throw new ApplicationException("Multimedia not init."); }

            
            AudioDevice = null;
            AudioDeviceChannel = null;

            // Null is treated exactly like an empty setting, which selects the Windows default
            // device.
            if (DeviceOutputDescription == null)
                DeviceOutputDescription = String.Empty;

            // The setting has the form "device|channel|volume", where the channel is a pair's user
            // description and the volume a percentage. Without a '|' the whole string is the
            // device and the volume stays 100. With exactly one '|' the volume also stays
            // 100.
            string deviceDescription = DeviceOutputDescription.Split('|')[0];

            // Volume is 100 unless a third part exists; that part is parsed with int.TryParse
            // straight into Volume.
            Volume = 100;
            if (DeviceOutputDescription.Split('|').Length > 2)
                int.TryParse(DeviceOutputDescription.Split('|')[2], out Volume);


            // Only an entirely empty setting takes this path; a setting such as "|Main" keeps an
            // empty device name and falls back to the first inventory entry instead.
            if (DeviceOutputDescription == "")
            {
                log.InfoFormat("Init audio DJ system with InitSoundSystem for getting default device."); 

                //musi być wykonane samo w sobie by uzyskać domyślne
                AudioDjComponent.InitSoundSystem(1, 0, 0, 0, 0);

                // Called after the InitSoundSystem above, because the Core Audio default lookup
                // runs on this component.
                deviceDescription = GetWindowsDefaultOutputDevice(AudioDjComponent).DeviceDescription;
            }

            //Usuwam typ Ds
            deviceDescription = deviceDescription.Replace("[ASIO]", "").Replace("[DS]", "").Trim();

            // The fallback is the first inventory entry of any direction, so playback still gets a
            // device when the saved name is gone.
            AudioDevice = _devices.FirstOrDefault(                           
                            a => (a.StreamDirection == StreamDirectionAudioDriverEnum.Both
                              || a.StreamDirection == StreamDirectionAudioDriverEnum.Output) 
                              && a.DeviceDescription == deviceDescription)
                            ?? _devices.First();

            string channelDescription = null;

            // The channel part is the text between the first and second '|', matched against the
            // pair's user description such as "Out 1 + Out 2".
            if (DeviceOutputDescription.Contains('|'))
            {
                channelDescription = DeviceOutputDescription.Split('|')[1];
                AudioDeviceChannel = AudioDevice.ChannelsOutput.FirstOrDefault(sd => sd.ChannelUserDescription == channelDescription);

            }

            // With no channel part or no match, the first output channel is taken; this needs
            // ChannelsOutput to be set and non-empty on the chosen entry.
            if (AudioDeviceChannel == null)
                AudioDeviceChannel = AudioDevice.ChannelsOutput.First();

            if (AudioDevice == null) throw new ApplicationException("No audio output device available.");
        }


        /// <summary>
        /// Sets the stream output device.
        /// </summary>
        /// <param name="decknr">The decknr.</param>
        /// <param name="deviceOutputDescription">The device description</param>
        private static void SetStreamOutputDevice(AudioDjStudioApiObj AudioDjComponent, int Decknr,
                                                  Device DeviceOutput, Device.Channel DeviceOutputChannel, int StartVolume)
        {
            // The component's device index is found by description as in InitAudioDjSoundSystem,
            // defaulting to 0 when nothing matches.
            short newDev = 0;

            for (short i = 0; i < AudioDjComponent.GetOutputDevicesCount(); i++)
            {
                string s = AudioDjComponent.GetOutputDeviceDesc(i);
                if (DeviceOutput.DeviceDescription == s)
                {
                    newDev = i;
                    break;
                }
            }

            //dla ASIO device, ustawianie channel description
            if (DeviceOutput.Type == global::Alnofen.DataModel.TypeAudioDriverEnum.ASIO)
            {
                // The device is started only once; a start failure is just logged and the routing
                // still continues.
                if (AudioDjComponent.ASIO.DeviceIsStarted((int)newDev) == false)
                {
                    enumErrorCodes startResult;
                    // The app setting "ASIO.DeviceStart" holds the integer value of an
                    // enumAsioChannelModes member; without it, channel-pair mode is used, matching
                    // the pairs built by InventoryDevicesForASIO.
                    if (ConfigurationManager.AppSettings["ASIO.DeviceStart"] != null)
                        startResult = AudioDjComponent.ASIO.DeviceStart((int)newDev, 
                    0/*latency not need value for default*/, 
                    (AudioDjStudioApi.enumAsioChannelModes)Convert.ToInt32(ConfigurationManager.AppSettings["ASIO.DeviceStart"]), 
                    0);
                    else
                        startResult = AudioDjComponent.ASIO.DeviceStart((int)newDev, 0,
                            AudioDjStudioApi.enumAsioChannelModes.acmChannelPair, 0);

                    log.DebugFormat("ASIO DeviceStart for {0}. Error {1}", DeviceOutput, startResult);
                }

                //musza byc ustawione mody i channele bo moze sie zmienic na kazdym deckue
                short outputDevChannel = 0;
                // The pair is addressed by its first channel's index, found by comparing
                // ChannelDescriptionFirstChannelOfPair with each channel description; with no
                // match, index 0 is used.
                for (short channelInd = 0; channelInd < AudioDjComponent.ASIO.DeviceGetChannelsCount((int)newDev, false); channelInd++)
                {
                    string s = AudioDjComponent.ASIO.DeviceGetChannelDesc((int)newDev, channelInd, false);

                    if (DeviceOutputChannel.ChannelDescriptionFirstChannelOfPair == s)
                    {
                        outputDevChannel = channelInd;
                        break;
                    }
                }

                // The output channel is only set on a deck whose status is not psNone; a failure
                // here returns before the stream device and volume are set.
                if (AudioDjComponent.GetPlayerStatus((short)Decknr) != enumPlayerStatus.psNone)
                {
                    var result = AudioDjComponent.ASIO.PlayerOutputChannelSet((short)Decknr, outputDevChannel);

                    if (result != enumErrorCodes.erSuccess)
                    {
                        log.ErrorFormat("AudioDJ Device Change of channel failed.  Device channel: {0}, Error: {1}", DeviceOutputChannel, result);
                        return;
                    }
                }
            }
            if (DeviceOutput.Type == global::Alnofen.DataModel.TypeAudioDriverEnum.WASAPI)
            {
                // Started in shared mode only when not already running, so later decks reuse the
                // first start's buffer settings.
                if (AudioDjComponent.WASAPI.DeviceIsStarted((int)
                    newDev, AudioDjStudioApi.enumWasapiDeviceTypes.wdtPlayback) == false)
                {
                    //uruchumienie urzadzenia WASAPI DLA urzadzenia wyjścia
                    int buffer;
                    // A buffer from "Audio.WASAPI.Buffer" wins; otherwise the device's reported
                    // latency fills the buffer value.
                    if (int.TryParse(ConfigurationManager.AppSettings["Audio.WASAPI.Buffer"], out buffer) == false)
                    {
                        AudioDjComponent.WASAPI.DeviceLatencyGet((int)newDev, enumWasapiDeviceTypes.wdtPlayback, ref buffer);
                    }

                    int bufferUpdateTime;
                    if (int.TryParse(ConfigurationManager.AppSettings["Audio.WASAPI.BufferUpdateTime"], out bufferUpdateTime) == false)
                    {
                        bufferUpdateTime = 10; //The update period is 10 ms by default.
                    }

                    // The start result is only logged; the stream device is set below either way.
                    var result = AudioDjComponent.WASAPI.DeviceStartShared((int)newDev, enumWasapiDeviceTypes.wdtPlayback, enumWasapiChannelModes.wcmDefault, buffer, bufferUpdateTime);

                    log.DebugFormat("WASAPI DeviceStart for {0}. Buffer:{2}, BufferUpdateTime:{3}, Error {1}", 
                        DeviceOutput, result, buffer, bufferUpdateTime);
                }
            }


            //dla wszystkich urzadzen 
            //ustawianei urzadzenia
            enumErrorCodes result2 = AudioDjComponent.StreamOutputDeviceSet((short)Decknr, newDev);

            // A failed device change returns early, so the volume is left unchanged.
            if (result2 != enumErrorCodes.erSuccess)
            {
                log.ErrorFormat("AudioDJ Device Change failed.  Device: {0}, Error: {1}", DeviceOutput, result2);
                return;
            }

            // Volume is a percentage, as parsed from the third part of the output setting.
            var result3 = AudioDjComponent.StreamVolumeLevelSet((short)Decknr, StartVolume, enumVolumeScales.vsPercent);
            if (result3 != enumErrorCodes.erSuccess)
            {
                log.Error($"AudioDJ Device Change. StreamVolumeLevelSet. Error={result3} ");
            }
            
            //zalogowanie
            log.InfoFormat("AudioDJ Device Changed.  Device: {0}, Channel: {1}", 
                DeviceOutput, (DeviceOutputChannel != null) ? DeviceOutputChannel.ToString() : "(null)");
        }


        /// <summary>
        /// Linearly maps a peak of 0..32767 onto -90..0 and truncates toward zero: 0 gives -90,
        /// 32767 gives 0, and 16384 gives -44.9986, stored as -44.
        /// </summary>
        public static void GetDbValuesForVuMeter(int nPeakLeft, int nPeakRight, out int Left, out int Right)
        {
            Left = (int)((double)-90 + ((double)nPeakLeft / 32767) * 90);
            Right = (int)((double)-90 + ((double)nPeakRight / 32767) * 90);
        }

        /// <summary>
        /// Releases only the shared editor; the device inventory and DriverType stay as they are,
        /// so PrepareMultimediaSystem will not run again.
        /// </summary>
        public static void Dispose()
        {
            if (_staticAudioSoundEditorApi != null)
            {
                _staticAudioSoundEditorApi.Dispose();
                _staticAudioSoundEditorApi = null;
            }
        }

        #region class Device
        /// <summary>
        /// One inventory entry. Description and driver type are fixed at construction, while
        /// direction and channel arrays are filled in afterwards by the enumeration routines.
        /// </summary>
        public class Device
        {
            public Device(global::Alnofen.DataModel.TypeAudioDriverEnum typeDriver, string deviceDescription)
            {
                Type = typeDriver;
                DeviceDescription = deviceDescription;
            }

            /// <summary>
            /// Used as the lookup key against the component's device descriptions, so it must equal
            /// the driver's text exactly.
            /// </summary>
            public string DeviceDescription { get; }

            public global::Alnofen.DataModel.TypeAudioDriverEnum Type { get; }

            public StreamDirectionAudioDriverEnum StreamDirection { get; set; }

            public Channel[] ChannelsOutput { get; set; }

            public Channel[] ChannelsInput { get; set; }

            /// <summary>
            /// Prefixes are removed again in GetOutDeviceAndChannel, which lets a saved ToString
            /// value select the same device; WASAPI and other types print the bare description.
            /// </summary>
            public override string ToString()
            {
                switch (Type)
                {
                    case global::Alnofen.DataModel.TypeAudioDriverEnum.DS:
                        return "[DS] " + DeviceDescription;
                        
                    case global::Alnofen.DataModel.TypeAudioDriverEnum.ASIO:
                        return "[ASIO] " + DeviceDescription;

                    default:
                        return DeviceDescription;
                }               
            }

            /// <summary>
            /// A selectable output or input route: a stereo channel pair on ASIO, or the single
            /// "Main" route on other drivers.
            /// </summary>
            public class Channel
            {
                /// <summary>
                /// Both descriptions are "Main", so a saved channel part "Main" matches entries
                /// from every DirectSound or WASAPI enumeration.
                /// </summary>
                public static Channel DefaultMain()
                {
                     return new Channel() { ChannelUserDescription = "Main", ChannelDescriptionFirstChannelOfPair = "Main" };
                }

                /// <summary>
                /// Description of the pair's first channel, searched for by SetStreamOutputDevice
                /// to obtain the ASIO channel index.
                /// </summary>
                public string ChannelDescriptionFirstChannelOfPair { get; set; }
                /// <summary>
                /// Text shown to users and matched against the channel part of a saved setting; for
                /// ASIO it is the two descriptions joined by " + ".
                /// </summary>
                public string ChannelUserDescription { get; set; }

                /// <summary>
                /// True also for any channel whose user description happens to be "Main", not only
                /// those made by DefaultMain.
                /// </summary>
                public bool IsMain => ChannelUserDescription == "Main";

                /// <summary>
                /// Returns the user description, so logs and lists show "Main" or the joined pair
                /// name.
                /// </summary>
                public override string ToString()
                {
                    return ChannelUserDescription;
                }
            }
        }
        #endregion
    }
}
