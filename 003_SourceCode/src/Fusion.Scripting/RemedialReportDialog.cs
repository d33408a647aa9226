using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fusion.Scripting
{
	// The remedial report's own form: the user's contact details and a description of the problem.
	// Its texts are the RemedialReport.UserStrings of the dialog (Title, Header1-5, ContactName, EmailAddress,
	// PhoneNumber, ErrorDescription, SendButton, CancelButton).
	public class RemedialReportDialog : Form
	{
		private TextBox fContactBox;
		private TextBox fEmailBox;
		private TextBox fPhoneBox;
		private TextBox fErrorBox;

		public RemedialReportDialog()
		{
			Text = RemedialReport.GetString(RemedialReport.UserStrings.Title);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(440, 420);

			Label header = new Label();
			header.Location = new Point(12, 12);
			header.Size = new Size(416, 100);
			header.Text = RemedialReport.GetString(RemedialReport.UserStrings.Header1) + Environment.NewLine
				+ RemedialReport.GetString(RemedialReport.UserStrings.Header2) + Environment.NewLine
				+ RemedialReport.GetString(RemedialReport.UserStrings.Header3) + Environment.NewLine
				+ RemedialReport.GetString(RemedialReport.UserStrings.Header4) + Environment.NewLine
				+ RemedialReport.GetString(RemedialReport.UserStrings.Header5);
			Controls.Add(header);

			fContactBox = AddField(RemedialReport.UserStrings.ContactName, 120);
			fEmailBox = AddField(RemedialReport.UserStrings.EmailAddress, 150);
			fPhoneBox = AddField(RemedialReport.UserStrings.PhoneNumber, 180);

			Label errorLabel = new Label();
			errorLabel.Location = new Point(12, 213);
			errorLabel.Size = new Size(416, 20);
			errorLabel.Text = RemedialReport.GetString(RemedialReport.UserStrings.ErrorDescription);
			Controls.Add(errorLabel);

			fErrorBox = new TextBox();
			fErrorBox.Name = "Error";
			fErrorBox.Multiline = true;
			fErrorBox.ScrollBars = ScrollBars.Vertical;
			fErrorBox.Location = new Point(12, 236);
			fErrorBox.Size = new Size(416, 130);
			Controls.Add(fErrorBox);

			Button sendButton = new Button();
			sendButton.Text = RemedialReport.GetString(RemedialReport.UserStrings.SendButton);
			sendButton.DialogResult = DialogResult.OK;
			sendButton.Location = new Point(252, 380);
			sendButton.Size = new Size(85, 28);
			Controls.Add(sendButton);

			Button cancelButton = new Button();
			cancelButton.Text = RemedialReport.GetString(RemedialReport.UserStrings.CancelButton);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(343, 380);
			cancelButton.Size = new Size(85, 28);
			Controls.Add(cancelButton);

			AcceptButton = sendButton;
			CancelButton = cancelButton;
		}

		private TextBox AddField(RemedialReport.UserStrings label, int top)
		{
			Label fieldLabel = new Label();
			fieldLabel.Location = new Point(12, top + 3);
			fieldLabel.Size = new Size(150, 20);
			fieldLabel.Text = RemedialReport.GetString(label);
			Controls.Add(fieldLabel);

			TextBox fieldBox = new TextBox();
			fieldBox.Name = label.ToString();
			fieldBox.Location = new Point(168, top);
			fieldBox.Size = new Size(260, 20);
			Controls.Add(fieldBox);
			return fieldBox;
		}

		public string Contact
		{
			get { return fContactBox.Text; }
			set { fContactBox.Text = value; }
		}

		public string Email
		{
			get { return fEmailBox.Text; }
			set { fEmailBox.Text = value; }
		}

		public string Phone
		{
			get { return fPhoneBox.Text; }
			set { fPhoneBox.Text = value; }
		}

		public string Error
		{
			get { return fErrorBox.Text; }
		}
	}
}
