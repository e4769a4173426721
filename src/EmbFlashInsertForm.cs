/*
 * The Flash properties read and write the embedded EmbFlashControl, and the FTP properties read
 * and write the four text boxes, so callers seed and read the dialog only through these
 * properties. OK and Cancel carry DialogResult values and are also the Accept and Cancel buttons,
 * so Enter and Esc close the modal dialog the same way. An upload changes the dialog's outcome
 * only through FlashSrc.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace EmbFlashPlugin
{
	/// <summary>
	/// Insert dialog: the display fields in an EmbFlashControl, the FTP settings beside them, and an
	/// Upload button that puts a local Flash file on the FTP server and makes it the Source.
	/// </summary>
	public class EmbFlashInsertForm : Form
	{
		private EmbFlashPlugin.EmbFlashControl embFlashControl1;
		private System.Windows.Forms.Label labelFTPHost;
		private System.Windows.Forms.TextBox textBoxFTPHost;
		private System.Windows.Forms.Label labelFTPDir;
		private System.Windows.Forms.TextBox textBoxFTPDir;
		private System.Windows.Forms.Label labelFTPLogin;
		private System.Windows.Forms.TextBox textBoxFTPLogin;
		private System.Windows.Forms.Label labelFTPPwd;
		private System.Windows.Forms.TextBox textBoxFTPPwd;
		private System.Windows.Forms.Button buttonUpload;
		private System.Windows.Forms.OpenFileDialog openFileDialogFlash;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		public EmbFlashInsertForm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.embFlashControl1 = new EmbFlashPlugin.EmbFlashControl();
			this.labelFTPHost = new System.Windows.Forms.Label();
			this.textBoxFTPHost = new System.Windows.Forms.TextBox();
			this.labelFTPDir = new System.Windows.Forms.Label();
			this.textBoxFTPDir = new System.Windows.Forms.TextBox();
			this.labelFTPLogin = new System.Windows.Forms.Label();
			this.textBoxFTPLogin = new System.Windows.Forms.TextBox();
			this.labelFTPPwd = new System.Windows.Forms.Label();
			this.textBoxFTPPwd = new System.Windows.Forms.TextBox();
			this.buttonUpload = new System.Windows.Forms.Button();
			this.openFileDialogFlash = new System.Windows.Forms.OpenFileDialog();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// embFlashControl1
			// 
			this.embFlashControl1.Location = new System.Drawing.Point(8, 8);
			this.embFlashControl1.Name = "embFlashControl1";
			this.embFlashControl1.Size = new System.Drawing.Size(206, 420);
			this.embFlashControl1.TabIndex = 0;
			// 
			// labelFTPHost
			// 
			this.labelFTPHost.AutoSize = true;
			this.labelFTPHost.Location = new System.Drawing.Point(224, 11);
			this.labelFTPHost.Name = "labelFTPHost";
			this.labelFTPHost.Size = new System.Drawing.Size(51, 13);
			this.labelFTPHost.Text = "FTP host:";
			// 
			// textBoxFTPHost
			// 
			this.textBoxFTPHost.Location = new System.Drawing.Point(224, 30);
			this.textBoxFTPHost.Name = "textBoxFTPHost";
			this.textBoxFTPHost.Size = new System.Drawing.Size(170, 20);
			this.textBoxFTPHost.TabIndex = 1;
			// 
			// labelFTPDir
			// 
			this.labelFTPDir.AutoSize = true;
			this.labelFTPDir.Location = new System.Drawing.Point(224, 64);
			this.labelFTPDir.Name = "labelFTPDir";
			this.labelFTPDir.Size = new System.Drawing.Size(75, 13);
			this.labelFTPDir.Text = "FTP directory:";
			// 
			// textBoxFTPDir
			// 
			this.textBoxFTPDir.Location = new System.Drawing.Point(224, 83);
			this.textBoxFTPDir.Name = "textBoxFTPDir";
			this.textBoxFTPDir.Size = new System.Drawing.Size(170, 20);
			this.textBoxFTPDir.TabIndex = 2;
			// 
			// labelFTPLogin
			// 
			this.labelFTPLogin.AutoSize = true;
			this.labelFTPLogin.Location = new System.Drawing.Point(224, 117);
			this.labelFTPLogin.Name = "labelFTPLogin";
			this.labelFTPLogin.Size = new System.Drawing.Size(56, 13);
			this.labelFTPLogin.Text = "FTP login:";
			// 
			// textBoxFTPLogin
			// 
			this.textBoxFTPLogin.Location = new System.Drawing.Point(224, 136);
			this.textBoxFTPLogin.Name = "textBoxFTPLogin";
			this.textBoxFTPLogin.Size = new System.Drawing.Size(170, 20);
			this.textBoxFTPLogin.TabIndex = 3;
			// 
			// labelFTPPwd
			// 
			this.labelFTPPwd.AutoSize = true;
			this.labelFTPPwd.Location = new System.Drawing.Point(224, 170);
			this.labelFTPPwd.Name = "labelFTPPwd";
			this.labelFTPPwd.Size = new System.Drawing.Size(77, 13);
			this.labelFTPPwd.Text = "FTP password:";
			// 
			// textBoxFTPPwd
			// 
			this.textBoxFTPPwd.Location = new System.Drawing.Point(224, 189);
			this.textBoxFTPPwd.Name = "textBoxFTPPwd";
			this.textBoxFTPPwd.Size = new System.Drawing.Size(170, 20);
			this.textBoxFTPPwd.TabIndex = 4;
			this.textBoxFTPPwd.UseSystemPasswordChar = true;
			// 
			// buttonUpload
			// 
			this.buttonUpload.Location = new System.Drawing.Point(224, 223);
			this.buttonUpload.Name = "buttonUpload";
			this.buttonUpload.Size = new System.Drawing.Size(90, 26);
			this.buttonUpload.TabIndex = 5;
			this.buttonUpload.Text = "Upload...";
			this.buttonUpload.UseVisualStyleBackColor = true;
			this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
			// 
			// openFileDialogFlash
			// 
			this.openFileDialogFlash.Filter = "Flash files (*.swf)|*.swf";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(238, 400);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 26);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(319, 400);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 26);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// EmbFlashInsertForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(404, 436);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonUpload);
			this.Controls.Add(this.textBoxFTPPwd);
			this.Controls.Add(this.labelFTPPwd);
			this.Controls.Add(this.textBoxFTPLogin);
			this.Controls.Add(this.labelFTPLogin);
			this.Controls.Add(this.textBoxFTPDir);
			this.Controls.Add(this.labelFTPDir);
			this.Controls.Add(this.textBoxFTPHost);
			this.Controls.Add(this.labelFTPHost);
			this.Controls.Add(this.embFlashControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmbFlashInsertForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert Embedded Flash";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void buttonUpload_Click(object sender, EventArgs e)
		{
			// Cancelling the file picker uploads nothing.
			if (openFileDialogFlash.ShowDialog(this) == DialogResult.OK)
				UploadFlash(openFileDialogFlash.FileName);
		}

		/// <summary>
		/// Uploads the file to the FTP host and directory with the FTP login and password. Only a
		/// finished upload changes the Source; a failure is shown and the Source stays as it was.
		/// </summary>
		public void UploadFlash(string fileName)
		{
			// The directory and the file name are joined by one '/', so "/" and "/flash/" both work.
			string path = FTPHost + FTPDir.TrimEnd('/') + "/" + Path.GetFileName(fileName);
			try
			{
				FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + path);
				request.Method = WebRequestMethods.Ftp.UploadFile;
				// The login and password are read from the text boxes at the moment of the call.
				request.Credentials = new NetworkCredential(FTPLogin, FTPPwd);
				// A missing or unreadable local file throws here and is caught below, so nothing
				// is sent.
				byte[] data = File.ReadAllBytes(fileName);
				request.ContentLength = data.Length;
				using (Stream stream = request.GetRequestStream())
				{
					stream.Write(data, 0, data.Length);
				}
				// A refusal by the server, such as a wrong password, surfaces as an exception from
				// GetRequestStream or here, before FlashSrc is touched.
				request.GetResponse().Close();
				FlashSrc = "http://" + path;
			}
			catch (Exception ex)
			{
				// Every exception ends here, with the form's title as the caption.
				MessageBox.Show(this, "The upload failed: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/********************************/
		/*    Properties                */
		/********************************/
		public string FlashSrc
		{
			get
			{
				// The value lives only in the control, so setting it before ShowDialog pre-fills
				// the field.
				return embFlashControl1.FlashSrc;
			}
			set
			{
				embFlashControl1.FlashSrc = value;
			}
		}

		public string FlashQuality
		{
			get
			{
				return embFlashControl1.FlashQuality;
			}
			set
			{
				embFlashControl1.FlashQuality = value;
			}
		}

		public string FlashBgColor
		{
			get
			{
				return embFlashControl1.FlashBgColor;
			}
			set
			{
				embFlashControl1.FlashBgColor = value;
			}
		}

		public string FlashWidth
		{
			get
			{
				return embFlashControl1.FlashWidth;
			}
			set
			{
				embFlashControl1.FlashWidth = value;
			}
		}

		public string FlashHeight
		{
			get
			{
				return embFlashControl1.FlashHeight;
			}
			set
			{
				embFlashControl1.FlashHeight = value;
			}
		}

		public string FlashName
		{
			get
			{
				return embFlashControl1.FlashName;
			}
			set
			{
				embFlashControl1.FlashName = value;
			}
		}

		public string FlashAlign
		{
			get
			{
				return embFlashControl1.FlashAlign;
			}
			set
			{
				embFlashControl1.FlashAlign = value;
			}
		}

		public string FTPHost
		{
			get
			{
				return textBoxFTPHost.Text;
			}
			set
			{
				textBoxFTPHost.Text = value;
			}
		}

		public string FTPDir
		{
			get
			{
				return textBoxFTPDir.Text;
			}
			set
			{
				textBoxFTPDir.Text = value;
			}
		}

		public string FTPLogin
		{
			get
			{
				return textBoxFTPLogin.Text;
			}
			set
			{
				textBoxFTPLogin.Text = value;
			}
		}

		public string FTPPwd
		{
			get
			{
				// The masking only hides the text on screen; the password is returned as typed.
				return textBoxFTPPwd.Text;
			}
			set
			{
				textBoxFTPPwd.Text = value;
			}
		}
	}
}
