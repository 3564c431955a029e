using System;
using System.IO;

namespace Alromex.Framework.Business.Common.Util
{
    /// <summary>
    /// The program's keys live in Resources/Key beside it; each is made on first use.
    /// </summary>
    internal static class KeyFiles
    {
        public static string PathOf(string fileName)
        {
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Key");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }
    }
}
