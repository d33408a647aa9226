using System;
using System.IO;
using System.Timers;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text.Json;


namespace RenreRix
{

    public class Container : Form
    {
        private double fTimerInterval;
        System.Timers.Timer fTimer;

        private string fTempPath = String.Empty;
        private string fLocalAppDataPath = String.Empty;
        private string fDataPath = String.Empty;
        private string fSchemaVersion = String.Empty;
        private bool fNetworkAvailable;

        private LoginRespData fLoginRespData = new LoginRespData();
        private bool fCheckInProgress;

        private string fLogFile = String.Empty;
        private string fLoginName = String.Empty;
        private string fLoginPassword = String.Empty;
        private string fURL = String.Empty;

        public Container(string dataPath, string schemaVerion, double timerInterval, string loginName, string loginPassword, string url, bool verbose, bool monthlyLogs)
        {
            try
            {
                ShowInTaskbar = false;
                fLoginName = loginName.Replace(" ", "");
                fLoginPassword = loginPassword.Replace(" ", "");
                fTimerInterval = timerInterval;
                fURL = url;


                fLocalAppDataPath = GetLocalAppDataPath();
                fLogFile = fLocalAppDataPath + System.IO.Path.DirectorySeparatorChar.ToString();
                string oldTokenFile = fLocalAppDataPath + System.IO.Path.DirectorySeparatorChar.ToString() + "login.token";
                if (System.IO.File.Exists(oldTokenFile))
                {
                    System.IO.File.Delete(oldTokenFile);
                }

                DateTime dtNow;

                if (monthlyLogs)
                {
                    string oldLogFile = fLocalAppDataPath + System.IO.Path.DirectorySeparatorChar.ToString() + "renreRix.log";
                    if (System.IO.File.Exists(oldLogFile))
                    {
                        System.IO.File.Delete(oldLogFile);
                    }
                }

                dtNow = DateTime.Now;

                if (monthlyLogs)
                {
                    try
                    {
                        foreach (var file in Directory.GetFiles(fLocalAppDataPath, "renreRix_*.log"))
                        {
                            DateTime dt = System.IO.File.GetLastWriteTime(file);
                            dt = dt.AddDays(100);

                            if (dt < dtNow)
                            {
                                File.Delete(file);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteLog("Exception delting old files: " + ex.ToString());
                    }

                    string year;
                    string month;

                    year = dtNow.Year.ToString();

                    month = dtNow.Month.ToString();
                    if (dtNow.Month < 10)
                    {
                        month = "0" + month;
                    }

                    fLogFile = fLogFile + "renreRix_" + year + "_" + month + ".log";
                }
                else
                {
                    fLogFile += "renreRix.log";
                }

                WriteLog("Starting sender");
                WriteLog("verbose: " + verbose.ToString());
                if (verbose)
                {
                    WriteLog("User name: " + fLoginName);
                    WriteLog("Password: " + (String.IsNullOrEmpty(fLoginPassword) ? String.Empty : "********"));
                    WriteLog("API URL: " + fURL);
                }

                WriteLog("Local app data path: " + fLocalAppDataPath);

                fDataPath = dataPath;
                WriteLog("Data path: " + fDataPath);

                fSchemaVersion = schemaVerion;
                WriteLog("Schema version: " + fSchemaVersion);

                WriteLog("Timer interval: " + fTimerInterval.ToString());

                fTempPath = GetTemporaryDirectory();
                WriteLog("Temp directory: " + fTempPath);

                foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if ((netInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback
                         && (netInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                         && (netInterface.OperationalStatus == OperationalStatus.Up)
                         && (netInterface.GetIPProperties().GatewayAddresses.Count > 0)))
                    {
                        IPv4InterfaceStatistics statistics = netInterface.GetIPv4Statistics();
                        if ((statistics.BytesReceived > 0) && (statistics.BytesSent > 0))
                        {
                            fNetworkAvailable = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog("Constructor exception: " + ex.ToString());
            }
        }
        
        //********************************************************************************
        // Startup stuff
        //********************************************************************************
        protected override void OnLoad(EventArgs args)
        {
            try
            {
                base.OnLoad(args);

                Visible = false;
                FormBorderStyle = FormBorderStyle.FixedToolWindow;

                NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkAvailabilityChanged);

                fNetworkAvailable = this.IsConnectedToInternet();

                this.GetLoginToken();
                this.SetTimer();
            }
            catch (Exception ex)
            {
                WriteLog("OnLoad exception: " + ex.ToString());
            }
        }

        //********************************************************************************
        // Functions
        //********************************************************************************
        public bool IsConnectedToInternet()
        {
            bool result = false;
 
            try
            {
                if (fNetworkAvailable == true)
                {
                    Ping p = new Ping();
                    string host = "google.com";
                    byte[] buffer = new byte[32];
                    int timeout = 1000;
                    PingOptions pingOptions = new PingOptions();
                    PingReply reply = p.Send(host, timeout, buffer, pingOptions);
                    result = (reply.Status == IPStatus.Success);
                }
            }
            catch (Exception ex)
            {
                WriteLog("IsConnectedToInternet error: " + ex.ToString());
            }

            return (result);
        }

        //********************************************************************************
        public static string Crypt(string text)
        {
            byte[] buffer = Encoding.Unicode.GetBytes(text);

            return Convert.ToBase64String(ProtectedData.Protect(buffer, null, DataProtectionScope.CurrentUser));
        }

        //********************************************************************************
        public static string Decrypt(string text)
        {
            byte[] buffer = Convert.FromBase64String(text);

            return Encoding.Unicode.GetString(ProtectedData.Unprotect(buffer, null, DataProtectionScope.CurrentUser));
        }

        //********************************************************************************
        private void GetLoginToken()
        {
            try
            {
                bool validToken = false;

                bool getNewToken = true;

                if (this.IsConnectedToInternet())
                {
                    string cachedTokenFile = fLocalAppDataPath +
                                             System.IO.Path.DirectorySeparatorChar.ToString() +
                                             "renreRix.cache";

                    WriteLog("Searching for existing token");

                    if (System.IO.File.Exists(cachedTokenFile))
                    {
                        WriteLog("Existing token found " + cachedTokenFile);

                        string cachedTokenJson = 
                            System.IO.File.ReadAllText(cachedTokenFile);

                        try
                        {
                            cachedTokenJson = Decrypt(cachedTokenJson);

                            fLoginRespData = 
                                JsonSerializer.Deserialize<LoginRespData>(cachedTokenJson);
                        }
                        catch (CryptographicException)
                        {
                            fLoginRespData = null;
                        }

                        if (fLoginRespData != null)
                        {
                            if (fLoginRespData.authenticated == true &&
                                fLoginRespData.accessToken != null &&
                                fLoginRespData.accessToken != String.Empty &&
                                Convert.ToDateTime(fLoginRespData.expiration) > DateTime.Now)
                            {
                                getNewToken = false;

                                WriteLog("Existing token valid");
                                validToken = true;
                            }
                            else
                            {
                                System.IO.File.Delete(cachedTokenFile);
                                WriteLog("Existing token invalid");
                            }
                        }
                        else
                        {
                            WriteLog("Token issue, failed to Deserialize token data");
                        }
                    }
                    else
                    {
                        WriteLog("Existing token not found");
                    }

                    if (getNewToken == true)
                    {
                        WriteLog("Requesting new token");

                        LoginData loginData = new LoginData { id = fLoginName, password = fLoginPassword };
                        string postData = JsonSerializer.Serialize(loginData);

                        fLoginRespData = JsonSerializer.Deserialize<LoginRespData>(this.ContactServer(postData, "Auth", "POST", String.Empty));

                        if (fLoginRespData != null)
                        {
                            if (fLoginRespData.authenticated == true &&
                                fLoginRespData.accessToken != null &&
                                fLoginRespData.accessToken != String.Empty &&
                                Convert.ToDateTime(fLoginRespData.expiration) > DateTime.Now)
                            {
                                WriteLog("New token valid");

                                string loginRespDataJson = 
                                    Crypt(JsonSerializer.Serialize<LoginRespData>(fLoginRespData));
                                
                                System.IO.File.WriteAllText(cachedTokenFile, loginRespDataJson);
                                validToken = true;
                            }
                            else
                            {
                                WriteLog("New token invalid");
                            }
                        }
                        else
                        {
                            WriteLog("Call To Server, returned a null LoginRespData");
                        }
                    }

                    if (validToken == true)
                    {
                        this.CheckForFiles();
                    }
                }
                else
                {
                    WriteLog("Network not available");
                }
            }
            catch (Exception ex)
            {
                WriteLog("GetLoginToken exception: " + ex.ToString());
            }
        }

        //********************************************************************************
        private void CheckForFiles()
        {
            try
            {
                WriteLog("Checking for files");

                if (this.IsConnectedToInternet())
                {
                    if (fLoginRespData != null &&
                        fLoginRespData.authenticated == true &&
                        fLoginRespData.accessToken != null &&
                        fLoginRespData.accessToken != String.Empty &&
                        Convert.ToDateTime(fLoginRespData.expiration) > DateTime.Now)
                    {
                        WriteLog("Token valid");
                        string token = fLoginRespData.accessToken;

                        DirectoryInfo di = new DirectoryInfo(fDataPath);

                        FileInfo[] files = di.GetFiles("*.data", SearchOption.TopDirectoryOnly);

                        if (files.Length > 0)
                        {
                            WriteLog("Files found to send");
                        }
                        else
                        {
                            WriteLog("No files found to send");
                        }

                        foreach (var file in files)
                        {
                            string destFile = fTempPath + System.IO.Path.DirectorySeparatorChar.ToString() + file.Name;

                            if (System.IO.File.Exists(destFile))
                            {
                                System.IO.File.Delete(destFile);
                            }

                            System.IO.File.Copy(file.FullName, destFile);

                            System.IO.File.Delete(file.FullName);
                        }

                        DirectoryInfo diTemp = new DirectoryInfo(fTempPath);

                        FileInfo[] tempFiles = diTemp.GetFiles("*.data", SearchOption.TopDirectoryOnly);
                        Array.Sort(tempFiles, (a, b) => String.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));

                        string currEntry = String.Empty;

                        foreach (var file in tempFiles)
                        {
                            string fileData = String.Empty;

                            foreach (string line in System.IO.File.ReadLines(file.FullName))
                            {
                                fileData = fileData + line;
                            }

                            string designName = String.Empty;
                            string filename = file.Name;
                            string apiEntry = String.Empty;
                            string requestType = "POST";
                            if (filename.Contains("design"))
                            {
                                apiEntry = "/Design";
                                designName = filename.Remove(filename.IndexOf("design") - 1);
                            }
                            else if (file.Name.Contains("items"))
                            {
                                apiEntry = "/Design/Items";
                                designName = filename.Remove(filename.IndexOf("items") - 1);
                            }
                            else if (file.Name.Contains("user"))
                            {
                                apiEntry = "/Design/Users";
                                designName = filename.Remove(filename.IndexOf("user") - 1);
                            }

                            WriteLog("Call: " + fSchemaVersion + "/Design/" + designName);

                            if (this.ContactServer(String.Empty, fSchemaVersion + "/Design/" + designName, "GET", token) != "NoContent")
                            {
                                if (file.Name.Contains("items"))
                                {
                                    requestType = "PATCH";
                                    fileData = fileData.Replace("\"DS-6\\\"", "\"DS-10\\\"");
                                }
                            }

                            if (currEntry != designName)
                            {
                                currEntry = designName;
                            }

                            WriteLog("API entry: " + apiEntry);
                            WriteLog("Request type :" + requestType);

                            WriteLog("Sending to server");

                            string serverReturn = this.ContactServer(fileData, fSchemaVersion + apiEntry, requestType, token);

                            if (serverReturn != "Accepted")
                            {
                                WriteLog("Server response error: " + serverReturn);
                            }
                            else
                            {
                                WriteLog("Server response OK");

                                System.IO.File.Delete(file.FullName);
                            }
                        }
                    }
                    else
                    {
                        WriteLog("Token invalid, getting new login details");
                        this.GetLoginToken();
                    }
                }
                else
                {
                    WriteLog("Network not available");
                }
            }
            catch (Exception ex)
            {
                WriteLog("CheckForFiles exception: " + ex.ToString());
            }
        }

        //********************************************************************************
        private void NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            bool isNetworkAvailable = e.IsAvailable;
            WriteLog("Network availability is: " + isNetworkAvailable.ToString());

            fNetworkAvailable = isNetworkAvailable;
            if (isNetworkAvailable == true)
            {
                fNetworkAvailable = this.IsConnectedToInternet();
            }

            this.CheckForFiles();
        }

        //********************************************************************************
        public void ApplicationExit()
        {
            WriteLog("Closing sender");

            if (Directory.Exists(fTempPath))
            {
                foreach (string file in Directory.GetFiles(fTempPath, "*.data"))
                {
                    string dataFile = Path.Combine(fDataPath, Path.GetFileName(file));

                    if (System.IO.File.Exists(dataFile))
                    {
                        System.IO.File.Delete(file);
                    }
                    else
                    {
                        System.IO.File.Move(file, dataFile);
                    }
                }

                Directory.Delete(fTempPath);
            }
        }

        //********************************************************************************
        private string GetTemporaryDirectory()
        {
            string tempDirectory = 
                Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }

        //********************************************************************************
        private string GetLocalAppDataPath()
        {
            string localAppDataFullPath = 
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), 
                             Application.ProductName);
            if(!Directory.Exists(localAppDataFullPath))
                Directory.CreateDirectory(localAppDataFullPath);
            return localAppDataFullPath;
        }

