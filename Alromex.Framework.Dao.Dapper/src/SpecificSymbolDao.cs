/*
 * Loads the SpecificSymbol list from a JSON file beside the application rather than from the
 * database, and fails when the file is absent.
 */
using System.Collections.Generic;
using System.Data.SqlClient;


using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Dao.Model;
using System.IO;
using Newtonsoft.Json;
using System;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class SpecificSymbolDao : ISpecificSymbolDao
    {
        public IEnumerable<SpecificSymbol> GetSpecificSymbols(string file)
        {
            // Path.Combine resolves a relative name against the base directory and returns an
            // absolute one unchanged.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);

            if (!File.Exists(path))
            {
                throw new FileNotFoundException();
            }

            // Encoding.Default is the ANSI code page on .NET Framework and UTF-8 on .NET Core.
            var json = File.ReadAllText(path, System.Text.Encoding.Default);

            // The JSON must be an array; a literal null yields null.
            return JsonConvert.DeserializeObject<List<SpecificSymbol>>(json);
        }
    }
}
