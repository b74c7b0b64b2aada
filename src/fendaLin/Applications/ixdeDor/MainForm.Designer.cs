namespace fendaLin.Applications.ixdeDor
{
	partial class MainForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.labelCertificate = new System.Windows.Forms.Label();
			this.buttonSelCert = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.pictureBoxHeaderLeft = new System.Windows.Forms.PictureBox();
			this.pictureBoxHeaderRight = new System.Windows.Forms.PictureBox();
			this.pictureBoxHeaderMiddle = new System.Windows.Forms.PictureBox();
			this.buttonSign = new System.Windows.Forms.Button();
			this.buttonRemoveFile = new System.Windows.Forms.Button();
			this.buttonAddFile = new System.Windows.Forms.Button();
			this.listBoxFileSelection = new System.Windows.Forms.ListBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonRemoveAllFiles = new System.Windows.Forms.Button();
			this.checkBoxPDFA = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonExit = new System.Windows.Forms.Button();
			this.pictureBoxMind = new System.Windows.Forms.PictureBox();
			this.linkLabelMind = new System.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxTimestamp = new System.Windows.Forms.CheckBox();
			this.buttonLTV = new System.Windows.Forms.Button();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderMiddle)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMind)).BeginInit();
			this.SuspendLayout();
			// 
			// labelCertificate
			// 
			this.labelCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.labelCertificate.Location = new System.Drawing.Point(6, 16);
			this.labelCertificate.Name = "labelCertificate";
			this.labelCertificate.Size = new System.Drawing.Size(396, 32);
			this.labelCertificate.TabIndex = 16;
			this.labelCertificate.Text = "AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA\\nBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBB";
			// 
			// buttonSelCert
			// 
			this.buttonSelCert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSelCert.Location = new System.Drawing.Point(412, 19);
			this.buttonSelCert.Name = "buttonSelCert";
			this.buttonSelCert.Size = new System.Drawing.Size(128, 23);
			this.buttonSelCert.TabIndex = 0;
			this.buttonSelCert.Text = "Seleccionar certificado";
			this.buttonSelCert.UseVisualStyleBackColor = true;
			this.buttonSelCert.Click += new System.EventHandler(this.buttonSelCert_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox4.Controls.Add(this.labelCertificate);
			this.groupBox4.Controls.Add(this.buttonSelCert);
			this.groupBox4.Location = new System.Drawing.Point(12, 56);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(546, 54);
			this.groupBox4.TabIndex = 23;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Assinatura";
			// 
			// pictureBoxHeaderLeft
			// 
			this.pictureBoxHeaderLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxHeaderLeft.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxHeaderLeft.Name = "pictureBoxHeaderLeft";
			this.pictureBoxHeaderLeft.Size = new System.Drawing.Size(284, 50);
			this.pictureBoxHeaderLeft.TabIndex = 27;
			this.pictureBoxHeaderLeft.TabStop = false;
			this.pictureBoxHeaderLeft.Click += new System.EventHandler(this.pictureBoxHeaderLeft_Click);
			// 
			// pictureBoxHeaderRight
			// 
			this.pictureBoxHeaderRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxHeaderRight.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxHeaderRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxHeaderRight.Image")));
			this.pictureBoxHeaderRight.Location = new System.Drawing.Point(60, 0);
			this.pictureBoxHeaderRight.Name = "pictureBoxHeaderRight";
			this.pictureBoxHeaderRight.Size = new System.Drawing.Size(510, 50);
			this.pictureBoxHeaderRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxHeaderRight.TabIndex = 29;
			this.pictureBoxHeaderRight.TabStop = false;
			this.pictureBoxHeaderRight.Click += new System.EventHandler(this.pictureBoxHeaderRight_Click);
			// 
			// pictureBoxHeaderMiddle
			// 
			this.pictureBoxHeaderMiddle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxHeaderMiddle.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxHeaderMiddle.Image")));
			this.pictureBoxHeaderMiddle.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxHeaderMiddle.Name = "pictureBoxHeaderMiddle";
			this.pictureBoxHeaderMiddle.Size = new System.Drawing.Size(61, 50);
			this.pictureBoxHeaderMiddle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxHeaderMiddle.TabIndex = 30;
			this.pictureBoxHeaderMiddle.TabStop = false;
			// 
			// buttonSign
			// 
			this.buttonSign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSign.Location = new System.Drawing.Point(330, 350);
			this.buttonSign.Name = "buttonSign";
			this.buttonSign.Size = new System.Drawing.Size(138, 23);
			this.buttonSign.TabIndex = 1;
			this.buttonSign.Text = "Assinar";
			this.buttonSign.UseVisualStyleBackColor = true;
			this.buttonSign.Click += new System.EventHandler(this.buttonSign_Click);
			// 
			// buttonRemoveFile
			// 
			this.buttonRemoveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonRemoveFile.Location = new System.Drawing.Point(74, 177);
			this.buttonRemoveFile.Name = "buttonRemoveFile";
			this.buttonRemoveFile.Size = new System.Drawing.Size(61, 23);
			this.buttonRemoveFile.TabIndex = 2;
			this.buttonRemoveFile.Text = "Remover";
			this.buttonRemoveFile.UseVisualStyleBackColor = true;
			this.buttonRemoveFile.Click += new System.EventHandler(this.buttonRemoveFile_Click);
			// 
			// buttonAddFile
			// 
			this.buttonAddFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonAddFile.Location = new System.Drawing.Point(7, 177);
			this.buttonAddFile.Name = "buttonAddFile";
			this.buttonAddFile.Size = new System.Drawing.Size(61, 23);
			this.buttonAddFile.TabIndex = 1;
			this.buttonAddFile.Text = "Adicionar";
			this.buttonAddFile.UseVisualStyleBackColor = true;
			this.buttonAddFile.Click += new System.EventHandler(this.buttonAddFile_Click);
			// 
			// listBoxFileSelection
			// 
			this.listBoxFileSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listBoxFileSelection.FormattingEnabled = true;
			this.listBoxFileSelection.Location = new System.Drawing.Point(7, 19);
			this.listBoxFileSelection.Name = "listBoxFileSelection";
			this.listBoxFileSelection.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBoxFileSelection.Size = new System.Drawing.Size(533, 121);
			this.listBoxFileSelection.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.buttonRemoveAllFiles);
			this.groupBox2.Controls.Add(this.checkBoxPDFA);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.listBoxFileSelection);
			this.groupBox2.Controls.Add(this.buttonAddFile);
			this.groupBox2.Controls.Add(this.buttonRemoveFile);
			this.groupBox2.Location = new System.Drawing.Point(12, 116);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(546, 206);
			this.groupBox2.TabIndex = 25;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Ficheiros";
			// 
			// buttonRemoveAllFiles
			// 
			this.buttonRemoveAllFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonRemoveAllFiles.Location = new System.Drawing.Point(141, 177);
			this.buttonRemoveAllFiles.Name = "buttonRemoveAllFiles";
			this.buttonRemoveAllFiles.Size = new System.Drawing.Size(92, 23);
			this.buttonRemoveAllFiles.TabIndex = 3;
			this.buttonRemoveAllFiles.Text = "Remover Todos";
			this.buttonRemoveAllFiles.UseVisualStyleBackColor = true;
			this.buttonRemoveAllFiles.Click += new System.EventHandler(this.buttonRemoveAllFiles_Click);
			// 
			// checkBoxPDFA
			// 
			this.checkBoxPDFA.AutoSize = true;
			this.checkBoxPDFA.Checked = true;
			this.checkBoxPDFA.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxPDFA.Location = new System.Drawing.Point(258, 177);
			this.checkBoxPDFA.Name = "checkBoxPDFA";
			this.checkBoxPDFA.Size = new System.Drawing.Size(187, 17);
			this.checkBoxPDFA.TabIndex = 35;
			this.checkBoxPDFA.Text = "aceitar apenas em formato PDF/A";
			this.checkBoxPDFA.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 151);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(246, 13);
			this.label2.TabIndex = 34;
			this.label2.Text = "Os ficheiros assinados ficam com o sufixo '_signed'";
			// 
			// buttonExit
			// 
			this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonExit.Location = new System.Drawing.Point(474, 350);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(84, 23);
			this.buttonExit.TabIndex = 2;
			this.buttonExit.Text = "Sair";
			this.buttonExit.UseVisualStyleBackColor = true;
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// pictureBoxMind
			// 
			this.pictureBoxMind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBoxMind.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxMind.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMind.Image")));
			this.pictureBoxMind.Location = new System.Drawing.Point(18, 343);
			this.pictureBoxMind.Name = "pictureBoxMind";
			this.pictureBoxMind.Size = new System.Drawing.Size(60, 22);
			this.pictureBoxMind.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxMind.TabIndex = 31;
			this.pictureBoxMind.TabStop = false;
			this.pictureBoxMind.Click += new System.EventHandler(this.pictureBoxMind_Click);
			// 
			// linkLabelMind
			// 
			this.linkLabelMind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkLabelMind.AutoSize = true;
			this.linkLabelMind.Font = new System.Drawing.Font("MS Reference Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkLabelMind.Location = new System.Drawing.Point(18, 366);
			this.linkLabelMind.Name = "linkLabelMind";
			this.linkLabelMind.Size = new System.Drawing.Size(60, 11);
			this.linkLabelMind.TabIndex = 32;
			this.linkLabelMind.TabStop = true;
			this.linkLabelMind.Text = "www.vendor.example";
			this.linkLabelMind.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMind_LinkClicked);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(84, 356);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 13);
			this.label1.TabIndex = 33;
			this.label1.Text = "(usa iTextSharp)";
			// 
			// checkBoxTimestamp
			// 
			this.checkBoxTimestamp.AutoSize = true;
			this.checkBoxTimestamp.Location = new System.Drawing.Point(311, 327);
			this.checkBoxTimestamp.Name = "checkBoxTimestamp";
			this.checkBoxTimestamp.Size = new System.Drawing.Size(247, 17);
			this.checkBoxTimestamp.TabIndex = 36;
			this.checkBoxTimestamp.Text = "incluir selo temporal (necessita ligação internet)";
			this.checkBoxTimestamp.UseVisualStyleBackColor = true;
			// 
			// buttonLTV
			// 
			this.buttonLTV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonLTV.Location = new System.Drawing.Point(232, 350);
			this.buttonLTV.Name = "buttonLTV";
			this.buttonLTV.Size = new System.Drawing.Size(92, 23);
			this.buttonLTV.TabIndex = 0;
			this.buttonLTV.Text = "Inserir LTV";
			this.buttonLTV.UseVisualStyleBackColor = true;
			this.buttonLTV.Click += new System.EventHandler(this.buttonLTV_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.buttonExit;
			this.ClientSize = new System.Drawing.Size(570, 378);
			this.Controls.Add(this.buttonLTV);
			this.Controls.Add(this.checkBoxTimestamp);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.linkLabelMind);
			this.Controls.Add(this.pictureBoxMind);
			this.Controls.Add(this.pictureBoxHeaderLeft);
			this.Controls.Add(this.pictureBoxHeaderRight);
			this.Controls.Add(this.pictureBoxHeaderMiddle);
			this.Controls.Add(this.buttonExit);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.buttonSign);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.Text = "ixdeDor - v1.6.3";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderMiddle)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMind)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.Label labelCertificate;
		private System.Windows.Forms.Button buttonSelCert;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.PictureBox pictureBoxHeaderLeft;
		private System.Windows.Forms.PictureBox pictureBoxHeaderRight;
		private System.Windows.Forms.PictureBox pictureBoxHeaderMiddle;
		private System.Windows.Forms.Button buttonSign;
		private System.Windows.Forms.Button buttonRemoveFile;
		private System.Windows.Forms.Button buttonAddFile;
		private System.Windows.Forms.ListBox listBoxFileSelection;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.PictureBox pictureBoxMind;
		private System.Windows.Forms.LinkLabel linkLabelMind;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBoxPDFA;
		private System.Windows.Forms.CheckBox checkBoxTimestamp;
		private System.Windows.Forms.Button buttonLTV;
		private System.Windows.Forms.Button buttonRemoveAllFiles;
	}
}
