using System;
using System.Drawing;
using System.Windows.Forms;
using Alromex.Framework.Business.Common.Model;

namespace Alromex.Server.EmbedIO.View
{
    /// <summary>
    /// One device on the devices screen: name and manufacturer, its user, and the approval date,
    /// or the request date while it waits. The screen does the approving and deleting.
    /// </summary>
    public partial class UcDeviceItem : UserControl
    {
        // Constructor
        public UcDeviceItem()
        {
            InitializeComponent();
        }

        // Getter & Setter
        public PenChartDevice Device { get; private set; }

        public event EventHandler ApproveClicked;
        public event EventHandler RemoveClicked;

        // Method
        /// <summary>
        /// userName is the user's name, or null for a user the database does not know.
        /// </summary>
        public void SetDevice(PenChartDevice device, string userName)
        {
            Device = device;
            var stateColor = device.IsApproved ? Color.MediumSeaGreen : Color.DarkOrange;

            lblDeviceName.Text = string.Format(Constants.Label.DeviceNameAndManufacturer, device.DeviceName, device.DeviceManufacturer);
            lblUserNameAndId.Text = string.Format(Constants.Label.DeviceUserNameAndId, userName, device.UserId);
            // An approved device without an approval date (DateTime.MinValue) shows its request date.
            lblDate.Text = device.IsApproved && device.ApprovedDateTime > DateTime.MinValue
                ? string.Format(Constants.Label.DeviceApprovedDate, device.ApprovedDateTime)
                : string.Format(Constants.Label.DeviceCreatedDate, device.CreatedDateTime);
            lblDate.ForeColor = stateColor;
            pnlBottomBorder.BackColor = stateColor;
            btnApprove.Visible = !device.IsApproved;
        }

        // Event
        private void btnApprove_Click(object sender, EventArgs e)
        {
            ApproveClicked?.Invoke(this, EventArgs.Empty);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            RemoveClicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
