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
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlServerInfo = new System.Windows.Forms.Panel();
            this.lblServerPort = new System.Windows.Forms.Label();
            this.lblServerIp = new System.Windows.Forms.Label();
            this.lblServerState = new System.Windows.Forms.Label();
            this.pnlServerInfoBorder = new System.Windows.Forms.Panel();
            this.pnlScreen = new System.Windows.Forms.Panel();
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.btnShutdown = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnSampleDoc = new System.Windows.Forms.Button();
            this.btnMobiles = new System.Windows.Forms.Button();
            this.btnHome = new System.Windows.Forms.Button();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiHome = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMobiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSampleDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShutdown = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTop.SuspendLayout();
            this.pnlServerInfo.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            this.cmsTray.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(37)))), ((int)(((byte)(43)))));
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1140, 56);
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
            this.pnlServerInfo.Size = new System.Drawing.Size(1140, 64);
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
            this.pnlServerInfoBorder.Size = new System.Drawing.Size(1140, 1);
            this.pnlServerInfoBorder.TabIndex = 3;
            // 
            // pnlScreen
            // 
            this.pnlScreen.AutoScroll = true;
            this.pnlScreen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(25)))), ((int)(((byte)(28)))));
            this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScreen.Location = new System.Drawing.Point(150, 120);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.Size = new System.Drawing.Size(990, 460);
            this.pnlScreen.TabIndex = 2;
            // 
            // pnlMenu
            // 
            this.pnlMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(31)))), ((int)(((byte)(36)))));
            this.pnlMenu.Controls.Add(this.btnSetting);
            this.pnlMenu.Controls.Add(this.btnSampleDoc);
            this.pnlMenu.Controls.Add(this.btnMobiles);
            this.pnlMenu.Controls.Add(this.btnHome);
            this.pnlMenu.Controls.Add(this.btnShutdown);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMenu.Location = new System.Drawing.Point(0, 120);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(150, 460);
            this.pnlMenu.TabIndex = 3;
            // 
            // btnHome
            // 
            this.btnHome.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnHome.FlatAppearance.BorderSize = 0;
            this.btnHome.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(53)))), ((int)(((byte)(61)))));
            this.btnHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHome.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.btnHome.ForeColor = System.Drawing.Color.White;
            this.btnHome.Location = new System.Drawing.Point(0, 0);
            this.btnHome.Name = "btnHome";
            this.btnHome.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.btnHome.Size = new System.Drawing.Size(150, 48);
            this.btnHome.TabIndex = 0;
            this.btnHome.Text = "서버정보";
            this.btnHome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHome.UseVisualStyleBackColor = false;
            this.btnHome.Click += new System.EventHandler(this.MenuButton_Click);
            // 
            // btnMobiles
            // 
            this.btnMobiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnMobiles.FlatAppearance.BorderSize = 0;
            this.btnMobiles.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(53)))), ((int)(((byte)(61)))));
            this.btnMobiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMobiles.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.btnMobiles.ForeColor = System.Drawing.Color.White;
            this.btnMobiles.Location = new System.Drawing.Point(0, 48);
            this.btnMobiles.Name = "btnMobiles";
            this.btnMobiles.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.btnMobiles.Size = new System.Drawing.Size(150, 48);
            this.btnMobiles.TabIndex = 1;
            this.btnMobiles.Text = "기기관리";
            this.btnMobiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMobiles.UseVisualStyleBackColor = false;
            this.btnMobiles.Click += new System.EventHandler(this.MenuButton_Click);
            // 
            // btnSampleDoc
            // 
            this.btnSampleDoc.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSampleDoc.FlatAppearance.BorderSize = 0;
            this.btnSampleDoc.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(53)))), ((int)(((byte)(61)))));
            this.btnSampleDoc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSampleDoc.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.btnSampleDoc.ForeColor = System.Drawing.Color.White;
            this.btnSampleDoc.Location = new System.Drawing.Point(0, 96);
            this.btnSampleDoc.Name = "btnSampleDoc";
            this.btnSampleDoc.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.btnSampleDoc.Size = new System.Drawing.Size(150, 48);
            this.btnSampleDoc.TabIndex = 2;
            this.btnSampleDoc.Text = "샘플양식";
            this.btnSampleDoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSampleDoc.UseVisualStyleBackColor = false;
            this.btnSampleDoc.Click += new System.EventHandler(this.MenuButton_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSetting.FlatAppearance.BorderSize = 0;
            this.btnSetting.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(53)))), ((int)(((byte)(61)))));
            this.btnSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetting.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.btnSetting.ForeColor = System.Drawing.Color.White;
            this.btnSetting.Location = new System.Drawing.Point(0, 144);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.btnSetting.Size = new System.Drawing.Size(150, 48);
            this.btnSetting.TabIndex = 3;
            this.btnSetting.Text = "설정";
            this.btnSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetting.UseVisualStyleBackColor = false;
            this.btnSetting.Click += new System.EventHandler(this.MenuButton_Click);
            // 
            // btnShutdown
            // 
            this.btnShutdown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnShutdown.FlatAppearance.BorderSize = 0;
            this.btnShutdown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(53)))), ((int)(((byte)(61)))));
            this.btnShutdown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShutdown.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            this.btnShutdown.ForeColor = System.Drawing.Color.IndianRed;
            this.btnShutdown.Location = new System.Drawing.Point(0, 412);
            this.btnShutdown.Name = "btnShutdown";
            this.btnShutdown.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.btnShutdown.Size = new System.Drawing.Size(150, 48);
            this.btnShutdown.TabIndex = 4;
            this.btnShutdown.Text = "종료";
            this.btnShutdown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnShutdown.UseVisualStyleBackColor = false;
            this.btnShutdown.Click += new System.EventHandler(this.MenuButton_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.cmsTray;
            this.notifyIcon.Text = "서버";
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // cmsTray
            // 
            this.cmsTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHome,
            this.tsmiMobiles,
            this.tsmiSampleDoc,
            this.tsmiSetting,
            this.tsmiShutdown});
            this.cmsTray.Name = "cmsTray";
            this.cmsTray.Size = new System.Drawing.Size(181, 114);
            // 
            // tsmiHome
            // 
            this.tsmiHome.Name = "tsmiHome";
            this.tsmiHome.Size = new System.Drawing.Size(180, 22);
            this.tsmiHome.Text = "서버정보";
            this.tsmiHome.Click += new System.EventHandler(this.TrayMenuItem_Click);
            // 
            // tsmiMobiles
            // 
            this.tsmiMobiles.Name = "tsmiMobiles";
            this.tsmiMobiles.Size = new System.Drawing.Size(180, 22);
            this.tsmiMobiles.Text = "기기관리";
            this.tsmiMobiles.Click += new System.EventHandler(this.TrayMenuItem_Click);
            // 
            // tsmiSampleDoc
            // 
            this.tsmiSampleDoc.Name = "tsmiSampleDoc";
            this.tsmiSampleDoc.Size = new System.Drawing.Size(180, 22);
            this.tsmiSampleDoc.Text = "샘플양식";
            this.tsmiSampleDoc.Click += new System.EventHandler(this.TrayMenuItem_Click);
            // 
            // tsmiSetting
            // 
            this.tsmiSetting.Name = "tsmiSetting";
            this.tsmiSetting.Size = new System.Drawing.Size(180, 22);
            this.tsmiSetting.Text = "설정";
            this.tsmiSetting.Click += new System.EventHandler(this.TrayMenuItem_Click);
            // 
            // tsmiShutdown
            // 
            this.tsmiShutdown.Name = "tsmiShutdown";
            this.tsmiShutdown.Size = new System.Drawing.Size(180, 22);
            this.tsmiShutdown.Text = "종료";
            this.tsmiShutdown.Click += new System.EventHandler(this.TrayMenuItem_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(25)))), ((int)(((byte)(28)))));
            this.ClientSize = new System.Drawing.Size(1140, 580);
            this.Controls.Add(this.pnlScreen);
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.pnlServerInfo);
            this.Controls.Add(this.pnlTop);
            this.MinimumSize = new System.Drawing.Size(800, 480);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlServerInfo.ResumeLayout(false);
            this.pnlServerInfo.PerformLayout();
            this.pnlMenu.ResumeLayout(false);
            this.cmsTray.ResumeLayout(false);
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
        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.Button btnMobiles;
        private System.Windows.Forms.Button btnSampleDoc;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnShutdown;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip cmsTray;
        private System.Windows.Forms.ToolStripMenuItem tsmiHome;
        private System.Windows.Forms.ToolStripMenuItem tsmiMobiles;
        private System.Windows.Forms.ToolStripMenuItem tsmiSampleDoc;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetting;
        private System.Windows.Forms.ToolStripMenuItem tsmiShutdown;
    }
}
