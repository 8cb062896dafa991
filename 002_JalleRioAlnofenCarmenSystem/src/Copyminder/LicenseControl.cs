/*
 * Runs the startup license check against the native library and, for trial licenses, keeps
 * checking the end date in the background. CheckLicense first launches the installer when the ini
 * file shows an empty product key. It then calls the protection check with four random numbers and
 * stores the product key and trial state in CarmenKernel. Next it validates the expiry date and
 * maps result codes to messages, and last it compares the native checksum with its own. Any
 * exception becomes a false result with a message. For a trial that passes, a timer exits the
 * application once the stored end date has passed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.Copyminder
{
    public class LicenseControl
    {
        public static event LicenseMessageDelegate LicenseMessageEvent;

        /// <summary>
        /// Created only for a trial license with an end date; it runs TmrCheckLicenseCallBack every
        /// second.
        /// </summary>
        private System.Threading.Timer _tmrCheckLicense;

        public LicenseControl()
        {

        }

        public bool CheckLicenseOnStartup(out string ErrorMessage, bool pForce)
        {
            ErrorMessage = String.Empty;
            // Delegates to CheckLicense, which sets ErrorMessage itself on every path, so the
            // empty string assigned above is replaced.
            return CheckLicense(out ErrorMessage, pForce);
        }

        private bool CheckLicense(out string ErrorMessage, bool pForce)
        {
            ErrorMessage = String.Empty;

            try
            {
                // The file is read to its end, so the flag is set if any line is exactly this
                // text. A missing file throws here and ends in the catch block below.
                bool _trellofound = false;
                // An empty product key means the product still has to be installed
                using (StreamReader _sritrello = new StreamReader(Path.Combine(Application.StartupPath, "cm.dll.cm.ini")))
                {
                    while (!_sritrello.EndOfStream)
                    {
                        string _line = _sritrello.ReadLine();
                        if (_line == "ProductKey=")
                        {
                            _trellofound = true;
                        }
                    }
                }
                if (_trellofound == true)
                {
                    Process _licenseprocess = new Process();
                    _licenseprocess.StartInfo.FileName = "cminstall.exe";
                    _licenseprocess.StartInfo.WorkingDirectory = System.Windows.Forms.Application.StartupPath;
                    _licenseprocess.StartInfo.Arguments = "/k";
                    bool _licenseprocessavailable = _licenseprocess.Start();
                    // The installer runs with /k and is awaited before checking continues. If
                    // Start returns false, the thrown exception is caught below and turned into an
                    // error message.
                    if (_licenseprocessavailable) { _licenseprocess.WaitForExit(); } else { throw new ApplicationException("cminstall.exe not exists or working. Application cannot be started."); }
                }

                int[] algeVars = new int[4];
                int algeResult = 0, correctResult = 0;
                Random rand = new Random();

                // Random.Next excludes its upper bound, so each value lies from 1 to 49.
                algeVars[0] = rand.Next(1, 50);
                algeVars[1] = rand.Next(1, 50);
                algeVars[2] = rand.Next(1, 50);
                algeVars[3] = rand.Next(1, 50);
                // Example: values 2, 3, 4 and 5 give (2+3)*4+5 = 25, which the native call must
                // also return in algeResult for the final check to pass.
                correctResult = (algeVars[0] + algeVars[1]) * algeVars[2] + algeVars[3];
                int _copyminderResult = 0;

                if(pForce)
                {
                    _copyminderResult = CopyMinder.CM_CheckProtectionWithAlgorithm(CopyMinder.CheckProtectionOptions.ForceWebAccess,
                                                                                                4, algeVars, ref algeResult);
                }
                else
                {
                    _copyminderResult = CopyMinder.CM_CheckProtectionWithAlgorithm(CopyMinder.CheckProtectionOptions.CopyMinderDefault,
                                                                                                4, algeVars, ref algeResult);
                
                }
                // Send the license key back to the main screen
                System.Text.StringBuilder key = new System.Text.StringBuilder(30);
                // The key is read and stored whatever the check returned, before any of the result
                // codes are examined.
                CopyMinder.CM_GetProductKeyA(key);
                CarmenKernel.CopyMinderKey = key.ToString();

                if (_copyminderResult == 809) // Code 809 -2.0.29-Web Authorization to activate product required
                {
                    // 538 Checksum mismatch
                    // 737 License has been revoked, expired or expires in day
                    // 758 Trial has ended = Stand Alone Locked Trial has run out of executions
                    ErrorMessage = "E-mailadres niet geverifieerd.";
                    return false;
                }

                if (_copyminderResult == 810) // Code 810 -2.0.29-Site Authorization to activate product required
                {
                    ErrorMessage = "E-mailadres niet geverifieerd.";
                    return false;
                }

                if (_copyminderResult == 985) // Code 985= Copyminder Error 0121 = 29-Activation has Failed. 
                {
                    ErrorMessage = "E-mailadres niet geverifieerd.";
                    return false;
                }

                int isTrial = 0;
                // These three result codes return before the trial query, so CopyMinderTrial keeps
                // its earlier value on those paths.
                if (CopyMinder.CM_IsItTrial(ref isTrial) != 0)
                {
                    ErrorMessage = "License check error: #-101. Please contact software supplier.";
                    return false;
                }

                if (isTrial == 1)
                {
                    CarmenKernel.CopyMinderTrial = true;
                    // Obtain the Expiry Date... This is an effective end date = Expiry Date - 2 days
                    // Therefore the supplier can invoice the customer 48 hours before the license expires.
                    int _expiryDate = 0;
                    if (CopyMinder.CM_GetExpiryDate(ref _expiryDate) != 0)
                    {
                        ErrorMessage = "License check error: #-102. Please contact software supplier.";
                        return false;
                    }

                    // Not lifetime ?
                    if (_expiryDate != -1)
                    {
                        DateTime _expDate = new DateTime(1970, 1, 1, 0, 0, 0);
                        // The expiry value is a count of seconds from 1970-01-01; for example,
                        // 86400 gives 1970-01-02, and only the date part is kept.
                        _expDate = _expDate.AddSeconds(_expiryDate);
                        CarmenKernel.CopyMinderEndDate = _expDate.Date;

                        // Trail Period has ended?
                        if (CarmenKernel.CopyMinderEndDate < DateTime.Now.Date)
                        {
                            // This comparison is by date only, so the check still passes on the
                            // end date itself.
                            ErrorMessage = string.Format("Einde test periode bereikt.");
                            return false;
                        }

                        // Start timer to check license
                        TimeSpan _timerInterval = TimeSpan.FromSeconds(1);
                        // A due time of 0 makes the first callback run at once, and the period is
                        // 1000 ms.
                        _tmrCheckLicense = new System.Threading.Timer(new TimerCallback(TmrCheckLicenseCallBack), null,
                                            0, (int)_timerInterval.TotalMilliseconds);
                    }
                    else
                    {
                        // A trial with the value -1, which has no end date, is rejected.
                        ErrorMessage = string.Format("Testlicentie niet geldig.");
                        return false;
                    }
                }
                else
                {
                    CarmenKernel.CopyMinderTrial = false;
                }

                // These result codes are checked only after the trial handling, so a trial has
                // already started its timer when one of them returns false.
                if (_copyminderResult == 758)
                {
                    ErrorMessage = "Einde test periode is bereikt.";
                    return false;
                }


                if (_copyminderResult == 737 || _copyminderResult == 538)
                {
                    ErrorMessage = "Geblokkeerd.";
                    return false;
                }

                if (_copyminderResult != 0)
                {
                    ErrorMessage = "License check error: #" + _copyminderResult + ".";
                    return false;
                }

                // This comes last, so a nonzero result code is reported before any checksum
                // mismatch.
                if (correctResult != algeResult)
                {
                    ErrorMessage = "License check error: incorrect checksum.";
                    return false;
                }
            }
            catch (Exception exc)
            {
                // This catch covers the file read, the installer launch and the native calls,
                // including a failure to load the DLL.
                ErrorMessage = "De licentie kan niet worden gecontroleerd." + Environment.NewLine +
                               Environment.NewLine +
                               "Error: " + exc.Message;
                return false;
            }

            return true;
        }

        void TmrCheckLicenseCallBack(object State)
        {
            if (CarmenKernel.CopyMinderTrial)
            {
                // This compares against the current time, not just the date, so the exit happens
                // as soon as the clock passes midnight at the start of the stored end date. The
                // callback runs on a thread-pool thread.
                if (CarmenKernel.CopyMinderEndDate < DateTime.Now)
                {
                    _tmrCheckLicense.Dispose();
                    // Close Application
                    Application.Exit();
                }
            }
        }


    }
}
