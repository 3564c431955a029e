using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alromex.Framework.Business.Common.DI;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Service.Base;
using Alromex.Framework.Business.Common.Util;
using Alromex.Framework.Common;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Repository;
using Docnet.Core;
using Docnet.Core.Models;
using GlobalConstants = Alromex.Framework.Common.Global.Constant.Constants;

namespace Alromex.Server.EmbedIO.View
{
    /// <summary>
    /// Adds a sample document (no document given) or modifies one: its name, type, user and PDF.
    /// A chosen PDF is shown by a thumbnail of its first page. Saving copies the PDF and the
    /// thumbnail into the local cache and the file store (service MPenChart) under new names, and
    /// keeps their paths encrypted in the row, as UcSampleDocument reads them.
    /// </summary>
    public partial class FormRegisterSampleDoc : Form
    {
        // Properties
        private readonly IPenChartSampleDocService _penChartSampleDocService;
        private readonly PenChartSampleDoc _penChartSampleDoc;

        // The PDF chosen in this dialog, with its rendered first page; null while none is chosen.
        private string _pdfFilePath;
        private Bitmap _thumbnail;
        private int _pageCount;

        // Constructor
        public FormRegisterSampleDoc(PenChartSampleDoc doc)
        {
            InitializeComponent();

            _penChartSampleDocService = DependencyResolver.Get<IPenChartSampleDocService>();
            _penChartSampleDoc = doc;

            Text = Constants.Menu.SampleDoc;
            cmbType.Items.AddRange(new object[] { DocumentType.차트, DocumentType.동의서 });
            cmbType.SelectedItem = doc?.Type == DocumentType.동의서 ? DocumentType.동의서 : DocumentType.차트;
            LoadUsers(doc == null ? null : string.IsNullOrWhiteSpace(doc.ModifiedUserId) ? doc.UserId : doc.ModifiedUserId);

            if (doc != null)
            {
                txtName.Text = doc.Name;
                txtFile.Text = Path.GetFileName(CryptUtil.DecryptString(doc.FilePath));
                ShowStoredThumbnail(doc);
            }
        }

        // Method
        /// <summary>
        /// The desktop has no sign-in, so the dialog asks whose document it is: the clinic's users,
        /// the document's own (its modifier, else its author) chosen first.
        /// </summary>
        private void LoadUsers(string selectedUserId)
        {
            try
            {
                var users = DependencyResolver.Get<IUserInfoDao>().GetAll()
                    .Where(user => user != null)
                    .Select(user => new UserItem(user.UserId, user.UName))
                    .OrderBy(user => user.Name)
                    .ToArray();
                cmbUser.Items.AddRange(users);
                cmbUser.SelectedItem = users.FirstOrDefault(user => user.Id == selectedUserId) ?? users.FirstOrDefault();
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
            }
        }

