using System;
using System.Linq;
using System.Windows.Forms;
using Alromex.Framework.Business.Common.DI;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Service.Base;
using Alromex.Framework.Common;

namespace Alromex.Server.EmbedIO.View
{
    /// <summary>
    /// The devices screen (Menu.Mobiles): every device of the database as a card, with the counts
    /// of devices in use and waiting for approval. A waiting device can be approved; any device
    /// can be deleted after ConfirmDeleteDevice.
    /// </summary>
    public partial class UcDevices : UserControl
    {
        // Properties
        private readonly IPenChartDeviceService _penChartDeviceService;
        private readonly IUserService _userService;

        // Constructor
        public UcDevices()
        {
            InitializeComponent();

            _penChartDeviceService = DependencyResolver.Get<IPenChartDeviceService>();
            _userService = DependencyResolver.Get<IUserService>();
            lblTitle.Text = Constants.Menu.Mobiles;
        }

        // Method
        /// <summary>
        /// Reads the devices again and rebuilds the cards and the counts.
        /// </summary>
        public void LoadDevices()
        {
            try
            {
                var devices = _penChartDeviceService.GetPenChartDevices().ToList();

                lblApprovedCount.Text = string.Format(Constants.Label.ApprovedDeviceCount, devices.Count(device => device.IsApproved));
                lblWaitingCount.Text = string.Format(Constants.Label.WaitingDevicesCount, devices.Count(device => !device.IsApproved));

                // One lookup per user, however many devices the user has.
                var userNames = devices.Select(device => device.UserId)
                    .Distinct()
                    .ToDictionary(userId => userId ?? string.Empty, userId => _userService.Get(userId)?.Name);

                flpDevices.SuspendLayout();
                ClearCards(flpDevices);
                foreach (var device in devices)
                {
                    var card = new UcDeviceItem();
                    card.SetDevice(device, userNames[device.UserId ?? string.Empty]);
                    card.ApproveClicked += DeviceItem_ApproveClicked;
                    card.RemoveClicked += DeviceItem_RemoveClicked;
                    flpDevices.Controls.Add(card);
                }
                flpDevices.ResumeLayout();
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
            }
        }

        /// <summary>
        /// Takes the cards out of the panel and disposes them once the current event is done: a
        /// reload can come from a card's own button, which must not be disposed under its click.
        /// </summary>
        internal static void ClearCards(Control panel)
        {
            var cards = panel.Controls.OfType<Control>().ToList();
            panel.Controls.Clear();
            if (panel.IsHandleCreated)
            {
                panel.BeginInvoke(new Action(() => cards.ForEach(card => card.Dispose())));
            }
            else
            {
                cards.ForEach(card => card.Dispose());
            }
        }

        /// <summary>
        /// Every question of the screen goes through here, so tests can answer it.
        /// </summary>
        protected internal virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        // Event
        private void DeviceItem_ApproveClicked(object sender, EventArgs e)
        {
            try
            {
                _penChartDeviceService.ApprovePenChartDevice(((UcDeviceItem)sender).Device.Id);
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
            }

            LoadDevices();
        }

        private void DeviceItem_RemoveClicked(object sender, EventArgs e)
        {
            PenChartDevice device = ((UcDeviceItem)sender).Device;
            var answer = ShowMessage(string.Format(Constants.Message.ConfirmDeleteDevice, device.DeviceName, device.DeviceManufacturer),
                                     Constants.Caption.ConfirmDeleteDevice,
                                     MessageBoxButtons.YesNo);
            if (answer != DialogResult.Yes) return;

            try
            {
                _penChartDeviceService.DeletePenChartDevice(device.Id);
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
            }

            LoadDevices();
        }
    }
}
