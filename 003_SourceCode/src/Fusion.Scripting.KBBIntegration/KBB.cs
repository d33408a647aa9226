/*
 * Exports the current room as an XML order and a plan-view JPEG, posts both to a web endpoint and
 * reports the order number that comes back. The script entry point wraps the room in a KBB. Run
 * makes sure an ini file with credentials exists, asking for them and saving them when they are
 * missing, and only then calls ExportInfo. ExportInfo writes the temporary files, picks a sender
 * and cleans up afterwards. The sender is either KbbRequest, which makes two multipart POSTs
 * in-process, or KbbExternRequest, which passes quoted arguments to a helper program and reads its
 * answer from a result file.
 */
using System;
using Fusion.Scripting;
using System.Windows.Forms;

namespace Fusion.Scripting.KBBIntegration
{
	#region KBB
	public class KBB 
	{
		/// <summary>
		/// Static so that KbbExternRequest can also read folder locations from it.
		/// </summary>
		public static FusionSystem kSystem = new FusionSystem();

		private Room fRoom;
		/// <summary>
		/// Filled by Run or CreateIniFile. ExportInfo reads credentials, URLs and the export folder
		/// from whatever was loaded here, so loading must happen before ExportInfo runs.
		/// </summary>
		private PrefList gkPrefsIniFile = new PrefList();

		/// <summary>
		/// Starts as a bare file name. FindTheScriptsFiles rewrites it to a full path when the file
		/// is found, and SetIniFileEntries later saves to that path.
		/// </summary>
		string gkPrefsFileSpec = "KBBIntegration.ini";
		string gkLoginSection = "Login";
		string gkPathSection = "Path";
		string gkUserNameEntry = "Username";
		string gkPasswordEntry = "Password";
		string gkURLEntry = "URL";
		string gkJobsSection = "Jobs";
		string gkRoomIDEntry = "RoomID";
		string gkExportSection = "Export";
		string gkExportPathEntry = "ExportPath";
		string gkDefaultURL = "http://203.0.113.10/Uploads/Uploader1.ashx";
		string gkImageURLEntry = "ImageURL";

		/// <summary>
		/// Ids of the general text fields that hold the quote number and the room name.
		/// DisplayResult writes a returned order number into the first.
		/// </summary>
		int gkGenTextQuoteNumId = 1001;
		int gkGenTextRoomNameId = 1002;

		private KBB(Room room)
		{
			fRoom = room;
		}

		/// <summary>
		/// Script entry point. It returns true whether or not the export went ahead or succeeded.
		/// </summary>
		[Fusion.Scripting.Main()]
		public static bool Main(Room room)
		{
			KBB theKBB = new KBB(room);
			theKBB.Run();

			return true;
		}

		private void Run()
		{
			// Set only once credentials are known to be present, from the ini file or from the
			// dialog. If the ini file is found but fails to load, nothing happens and no dialog is
			// shown.
			bool needsLogin = false;

			// If the file is found in none of the three folders, a fresh ini file is created from
			// the dialog's answer instead.
			if (FindTheScriptsFiles(ref gkPrefsFileSpec))
			{                
				if (gkPrefsIniFile.LoadPreferences(gkPrefsFileSpec))
				{
					// A found file that already holds credentials goes straight to export.
					// Otherwise the dialog's answer is saved back into that same file.
					if (CheckLoginDetails())
						needsLogin = true;
					else if (GetLoginDetails(true))
						needsLogin = true;
				}
			}
			else if (GetLoginDetails(false))
				needsLogin = true;

			if (needsLogin)
				ExportInfo();
		}

		private ERenderMode GetRenderMode(string renderName)
		{
			// Any unrecognised name falls back to wireframe, including the "Wireframe" that
			// ExportInfo passes.
			ERenderMode renderMode= ERenderMode.kRM_WIREFRAME;

			if (renderName == "Colourfill")
				renderMode = ERenderMode.kRM_COLOURFILL;
			else if (renderName == "Whitefill")
				renderMode = ERenderMode.kRM_WHITEFILL;
			else if (renderName == "Draft")
				renderMode = ERenderMode.kRM_DRAFT;
			else if (renderName == "Presentation")
				renderMode = ERenderMode.kRM_PRESENTATION;
			else if (renderName == "Presentation Plus")
				renderMode = ERenderMode.kRM_PRESENTATIONPLUS;

			return renderMode;
		}

