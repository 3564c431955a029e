using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alromex.Server.EmbedIO.Properties;

namespace Alromex.Server.EmbedIO.View
{
    partial class UcSampleDocument
    {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에 의해 생성된 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.picThumbnail = new System.Windows.Forms.PictureBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnModify = new FontAwesome.Sharp.IconButton();
            this.lblUpdatedTime = new System.Windows.Forms.Label();
            this.lblDocType = new System.Windows.Forms.Label();
            this.lblDocName = new System.Windows.Forms.Label();
            this.lblUserNameAndId = new System.Windows.Forms.Label();
            this.btnRemove = new FontAwesome.Sharp.IconButton();
            this.pnlBottomBorder = new System.Windows.Forms.Panel();
            this.pnlBackground = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picThumbnail)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // picThumbnail
            // 
            this.picThumbnail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picThumbnail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picThumbnail.ImageLocation = "";
            this.picThumbnail.InitialImage = Resources.document;
            this.picThumbnail.Location = new System.Drawing.Point(214, 5);
            this.picThumbnail.Name = "picThumbnail";
            this.picThumbnail.Size = new System.Drawing.Size(90, 115);
            this.picThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picThumbnail.TabIndex = 0;
            this.picThumbnail.TabStop = false;
            this.picThumbnail.Click += new System.EventHandler(this.picThumbnail_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.picThumbnail);
            this.pnlMain.Controls.Add(this.btnModify);
            this.pnlMain.Controls.Add(this.lblUpdatedTime);
            this.pnlMain.Controls.Add(this.lblDocType);
            this.pnlMain.Controls.Add(this.lblDocName);
            this.pnlMain.Controls.Add(this.lblUserNameAndId);
            this.pnlMain.Controls.Add(this.btnRemove);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(305, 123);
            this.pnlMain.TabIndex = 1;
            // 
            // btnModify
            // 
            this.btnModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModify.FlatAppearance.BorderSize = 0;
            this.btnModify.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.btnModify.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModify.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.btnModify.ForeColor = System.Drawing.Color.ForestGreen;
            this.btnModify.IconChar = FontAwesome.Sharp.IconChar.PenToSquare;
            this.btnModify.IconColor = System.Drawing.Color.DarkOliveGreen;
            this.btnModify.IconFont = FontAwesome.Sharp.IconFont.Auto;
            this.btnModify.IconSize = 20;
            this.btnModify.Location = new System.Drawing.Point(164, 98);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(20, 20);
            this.btnModify.TabIndex = 19;
            this.btnModify.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // lblUpdatedTime
            // 
            this.lblUpdatedTime.AutoSize = true;
            this.lblUpdatedTime.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdatedTime.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            this.lblUpdatedTime.ForeColor = System.Drawing.Color.LightGray;
            this.lblUpdatedTime.Location = new System.Drawing.Point(10, 101);
            this.lblUpdatedTime.Name = "lblUpdatedTime";
            this.lblUpdatedTime.Size = new System.Drawing.Size(125, 15);
            this.lblUpdatedTime.TabIndex = 18;
            this.lblUpdatedTime.Text = "2021-01-28 14:40:33";
            // 
            // lblDocType
            // 
            this.lblDocType.AutoSize = true;
            this.lblDocType.BackColor = System.Drawing.Color.Transparent;
            this.lblDocType.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.lblDocType.ForeColor = System.Drawing.Color.White;
            this.lblDocType.Location = new System.Drawing.Point(10, 5);
            this.lblDocType.Name = "lblDocType";
            this.lblDocType.Size = new System.Drawing.Size(74, 21);
            this.lblDocType.TabIndex = 17;
            this.lblDocType.Text = "문서종류";
            // 
            // lblDocName
            // 
            this.lblDocName.AutoSize = true;
            this.lblDocName.BackColor = System.Drawing.Color.Transparent;
            this.lblDocName.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.lblDocName.ForeColor = System.Drawing.Color.White;
            this.lblDocName.Location = new System.Drawing.Point(10, 46);
            this.lblDocName.Name = "lblDocName";
            this.lblDocName.Size = new System.Drawing.Size(60, 17);
            this.lblDocName.TabIndex = 13;
            this.lblDocName.Text = "문서이름";
            // 
            // lblUserNameAndId
            // 
            this.lblUserNameAndId.AutoSize = true;
            this.lblUserNameAndId.BackColor = System.Drawing.Color.Transparent;
            this.lblUserNameAndId.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            this.lblUserNameAndId.ForeColor = System.Drawing.Color.White;
            this.lblUserNameAndId.Location = new System.Drawing.Point(10, 78);
            this.lblUserNameAndId.Name = "lblUserNameAndId";
            this.lblUserNameAndId.Size = new System.Drawing.Size(66, 17);
            this.lblUserNameAndId.TabIndex = 14;
            this.lblUserNameAndId.Text = "사용자(id)";
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.FlatAppearance.BorderSize = 0;
            this.btnRemove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemove.ForeColor = System.Drawing.Color.Red;
            this.btnRemove.IconChar = FontAwesome.Sharp.IconChar.TrashCan;
            this.btnRemove.IconColor = System.Drawing.Color.Red;
            this.btnRemove.IconFont = FontAwesome.Sharp.IconFont.Auto;
            this.btnRemove.IconSize = 20;
            this.btnRemove.Location = new System.Drawing.Point(188, 99);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(20, 20);
            this.btnRemove.TabIndex = 12;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // pnlBottomBorder
            // 
            this.pnlBottomBorder.BackColor = System.Drawing.Color.DarkCyan;
            this.pnlBottomBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomBorder.Location = new System.Drawing.Point(0, 123);
            this.pnlBottomBorder.Name = "pnlBottomBorder";
            this.pnlBottomBorder.Size = new System.Drawing.Size(305, 1);
            this.pnlBottomBorder.TabIndex = 2;
            // 
            // pnlBackground
            // 
            this.pnlBackground.Controls.Add(this.pnlMain);
            this.pnlBackground.Controls.Add(this.pnlBottomBorder);
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.Location = new System.Drawing.Point(5, 3);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(305, 124);
            this.pnlBackground.TabIndex = 20;
            // 
            // UcSampleDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(25)))), ((int)(((byte)(28)))));
            this.Controls.Add(this.pnlBackground);
            this.Name = "UcSampleDocument";
            this.Padding = new System.Windows.Forms.Padding(5, 3, 5, 0);
            this.Size = new System.Drawing.Size(315, 127);
            ((System.ComponentModel.ISupportInitialize)(this.picThumbnail)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlBackground.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picThumbnail;
        private System.Windows.Forms.Panel pnlMain;
        private FontAwesome.Sharp.IconButton btnRemove;
        private System.Windows.Forms.Label lblDocName;
        private System.Windows.Forms.Label lblUserNameAndId;
        private System.Windows.Forms.Label lblDocType;
        private FontAwesome.Sharp.IconButton btnModify;
        private System.Windows.Forms.Label lblUpdatedTime;
        private System.Windows.Forms.Panel pnlBottomBorder;
        private System.Windows.Forms.Panel pnlBackground;
    }
}
