using System;
using System.Drawing;
using System.Windows.Forms;
using Alromex.Framework.Common;
using Alromex.Server.EmbedIO.Module;
using Alromex.Server.EmbedIO.Properties;

namespace Alromex.Server.EmbedIO.View
{
    /// <summary>
    /// The main window. It owns the server: it builds the dependency container, starts the server
    /// when it loads and stops it when it closes. Screens are shown in pnlScreen.
    /// </summary>
    public partial class FormMain : Form
    {
        // Properties
        private readonly AlromexServerKernelFactory _kernelFactory;

        /// <summary>
        /// Set by Server.StartServer before the module is registered, so the form and the server
        /// share one instance.
        /// </summary>
        public PenChartSocketModule PenChartSocketModule { get; set; }

        // Constructor
        public FormMain()
        {
            // The container comes first: views and controllers resolve their services through
            // DependencyResolver as soon as they are created.
            _kernelFactory = new AlromexServerKernelFactory(null);

            InitializeComponent();

            Text = Constants.ProgramKoreanName;
            lblTitle.Text = Constants.ProgramKoreanName;
            ShowServerInfo(false);

            // Application exit without the form closing first (e.g. Application.Exit from another
            // form) still stops the server; StopServer does nothing the second time.
            Application.ApplicationExit += Application_ApplicationExit;
        }

        // Method
        /// <summary>
        /// Shows a toast. Request threads call this, so the work is posted to the UI thread; an
        /// alert that arrives while the window is closing is dropped.
        /// </summary>
        public void ShowAlert(string message, FormAlert.EnmType type)
        {
            try
            {
                if (IsDisposed || Disposing || !IsHandleCreated) return;

                if (InvokeRequired)
                {
                    BeginInvoke(new Action(() => ShowAlert(message, type)));
                    return;
                }

                var formAlert = new FormAlert();
                formAlert.ShowAlert(message, type);
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                // The handle went away between the check and BeginInvoke.
                LogService.Instance.Error(ex);
            }
        }

        private void StartServer()
        {
            try
            {
                Server.StartServer(this);
                ShowServerInfo(true);
                ShowAlert(Constants.Message.StartServer, FormAlert.EnmType.Success);
            }
            catch (Exception ex)
            {
                // The certificate, the port (already in use, or below 1024 without rights) or the
                // modules can fail; the window stays open and shows the server as stopped.
                LogService.Instance.Error(ex);
                Server.StopServer();
                ShowServerInfo(false);
                ShowAlert(ex.Message, FormAlert.EnmType.Error);
            }
        }

        private void StopServer()
        {
            try
            {
                Server.StopServer();
                PenChartSocketModule = null;
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
            }
        }

        private void ShowServerInfo(bool isRunning)
        {
            var hostAddress = Settings.Default.hostAddress;
            var isAllIp = string.IsNullOrWhiteSpace(hostAddress) || hostAddress is "*" or "+" or "0.0.0.0";

            lblServerState.Text = isRunning ? Constants.Label.ServerStart : Constants.Label.ServerStop;
            lblServerState.ForeColor = isRunning ? Color.MediumSeaGreen : Color.IndianRed;
            lblServerIp.Text = string.Format(Constants.Label.SeverIp, isAllIp ? Constants.Label.AllIpMark : hostAddress);
            lblServerPort.Text = string.Format(Constants.Label.SeverPort, Settings.Default.portNumber);
        }

        // Event
        private void FormMain_Load(object sender, EventArgs e)
        {
            StartServer();
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopServer();
        }

        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            Application.ApplicationExit -= Application_ApplicationExit;
            StopServer();
        }
    }
}