		private void ExportInfo()
		{
			string requestApp = "HttpPostMessage.exe";
			string userName = gkPrefsIniFile.GetPrefString(gkLoginSection, gkUserNameEntry);
			string password = gkPrefsIniFile.GetPrefString(gkLoginSection, gkPasswordEntry);
			// The folder is joined to file names below by plain concatenation, so it needs a
			// trailing separator for the files to land inside it.
			string exportPath = gkPrefsIniFile.GetPrefString(gkExportSection, gkExportPathEntry);

			string theRoomTitle = string.Empty;
			string theQuoteNum = string.Empty;
			// The room name and quote number come from the general data block when it exists. Both
			// stay empty otherwise.
			GenDataBlock roomData = fRoom.GetGeneralDataBlock();
			if (roomData != null)
			{
				theRoomTitle = roomData.GetGeneralTextValue(gkGenTextRoomNameId);
				theQuoteNum = roomData.GetGeneralTextValue(gkGenTextQuoteNumId);
			}

			string path = null;
			if (!string.IsNullOrEmpty(exportPath))
				path = exportPath;
			else
				path = kSystem.UserAppTempFolder;

			// Runs before the XML export so object sizes are written in millimetres. The change is
			// made on the room itself and is not undone afterwards.
			ConvertRoomUnitFormat();
			string xmlName = path + "XMLOrder.xml";
			fRoom.ExportToXMLEx(xmlName, EXMLStreamType.kXML_FULL);

			string jpegName = path + "PlanView.jpg";

			string viewId = "KBB";
			var namedViews = fRoom.GetNamedViewSettings(EViewType.Plan, ENVState.Full);
			// A plan view named KBB is created only if none exists. deleteView is set only when
			// this call added the view, so a user's own view of that name is kept.
			bool createView = true;

			foreach (var namedView in namedViews)
			{
				if (namedView.Name == viewId)
				{
					createView = false;
					break;
				}
			}

			string renderMode = "Wireframe";
			bool deleteView = false;

			if (createView)
			{
				int scaleSelected = 1;
				int scaleBox = 0;
				Distance distDefault = new Distance(0.0);
				Distance theGridSize = new Distance(0.0);
				bool gridOn = false;
				bool showUnknown = false;

				PlanNamedViewSettings viewSettings = new PlanNamedViewSettings(fRoom);
				viewSettings.SetName(viewId);
				viewSettings.SetRenderMode(GetRenderMode(renderMode));
				viewSettings.SetScaleSelected(scaleSelected);
				viewSettings.SetScaleBoxValue(scaleBox);
				viewSettings.SetGridOn(gridOn);
				viewSettings.SetGridSize(distDefault);
				viewSettings.SetShowUnknownLayers(showUnknown);
				viewSettings.SetPrintInfoBlock(false);
				viewSettings.GetDimAnnotSettings().SetDimNone(true);

				if (fRoom.AddPlanNamedView(viewSettings))
					deleteView = true;
			}

			NamedViewExportSettings exportViewSettings = new NamedViewExportSettings();
			exportViewSettings.SetExportType(EExportImageFormatType.JPEG);
			exportViewSettings.SetExportLocation(jpegName);
			exportViewSettings.SetPixelsX(500);
			exportViewSettings.SetPixelsY(500);
			exportViewSettings.SetIncludeBorder(true);
			exportViewSettings.SetIncludeInfoBlock(false);
			exportViewSettings.SetQuality(100);

			// A failed image export is only reported. The upload still goes ahead with whatever
			// file is at jpegName.
			if (!fRoom.ExportNamedView(viewId, exportViewSettings))
				MessageBox.Show("Jpeg export failed.");

			// The room name from the general data block wins over the room title. If both are
			// empty, the upload is skipped without any message.
			string theTitle = fRoom.RoomTitle;
			if (!string.IsNullOrEmpty(theRoomTitle))
				theTitle = theRoomTitle;

			string url = gkPrefsIniFile.GetPrefString(gkPathSection, gkURLEntry);
			if (!string.IsNullOrEmpty(url))
			{
				if (!string.IsNullOrEmpty(theTitle))
				{
					string theApp = requestApp;
					// On a hit, theApp becomes a full path. On a miss it stays a bare name, and
					// File.Exists then checks it against the current directory.
					FindTheScriptsFiles(ref theApp);

					KbbRequest theRequest = null;
					if (System.IO.File.Exists(theApp))
						theRequest = new KbbExternRequest(theApp);
					else
						theRequest = new KbbRequest();

					string imageUrl = gkPrefsIniFile.GetPrefString(gkPathSection, gkImageURLEntry);
					// Replaces the sender's built-in image endpoint only when the ini file names
					// one.
					if (!string.IsNullOrEmpty(imageUrl))
						theRequest.fImageUrl = imageUrl;

					DisplayResult(theRequest.PostRequest(userName, password, xmlName, jpegName, theTitle, url));
				}
			}
			else
				MessageBox.Show("Cannot find the URL in the ini file.");

			// Cleanup runs whatever the upload outcome: the view this call added and both
			// temporary files are removed.
			if (deleteView)
				fRoom.DeleteNamedView(viewId, EViewType.Plan);

			if (System.IO.File.Exists(xmlName))
				System.IO.File.Delete(xmlName);

			if (System.IO.File.Exists(jpegName))
				System.IO.File.Delete(jpegName);
		}

