/*
 * Converts between standard Base64 and its URL-safe form by swapping '+' and '/' for '-' and '_'
 * and by dropping or restoring '=' padding. The byte-array methods wrap Convert and return null
 * for null input.
 */
using System;

namespace WelriMex.Data
{
    public class HttpBinaryEncodingUtility
    {
        public HttpBinaryEncodingUtility()
        {
        }

        public static string Base64ToUrlEncoding(string originalBase64String)
        {
            string result = originalBase64String;
            result = result.Replace('+', '-');
            result = result.Replace('/', '_');
            result = result.Replace("\r", string.Empty);
            result = result.Replace("\n", string.Empty);
            // Line breaks and trailing '=' are stripped, so the output length need not be a
            // multiple of four.
            result = result.TrimEnd('=');
            return result;
        }

        public static string Base64FromUrlEncoding(string base64UrlString)
        {
            string result = base64UrlString;
            result = result.Replace('-', '+');
            result = result.Replace('_', '/');
            int remainder = result.Length % 4;
            if (remainder != 0)
            {
                // Pads back up to a multiple of four; for example, a 6-character string gets two
                // '=' and becomes 8.
                result = result.PadRight(result.Length + (4 - result.Length % 4), '=');
            }
            return result;
        }

        public static string ToBase64UrlString(byte[] originalData)
        {
            if (originalData == null)
            {
                return null;
            }
            return Base64ToUrlEncoding(Convert.ToBase64String(originalData));
        }

        public static byte[] FromBase64UrlString(string base64UrlString)
        {
            if (base64UrlString == null)
            {
                return null;
            }
            return Convert.FromBase64String(Base64FromUrlEncoding(base64UrlString));
        }
    }
}
