/*
 * Holds a DisCode with an int Complete and a non-nullable SDate.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class DiseaLibSub
    {
        public string DisCode { get; set; }

        public int Complete { get; set; }

        public DateTime SDate { get; set; }
    }
}
