/*
 * Gives the DLL partial class a list of integers, empty when the object is built.
 */
namespace Alromex.Framework.Common.Global.Library.Util
{
}

namespace Alromex.Framework.Common.Global.Library
{
    using System.Collections.Generic;

    internal partial class DLL
    {
        private readonly List<int> shutDownList = new List<int>();
    }
}
