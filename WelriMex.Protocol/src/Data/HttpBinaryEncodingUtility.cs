/*
 * Converts between standard Base64 and its URL-safe form, and between byte arrays and URL-safe
 * strings, using Convert for the actual Base64 work.
 */
using System;

namespace WelriMex.Data
{
    public class HttpBinaryEncodingUtility
    {
        /// <summary>
        /// Maps '+' to '-' and '/' to '_', then drops line breaks and trailing '='; for example
        /// "+/8=" becomes "-_8".
        /// </summary>
        public static string Base64ToUrlEncoding(string originalBase64String)
        {
            string base64UrlString = originalBase64String;
            base64UrlString = base64UrlString.Replace('+', '-');
            base64UrlString = base64UrlString.Replace('/', '_');
            base64UrlString = base64UrlString.Replace("\r", "");
            base64UrlString = base64UrlString.Replace("\n", "");
            base64UrlString = base64UrlString.TrimEnd('=');

            return base64UrlString;
        }

        /// <summary>
        /// Reverses the character swap and pads with '=' up to a multiple of four; for example
        /// "-_8" has length 3, so one '=' is added to give "+/8=". Line breaks removed on the way
        /// out are not restored.
        /// </summary>
        public static string Base64FromUrlEncoding(string base64UrlString)
        {
            string originalBase64String = base64UrlString;
            originalBase64String = originalBase64String.Replace('-', '+');
            originalBase64String = originalBase64String.Replace('_', '/');

            // padding
            int mod4 = originalBase64String.Length % 4;
            if (mod4 != 0)
            {
                originalBase64String = originalBase64String.PadRight(originalBase64String.Length + (4 - originalBase64String.Length % 4), '=');
            }

            return originalBase64String;
        }

        public static string ToBase64UrlString(byte[] originalData)
        {
            // A null input gives null instead of throwing.
            if (originalData == null) return null;
            return Base64ToUrlEncoding(Convert.ToBase64String(originalData));
        }

        /// <summary>
        /// Null gives null, but malformed text still makes Convert.FromBase64String throw
        /// FormatException, and this method does not catch it.
        /// </summary>
        public static byte[] FromBase64UrlString(string base64UrlString)
        {
            if (base64UrlString == null) return null;
            return Convert.FromBase64String(Base64FromUrlEncoding(base64UrlString));
        }
    }
}
