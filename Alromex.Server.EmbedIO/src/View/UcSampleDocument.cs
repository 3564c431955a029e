/*
 * Shows one sample document as a card. Assigning the record fills the labels, looks up the user's
 * name, and makes sure the document and its thumbnail are in the local temporary folder, fetching
 * any missing file from storage first. Clicking the thumbnail opens the cached document. The edit
 * button opens the registration dialog and then asks a parent FormSampleDoc to reload its list.
 * The remove button deletes the record and its files and takes the card off the parent's
 * "FlpDocument" panel. Each entry point catches every exception and logs it, so failures never
 * reach the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alromex.Framework.Business.Common.DI;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Service.Base;
using Alromex.Framework.Business.Common.Util;
using Alromex.Framework.Common;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using GlobalConstants = Alromex.Framework.Common.Global.Constant.Constants;

namespace Alromex.Server.EmbedIO.View
{
    public partial class UcSampleDocument : UserControl
    {
        // Properties
        private readonly IPenChartSampleDocService _penChartSampleDocService;
        private readonly IUserService _userService;
        /// <summary>
        /// Holds the record from the last assignment; the click handlers read it, and it stays null
        /// until the property is set.
        /// </summary>
        private PenChartSampleDoc _penChartSampleDoc;

        // Constructor
        public UcSampleDocument()
        {
            InitializeComponent();

            // Resolved once per card, after the designer controls exist, so that every handler
            // uses the same service instances.
            _penChartSampleDocService = DependencyResolver.Get<IPenChartSampleDocService>();
            _userService = DependencyResolver.Get<IUserService>();
        }

        // Getter & Setter
        [Category("Custom Props")]
        public PenChartSampleDoc PenChartSampleDoc
        {
            get => _penChartSampleDoc;
            set
            {
                try
                {
                    // The name and time shown depend on whether the record was modified: a blank
                    // ModifiedUserId shows the creator's UserId and CreatedAt, otherwise it shows
                    // the modifier and UpdatedAt.
                    string userId = string.IsNullOrWhiteSpace(value.ModifiedUserId) ? value.UserId : value.ModifiedUserId;
                    bool isConsent = value.Type == DocumentType.동의서;
                    // Stored before any label is filled. If a later step throws, the handlers
                    // still work on the new record, but the remaining labels and the thumbnail
                    // keep their earlier values.
                    _penChartSampleDoc = value;
                    lblDocName.Text = value.Name;
                    lblDocType.Text = isConsent ? "동의서" : "차트";
                    lblDocType.ForeColor = isConsent ? Color.MediumSeaGreen : Color.SteelBlue;
                    pnlBottomBorder.BackColor = isConsent ? Color.MediumSeaGreen : Color.SteelBlue;
                    // The user lookup can throw for an unknown id; the outer catch logs it and
                    // everything after this line is skipped.
                    lblUserNameAndId.Text = string.Format(Constants.Label.DeviceUserNameAndId, _userService.Get(userId).Name, userId);
                    lblUpdatedTime.Text = string.IsNullOrWhiteSpace(value.ModifiedUserId) ? value.CreatedAt.ToString("yyyy-MM-dd HH:mm:ss") : value.UpdatedAt.ToString("yyyy-MM-dd HH:mm:ss");

                    // file path
                    var decryptFilePath = CryptUtil.DecryptString(value.FilePath);
                    // Paths are stored encrypted. The decrypted relative path is the key in
                    // storage and is also placed under the temporary folder to form the local
                    // cache path.
                    var realFilePath = Path.Combine(GlobalConstants.Uris.FilesTmpPath, decryptFilePath);
                    if (File.Exists(realFilePath) == false)
                    {
                        // Downloads only when no cached copy exists, so an existing local file is
                        // reused as it is and never refreshed.
                        UBRSUtil.GetFile(Constants.UBRS.ServiceCodeMPenChart, decryptFilePath, realFilePath);
                    }

                    // thumbnail file path
                    var decryptThumbnailFilePath = CryptUtil.DecryptString(value.ThumbnailPath);
                    var realThumbnailFilePath = Path.Combine(GlobalConstants.Uris.FilesTmpPath, decryptThumbnailFilePath);
                    if (File.Exists(realThumbnailFilePath) == false)
                    {
                        UBRSUtil.GetFile(Constants.UBRS.ServiceCodeMPenChart, decryptThumbnailFilePath, realThumbnailFilePath);
                    }

                    // set thumbnail
                    if (File.Exists(realThumbnailFilePath))
                    {
                        using (var stream = new FileStream(realThumbnailFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        using (var image = Image.FromStream(stream))
                        {
                            // Copied into a new Bitmap because an image made by Image.FromStream
                            // needs its stream to stay open. The copy lets the stream and file
                            // close, which also lets the remove handler delete the cached
                            // thumbnail.
                            picThumbnail.Image = new Bitmap(image);
                        }
                    }
                    else
                    {
                        picThumbnail.Image = Properties.Resources.document;
                    }
                }
                catch (Exception ex)
                {
                    LogService.Instance.Error(ex);
                }
            }
        }

        // Event
        private void btnModify_Click(object sender, EventArgs e)
        {
            try
            {
                FormRegisterSampleDoc formRegisterSampleDoc = new FormRegisterSampleDoc(_penChartSampleDoc);
                // Blocks until the dialog closes, then reloads the parent's list whatever the
                // dialog's result was.
                formRegisterSampleDoc.ShowDialog();

                // The parent refreshes only when it is a FormSampleDoc; in any other host the card
                // keeps its old data.
                if (ParentForm is FormSampleDoc parentForm)
                {
                    parentForm.LoadSampleDocItems();
                }
            }
            catch (Exception modifyEx)
            {
                LogService.Instance.Error(modifyEx);
            }
        }
        /// <summary>
        /// Order is database row, then local cache, then storage. A cached copy that cannot be
        /// deleted (open elsewhere) is left; if another step throws, the later steps are skipped and
        /// the card stays on screen.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (PenChartSampleDoc == null) return;
                DialogResult dlgResult = MessageBox.Show(string.Format(Constants.Message.ConfirmDeleteDevice
                                                                                , PenChartSampleDoc.Name
                                                                                , PenChartSampleDoc.Type == DocumentType.동의서 ? "동의서" : "차트")
                                                                             , Constants.Caption.ConfirmDeleteSampleDoc
                                                                             , MessageBoxButtons.YesNo);
                if (dlgResult == DialogResult.No) return;

                // DB
                _penChartSampleDocService.DeletePenChartSampleDoc(PenChartSampleDoc.Id);

                var chartFilePath = CryptUtil.DecryptString(PenChartSampleDoc.FilePath);
                var thumbnailFilePath = CryptUtil.DecryptString(PenChartSampleDoc.ThumbnailPath);
                // Local
                try
                {
                    // File.Delete does nothing when the file is absent, so a file that was never
                    // cached does not stop the removal.
                    File.Delete(Path.Combine(GlobalConstants.Uris.FilesTmpPath, chartFilePath));
                    File.Delete(Path.Combine(GlobalConstants.Uris.FilesTmpPath, thumbnailFilePath));
                }
                catch (IOException localEx)
                {
                    LogService.Instance.Error(localEx);
                }

                // UBRS
                UBRSUtil.DeleteFile(Constants.UBRS.ServiceCodeMPenChart, chartFilePath);
                UBRSUtil.DeleteFile(Constants.UBRS.ServiceCodeMPenChart, thumbnailFilePath);

                if (ParentForm is Form parent)
                {
                    // Searches only the form's direct child controls by name. If the panel is
                    // nested deeper, the cast yields null and the card stays visible even though
                    // its data is gone.
                    var flpSampleDoc = parent.Controls["FlpDocument"] as FlowLayoutPanel;
                    flpSampleDoc?.Controls.Remove(this);
                }
            }
            catch (Exception removeEx)
            {
                LogService.Instance.Error(removeEx);
            }
        }
        private void picThumbnail_Click(object sender, EventArgs e)
        {
            try
            {
                var filePath = Path.Combine(GlobalConstants.Uris.FilesTmpPath, CryptUtil.DecryptString(PenChartSampleDoc.FilePath));
                // The document exists here only if the setter found or downloaded it.
                // Process.Start hands the file to the system to open.
                if (new FileInfo(filePath).Exists)
                {
                    System.Diagnostics.Process.Start(filePath);
                }
                else
                {
                    MessageBox.Show(string.Format(Constants.Message.FileNotFound, filePath));
                }
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
            }
        }
    }
}
