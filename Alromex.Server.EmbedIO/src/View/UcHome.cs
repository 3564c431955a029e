using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alromex.Server.EmbedIO.View
{
    /// <summary>
    /// The server screen (Menu.Home): whether the server runs, the IP and port it listens on, and
    /// buttons to start and stop it. The main window owns the server, so the buttons go to it.
    /// </summary>
    public partial class UcHome : UserControl
    {
        // Properties
        private readonly FormMain _formMain;

        // Constructor
        public UcHome(FormMain formMain)
        {
            InitializeComponent();

            _formMain = formMain;
            lblTitle.Text = Constants.Menu.Home;
            ShowServerState(false);
        }

        // Method
        /// <summary>
        /// The IP and port are those the main window shows: the settings as the server last
        /// started or stopped, so a saved change shows from the next start on.
        /// </summary>
        public void ShowServerState(bool isRunning)
        {
            lblServerState.Text = isRunning ? Constants.Label.ServerStart : Constants.Label.ServerStop;
            lblServerState.ForeColor = isRunning ? Color.MediumSeaGreen : Color.IndianRed;
            pnlStateBar.BackColor = lblServerState.ForeColor;
            lblServerIp.Text = _formMain.ServerIpLabel;
            lblServerPort.Text = _formMain.ServerPortLabel;
            btnStart.Enabled = !isRunning;
            btnStop.Enabled = isRunning;
        }

        // Event
        private void btnStart_Click(object sender, EventArgs e)
        {
            _formMain.StartServer();
            ShowServerState(_formMain.IsServerRunning);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            _formMain.StopServer();
            ShowServerState(_formMain.IsServerRunning);
        }
    }
}
