using System.Drawing;
using System.Globalization;
using System.Resources;

namespace JalleRio.Alnofen.CarmenSystem.Properties
{
    /// <summary>
    /// The images of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get { return _resourceManager ?? (_resourceManager = new ResourceManager("JalleRio.Alnofen.CarmenSystem.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap Delete1
        {
            get { return (Bitmap)ResourceManager.GetObject("Delete1", Culture); }
        }

        internal static Bitmap EjectHot
        {
            get { return (Bitmap)ResourceManager.GetObject("EjectHot", Culture); }
        }

        internal static Bitmap EjectNormal
        {
            get { return (Bitmap)ResourceManager.GetObject("EjectNormal", Culture); }
        }

        internal static Bitmap FileMusic1
        {
            get { return (Bitmap)ResourceManager.GetObject("FileMusic1", Culture); }
        }

        internal static Bitmap FileMusic11
        {
            get { return (Bitmap)ResourceManager.GetObject("FileMusic11", Culture); }
        }

        internal static Bitmap FolderOpen
        {
            get { return (Bitmap)ResourceManager.GetObject("FolderOpen", Culture); }
        }

        internal static Bitmap Minus
        {
            get { return (Bitmap)ResourceManager.GetObject("Minus", Culture); }
        }

        internal static Bitmap Music1
        {
            get { return (Bitmap)ResourceManager.GetObject("Music1", Culture); }
        }

        internal static Bitmap Music12
        {
            get { return (Bitmap)ResourceManager.GetObject("Music12", Culture); }
        }

        internal static Bitmap OK
        {
            get { return (Bitmap)ResourceManager.GetObject("OK", Culture); }
        }

        internal static Bitmap Panorama1
        {
            get { return (Bitmap)ResourceManager.GetObject("Panorama1", Culture); }
        }

        internal static Bitmap Panorama11
        {
            get { return (Bitmap)ResourceManager.GetObject("Panorama11", Culture); }
        }

        internal static Bitmap PauseHot
        {
            get { return (Bitmap)ResourceManager.GetObject("PauseHot", Culture); }
        }

        internal static Bitmap PauseNormal
        {
            get { return (Bitmap)ResourceManager.GetObject("PauseNormal", Culture); }
        }

        internal static Bitmap Play1Hot
        {
            get { return (Bitmap)ResourceManager.GetObject("Play1Hot", Culture); }
        }

        internal static Bitmap Play1Normal
        {
            get { return (Bitmap)ResourceManager.GetObject("Play1Normal", Culture); }
        }

        internal static Bitmap PlayModeStandardHot
        {
            get { return (Bitmap)ResourceManager.GetObject("PlayModeStandardHot", Culture); }
        }

        internal static Bitmap PlayModeStandardNormal
        {
            get { return (Bitmap)ResourceManager.GetObject("PlayModeStandardNormal", Culture); }
        }

        internal static Bitmap PlayerModeMinimalMode1
        {
            get { return (Bitmap)ResourceManager.GetObject("PlayerModeMinimalMode1", Culture); }
        }

        internal static Bitmap Plus
        {
            get { return (Bitmap)ResourceManager.GetObject("Plus", Culture); }
        }

        internal static Bitmap Plus1
        {
            get { return (Bitmap)ResourceManager.GetObject("Plus1", Culture); }
        }

        internal static Bitmap Restart
        {
            get { return (Bitmap)ResourceManager.GetObject("Restart", Culture); }
        }

        internal static Bitmap SeekBackHot
        {
            get { return (Bitmap)ResourceManager.GetObject("SeekBackHot", Culture); }
        }

        internal static Bitmap SeekBackNormal
        {
            get { return (Bitmap)ResourceManager.GetObject("SeekBackNormal", Culture); }
        }

        internal static Bitmap SkanBackHot
        {
            get { return (Bitmap)ResourceManager.GetObject("SkanBackHot", Culture); }
        }

        internal static Bitmap SkanBackNormal
        {
            get { return (Bitmap)ResourceManager.GetObject("SkanBackNormal", Culture); }
        }

        internal static Bitmap SkanForwardHot
        {
            get { return (Bitmap)ResourceManager.GetObject("SkanForwardHot", Culture); }
        }

        internal static Bitmap SkanForwardNormal
        {
            get { return (Bitmap)ResourceManager.GetObject("SkanForwardNormal", Culture); }
        }

        internal static Bitmap Stop1Hot
        {
            get { return (Bitmap)ResourceManager.GetObject("Stop1Hot", Culture); }
        }

        internal static Bitmap Stop1Normal
        {
            get { return (Bitmap)ResourceManager.GetObject("Stop1Normal", Culture); }
        }

        internal static Bitmap mixeditor
        {
            get { return (Bitmap)ResourceManager.GetObject("mixeditor", Culture); }
        }
    }
}