		private void DisplayResult(string theResult)
		{
			// An empty result shows nothing and changes nothing. KbbExternRequest returns empty
			// when no result file appears.
			if (!string.IsNullOrEmpty(theResult))
			{
				if (theResult == "-1")
					MessageBox.Show("Integration call has been rejected.");
				else
				{
					MessageBox.Show("Order creation successful. Order Number: " + theResult);
					GenDataBlock genData = fRoom.GetGeneralDataBlock();
					if (genData != null)
					{
						// Stores the order number as the quote number. The room name is filled
						// from the room title only if it was blank.
						genData.SetGeneralTextValue(gkGenTextQuoteNumId, theResult);
						string theRoomName = genData.GetGeneralTextValue(gkGenTextRoomNameId);
						if (string.IsNullOrEmpty(theRoomName))
							genData.SetGeneralTextValue(gkGenTextRoomNameId, fRoom.RoomTitle);
					}
				}
			}
		}
		private void ConvertRoomUnitFormat()
		{
			// Objects are fetched by a 1-based index, so the loop runs from 1 to count inclusive.
			// A null object is skipped.
			int count = fRoom.CountObjects();

			for (int index = 1; index <= count; index++)
			{
				RoomObj roomObj = fRoom.GetNthObject(index);
				if (roomObj != null)
				{
					ObjectDimensions theDims = roomObj.GetDimensions();
					Distance x = new Distance(0.0);
					Distance y = new Distance(0.0);
					Distance z = new Distance(0.0);
					theDims.GetGraphic(ref x, ref y, ref z);

					// Only the x unit is tested. When it is not millimetres, all three sizes are
					// switched to millimetres, set back on the object and re-resolved.
					if (x.Units != Distance.EUnit.MetricMM)
					{
						x.SetDistanceUnits(Distance.EUnit.MetricMM);
						y.SetDistanceUnits(Distance.EUnit.MetricMM);
						z.SetDistanceUnits(Distance.EUnit.MetricMM);
						roomObj.SetSizes(x,y,z);
						roomObj.ForceResolve();
					}
				}
			}
		}

		private bool CheckLoginDetails()
		{
			bool loggedIn = false;
			string userName = gkPrefsIniFile.GetPrefString(gkLoginSection, gkUserNameEntry);
			string password = gkPrefsIniFile.GetPrefString(gkLoginSection, gkPasswordEntry);

			// Both entries must be non-empty for the stored credentials to count.
			if (userName != "" && password != "")
				loggedIn = true;

			return loggedIn;
		}
		private bool GetLoginDetails(bool invalidEntry)
		{
			bool loggedIn = false;

			KBBLoginDetails theLogin = new KBBLoginDetails();
			// Cancelling the dialog, or leaving either field empty, returns false and writes
			// nothing.
			if (DialogResult.OK == theLogin.ShowDialog())
			{
				string theUserName = theLogin.Username;
				string thePassword = theLogin.Password;

				if (theUserName != "" && thePassword != "")
				{
					// When invalidEntry is true, the ini file was found and loaded, so only its
					// login entries are updated. Otherwise a new file is created.
					if (invalidEntry)
						SetIniFileEntries(theUserName, thePassword);
					else
						CreateIniFile(theUserName, thePassword);

					loggedIn = true;
				}
			}

			return loggedIn;
		}

