using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Alromex.Crypto;
using Newtonsoft.Json;

namespace Alromex.Framework.Business.Common.Util
{
    /// <summary>
    /// A device sends its AES key encrypted with the server's RSA public key (OAEP, base64); the
    /// personal fields of the lists it gets are then AES-256-CBC encrypted with that key, the IV
    /// being the key's first 16 characters. The key pair is kept in Resources/Key beside the
    /// program (rsa.xml) and made on first use.
    /// </summary>
    public static class EncryptionUtil
    {
        private static readonly Lazy<RSACryptoServiceProvider> Rsa = new Lazy<RSACryptoServiceProvider>(LoadKeyPair);

        public static string PublicKeyXml => Rsa.Value.ToXmlString(false);

        public static string DecryptWithPrivateKey(string encryptedAesKey)
        {
            var decrypted = Rsa.Value.Decrypt(Convert.FromBase64String(encryptedAesKey), true);
            return Encoding.UTF8.GetString(decrypted);
        }

        /// <summary>
        /// Encrypts in place the string members of data (and of the items and objects it holds)
        /// whose JSON name, Description or DisplayName is one of fieldNames; answers data.
        /// </summary>
        public static object EncryptObject(object data, string[] fieldNames, string key)
        {
            Encrypt(data, fieldNames, key, 0);
            return data;
        }

        private static void Encrypt(object data, string[] fieldNames, string key, int depth)
        {
            if (data == null || data is string || data.GetType().IsPrimitive || depth > 8) return;
            if (data is IEnumerable items)
            {
                foreach (var item in items)
                {
                    Encrypt(item, fieldNames, key, depth + 1);
                }
                return;
            }
            foreach (var property in data.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                         .Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                if (property.PropertyType == typeof(string))
                {
                    var value = (string) property.GetValue(data);
                    if (property.CanWrite && !string.IsNullOrEmpty(value) && NamesOf(property).Any(fieldNames.Contains))
                    {
                        property.SetValue(data, AlromexCrypto.CryptoEncryptAes256(key, key.Substring(0, 16), value));
                    }
                }
                else if (!property.PropertyType.IsValueType)
                {
                    Encrypt(property.GetValue(data), fieldNames, key, depth + 1);
                }
            }
        }

        private static string[] NamesOf(PropertyInfo property)
        {
            return new[]
            {
                property.Name,
                property.GetCustomAttribute<JsonPropertyAttribute>()?.PropertyName,
                property.GetCustomAttribute<DescriptionAttribute>()?.Description,
                property.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName
            };
        }

        private static RSACryptoServiceProvider LoadKeyPair()
        {
            var path = KeyFiles.PathOf("rsa.xml");
            var rsa = new RSACryptoServiceProvider(2048);
            if (File.Exists(path))
            {
                rsa.FromXmlString(File.ReadAllText(path));
            }
            else
            {
                File.WriteAllText(path, rsa.ToXmlString(true));
            }
            return rsa;
        }
    }
}
