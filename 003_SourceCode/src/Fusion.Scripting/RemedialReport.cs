/*
 * Gathers an error report for the current room and emails it with a copy of the room attached.
 * RunRemedialReport lists the licence number and each catalogue's name and file. It then saves the
 * room and writes a copy to the user's temp folder, where RemoveCustomerDetails clears the
 * customer data. A dialog is prefilled with the sales person's contact details, and
 * ReadDealerDetails fills any gaps from the dealer file. The text is sent only when the user
 * confirms, and the temporary copy is deleted either way. All messages and labels come from user
 * strings keyed by the app id, the script id and the UserStrings number.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;


namespace Fusion.Scripting
{
	public class RemedialReport
	{
        #region UserStrings Setup
        private static FusionSystem kSystem = new FusionSystem();

        private static int gkUniqueAppId = 21331;
        private static int gkScriptID = 501;

        /// <summary>
        /// The numeric values are the ids passed to GetUserString, so changing one selects a
        /// different stored string.
        /// </summary>
        public enum UserStrings
        {
            Title = 1,
            Header1 = 2,
            Header2 = 3,
            Header3 = 4,
            Header4 = 5,
            Header5 = 6,
            ContactName = 7,
            EmailAddress = 8,
            PhoneNumber = 9,
            ErrorDescription = 10,
            EmailServer = 11,
            EmailContact = 12,
            SendButton = 13,
            CancelButton = 14,
            MessageSuccess = 15,
            MessageNotSent = 16,
            MessageNotSaved = 17,

            // Emails
            EmailTitle = 18,
            EmailDongleNumber = 19,
            EmailCatalogues = 20,
            EmailDataErrors = 21,
            EmailContactInformation = 22,
            EmailVersion = 23
        }

        public static string GetString(UserStrings stringId)
        {
            return kSystem.GetUserString(gkUniqueAppId, gkScriptID, (int)stringId);
        }

        /// <summary>
        /// The stored string is used as a string.Format pattern for args, so strings meant for this
        /// overload hold placeholders such as {0}; a placeholder with no matching argument throws
        /// FormatException.
        /// </summary>
        public static string GetString(UserStrings stringId, params string[] args)
        {
            string message = GetString(stringId);
            return string.Format(message, args);
        }
        #endregion
        
        [MainAttribute()]
        public static bool Main(Room theRoom)
        {
			return RunRemedialReport(theRoom);
		}

		private static bool RunRemedialReport(Room theRoom)
		{
			string title = GetString(UserStrings.Title);
			string uploadServer = GetString(UserStrings.EmailServer);
			const string from = "report@vendor.example";
			string to = GetString(UserStrings.EmailContact);

			const int port = 587;
			const string party = "report@vendor.example";
			const string pass = "<SMTP_PASSWORD>";

			// get catalougue names
			StringBuilder data = new StringBuilder();
			string dongleNumber = kSystem.DongleLicenceNumber;
			string subject = GetString(UserStrings.EmailTitle, dongleNumber);

			data.Append(GetString(UserStrings.EmailDongleNumber, dongleNumber) + Environment.NewLine);
			data.Append(Environment.NewLine + GetString(UserStrings.EmailCatalogues) + Environment.NewLine);

            foreach(var catRef in theRoom.CatRefs)
			{
				string path = catRef.CatFileSpec;
				string name = catRef.CatName;
				data.Append(name + " - " + path + Environment.NewLine + Environment.NewLine);
			}

			// save the file and send it with the report
			if (theRoom.SaveRoom())
			{
				// save a copy to the user's temp directory
				string fileToAttach = kSystem.UserAppTempFolder + Guid.NewGuid().ToString() + ".rom";
				// The temp folder and a new GUID are joined without a separator, so the folder
				// string must already end with one; the GUID keeps each run's copy apart. The copy
				// is only written after the room itself saved.
				theRoom.SaveAndCopy(fileToAttach);

				using (Room theAttachmentRoom = theRoom.GetSystem().OpenRoom(fileToAttach))
				{
					// Customer details are cleared in the copy only, inside the using block that
					// disposes it, so the open room keeps its data.
					RemoveCustomerDetails(theAttachmentRoom);
					theAttachmentRoom.SaveRoom();
				}

				var remedialDialog = new RemedialReportDialog();

				// use the sales person's details where they are complete
				bool detailsComplete = false;
				ResourceProfileManager theResManager = theRoom.GetResourceProfileManager();
				if (theResManager != null)
				{
					ResourceProfile salesPerson = theResManager.GetResourceProfileByID(theRoom.SalesPersonUniqueID);
					if (salesPerson != null)
					{
						remedialDialog.Contact = salesPerson.Name;
						remedialDialog.Email = salesPerson.EmailAddress;
						remedialDialog.Phone = salesPerson.PhoneNumber;
						// The sales person's details count as complete only when name, email and
						// phone are all non-empty.
						if (remedialDialog.Contact != string.Empty && remedialDialog.Email != string.Empty && remedialDialog.Phone != string.Empty)
						{
							detailsComplete = true;
						}
					}
				}

				if (!detailsComplete)
				{
					// fill in what is missing from the dealer details
					string nameD = string.Empty;
					string mailD = string.Empty;
					string phoneD = string.Empty;
					// Dealer details only fill fields that are still empty, so sales person values
					// already set are kept; if the dealer file cannot be read, the fields stay as
					// they are.
					if (ReadDealerDetails(out nameD, out mailD, out phoneD))
					{
						if (remedialDialog.Contact == string.Empty)
						{
							remedialDialog.Contact = nameD;
						}
						if (remedialDialog.Email == string.Empty)
						{
							remedialDialog.Email = mailD;
						}
						if (remedialDialog.Phone == string.Empty)
						{
							remedialDialog.Phone = phoneD;
						}
					}
				}

				// Cancelling the dialog sends nothing, but the temporary copy is still deleted
				// below.
				if (remedialDialog.ShowDialog() == DialogResult.OK)
				{
					data.Append(Environment.NewLine + GetString(UserStrings.EmailDataErrors) + Environment.NewLine);

					data.Append(Environment.NewLine + GetString(UserStrings.ErrorDescription) + remedialDialog.Error + Environment.NewLine);

					data.Append(Environment.NewLine + Environment.NewLine + GetString(UserStrings.EmailContactInformation) + Environment.NewLine);

					data.Append(Environment.NewLine + GetString(UserStrings.ContactName) + remedialDialog.Contact + Environment.NewLine);
					data.Append(Environment.NewLine + GetString(UserStrings.EmailAddress) + remedialDialog.Email + Environment.NewLine);
					data.Append(Environment.NewLine + GetString(UserStrings.PhoneNumber) + remedialDialog.Phone + Environment.NewLine);

					// send the file and information
					bool isSent = kSystem.SendEmailEx(to, from, subject, uploadServer, data.ToString(), "Files.zip", new string[] {fileToAttach}, port, party, pass, true);

					// The user sees one of two messages; a failed send does not change the
					// method's result, which is always true.
					if (isSent)
					{
						MessageBox.Show(GetString(UserStrings.MessageSuccess), title);
					}
					else
					{
						MessageBox.Show(GetString(UserStrings.MessageNotSent), title);
					}
				}

				// delete the temporary file
				File.Delete(fileToAttach);
			}
			else
			{
				MessageBox.Show(GetString(UserStrings.MessageNotSaved), title);
			}

			return true;
		}

		private static void RemoveCustomerDetails(Room theRoom)
		{
			// Remove details to keep critical information hidden from remedial report.
			theRoom.SetCustomerRef(string.Empty);
			theRoom.SetCustomerName(string.Empty);
			theRoom.SetCustomerSalesperson(string.Empty);
			theRoom.SetCustomerTelephone(string.Empty);

			int i;
			for (i = 1; i <= 6; ++i)
			{
			theRoom.SetCustomerAddressLine(string.Empty, i);
			theRoom.SetDeliveryAddressLine(string.Empty, i);
			}

			foreach (RoomBase.EEmailType emailType in Enum.GetValues(typeof(RoomBase.EEmailType)))
			{
			theRoom.SetCustomerEmailAddress(emailType,string.Empty);
			}

			foreach (RoomBase.EPhoneType phoneType in Enum.GetValues(typeof(RoomBase.EPhoneType)))
			{
			theRoom.SetCustomerPhoneNumber(phoneType, string.Empty);
			}
		}

		private static bool ReadDealerDetails(out string name, out string email, out string phone)
		{
			// The outputs start empty, so callers get empty strings when the file is missing or
			// fails to load; true is returned only after a successful load.
			bool success = false;

			name = string.Empty;
			email = string.Empty;
			phone = string.Empty;

			string salesFile = kSystem.UserAppDataFolder + "dealerDetails.ini";
			if (File.Exists(salesFile))
			{
				using (PrefList preferences = new PrefList())
				{
					// load the dealer details
					if (preferences.LoadPreferences(salesFile))
					{
						name = preferences.GetPrefString("Dealer", "Name", 1, 1);
						email = preferences.GetPrefString("Dealer", "EmailAddress", 1, 1);
						phone = preferences.GetPrefString("Dealer", "PhoneNumber", 1, 1);
						success = true;
					}
				}
			}

			return success;
		}
    }
}