        //********************************************************************************
        private string ContactServer(string dataToSend, string apiEntry, string requestType, string token)
        {
            string stringResult = String.Empty;

            string baseURL;
            baseURL = fURL.Replace(" ", "") + apiEntry.Replace(" ", "");

            var httpWebRequest = (HttpWebRequest)WebRequest.Create(baseURL);
            httpWebRequest.Method = requestType;

            httpWebRequest.Accept = "*/*";

            if (!String.IsNullOrEmpty(token))
            {
                httpWebRequest.PreAuthenticate = true;
                httpWebRequest.Headers.Add("Authorization", "Bearer " + token);
            }

            httpWebRequest.ContentType = "application/json";

            try
            {
                if (!String.IsNullOrEmpty(dataToSend))
                {
                    using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        streamWriter.Write(dataToSend);
                    }
                }

                using (WebResponse httpResponse = httpWebRequest.GetResponse())
                {
                    if(httpResponse is HttpWebResponse)
                    {
                        HttpStatusCode statusResult = ((HttpWebResponse)httpResponse).StatusCode;

                        Stream receiveStream = httpResponse.GetResponseStream();
                        if (receiveStream != null)
                        {
                            var streamReader = new StreamReader(receiveStream);
                            if (streamReader != null)
                            {
                                stringResult = streamReader.ReadToEnd();
                            }
                        }

                        if (String.IsNullOrEmpty(stringResult))
                        {
                            stringResult = statusResult.ToString();
                        }
                    }
                    else
                    {
                        WriteLog("GetResponse Fail HttpResponse : " + httpResponse.GetType().Name);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog("Server exception: " + ex.ToString());
            }

            return(stringResult);
        }

        //********************************************************************************
        private void SetTimer()
        {
            fTimer = new System.Timers.Timer(fTimerInterval);

            fTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);

            fTimer.AutoReset = true;
            fTimer.Enabled = true;
        }

        //********************************************************************************
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            if (fCheckInProgress == false)
            {
                WriteLog("Timer triggered");

                fCheckInProgress = true;
                this.CheckForFiles();
                fCheckInProgress = false;
            }
        }

        //********************************************************************************
        // Write info to log file
        //********************************************************************************
        public void WriteLog(string message)
        {
            using (StreamWriter writer = new StreamWriter(fLogFile, true))
            {
                string dt = DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss:");
                writer.Write(dt);
                writer.WriteLine(message);
            }
        }


        //********************************************************************************
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        //********************************************************************************
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "Form1";
        }

        #endregion
    }

    //********************************************************************************
    public class LoginData
    {
        public string id { get; set; }

        public string password { get; set; }
    }

    //********************************************************************************
    public class LoginRespData
    {
        public bool authenticated { get; set; }

        public string created { get; set; }

        public string expiration { get; set; }

        public string accessToken { get; set; }

        public string message { get; set; }
    }
}
