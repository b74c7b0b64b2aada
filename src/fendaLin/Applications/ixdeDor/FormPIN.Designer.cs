namespace fendaLin.Applications.ixdeDor
{
	partial class FormPIN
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
			this.labelPIN = new System.Windows.Forms.Label();
			this.textBoxPIN = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPIN
			// 
			this.labelPIN.AutoSize = true;
			this.labelPIN.Location = new System.Drawing.Point(12, 15);
			this.labelPIN.Name = "labelPIN";
			this.labelPIN.Text = "PIN";
			// 
			// textBoxPIN
			// 
			this.textBoxPIN.Location = new System.Drawing.Point(50, 12);
			this.textBoxPIN.Name = "textBoxPIN";
			this.textBoxPIN.Size = new System.Drawing.Size(170, 20);
			this.textBoxPIN.TabIndex = 0;
			this.textBoxPIN.UseSystemPasswordChar = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(64, 44);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(145, 44);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancelar";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FormPIN
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(232, 79);
			this.Controls.Add(this.labelPIN);
			this.Controls.Add(this.textBoxPIN);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPIN";
			this.ShowInTaskbar = false;
			this.Text = "Introduza o PIN";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label labelPIN;
		private System.Windows.Forms.TextBox textBoxPIN;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
	}
}
