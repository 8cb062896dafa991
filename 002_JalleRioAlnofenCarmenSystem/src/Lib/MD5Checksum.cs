using System;
using System.IO;
using System.Security.Cryptography;

namespace JalleRio.Lib.Classes.Checksum
{
    /// <summary>
    /// MD5 checksums of files.
    /// </summary>
    public static class MD5Checksum
    {
        /// <summary>
        /// The MD5 hash of the file as lower-case hex; false with an empty hash when the file cannot be read.
        /// </summary>
        public static bool GetMD5OfFile(string pFilename, out string pCrc)
        {
            try
            {
                using (var md5 = MD5.Create())
                using (var stream = File.OpenRead(pFilename))
                {
                    pCrc = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
                    return true;
                }
            }
            catch (Exception)
            {
                pCrc = string.Empty;
                return false;
            }
        }
    }
}
