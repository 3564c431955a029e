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
    /// when it loads and stops it when the program shuts down. The menu on the left shows one
    /// screen at a time in pnlScreen. Closing the window only hides it: the program stays in the
    /// tray until Shutdown.
    /// </summary>
    public partial class FormMain : Form
    {
        // Properties
        private readonly AlromexServerKernelFactory _kernelFactory;

        // Screens are made on first use and kept, so each keeps its state between visits.
        private UcHome _ucHome;
        private UcDevices _ucDevices;
        private FormSampleDoc _formSampleDoc;
        private UcSetting _ucSetting;

        // Set once the user confirmed the shutdown, so closing is no longer turned into hiding.
        private bool _isShuttingDown;

        /// <summary>
        /// Set by Server.StartServer before the module is registered, so the form and the server
        /// share one instance.
        /// </summary>
        public PenChartSocketModule PenChartSocketModule { get; set; }

        internal bool IsServerRunning { get; private set; }

        internal string ServerIpLabel => lblServerIp.Text;

        internal string ServerPortLabel => lblServerPort.Text;

        // Constructor
        public FormMain()
        {
            // The container comes first: views and controllers resolve their services through
            // DependencyResolver as soon as they are created.
            _kernelFactory = new AlromexServerKernelFactory(null);

            InitializeComponent();

            Text = Constants.ProgramKoreanName;
            lblTitle.Text = Constants.ProgramKoreanName;
            notifyIcon.Text = Constants.ProgramKoreanName;
            notifyIcon.Icon = SystemIcons.Application;

            btnHome.Text = tsmiHome.Text = Constants.Menu.Home;
            btnMobiles.Text = tsmiMobiles.Text = Constants.Menu.Mobiles;
            btnSampleDoc.Text = tsmiSampleDoc.Text = Constants.Menu.SampleDoc;
            btnSetting.Text = tsmiSetting.Text = Constants.Menu.Setting;
            btnShutdown.Text = tsmiShutdown.Text = Constants.Menu.Shutdown;

            ShowServerInfo(false);
            ShowScreen(Constants.Menu.Home);

            // Application exit without the form closing first (e.g. Application.Exit from another
            // form) still stops the server.
            Application.ApplicationExit += Application_ApplicationExit;
        }

        // Method
        /// <summary>
        /// Shows a toast. Request threads call this, so the work is posted to the UI thread; an
        /// alert that arrives while the window is closing is dropped. A device asking for approval
        /// also reloads the device list.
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

                if (message == Constants.Message.AskDeviceAuth && _ucDevices != null)
                {
                    // The toast is painted first: a long list takes a moment to reload.
                    if (!formAlert.IsDisposed) formAlert.Update();
                    BeginInvoke(new Action(_ucDevices.LoadDevices));
                }
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                // The handle went away between the check and BeginInvoke.
                LogService.Instance.Error(ex);
            }
        }

        /// <summary>
        /// Shows the screen of a Constants.Menu entry and reloads what it shows; Menu.Shutdown
        /// asks to shut down instead. Returns the screen shown (null for Shutdown).
        /// </summary>
        internal Control ShowScreen(string menu)
        {
            if (menu == Constants.Menu.Shutdown)
            {
                Shutdown();
                return null;
            }

            Control screen;
            if (menu == Constants.Menu.Mobiles)
            {
                screen = _ucDevices ??= new UcDevices();
                _ucDevices.LoadDevices();
            }
            else if (menu == Constants.Menu.SampleDoc)
            {
                screen = _formSampleDoc ??= new FormSampleDoc { TopLevel = false, FormBorderStyle = FormBorderStyle.None };
                _formSampleDoc.LoadSampleDocItems();
            }
            else if (menu == Constants.Menu.Setting)
            {
                screen = _ucSetting ??= new UcSetting();
                _ucSetting.LoadSettings();
            }
            else
            {
                screen = _ucHome ??= new UcHome(this);
                _ucHome.ShowServerState(IsServerRunning);
                menu = Constants.Menu.Home;
            }

            if (!pnlScreen.Controls.Contains(screen))
            {
                // The previous screen is only taken out, not disposed, so it can come back.
                pnlScreen.Controls.Clear();
                screen.Dock = DockStyle.Fill;
                pnlScreen.Controls.Add(screen);
                screen.Show();
            }

            foreach (var button in new[] { btnHome, btnMobiles, btnSampleDoc, btnSetting })
            {
                button.BackColor = button.Text == menu ? Color.DarkCyan : Color.Transparent;
            }

            return screen;
        }

        internal void StartServer()
        {
            if (IsServerRunning) return;

            try
            {
                StartWebServer();
                IsServerRunning = true;
                ShowServerInfo(true);
                ShowAlert(Constants.Message.StartServer, FormAlert.EnmType.Success);
            }
            catch (Exception ex)
            {
                // The certificate, the port (already in use, or below 1024 without rights) or the
                // modules can fail; the window stays open and shows the server as stopped.
                LogService.Instance.Error(ex);
                StopServerQuietly();
                ShowServerInfo(false);
                ShowAlert(ex.Message, FormAlert.EnmType.Error);
            }
        }

        /// <summary>
        /// Stops the server at the user's request, and says so.
        /// </summary>
        internal void StopServer()
        {
            if (!IsServerRunning) return;

            StopServerQuietly();
            ShowServerInfo(false);
            ShowAlert(Constants.Message.StopServer, FormAlert.EnmType.Info);
        }

        private void StopServerQuietly()
        {
            try
            {
                StopWebServer();
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
            }
            finally
            {
                IsServerRunning = false;
            }
        }

        /// <summary>
        /// The server itself; tests that must not open a port put their own here.
        /// </summary>
        protected internal virtual void StartWebServer()
        {
            Server.StartServer(this);
        }

        protected internal virtual void StopWebServer()
        {
            Server.StopServer();
            PenChartSocketModule = null;
        }

        /// <summary>
        /// Asks ConfirmClose; on yes stops the server, leaves the tray and closes the window, which
        /// ends the program.
        /// </summary>
        internal void Shutdown()
        {
            if (ShowMessage(Constants.Message.ConfirmClose, Constants.ProgramKoreanName, MessageBoxButtons.YesNo) != DialogResult.Yes) return;

            _isShuttingDown = true;
            StopServerQuietly();
            notifyIcon.Visible = false;
            Close();
        }

        private void RestoreFromTray(string menu)
        {
            Show();
            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
            Activate();
            ShowScreen(menu);
        }

        private void ShowServerInfo(bool isRunning)
        {
            lblServerState.Text = isRunning ? Constants.Label.ServerStart : Constants.Label.ServerStop;
            lblServerState.ForeColor = isRunning ? Color.MediumSeaGreen : Color.IndianRed;
            lblServerIp.Text = ServerIpText();
            lblServerPort.Text = ServerPortText();
            _ucHome?.ShowServerState(isRunning);
        }

        /// <summary>
        /// The host of the settings, "*" when the server listens on every address.
        /// </summary>
        internal static string ServerIpText()
        {
            var hostAddress = Settings.Default.hostAddress;
            var isAllIp = string.IsNullOrWhiteSpace(hostAddress) || hostAddress is "*" or "+" or "0.0.0.0";
            return string.Format(Constants.Label.ServerIp, isAllIp ? Constants.Label.AllIpMark : hostAddress);
        }

        internal static string ServerPortText()
        {
            return string.Format(Constants.Label.ServerPort, Settings.Default.portNumber);
        }

        /// <summary>
        /// Every question and notice of the window goes through here, so tests can answer them.
        /// </summary>
        protected internal virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        // Event
        private void FormMain_Load(object sender, EventArgs e)
        {
            StartServer();
        }

        /// <summary>
        /// The user closing the window only hides it in the tray; a confirmed shutdown, or Windows
        /// ending the session, closes it.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_isShuttingDown || e.CloseReason != CloseReason.UserClosing) return;

            e.Cancel = true;
            Hide();
            ShowAlert(Constants.Message.TrayProgram, FormAlert.EnmType.Info);
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            notifyIcon.Visible = false;
            if (IsServerRunning) StopServerQuietly();
        }

        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            Application.ApplicationExit -= Application_ApplicationExit;
            if (IsServerRunning) StopServerQuietly();
        }

        private void MenuButton_Click(object sender, EventArgs e)
        {
            ShowScreen(((Control)sender).Text);
        }

        private void TrayMenuItem_Click(object sender, EventArgs e)
        {
            var menu = ((ToolStripItem)sender).Text;
            if (menu == Constants.Menu.Shutdown)
            {
                Shutdown();
                return;
            }

            RestoreFromTray(menu);
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            RestoreFromTray(Constants.Menu.Home);
        }
    }
}
