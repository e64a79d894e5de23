// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System.Security.Cryptography;
using System.Text;

namespace AK.Utility
{
    public static class CryptographyHelper
    {
        /// <summary>
        /// The MD5 hash of the text's UTF-8 bytes as 32 hex digits, which new Guid(string) reads.
        /// </summary>
        public static string GetMD5HashFromString(string text)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                var sb = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
