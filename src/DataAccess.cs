/*
 * Provides two services shared by the module's other code: symmetric encryption of text to Base64
 * and back, and an append-only log file under App_Data. EncodeData and DecodeData both go through
 * Transform. Decoding therefore only works with the same pass phrase, salt, hash name, iteration
 * count, IV and key size that encoding used. The two logging methods each build their own prefix
 * and share one writer that stamps the time, portal and user.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Hosting;
using DotNetNuke.Entities.Portals;

namespace EvriRen.Modules.LanraVexNews
{
    public static class DataAccess
    {
        /// <summary>
        /// Encrypts text with AES (Rijndael, CBC): the key has keySize bits, derived from the pass
        /// phrase, salt, hash algorithm and iterations; initVector is the IV. Base64 text out.
        /// </summary>
        public static string EncodeData(string text, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            return Convert.ToBase64String(Transform(true, Encoding.UTF8.GetBytes(text), passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize));
        }

        /// <summary>Gives back the text that EncodeData took with the same values.</summary>
        public static string DecodeData(string text, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            return Encoding.UTF8.GetString(Transform(false, Convert.FromBase64String(text), passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize));
        }

        private static byte[] Transform(bool encrypt, byte[] data, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            // keySize is in bits, so 128 asks the derivation for 16 bytes of key.
            byte[] key = new PasswordDeriveBytes(passPhrase, Encoding.ASCII.GetBytes(saltValue), hashAlgorithm, passwordIterations).GetBytes(keySize / 8);
            // The IV bytes come straight from the ASCII string, so initVector must be exactly one
            // 16-byte block or the cipher rejects it.
            byte[] iv = Encoding.ASCII.GetBytes(initVector);
            using (RijndaelManaged cipher = new RijndaelManaged { Mode = CipherMode.CBC })
            using (ICryptoTransform transform = encrypt ? cipher.CreateEncryptor(key, iv) : cipher.CreateDecryptor(key, iv))
            {
                // Padding is the cipher's default PKCS7, so decrypting with another key usually
                // throws a padding error here rather than returning wrong text.
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }

        public static void LogException(Exception exc, string where, int userId, PortalSettings portalSettings)
        {
            Log(where + ": " + exc, userId, portalSettings);
        }

        public static void LogMessage(string message, string title, int userId, int moduleId, PortalSettings portalSettings)
        {
            Log(title + " (module " + moduleId + "): " + message, userId, portalSettings);
        }

        /// <summary>Appends a dated line to App_Data/LanraVexNews.log.</summary>
        private static void Log(string text, int userId, PortalSettings portalSettings)
        {
            File.AppendAllText(HostingEnvironment.MapPath("~/App_Data/LanraVexNews.log"),
                DateTime.Now.ToString("s") + " portal " + portalSettings.PortalId + ", user " + userId + ": " + text + Environment.NewLine);
        }
    }
}
