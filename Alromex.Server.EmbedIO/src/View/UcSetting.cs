using System;
using System.Windows.Forms;
using Alromex.Framework.Common;
using Alromex.Server.EmbedIO.Properties;

namespace Alromex.Server.EmbedIO.View
{
    /// <summary>
    /// The settings screen (Menu.Setting): the server's host address and port, and the test mode.
    /// They are saved through the settings' provider and read by the next server start.
    /// </summary>
    public partial class UcSetting : UserControl
    {
        // Constructor
        public UcSetting()
        {
            InitializeComponent();

            lblTitle.Text = Constants.Menu.Setting;
            LoadSettings();
        }

        // Method
        public void LoadSettings()
        {
            txtHostAddress.Text = Settings.Default.hostAddress;
            numPortNumber.Value = Math.Max(numPortNumber.Minimum, Math.Min(numPortNumber.Maximum, Settings.Default.portNumber));
            chkTestMode.Checked = Settings.Default.TestMode;
        }

        /// <summary>
        /// An empty host means every address (Label.AllIpMark).
        /// </summary>
        public void SaveSettings()
        {
            var hostAddress = txtHostAddress.Text.Trim();
            Settings.Default.hostAddress = hostAddress.Length == 0 ? Constants.Label.AllIpMark : hostAddress;
            Settings.Default.portNumber = (int)numPortNumber.Value;
            Settings.Default.TestMode = chkTestMode.Checked;
            Settings.Default.Save();
            LoadSettings();
        }

        /// <summary>
        /// Every notice of the screen goes through here, so tests can answer it.
        /// </summary>
        protected internal virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        // Event
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveSettings();
                ShowMessage(Constants.Message.SavedSuccess, Constants.Menu.Setting, MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                // The settings file beside the program could not be written.
                LogService.Instance.Error(ex);
                ShowMessage(ex.Message, Constants.Menu.Setting, MessageBoxButtons.OK);
            }
        }
    }
}
