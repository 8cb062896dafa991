/*
 * Reports design mode only when the current process is named exactly devenv.
 */
using System;
using System.Diagnostics;

namespace JalleRio.Alnofen.CarmenSystem.Support
{
    public class DevelopmentHelper
    {
        public static Boolean IsDesignMode
        {
            get { return Process.GetCurrentProcess().ProcessName == "devenv"; }
        }
    }
}