		private void CreateIniFile(string userName, string password)
		{
			// Uses a fixed name in the preferences folder, independent of gkPrefsFileSpec. The
			// empty StreamWriter creates or truncates the file so that LoadPreferences has
			// something to load.
			string fileName = kSystem.UserPrefIniFolder + "KBBIntegration.ini";
			using (System.IO.StreamWriter fileCreate = new System.IO.StreamWriter(fileName))
			{ }

			if (gkPrefsIniFile.LoadPreferences(fileName))
			{
				gkPrefsIniFile.SetPrefString(userName, gkLoginSection, gkUserNameEntry);
				gkPrefsIniFile.SetPrefString(password, gkLoginSection, gkPasswordEntry);

				// The defaults are applied only to an empty URL or a zero room id.
				string url = gkPrefsIniFile.GetPrefString(gkPathSection, gkURLEntry);
				if (url == "")
					gkPrefsIniFile.SetPrefString(gkDefaultURL, gkPathSection, gkURLEntry);
				
				int roomId = gkPrefsIniFile.GetPrefInteger(gkJobsSection, gkRoomIDEntry);
				if (roomId == 0)
					gkPrefsIniFile.SetPrefInteger(1000, gkJobsSection, gkRoomIDEntry);

				gkPrefsIniFile.SavePreferences(fileName);
			}
		}

		private void SetIniFileEntries(string userName, string password)
		{
			gkPrefsIniFile.SetPrefString(userName, gkLoginSection, gkUserNameEntry);
			gkPrefsIniFile.SetPrefString(password, gkLoginSection, gkPasswordEntry);

			// Relies on FindTheScriptsFiles having turned gkPrefsFileSpec into a full path. That
			// path is the only route into this method.
			gkPrefsIniFile.SavePreferences(gkPrefsFileSpec);
		}

		private bool FindTheScriptsFiles(ref string file)
		{
			// Returns on the first folder where the file exists. The file name is rewritten to the
			// full path only on a hit, so a miss leaves the caller's bare name unchanged.
			bool exists = false;
		
			// check the Fusion 3D Data Setter folder first
			exists = System.IO.File.Exists(kSystem.UserAppDataFolder + file);
			if (exists)
				file = kSystem.UserAppDataFolder + file;

			// then check the User's Preferences folder second
			if (!exists)
			{
				exists = System.IO.File.Exists(kSystem.UserPrefIniFolder + file);
				if (exists)
					file = kSystem.UserPrefIniFolder + file;
			}

			// then check the application's folder third
			if (!exists)
			{
				exists = System.IO.File.Exists(kSystem.ApplicationFolder + file);
				if (exists)
					file = kSystem.ApplicationFolder + file;
			}

			return exists;
		}
	}
	#endregion

	#region KbbRequest

	public class KbbRequest
	{
		/// <summary>
		/// Endpoint for the second upload. ExportInfo replaces it when the ini file supplies
		/// ImageURL.
		/// </summary>
		public string fImageUrl = "http://203.0.113.10/Uploads/Uploader1.ashx";

		public virtual string PostRequest(string userName, string password, string xmlFilePath, string jpegFilePath, string idToUse, string url)
		{
			// the values go into query strings
			userName = Uri.EscapeDataString(userName);
			// Reserved characters become percent codes, e.g. "a b&c" becomes "a%20b%26c", so
			// values cannot split the query.
			password = Uri.EscapeDataString(password);
			idToUse = Uri.EscapeDataString(idToUse);

			url += "?api=4000&login=";
			url += userName;
			url += "&password=";
			url += password;
			url += "&cad=12&room=1&importcodes=1&cadjobid=";
			url += idToUse;
			url += "&openonly=0";

			string jobNo = "";

			// The XML upload's response is taken as the job number. "-1" means the upload threw;
			// any other response text is passed on as is.
			jobNo = UploadFilesToRemoteUrl(url, xmlFilePath);

			if (jobNo != "-1")
			{
				string imageUrl = fImageUrl;
				imageUrl += "?api=4000&login=";
				imageUrl += userName;
				imageUrl += "&password=";
				imageUrl += password;
				imageUrl += "&cad=12&cadjobid=";
				imageUrl += idToUse;

				// The image upload's response replaces jobNo, so the value returned and opened
				// comes from this second call.
				jobNo = UploadFilesToRemoteUrl(imageUrl, jpegFilePath);
			}

			// Opens the portal only when both uploads returned something other than "-1".
			if (jobNo != "-1")
				System.Diagnostics.Process.Start("http://www.orders-portal.example/Portal/Portal.html?LOGIN=" + userName + "&PASSWORD=" + password + "&JOBNO=" + jobNo);

			return jobNo;
		}