        private void ShowStoredThumbnail(PenChartSampleDoc doc)
        {
            try
            {
                // UcSampleDocument has put the thumbnail into the local cache already.
                var thumbnailFilePath = Path.Combine(GlobalConstants.Uris.FilesTmpPath, CryptUtil.DecryptString(doc.ThumbnailPath));
                if (!File.Exists(thumbnailFilePath)) return;

                using (var stream = new FileStream(thumbnailFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var image = Image.FromStream(stream))
                {
                    picThumbnail.Image = new Bitmap(image);
                }
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
            }
        }

        /// <summary>
        /// Takes the PDF if its first page renders; else says FailCreateThumbnail and keeps the
        /// previous choice.
        /// </summary>
        internal bool LoadPdf(string pdfFilePath)
        {
            Bitmap thumbnail;
            int pageCount;
            try
            {
                thumbnail = RenderThumbnail(pdfFilePath, out pageCount);
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
                ShowMessage(Constants.Message.FailCreateThumbnail, Constants.Menu.SampleDoc, MessageBoxButtons.OK);
                return false;
            }

            _thumbnail?.Dispose();
            _thumbnail = thumbnail;
            _pageCount = pageCount;
            _pdfFilePath = pdfFilePath;
            txtFile.Text = Path.GetFileName(pdfFilePath);
            picThumbnail.Image = _thumbnail;
            return true;
        }

        /// <summary>
        /// The first page on white, at most Numbers.ThumbMaxSize pixels on a side, at ThumbDpi.
        /// </summary>
        private static Bitmap RenderThumbnail(string pdfFilePath, out int pageCount)
        {
            var maxSize = GlobalConstants.Numbers.ThumbMaxSize;
            using (var docReader = DocLib.Instance.GetDocReader(File.ReadAllBytes(pdfFilePath), new PageDimensions(maxSize, maxSize)))
            {
                pageCount = docReader.GetPageCount();
                using (var pageReader = docReader.GetPageReader(0))
                {
                    var width = pageReader.GetPageWidth();
                    var height = pageReader.GetPageHeight();
                    // PDFium gives BGRA rows without padding, the memory layout of Format32bppArgb.
                    var bgra = pageReader.GetImage();

                    using (var page = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                    {
                        var data = page.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                        try
                        {
                            for (var y = 0; y < height; y++)
                            {
                                Marshal.Copy(bgra, y * width * 4, data.Scan0 + y * data.Stride, width * 4);
                            }
                        }
                        finally
                        {
                            page.UnlockBits(data);
                        }

                        // The page is transparent where nothing is drawn.
                        var thumbnail = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                        thumbnail.SetResolution(GlobalConstants.Numbers.ThumbDpi, GlobalConstants.Numbers.ThumbDpi);
                        using (var graphics = Graphics.FromImage(thumbnail))
                        {
                            graphics.Clear(Color.White);
                            graphics.DrawImage(page, 0, 0, width, height);
                        }
                        return thumbnail;
                    }
                }
            }
        }

        /// <summary>
        /// Refuses an empty name (SampleDocEmptyName) and a missing PDF (SampleDocEmptyFile), else
        /// stores and saves the document and says SavedSuccess. A new document is saved under the
        /// chosen user (UserId); a modified one keeps its author and records the chosen user as
        /// ModifiedUserId with UpdatedAt.
        /// </summary>
        internal bool SaveSampleDoc()
        {
            var name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                ShowMessage(Constants.Message.SampleDocEmptyName, Constants.Menu.SampleDoc, MessageBoxButtons.OK);
                return false;
            }

            var hasNewFile = _pdfFilePath != null && File.Exists(_pdfFilePath);
            if (!hasNewFile && string.IsNullOrEmpty(_penChartSampleDoc?.FilePath))
            {
                ShowMessage(Constants.Message.SampleDocEmptyFile, Constants.Menu.SampleDoc, MessageBoxButtons.OK);
                return false;
            }

            try
            {
                // A copy, so the document handed in stays as stored if saving fails.
                var doc = Copy(_penChartSampleDoc);
                string oldFilePath = null;
                string oldThumbnailPath = null;
                string newFilePath = null;
                string newThumbnailPath = null;

                if (hasNewFile)
                {
                    // SampleDoc/{key}.pdf and SampleDoc/thumb_{key}.png, as the web API stores
                    // them; new names each time, so a cached copy of the previous file is never
                    // taken for the new one.
                    var key = Guid.NewGuid().ToString("N");
                    var filePath = $"{GlobalConstants.PenChart.SampleDoc}/{key}.pdf";
                    var thumbnailPath = $"{GlobalConstants.PenChart.SampleDoc}/{GlobalConstants.PenChart.Thumb}{key}.png";
                    var localFilePath = Path.Combine(GlobalConstants.Uris.FilesTmpPath, filePath);
                    var localThumbnailPath = Path.Combine(GlobalConstants.Uris.FilesTmpPath, thumbnailPath);

                    Directory.CreateDirectory(Path.GetDirectoryName(localFilePath));
                    File.Copy(_pdfFilePath, localFilePath, true);
                    // Through a managed stream: the program's folder path may hold backslashes
                    // that only the runtime's file APIs map (MONO_IOMAP), not GDI+.
                    using (var stream = File.Create(localThumbnailPath))
                    {
                        _thumbnail.Save(stream, ImageFormat.Png);
                    }
                    newFilePath = filePath;
                    newThumbnailPath = thumbnailPath;
                    PutFile(localFilePath, filePath);
                    PutFile(localThumbnailPath, thumbnailPath);

                    if (_penChartSampleDoc != null)
                    {
                        oldFilePath = CryptUtil.DecryptString(doc.FilePath);
                        oldThumbnailPath = CryptUtil.DecryptString(doc.ThumbnailPath);
                    }

                    doc.FilePath = CryptUtil.EncryptString(filePath);
                    doc.ThumbnailPath = CryptUtil.EncryptString(thumbnailPath);
                    doc.PageCount = _pageCount;
                }

                var userId = (cmbUser.SelectedItem as UserItem)?.Id;
                doc.Name = name;
                doc.Type = cmbType.SelectedItem is DocumentType type ? type : DocumentType.차트;
                if (_penChartSampleDoc == null)
                {
                    doc.UserId = userId;
                }
                else
                {
                    doc.ModifiedUserId = userId;
                    doc.UpdatedAt = DateTime.Now;
                }

                if (!_penChartSampleDocService.SavePenChartSampleDoc(doc))
                {
                    // No row points at the new files; the dialog stays open as it was.
                    DeleteStoredFile(newFilePath);
                    DeleteStoredFile(newThumbnailPath);
                    return false;
                }

                // The replaced files go only once the row points at the new ones.
                DeleteStoredFile(oldFilePath);
                DeleteStoredFile(oldThumbnailPath);
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
                ShowMessage(ex.Message, Constants.Menu.SampleDoc, MessageBoxButtons.OK);
                return false;
            }

            ShowMessage(Constants.Message.SavedSuccess, Constants.Menu.SampleDoc, MessageBoxButtons.OK);
            return true;
        }

        private static PenChartSampleDoc Copy(PenChartSampleDoc doc)
        {
            if (doc == null) return new PenChartSampleDoc();

            return new PenChartSampleDoc
            {
                Id = doc.Id,
                Name = doc.Name,
                Version = doc.Version,
                FilePath = doc.FilePath,
                PageCount = doc.PageCount,
                UserId = doc.UserId,
                CreatedAt = doc.CreatedAt,
                UpdatedAt = doc.UpdatedAt,
                ModifiedUserId = doc.ModifiedUserId,
                Type = doc.Type,
                FileInfo = doc.FileInfo,
                ThumbnailPath = doc.ThumbnailPath
            };
        }

        private static void PutFile(string localPath, string remotePath)
        {
            var code = UBRSUtil.PutFile(Constants.UBRS.ServiceCodeMPenChart, localPath, remotePath);
            if (code != UBRSUtil.SuccessCode)
            {
                throw new IOException(UBRSUtil.GetErrorMsg(code));
            }
        }

        private static void DeleteStoredFile(string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath)) return;

