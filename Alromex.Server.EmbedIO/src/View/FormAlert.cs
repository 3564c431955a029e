using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alromex.Server.EmbedIO.View
{
    /// <summary>
    /// A toast: a small borderless window at the bottom right of the screen that closes by itself.
    /// Alerts shown together stack upwards, at most MaxAlerts at a time; more are dropped.
    /// Create and show it on the UI thread (FormMain.ShowAlert does).
    /// </summary>
    public partial class FormAlert : Form
    {
        public enum EnmType
        {
            Success,
            Warning,
            Error,
            Info
        }

        // Properties
        private const int MaxAlerts = 10;
        private const int Gap = 5;
        private const string NamePrefix = "alert";

        // Constructor
        public FormAlert()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shown without taking the focus from the window the user works in.
        /// </summary>
        protected override bool ShowWithoutActivation => true;

        // Method
        public void ShowAlert(string message, EnmType type)
        {
            var slot = FindFreeSlot();
            if (slot < 0)
            {
                Dispose();
                return;
            }

            Name = NamePrefix + slot;
            lblMessage.Text = message;
            pnlTypeBar.BackColor = GetTypeColor(type);
            lblType.ForeColor = pnlTypeBar.BackColor;
            lblType.Text = type.ToString();

            var workingArea = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(
                workingArea.Right - Width - Gap,
                workingArea.Bottom - (Height + Gap) * (slot + 1));

            Show();
            tmrClose.Start();
        }

        private static int FindFreeSlot()
        {
            for (var i = 0; i < MaxAlerts; i++)
            {
                if (Application.OpenForms[NamePrefix + i] == null) return i;
            }

            return -1;
        }

        private static Color GetTypeColor(EnmType type)
        {
            switch (type)
            {
                case EnmType.Success:
                    return Color.MediumSeaGreen;
                case EnmType.Warning:
                    return Color.DarkOrange;
                case EnmType.Error:
                    return Color.IndianRed;
                default:
                    return Color.SteelBlue;
            }
        }

        // Event
        private void tmrClose_Tick(object sender, EventArgs e)
        {
            tmrClose.Stop();
            Close();
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            tmrClose.Stop();
            Close();
        }
    }
}
