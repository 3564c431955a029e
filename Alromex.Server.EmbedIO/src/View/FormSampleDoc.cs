using System;
using System.Linq;
using System.Windows.Forms;
using Alromex.Framework.Business.Common.DI;
using Alromex.Framework.Business.Common.Service.Base;
using Alromex.Framework.Common;

namespace Alromex.Server.EmbedIO.View
{
    /// <summary>
    /// The sample documents screen (Menu.SampleDoc): one UcSampleDocument card per sample document
    /// in FlpDocument, and a button that adds one. The cards find FlpDocument by name among the
    /// form's direct children, so it must stay one.
    /// </summary>
    public partial class FormSampleDoc : Form
    {
        // Properties
        private readonly IPenChartSampleDocService _penChartSampleDocService;

        // Constructor
        public FormSampleDoc()
        {
            InitializeComponent();

            _penChartSampleDocService = DependencyResolver.Get<IPenChartSampleDocService>();
            Text = Constants.Menu.SampleDoc;
            lblTitle.Text = Constants.Menu.SampleDoc;
        }

        // Method
        /// <summary>
        /// Reads the sample documents again and rebuilds the cards.
        /// </summary>
        public void LoadSampleDocItems()
        {
            try
            {
                var docs = _penChartSampleDocService.GetPenChartSampleDocs().ToList();

                FlpDocument.SuspendLayout();
                // A card's modify button reloads the list from inside its click.
                UcDevices.ClearCards(FlpDocument);
                foreach (var doc in docs)
                {
                    FlpDocument.Controls.Add(new UcSampleDocument { PenChartSampleDoc = doc });
                }
                FlpDocument.ResumeLayout();
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
            }
        }

        // Event
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                using (var formRegisterSampleDoc = new FormRegisterSampleDoc(null))
                {
                    formRegisterSampleDoc.ShowDialog();
                }

                LoadSampleDocItems();
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
            }
        }
    }
}