            try
            {
                File.Delete(Path.Combine(GlobalConstants.Uris.FilesTmpPath, relativePath));
                UBRSUtil.DeleteFile(Constants.UBRS.ServiceCodeMPenChart, relativePath);
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
            }
        }

        /// <summary>
        /// Every notice of the dialog goes through here, so tests can answer it.
        /// </summary>
        protected internal virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        /// <summary>
        /// The PDF the user picks (Title.OpenPdf, Filter.PdfOnly), or null when cancelled; tests
        /// give their own.
        /// </summary>
        protected internal virtual string ChoosePdfFile()
        {
            using (var openFileDialog = new OpenFileDialog { Title = Constants.Title.OpenPdf, Filter = Constants.Filter.PdfOnly })
            {
                return openFileDialog.ShowDialog(this) == DialogResult.OK ? openFileDialog.FileName : null;
            }
        }

        // Event
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            var pdfFilePath = ChoosePdfFile();
            if (pdfFilePath != null)
            {
                LoadPdf(pdfFilePath);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!SaveSampleDoc()) return;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FormRegisterSampleDoc_FormClosed(object sender, FormClosedEventArgs e)
        {
            picThumbnail.Image = null;
            _thumbnail?.Dispose();
            _thumbnail = null;
        }

        /// <summary>
        /// A user as the user box lists it: "name(id)".
        /// </summary>
        private sealed class UserItem
        {
            public UserItem(string id, string name)
            {
                Id = id;
                Name = name;
            }

            public string Id { get; }
            public string Name { get; }

            public override string ToString() => string.Format(Constants.Label.DeviceUserNameAndId, Name, Id);
        }
    }
}
