namespace udsRENVAVO
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("");
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblTarget = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtDevice = new System.Windows.Forms.TextBox();
            this.btnerrErase = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.cmbEcu = new System.Windows.Forms.ComboBox();
            this.cmbDevices = new System.Windows.Forms.ComboBox();
            this.btnAutscan = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkAutoScan = new System.Windows.Forms.CheckBox();
            this.txtState = new System.Windows.Forms.TextBox();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCGWInfo = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnReset = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.colSiraNo = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colHatakodu = new System.Windows.Forms.ColumnHeader();
            this.colAciklama = new System.Windows.Forms.ColumnHeader();
            this.colCozum = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtSolver = new System.Windows.Forms.TextBox();
            this.lblClse = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.lblOriVIN = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.lblOriVIN);
            this.groupBox1.Controls.Add(this.lblTarget);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.txtDevice);
            this.groupBox1.Controls.Add(this.btnerrErase);
            this.groupBox1.Controls.Add(this.btnConnect);
            this.groupBox1.Controls.Add(this.cmbEcu);
            this.groupBox1.Controls.Add(this.cmbDevices);
            this.groupBox1.Controls.Add(this.btnAutscan);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 4);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Size = new System.Drawing.Size(395, 273);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Location = new System.Drawing.Point(10, 80);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(0, 15);
            this.lblTarget.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(13, 70);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(150, 45);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            // 
            // txtDevice
            // 
            this.txtDevice.BackColor = System.Drawing.Color.White;
            this.txtDevice.Enabled = false;
            this.txtDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtDevice.Location = new System.Drawing.Point(13, 118);
            this.txtDevice.Multiline = true;
            this.txtDevice.Name = "txtDevice";
            this.txtDevice.Size = new System.Drawing.Size(375, 66);
            this.txtDevice.TabIndex = 6;
            // 
            // btnerrErase
            // 
            this.btnerrErase.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnerrErase.Location = new System.Drawing.Point(273, 221);
            this.btnerrErase.Name = "btnerrErase";
            this.btnerrErase.Size = new System.Drawing.Size(115, 46);
            this.btnerrErase.TabIndex = 4;
            this.btnerrErase.Text = "Hataları  Sil";
            this.btnerrErase.UseVisualStyleBackColor = true;
            this.btnerrErase.Click += new System.EventHandler(this.btnerrErase_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnConnect.Location = new System.Drawing.Point(169, 69);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(219, 46);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "Baglan";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // cmbEcu
            // 
            this.cmbEcu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEcu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.cmbEcu.FormattingEnabled = true;
            this.cmbEcu.Location = new System.Drawing.Point(92, 40);
            this.cmbEcu.Name = "cmbEcu";
            this.cmbEcu.Size = new System.Drawing.Size(296, 24);
            this.cmbEcu.TabIndex = 1;
            this.cmbEcu.SelectedIndexChanged += new System.EventHandler(this.cmbEcu_SelectedIndexChanged);
            // 
            // cmbDevices
            // 
            this.cmbDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.cmbDevices.FormattingEnabled = true;
            this.cmbDevices.Location = new System.Drawing.Point(92, 13);
            this.cmbDevices.Name = "cmbDevices";
            this.cmbDevices.Size = new System.Drawing.Size(296, 24);
            this.cmbDevices.TabIndex = 0;
            this.cmbDevices.SelectedIndexChanged += new System.EventHandler(this.cmbDevices_SelectedIndexChanged);
            // 
            // btnAutscan
            // 
            this.btnAutscan.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnAutscan.Location = new System.Drawing.Point(13, 221);
            this.btnAutscan.Name = "btnAutscan";
            this.btnAutscan.Size = new System.Drawing.Size(254, 46);
            this.btnAutscan.TabIndex = 3;
            this.btnAutscan.Text = " Otomatik  Baglan ve Hataları Tara";
            this.btnAutscan.UseVisualStyleBackColor = true;
            this.btnAutscan.Click += new System.EventHandler(this.btnAutscan_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label3.Location = new System.Drawing.Point(12, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "ECU Listesi";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label1.Location = new System.Drawing.Point(10, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Cihaz Listesi";
            // 
            // checkAutoScan
            // 
            this.checkAutoScan.AutoSize = true;
            this.checkAutoScan.Location = new System.Drawing.Point(48, 143);
            this.checkAutoScan.Name = "checkAutoScan";
            this.checkAutoScan.Size = new System.Drawing.Size(117, 19);
            this.checkAutoScan.TabIndex = 4;
            this.checkAutoScan.Text = "Otomatik tarama";
            this.checkAutoScan.UseVisualStyleBackColor = true;
            this.checkAutoScan.Visible = false;
            this.checkAutoScan.CheckedChanged += new System.EventHandler(this.checkAutoScan_CheckedChanged);
            // 
            // txtState
            // 
            this.txtState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtState.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtState.Enabled = false;
            this.txtState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtState.Location = new System.Drawing.Point(0, 641);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(804, 21);
            this.txtState.TabIndex = 4;
            this.txtState.WordWrap = false;
            // 
            // txtInfo
            // 
            this.txtInfo.BackColor = System.Drawing.Color.White;
            this.txtInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtInfo.Location = new System.Drawing.Point(9, 24);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfo.Size = new System.Drawing.Size(352, 202);
            this.txtInfo.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnCGWInfo);
            this.groupBox2.Controls.Add(this.txtInfo);
            this.groupBox2.Controls.Add(this.progressBar1);
            this.groupBox2.Controls.Add(this.btnReset);
            this.groupBox2.Controls.Add(this.checkAutoScan);
            this.groupBox2.Location = new System.Drawing.Point(420, 9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(376, 268);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Elektronik Kontrol Unite Bilgileri";
            // 
            // btnCGWInfo
            // 
            this.btnCGWInfo.Enabled = false;
            this.btnCGWInfo.Location = new System.Drawing.Point(9, 227);
            this.btnCGWInfo.Name = "btnCGWInfo";
            this.btnCGWInfo.Size = new System.Drawing.Size(75, 28);
            this.btnCGWInfo.TabIndex = 13;
            this.btnCGWInfo.Text = "CGW Info";
            this.btnCGWInfo.UseVisualStyleBackColor = true;
            this.btnCGWInfo.Click += new System.EventHandler(this.btnCGWInfo_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.progressBar1.Location = new System.Drawing.Point(90, 232);
            this.progressBar1.MarqueeAnimationSpeed = 10;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(270, 23);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 12;
            // 
            // btnReset
            // 
            this.btnReset.Enabled = false;
            this.btnReset.Location = new System.Drawing.Point(112, 106);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(97, 34);
            this.btnReset.TabIndex = 4;
            this.btnReset.Text = "ECU Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Visible = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.Color.White;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSiraNo,
            this.colStatus,
            this.colHatakodu,
            this.colAciklama,
            this.colCozum});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.listView1.ForeColor = System.Drawing.Color.Black;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.HideSelection = false;
            this.listView1.HoverSelection = true;
            this.listView1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.listView1.Location = new System.Drawing.Point(0, 321);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(804, 320);
            this.listView1.TabIndex = 9;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.Click += new System.EventHandler(this.listView1_Click);
            // 
            // colSiraNo
            // 
            this.colSiraNo.Text = "Sira No";
            // 
            // colStatus
            // 
            this.colStatus.Text = "Durum";
            // 
            // colHatakodu
            // 
            this.colHatakodu.Text = "Hata kodu";
            this.colHatakodu.Width = 100;
            // 
            // colAciklama
            // 
            this.colAciklama.Text = "Aciklama";
            this.colAciklama.Width = 580;
            // 
            // colCozum
            // 
            this.colCozum.Text = "";
            this.colCozum.Width = 0;
            // 
            // panel1
            // 
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.txtSolver);
            this.panel1.Controls.Add(this.lblClse);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.panel1.Location = new System.Drawing.Point(13, 283);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(768, 334);
            this.panel1.TabIndex = 11;
            // 
            // txtSolver
            // 
            this.txtSolver.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSolver.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtSolver.Location = new System.Drawing.Point(0, 26);
            this.txtSolver.Multiline = true;
            this.txtSolver.Name = "txtSolver";
            this.txtSolver.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSolver.Size = new System.Drawing.Size(766, 306);
            this.txtSolver.TabIndex = 0;
            // 
            // lblClse
            // 
            this.lblClse.AutoSize = true;
            this.lblClse.Location = new System.Drawing.Point(740, 4);
            this.lblClse.Name = "lblClse";
            this.lblClse.Size = new System.Drawing.Size(18, 18);
            this.lblClse.TabIndex = 2;
            this.lblClse.Text = "X";
            this.lblClse.Click += new System.EventHandler(this.lblClse_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = global::renvavoMERCEDES.Properties.Settings.Default.ProgressChanged;
            this.backgroundWorker1.WorkerSupportsCancellation = global::renvavoMERCEDES.Properties.Settings.Default.RunWorkerCompleted;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // lblOriVIN
            // 
            this.lblOriVIN.AutoSize = true;
            this.lblOriVIN.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblOriVIN.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblOriVIN.Location = new System.Drawing.Point(18, 188);
            this.lblOriVIN.Name = "lblOriVIN";
            this.lblOriVIN.Size = new System.Drawing.Size(0, 24);
            this.lblOriVIN.TabIndex = 7;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(804, 662);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.txtState);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MBTruck PelteZa";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbDevices;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.ComboBox cmbEcu;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Button btnAutscan;
        private System.Windows.Forms.Button btnerrErase;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.ColumnHeader colSiraNo;
        private System.Windows.Forms.ColumnHeader colHatakodu;
        private System.Windows.Forms.ColumnHeader colAciklama;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.TextBox txtDevice;
        private System.Windows.Forms.CheckBox checkAutoScan;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtSolver;
        private System.Windows.Forms.Label lblClse;
        private System.Windows.Forms.ColumnHeader colCozum;
        private System.Windows.Forms.Button btnCGWInfo;
        private System.Windows.Forms.Label lblOriVIN;
    }
}
