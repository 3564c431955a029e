/*
 * Stores one setting entirely as strings (UserID, Module, Type, Value), so callers must convert
 * any typed value to and from text.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class ModuleSetting
    {
        public int ID { get; set; }

        public string UserID { get; set; }

        public string Module { get; set; }

        public string Type { get; set; }

        public string Value { get; set; }

        public DateTime ModifiedDateTime { get; set; }
    }
}
