/*
 * Asks the user for a licence key and stores it. The dialog stays open until the licence check
 * accepts the key or the user cancels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Licensing
{
	/// <summary>
	/// Asks for the licence key and has the server confirm it.
	/// </summary>
	public class LicenseKey : Form
	{
		private System.Windows.Forms.Label lblLicenseKey;
		private TextBox txtLicenseKey;
		private Button btnOk;
		private Button btnCancel;

		/// <param name="requiredToRun">The program ends on Cancel, so Cancel reads "Exit".</param>
		public LicenseKey(bool requiredToRun)
		{
			InitializeComponent();
			if (requiredToRun)
				this.btnCancel.Text = "E&xit";
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// The trimmed key is saved before ResyncLicense runs, so a rejected key stays saved.
			LicenseKeys lks = LicenseKeys.Load();
			lks.LicenseKey = this.txtLicenseKey.Text.Trim();
			lks.Save();
			if (new SoftwareLicense().ResyncLicense())
			{
				this.DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				MessageBox.Show(this, "The licence key was not accepted.", "Licence Key", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void InitializeComponent()
		{
			this.lblLicenseKey = new System.Windows.Forms.Label();
			this.txtLicenseKey = new TextBox();
			this.btnOk = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// 
			// lblLicenseKey
			// 
			this.lblLicenseKey.AutoSize = true;
			this.lblLicenseKey.Location = new Point(12, 15);
			this.lblLicenseKey.Name = "lblLicenseKey";
			this.lblLicenseKey.Text = "&Licence key";
			// 
			// txtLicenseKey
			// 
			this.txtLicenseKey.Location = new Point(90, 12);
			this.txtLicenseKey.Name = "txtLicenseKey";
			this.txtLicenseKey.Size = new Size(250, 20);
			this.txtLicenseKey.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.Location = new Point(196, 44);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(69, 23);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "&Ok";
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(271, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(69, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Ca&ncel";
			// 
			// LicenseKey
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(352, 79);
			this.Controls.Add(this.lblLicenseKey);
			this.Controls.Add(this.txtLicenseKey);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicenseKey";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Licence Key";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
