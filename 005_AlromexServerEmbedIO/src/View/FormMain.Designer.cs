using System.ComponentModel;

namespace Alromex.Server.EmbedIO.View
{
    partial class FormMain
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

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlServerInfo = new System.Windows.Forms.Panel();
            this.lblServerPort = new System.Windows.Forms.Label();
            this.lblServerIp = new System.Windows.Forms.Label();
            this.lblServerState = new System.Windows.Forms.Label();
            this.pnlServerInfoBorder = new System.Windows.Forms.Panel();
            this.pnlScreen = new System.Windows.Forms.Panel();
            this.pnlTop.SuspendLayout();
            this.pnlServerInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(37)))), ((int)(((byte)(43)))));
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(800, 56);
            this.pnlTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(16, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(90, 30);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "서버";
            // 
            // pnlServerInfo
            // 
            this.pnlServerInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(31)))), ((int)(((byte)(36)))));
            this.pnlServerInfo.Controls.Add(this.lblServerPort);
            this.pnlServerInfo.Controls.Add(this.lblServerIp);
            this.pnlServerInfo.Controls.Add(this.lblServerState);
            this.pnlServerInfo.Controls.Add(this.pnlServerInfoBorder);
            this.pnlServerInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlServerInfo.Location = new System.Drawing.Point(0, 56);
            this.pnlServerInfo.Name = "pnlServerInfo";
            this.pnlServerInfo.Size = new System.Drawing.Size(800, 64);
            this.pnlServerInfo.TabIndex = 1;
            // 
            // lblServerPort
            // 
            this.lblServerPort.AutoSize = true;
            this.lblServerPort.BackColor = System.Drawing.Color.Transparent;
            this.lblServerPort.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            this.lblServerPort.ForeColor = System.Drawing.Color.White;
            this.lblServerPort.Location = new System.Drawing.Point(420, 20);
            this.lblServerPort.Name = "lblServerPort";
            this.lblServerPort.Size = new System.Drawing.Size(80, 20);
            this.lblServerPort.TabIndex = 2;
            this.lblServerPort.Text = "Port : 0";
            // 
            // lblServerIp
            // 
            this.lblServerIp.AutoSize = true;
            this.lblServerIp.BackColor = System.Drawing.Color.Transparent;
            this.lblServerIp.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            this.lblServerIp.ForeColor = System.Drawing.Color.White;
            this.lblServerIp.Location = new System.Drawing.Point(220, 20);
            this.lblServerIp.Name = "lblServerIp";
            this.lblServerIp.Size = new System.Drawing.Size(60, 20);
            this.lblServerIp.TabIndex = 1;
            this.lblServerIp.Text = "IP : -";
            // 
            // lblServerState
            // 
            this.lblServerState.AutoSize = true;
            this.lblServerState.BackColor = System.Drawing.Color.Transparent;
            this.lblServerState.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.lblServerState.ForeColor = System.Drawing.Color.IndianRed;
            this.lblServerState.Location = new System.Drawing.Point(16, 19);
            this.lblServerState.Name = "lblServerState";
            this.lblServerState.Size = new System.Drawing.Size(100, 21);
            this.lblServerState.TabIndex = 0;
            this.lblServerState.Text = "서버 상태";
            // 
            // pnlServerInfoBorder
            // 
            this.pnlServerInfoBorder.BackColor = System.Drawing.Color.DarkCyan;
            this.pnlServerInfoBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlServerInfoBorder.Location = new System.Drawing.Point(0, 63);
            this.pnlServerInfoBorder.Name = "pnlServerInfoBorder";
            this.pnlServerInfoBorder.Size = new System.Drawing.Size(800, 1);
            this.pnlServerInfoBorder.TabIndex = 3;
            // 
            // pnlScreen
            // 
            this.pnlScreen.AutoScroll = true;
            this.pnlScreen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(25)))), ((int)(((byte)(28)))));
            this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScreen.Location = new System.Drawing.Point(0, 120);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.Size = new System.Drawing.Size(800, 380);
            this.pnlScreen.TabIndex = 2;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(25)))), ((int)(((byte)(28)))));
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.pnlScreen);
            this.Controls.Add(this.pnlServerInfo);
            this.Controls.Add(this.pnlTop);
            this.MinimumSize = new System.Drawing.Size(640, 400);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormMain";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlServerInfo.ResumeLayout(false);
            this.pnlServerInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlServerInfo;
        private System.Windows.Forms.Label lblServerState;
        private System.Windows.Forms.Label lblServerIp;
        private System.Windows.Forms.Label lblServerPort;
        private System.Windows.Forms.Panel pnlServerInfoBorder;
        private System.Windows.Forms.Panel pnlScreen;
    }
}
