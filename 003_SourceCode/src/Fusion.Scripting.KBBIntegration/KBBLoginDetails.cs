using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fusion.Scripting.KBBIntegration
{
	#region KBBLoginDetails
	// The KBB login box: the user name and password that KBB keeps in KBBIntegration.ini.
	public class KBBLoginDetails : Form
	{
		private TextBox fUsernameBox;
		private TextBox fPasswordBox;

		public KBBLoginDetails()
		{
			Text = "KBB Login";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(300, 120);

			Label userLabel = new Label();
			userLabel.Text = "Username";
			userLabel.Location = new Point(12, 15);
			userLabel.Size = new Size(80, 20);
			Controls.Add(userLabel);

			fUsernameBox = new TextBox();
			fUsernameBox.Name = "Username";
			fUsernameBox.Location = new Point(98, 12);
			fUsernameBox.Size = new Size(190, 20);
			Controls.Add(fUsernameBox);

			Label passwordLabel = new Label();
			passwordLabel.Text = "Password";
			passwordLabel.Location = new Point(12, 45);
			passwordLabel.Size = new Size(80, 20);
			Controls.Add(passwordLabel);

			fPasswordBox = new TextBox();
			fPasswordBox.Name = "Password";
			fPasswordBox.UseSystemPasswordChar = true;
			fPasswordBox.Location = new Point(98, 42);
			fPasswordBox.Size = new Size(190, 20);
			Controls.Add(fPasswordBox);

			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(122, 80);
			okButton.Size = new Size(80, 28);
			Controls.Add(okButton);

			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(208, 80);
			cancelButton.Size = new Size(80, 28);
			Controls.Add(cancelButton);

			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public string Username
		{
			get { return fUsernameBox.Text; }
		}

		public string Password
		{
			get { return fPasswordBox.Text; }
		}
	}
	#endregion
}
