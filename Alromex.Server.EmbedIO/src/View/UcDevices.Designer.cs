using System.ComponentModel;

namespace Alromex.Server.EmbedIO.View
{
    partial class UcDevices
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
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblWaitingCount = new System.Windows.Forms.Label();
            this.lblApprovedCount = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.flpDevices = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblWaitingCount);
            this.pnlTop.Controls.Add(this.lblApprovedCount);
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(990, 56);
            this.pnlTop.TabIndex = 0;
            // 
            // lblWaitingCount
            // 
            this.lblWaitingCount.AutoSize = true;
            this.lblWaitingCount.BackColor = System.Drawing.Color.Transparent;
            this.lblWaitingCount.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.lblWaitingCount.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblWaitingCount.Location = new System.Drawing.Point(300, 21);
            this.lblWaitingCount.Name = "lblWaitingCount";
            this.lblWaitingCount.TabIndex = 2;
            this.lblWaitingCount.Text = "승인대기 : 0개";
            // 
            // lblApprovedCount
            // 
            this.lblApprovedCount.AutoSize = true;
            this.lblApprovedCount.BackColor = System.Drawing.Color.Transparent;
            this.lblApprovedCount.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.lblApprovedCount.ForeColor = System.Drawing.Color.MediumSeaGreen;
            this.lblApprovedCount.Location = new System.Drawing.Point(160, 21);
            this.lblApprovedCount.Name = "lblApprovedCount";
            this.lblApprovedCount.TabIndex = 1;
            this.lblApprovedCount.Text = "사용중 : 0개";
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
            this.lblTitle.Text = "기기관리";
            // 
            // flpDevices
            // 
            this.flpDevices.AutoScroll = true;
            this.flpDevices.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(25)))), ((int)(((byte)(28)))));
            this.flpDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpDevices.Location = new System.Drawing.Point(0, 56);
            this.flpDevices.Name = "flpDevices";
            this.flpDevices.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.flpDevices.Size = new System.Drawing.Size(990, 404);
            this.flpDevices.TabIndex = 1;
            // 
            // UcDevices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(25)))), ((int)(((byte)(28)))));
            this.Controls.Add(this.flpDevices);
            this.Controls.Add(this.pnlTop);
            this.Name = "UcDevices";
            this.Size = new System.Drawing.Size(990, 460);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblApprovedCount;
        private System.Windows.Forms.Label lblWaitingCount;
        private System.Windows.Forms.FlowLayoutPanel flpDevices;
    }
}
