using System.Windows.Forms;

namespace Alromex.Server.EmbedIO.View
{
    /// <summary>
    /// The sample documents screen (to be completed by the desktop screens work).
    /// </summary>
    public partial class FormSampleDoc : Form
    {
        public void LoadSampleDocItems()
        {
        }
    }
}
