using System.Security.Cryptography;
using System.Text;
using System;

namespace Replay.Common.Implementation.Utilities
{
    /// <summary>
    /// Common helper class
    /// </summary>
    public static class UuidGenerator
    {
        #region Properties

        /// <summary>
        /// Generates GUID from string of hash
        /// </summary>
        /// <param name="sHash">Hash string to generate from</param>
        /// <returns>Guid</returns>
        public static Guid GenerateGuid(string sHash = "")
        {
            Guid ret = Guid.Empty;

            if (!string.IsNullOrEmpty(sHash))
            {
                using (MD5 md5 = MD5.Create())
                {
                    byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(sHash));
                    ret = new Guid(hash);
                }
            }
            else
            {
                ret = Guid.NewGuid();
            }

            return ret;
        }
        #endregion Properties
    }//class UuidGenerator
}//namespace
