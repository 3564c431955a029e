using System.Windows.Forms;
using Alromex.Framework.Business.Common.Model;

namespace Alromex.Server.EmbedIO.View
{
    /// <summary>
    /// Adds (no document) or modifies a sample document (to be completed by the desktop screens
    /// work).
    /// </summary>
    public partial class FormRegisterSampleDoc : Form
    {
        public FormRegisterSampleDoc(PenChartSampleDoc doc)
        {
        }
    }
}
