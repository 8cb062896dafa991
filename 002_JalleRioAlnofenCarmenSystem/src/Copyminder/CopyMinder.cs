/*
 * Declares P/Invoke entry points into the native cm.dll license library and maps a few of its
 * return codes to messages. Each call returns an int status code, which callers in LicenseControl
 * treat as an error when it is not zero. Other values come back through ref ints or caller-sized
 * StringBuilder buffers. The nested classes hold option and flag constants to pass to these calls.
 */
using System.Runtime.InteropServices;

namespace JalleRio.Alnofen.CarmenSystem.Copyminder
{
    /// <summary>
    /// Summary description for CopyMinder.
    /// </summary>
    internal sealed class CopyMinder
    {
        /// <summary>
        /// Resolved by the normal Windows DLL search at the first call; if loading fails, that call
        /// throws DllNotFoundException.
        /// </summary>
        private const string DLLName = "cm.dll";

        // CheckProtection Options constants
        public class CheckProtectionOptions
        {
            /// <summary>
            /// The values 1, 2, 4 and 8 are distinct bits, so options can be combined with bitwise
            /// OR, and 0 requests none of them.
            /// </summary>
            public const short CopyMinderDefault = 0;
            public const short ForceWebAccess = 1; // force web access
            public const short NoExecCheck = 2; // do not check executions left (eg. at shutdown)
            public const short NoExpiryCheck = 4; // do not check expiry date
            public const short NoNewNetUser = 8; // do not start (or end) another network user
        }

        // SDARead flags
        public class SDAReadFlags
        {
            /// <summary>
            /// Passed in the flags argument of CM_SDA_Read.
            /// </summary>
            public const int GetSDASize =  1;        //get the size of the buffer that has been read
        }

        /// <summary>
        /// ExactSpelling stops the runtime from probing for A or W suffixed names, and SetLastError
        /// lets Marshal.GetLastWin32Error read the native error afterwards.
        /// </summary>
        [DllImport(DLLName, EntryPoint = "CM_CheckProtection", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_CheckProtection(int options);

        /// <summary>
        /// NumAlgVars gives the element count of algVars. The array is passed as a pointer, and the
        /// native side writes its answer into algResult.
        /// </summary>
        [DllImport(DLLName, EntryPoint = "CM_CheckProtectionWithAlgorithm", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_CheckProtectionWithAlgorithm(int options, int NumAlgVars, int[] algVars, 
                                                                 ref int algResult);
        /// <summary>
        /// For the StringBuilder parameters, the caller must set a capacity large enough for the
        /// text, because the native side writes into that buffer as ANSI characters.
        /// </summary>
        [DllImport(DLLName, EntryPoint = "CM_GetDid", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_GetDid(System.Text.StringBuilder did);
        
        [DllImport(DLLName, EntryPoint = "CM_GetExpiryDate", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_GetExpiryDate(ref int expiryDate);

        [DllImport(DLLName, EntryPoint = "CM_GetExtendedError", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_GetExtendedError(System.Text.StringBuilder extendedError);

        [DllImport(DLLName, EntryPoint = "CM_GetFeatures", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_GetFeatures(ref int features);

        [DllImport(DLLName, EntryPoint = "CM_GetLastSuccess", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_GetLastSuccess(ref int lastSuccess);
        
        [DllImport(DLLName, EntryPoint = "CM_GetLocalExecsLeft", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_GetLocalExecsLeft(ref int localExecsLeft);

        [DllImport(DLLName, EntryPoint = "CM_GetMaxNetUsers", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_GetMaxNetUsers(ref int maxNetUsers);

        [DllImport(DLLName, EntryPoint = "CM_GetNextWebAccess", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_GetNextWebAccess(ref int nextWebAccess);

        [DllImport(DLLName, EntryPoint = "CM_GetProductCode", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_GetProductCode(System.Text.StringBuilder prodcode);

        [DllImport(DLLName, EntryPoint = "CM_GetProductKeyA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_GetProductKeyA(System.Text.StringBuilder prodkey);
        
        [DllImport(DLLName, EntryPoint = "CM_GetWebExecsLeft", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_GetWebExecsLeft(ref int webExecsLeft);

        [DllImport(DLLName, EntryPoint = "CM_IsItTrial", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_IsItTrial(ref int isTrial);

        [DllImport(DLLName, EntryPoint = "CM_EndNetworkUser", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_EndNetworkUser();

        [DllImport(DLLName, EntryPoint = "CM_GetNetworkUserID", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_GetNetworkUserID(ref int netUserID);

        [DllImport(DLLName, EntryPoint = "CM_EndNetworkUserID", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_EndNetworkUserID(int netUserID);

        /// <summary>
        /// The byte array is passed as a pointer to its first element, and the count actually read
        /// comes back through numBytesRead.
        /// </summary>
        [DllImport(DLLName, EntryPoint = "CM_SDA_Read", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_SDA_Read([MarshalAs(UnmanagedType.LPArray)] byte[] buffer, int offset, 
                                             int numBytesToRead, 
                                             ref int numBytesRead, 
                                             int flags);

        [DllImport(DLLName, EntryPoint = "CM_SDA_Write", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CM_SDA_Write([MarshalAs(UnmanagedType.LPArray)] byte[] buffer, int offset, 
                                              int numBytesToWrite,
                                              ref int numBytesWritten, int flags);



        /// <summary>
        /// Only codes 81, 88 and 546 have their own text; any other code, zero included, gives the
        /// generic message.
        /// </summary>
        public static string ErrorText(int ret_code)
        {
            switch (ret_code)
            {
                case 81:
                    return "The file cm.dll.cm is not present";
                case 88:
                    return "This program has not been protected by CopyMinder.";
                case 546:
                    return "You pressed \"Cancel\" when asked for Product Key.";
                default:
                    return "CopyMinder Protection Error";
            }
        }
    }
}
