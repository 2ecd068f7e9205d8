namespace dradavo.Desktop.FingerScanner
{
    partial class frmClearTemplates
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnClearFp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbServer = new System.Windows.Forms.GroupBox();
            this.tbScannerID = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.pnlPing = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbIp = new System.Windows.Forms.TextBox();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPing = new System.Windows.Forms.Button();
            this.tbReaderName = new System.Windows.Forms.TextBox();
            this.btnRetrieve = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.combo = new System.Windows.Forms.ComboBox();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbServer.SuspendLayout();
            this.pnlPing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.gbClient.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClearFp
            // 
            this.btnClearFp.Location = new System.Drawing.Point(200, 6);
            this.btnClearFp.Name = "btnClearFp";
            this.btnClearFp.Size = new System.Drawing.Size(263, 39);
            this.btnClearFp.TabIndex = 0;
            this.btnClearFp.Text = "Clear Fingerprint Templates";
            this.btnClearFp.UseVisualStyleBackColor = true;
            this.btnClearFp.Click += new System.EventHandler(this.btnClearFp_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(469, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 39);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click_1);
            // 
            // gbServer
            // 
            this.gbServer.Controls.Add(this.tbScannerID);
            this.gbServer.Controls.Add(this.label12);
            this.gbServer.Controls.Add(this.pnlPing);
            this.gbServer.Controls.Add(this.btnRetrieve);
            this.gbServer.Controls.Add(this.label3);
            this.gbServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.gbServer.Location = new System.Drawing.Point(0, 0);
            this.gbServer.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbServer.Name = "gbServer";
            this.gbServer.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbServer.Size = new System.Drawing.Size(547, 218);
            this.gbServer.TabIndex = 17;
            this.gbServer.TabStop = false;
            this.gbServer.Text = "Server: Clear fingerprint templates";
            // 
            // tbScannerID
            // 
            this.tbScannerID.Location = new System.Drawing.Point(113, 60);
            this.tbScannerID.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbScannerID.Name = "tbScannerID";
            this.tbScannerID.Size = new System.Drawing.Size(231, 22);
            this.tbScannerID.TabIndex = 18;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(13, 33);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(501, 17);
            this.label12.TabIndex = 13;
            this.label12.Text = "Please enter the following details and click Retrieve to get details from server:-";
            // 
            // pnlPing
            // 
            this.pnlPing.Controls.Add(this.label6);
            this.pnlPing.Controls.Add(this.label9);
            this.pnlPing.Controls.Add(this.tbIp);
            this.pnlPing.Controls.Add(this.tbPort);
            this.pnlPing.Controls.Add(this.label2);
            this.pnlPing.Controls.Add(this.btnPing);
            this.pnlPing.Controls.Add(this.tbReaderName);
            this.pnlPing.Location = new System.Drawing.Point(16, 89);
            this.pnlPing.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlPing.Name = "pnlPing";
            this.pnlPing.Size = new System.Drawing.Size(481, 116);
            this.pnlPing.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(52, 75);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 17);
            this.label6.TabIndex = 17;
            this.label6.Text = "Port";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(0, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(96, 17);
            this.label9.TabIndex = 15;
            this.label9.Text = "Reader Name";
            // 
            // tbIp
            // 
            this.tbIp.Location = new System.Drawing.Point(97, 39);
            this.tbIp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbIp.Name = "tbIp";
            this.tbIp.Size = new System.Drawing.Size(231, 22);
            this.tbIp.TabIndex = 16;
            // 
            // tbPort
            // 
            this.tbPort.Location = new System.Drawing.Point(97, 71);
            this.tbPort.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(231, 22);
            this.tbPort.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 17);
            this.label2.TabIndex = 17;
            this.label2.Text = "IP Address";
            // 
            // btnPing
            // 
            this.btnPing.BackColor = System.Drawing.SystemColors.Control;
            this.btnPing.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnPing.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.btnPing.Location = new System.Drawing.Point(357, 63);
            this.btnPing.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPing.Name = "btnPing";
            this.btnPing.Size = new System.Drawing.Size(100, 28);
            this.btnPing.TabIndex = 8;
            this.btnPing.Text = "Ping";
            this.btnPing.UseVisualStyleBackColor = false;
            this.btnPing.Click += new System.EventHandler(this.btnPing_Click);
            // 
            // tbReaderName
            // 
            this.tbReaderName.Location = new System.Drawing.Point(97, 7);
            this.tbReaderName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbReaderName.Name = "tbReaderName";
            this.tbReaderName.Size = new System.Drawing.Size(231, 22);
            this.tbReaderName.TabIndex = 14;
            // 
            // btnRetrieve
            // 
            this.btnRetrieve.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.btnRetrieve.Location = new System.Drawing.Point(373, 54);
            this.btnRetrieve.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRetrieve.Name = "btnRetrieve";
            this.btnRetrieve.Size = new System.Drawing.Size(100, 28);
            this.btnRetrieve.TabIndex = 11;
            this.btnRetrieve.Text = "Retrieve";
            this.btnRetrieve.UseVisualStyleBackColor = true;
            this.btnRetrieve.Click += new System.EventHandler(this.btnRetrieve_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(31, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 17);
            this.label3.TabIndex = 10;
            this.label3.Text = "Reader Id";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 17);
            this.label1.TabIndex = 12;
            this.label1.Text = "Reader Id";
            // 
            // combo
            // 
            this.combo.FormattingEnabled = true;
            this.combo.Location = new System.Drawing.Point(129, 23);
            this.combo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.combo.Name = "combo";
            this.combo.Size = new System.Drawing.Size(263, 24);
            this.combo.TabIndex = 11;
            this.combo.Text = "Choose one";
            this.combo.SelectedIndexChanged += new System.EventHandler(this.combo_SelectedIndexChanged);
            // 
            // error
            // 
            this.error.ContainerControl = this;
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.label1);
            this.gbClient.Controls.Add(this.combo);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbClient.Location = new System.Drawing.Point(0, 218);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(547, 58);
            this.gbClient.TabIndex = 18;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "Client: Clear fingerprint templates";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnClearFp);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 276);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(547, 48);
            this.panel1.TabIndex = 19;
            // 
            // frmClearTemplates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(547, 331);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbClient);
            this.Controls.Add(this.gbServer);
            this.Name = "frmClearTemplates";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Clear Fingerprint Templates";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmClearTemplates_Load);
            this.gbServer.ResumeLayout(false);
            this.gbServer.PerformLayout();
            this.pnlPing.ResumeLayout(false);
            this.pnlPing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.gbClient.ResumeLayout(false);
            this.gbClient.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnClearFp;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox gbServer;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel pnlPing;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbIp;
        private System.Windows.Forms.TextBox tbPort;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPing;
        private System.Windows.Forms.TextBox tbReaderName;
        private System.Windows.Forms.Button btnRetrieve;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox combo;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.TextBox tbScannerID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gbClient;
        private System.Windows.Forms.Panel panel1;
    }
}
