// Stand-in for Z.ExtensionMethods, which isn't served here: the string extensions that the project calls.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Z.ExtensionMethods
{
    public static class StringExtensions
    {
        public static string Left(this string text, int length)
        {
            return text.Length <= length ? text : text.Substring(0, length);
        }

        public static string Right(this string text, int length)
        {
            return text.Length <= length ? text : text.Substring(text.Length - length);
        }

        public static string GetBetween(this string text, string before, string after)
        {
            var start = text.IndexOf(before, StringComparison.Ordinal);
            if (start < 0) return "";
            start += before.Length;
            var end = text.IndexOf(after, start, StringComparison.Ordinal);
            return end < 0 ? "" : text.Substring(start, end - start);
        }

        public static string[] Split(this string text, string separator, StringSplitOptions options)
        {
            return text.Split(new[] { separator }, options);
        }

        public static string EncryptRSA(this string text, string key)
        {
            using (var rsa = KeyPair(key))
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
        }

        public static string DecryptRSA(this string text, string key)
        {
            using (var rsa = KeyPair(key))
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), false));
        }

        // The key pair lives in the machine's key store, in a container named after key; an empty
        // key names one fixed container too, since Mono makes a new pair for an empty name.
        private static RSACryptoServiceProvider KeyPair(string key)
        {
            var csp = new CspParameters
            {
                KeyContainerName = string.IsNullOrEmpty(key) ? "Z.ExtensionMethods" : key,
                Flags = CspProviderFlags.UseMachineKeyStore
            };
            return new RSACryptoServiceProvider(csp);
        }
    }
}
