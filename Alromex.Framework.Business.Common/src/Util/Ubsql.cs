using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace Alromex.Framework.Business.Common.Util
{
    /// <summary>
    /// The clinic's database administrator credential, as the program is configured with it
    /// (appSettings UbsqlPassword). None configured lets nobody in.
    /// </summary>
    public static class Ubsql
    {
        public static bool CheckPassword(string ubsql)
        {
            var configured = ConfigurationManager.AppSettings["UbsqlPassword"];
            if (string.IsNullOrEmpty(configured) || string.IsNullOrEmpty(ubsql))
            {
                return false;
            }
            using (var sha = SHA256.Create())
            {
                var expected = sha.ComputeHash(Encoding.UTF8.GetBytes(configured));
                var given = sha.ComputeHash(Encoding.UTF8.GetBytes(ubsql));
                var difference = 0;
                for (var i = 0; i < expected.Length; i++)
                {
                    difference |= expected[i] ^ given[i];
                }
                return difference == 0;
            }
        }
    }
}
