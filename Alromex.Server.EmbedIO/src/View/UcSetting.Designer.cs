using System.ComponentModel;

namespace Alromex.Server.EmbedIO.View
{
    partial class UcSetting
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlSetting = new System.Windows.Forms.Panel();
            this.lblHostAddress = new System.Windows.Forms.Label();
            this.txtHostAddress = new System.Windows.Forms.TextBox();
            this.lblPortNumber = new System.Windows.Forms.Label();
            this.numPortNumber = new System.Windows.Forms.NumericUpDown();
            this.chkTestMode = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPortNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("맑은 고딕", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(20, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "설정";
            // 
            // pnlSetting
            // 
            this.pnlSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(37)))), ((int)(((byte)(43)))));
            this.pnlSetting.Controls.Add(this.btnSave);
            this.pnlSetting.Controls.Add(this.chkTestMode);
            this.pnlSetting.Controls.Add(this.numPortNumber);
            this.pnlSetting.Controls.Add(this.lblPortNumber);
            this.pnlSetting.Controls.Add(this.txtHostAddress);
            this.pnlSetting.Controls.Add(this.lblHostAddress);
            this.pnlSetting.Location = new System.Drawing.Point(24, 60);
            this.pnlSetting.Name = "pnlSetting";
            this.pnlSetting.Size = new System.Drawing.Size(460, 230);
            this.pnlSetting.TabIndex = 1;
            // 
            // lblHostAddress
            // 
            this.lblHostAddress.AutoSize = true;
            this.lblHostAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblHostAddress.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            this.lblHostAddress.ForeColor = System.Drawing.Color.White;
            this.lblHostAddress.Location = new System.Drawing.Point(20, 24);
            this.lblHostAddress.Name = "lblHostAddress";
            this.lblHostAddress.TabIndex = 0;
            this.lblHostAddress.Text = "호스트 주소";
            // 
            // txtHostAddress
            // 
            this.txtHostAddress.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            this.txtHostAddress.Location = new System.Drawing.Point(140, 20);
            this.txtHostAddress.Name = "txtHostAddress";
            this.txtHostAddress.Size = new System.Drawing.Size(200, 27);
            this.txtHostAddress.TabIndex = 1;
            // 
            // lblPortNumber
            // 
            this.lblPortNumber.AutoSize = true;
            this.lblPortNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblPortNumber.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            this.lblPortNumber.ForeColor = System.Drawing.Color.White;
            this.lblPortNumber.Location = new System.Drawing.Point(20, 72);
            this.lblPortNumber.Name = "lblPortNumber";
            this.lblPortNumber.TabIndex = 3;
            this.lblPortNumber.Text = "포트";
            // 
            // numPortNumber
            // 
            this.numPortNumber.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            this.numPortNumber.Location = new System.Drawing.Point(140, 68);
            this.numPortNumber.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numPortNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPortNumber.Name = "numPortNumber";
            this.numPortNumber.Size = new System.Drawing.Size(120, 27);
            this.numPortNumber.TabIndex = 4;
            this.numPortNumber.Value = new decimal(new int[] {
            9443,
            0,
            0,
            0});
            // 
            // chkTestMode
            // 
            this.chkTestMode.AutoSize = true;
            this.chkTestMode.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            this.chkTestMode.ForeColor = System.Drawing.Color.White;
            this.chkTestMode.Location = new System.Drawing.Point(140, 116);
            this.chkTestMode.Name = "chkTestMode";
            this.chkTestMode.Size = new System.Drawing.Size(100, 24);
            this.chkTestMode.TabIndex = 5;
            this.chkTestMode.Text = "테스트 모드";
            this.chkTestMode.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.DarkCyan;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("맑은 고딕", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(140, 170);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 36);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "저장";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // UcSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(25)))), ((int)(((byte)(28)))));
            this.Controls.Add(this.pnlSetting);
            this.Controls.Add(this.lblTitle);
            this.Name = "UcSetting";
            this.Size = new System.Drawing.Size(990, 460);
            this.pnlSetting.ResumeLayout(false);
            this.pnlSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPortNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlSetting;
        private System.Windows.Forms.Label lblHostAddress;
        private System.Windows.Forms.TextBox txtHostAddress;
        private System.Windows.Forms.Label lblPortNumber;
        private System.Windows.Forms.NumericUpDown numPortNumber;
        private System.Windows.Forms.CheckBox chkTestMode;
        private System.Windows.Forms.Button btnSave;
    }
}