		private string UploadFilesToRemoteUrl(string url, string file)
		{
			string returnedInfo = "";
			try
			{
				// Encode the boundary and set the content and method of the request
				string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
				System.Net.HttpWebRequest requestToServer = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
				requestToServer.ContentType = "multipart/form-data; boundary=" + boundary;
				requestToServer.Method = "POST";
				requestToServer.KeepAlive = true;
				requestToServer.Credentials = System.Net.CredentialCache.DefaultCredentials;

				// Declare and encode the divider and the header for the posted data
				byte[] divider = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
				string header = string.Format("Content-Disposition: form-data; name=\"{0}\";filename=\"{1}\"\r\n Content-Type: application/octet-stream\r\n\r\n", "file", file);
				byte[] headerbytes = System.Text.Encoding.UTF8.GetBytes(header);

				// Determine the length of the file using a FileInfo object
				requestToServer.ContentLength = new System.IO.FileInfo(file).Length + headerbytes.Length + divider.Length * 2 + 2;
				System.IO.Stream responseFromServer = requestToServer.GetRequestStream();

				// Send info to server not file itself
				responseFromServer.Write(divider, 0, divider.Length);
				responseFromServer.Write(headerbytes, 0, headerbytes.Length);

				// Set the filestream and send file to server
				System.IO.FileStream fileStream = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				byte[] buffer = new byte[4096];
				int bytesRead = 0;
				while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
				{
					responseFromServer.Write(buffer, 0, bytesRead);
					responseFromServer.Flush();
				}

				// Post the divider and cleanup
				divider = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
				responseFromServer.Write(divider, 0, divider.Length);
				responseFromServer.Close();
				fileStream.Close();

				// Take the response from the server
				System.Net.WebResponse toProcess = requestToServer.GetResponse();
				returnedInfo = new System.IO.StreamReader(toProcess.GetResponseStream()).ReadToEnd();
				toProcess.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Upload failed: " + ex.Message);
				returnedInfo = "-1";
			}

			return returnedInfo;
		}
	}

	public class KbbExternRequest : KbbRequest
	{
		/// <summary>
		/// Program path or bare name as resolved by ExportInfo.
		/// </summary>
		string fAppName;

		public KbbExternRequest(string appName)
		{
			fAppName = appName;
		}

		/// <summary>
		/// Arguments are passed in the order user name, password, XML path, JPEG path, title, URL.
		/// The answer is the first line of result.txt in the documents folder, and the file is
		/// deleted after reading. Returns empty if the process does not start or writes no file.
		/// </summary>
		public override string PostRequest(string userName, string password, string xmlFilePath, string jpegFilePath, string idToUse, string url)
		{
			string returnedInfo = string.Empty;

			string arguments = QuoteArgument(userName) + " " + QuoteArgument(password) + " " + QuoteArgument(xmlFilePath) + " " + QuoteArgument(jpegFilePath) + " " + QuoteArgument(idToUse) + " " + QuoteArgument(url);

			System.Diagnostics.Process externProcess = new System.Diagnostics.Process();
			externProcess.StartInfo.FileName = fAppName;
			externProcess.StartInfo.Arguments = arguments;

			if (externProcess.Start())
			{
				// Blocks, with no time limit, until the helper exits, so the result file is
				// complete before it is read.
				externProcess.WaitForExit();

				string resultPath = KBB.kSystem.UserDocumentsFolder + "result.txt";

				if (System.IO.File.Exists(resultPath))
				{
					using (System.IO.StreamReader myStream = new System.IO.StreamReader(resultPath))
					{
						returnedInfo = myStream.ReadLine();
					}

					System.IO.File.Delete(resultPath);
				}
			}

			return returnedInfo;
		}

		/// <summary>
		/// Quotes one value for Windows argument parsing. Backslashes stay literal unless they come
		/// before a quote; there they are doubled and one more escapes the quote. Trailing
		/// backslashes are doubled before the closing quote. For example, a\"b becomes "a\\\"b",
		/// C:\dir\ becomes "C:\dir\\", and null becomes "".
		/// </summary>
		private static string QuoteArgument(string value)
		{
			if (value == null)
				value = string.Empty;

			System.Text.StringBuilder quoted = new System.Text.StringBuilder("\"");
			int backslashes = 0;
			foreach (char ch in value)
			{
				if (ch == '\\')
				{
					backslashes++;
					continue;
				}

				if (ch == '"')
					quoted.Append('\\', backslashes * 2 + 1);
				else
					quoted.Append('\\', backslashes);

				quoted.Append(ch);
				backslashes = 0;
			}

			quoted.Append('\\', backslashes * 2);
			quoted.Append('"');
			return quoted.ToString();
		}
	}

	#endregion
}
