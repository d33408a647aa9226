/*
 * Runs a hidden form that sits between a host window (fParent) and the IPCS component in fControl,
 * passing requests one way and results the other way through a single registered window message.
 * Commands arrive in WndProc: the WParam holds an ermCommandMessage, and the LParam holds either a
 * window handle or a pointer to a UTF-16 string, usually JSON. HandleDataMessage then forwards
 * each request to fControl, or holds it in a pending map while a document or product sync, a
 * graphics request, an undo or redo, or the configuration view is not yet ready. Completion events
 * from fControl replay those queues in a fixed order: documents, then products, then the switch
 * item report, graphics, the report and the configuration. Results go back to the host through
 * PostWindowMessage as an unmanaged trmSolvetraMessageData block plus an lParam value. Undo and
 * redo stacks, queued work and results held for other documents are all keyed by document id, with
 * fActiveDocID choosing which document's work may run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using Zensania.Common;
using Zensania.SOLVETRA.PCS.Extensions;

namespace Zensania.SOLVETRA.PCS
{
    class Container : Form
    {
		/// <summary>
		/// Set by UserLoggedIn and cleared on logout. While it is true, repeated UserLogged events
		/// are ignored.
		/// </summary>
		private bool fLoggedIn;
        private string fLoginName = string.Empty;
        private const int MEM_RELEASE = 0x8000;  // release entire region

		/// <summary>
		/// Same field layout as the Win32 RECT that GetWindowRect fills. Width is Right minus Left,
		/// and height is Bottom minus Top.
		/// </summary>
		private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Win32 SetWindowPos flag values. Some names share a value (DrawFrame and FrameChanged,
        /// DoNotChangeOwnerZOrder and DoNotReposition). The code below uses only ShowWindow.
        /// </summary>
        [Flags]
        private enum SetWindowPosFlags : uint
        {
            AsynchronousWindowPosition = 0x4000,
            DeferErase = 0x2000,
            DrawFrame = 0x0020,
            FrameChanged = 0x0020,
            HideWindow = 0x0080,
            DoNotActivate = 0x0010,
            DoNotCopyBits = 0x0100,
            IgnoreMove = 0x0002,
            DoNotChangeOwnerZOrder = 0x0200,
            DoNotRedraw = 0x0008,
            DoNotReposition = 0x0200,
            DoNotSendChangingEvent = 0x0400,
            IgnoreResize = 0x0001,
            IgnoreZOrder = 0x0004,
            ShowWindow = 0x0040,
        }

        /// <summary>
        /// Callback shape for EnumChildWindows. Returning false stops the enumeration.
        /// </summary>
        private delegate bool EnumProc(IntPtr hWnd, IntPtr lParam);
        private const int MAX_PATH = 260;
        private const int WM_CLOSE = 16;
        /// <summary>
        /// Number of pixels taken off the bottom of an embedded view while fSizingViewIsDocked is
        /// set.
        /// </summary>
        private const int bottomCutSize = 40;
        /// <summary>
        /// Both sides must register this same string to receive the same message id, so changing it
        /// breaks the link with the host.
        /// </summary>
        private const string kTaskExMessageName = "Tech.2020.PCS.PCSAuto";

        /// <summary>
        /// Static, because PostWindowMessageStatic also needs it. The same id marks commands
        /// arriving in WndProc and results posted to the host.
        /// </summary>
        private static int fTaskMessage = RegisterWindowMessage(kTaskExMessageName);
        /// <summary>
        /// Created in the constructor. Every browse, sync, graphics, report and preference request
        /// goes through this object, and its events drive the replay of the queues.
        /// </summary>
        private IPCS fControl;
        /// <summary>
        /// Receives every message posted by PostWindowMessage.
        /// </summary>
        private IntPtr fParent;
        private string fLogPath;
        private POSTypeEnum fPosType;
        private Version fPosVersion;
        /// <summary>
        /// Set when a drag-prefixed ProductInfo starts a DragProduct. OnAddProduct reads it to post
        /// AddProductOnDrag instead of AddProduct, then clears it.
        /// </summary>
        private bool fProductAddedWithDrag;
        /// <summary>
        /// Maps a transaction id to a one-entry dictionary. Document syncs use an empty key and
        /// product syncs use the id of the active document, each paired with its
        /// SynchronizationType. OnSyncComplete removes the entry, and AnySyncingDocs and
        /// AnySyncingProducts read only its first pair.
        /// </summary>
        private Dictionary<uint, Dictionary<string, SynchronizationType>> fSyncMessageMap;
        /// <summary>
        /// Keys come from fProductIndex, so sorting them gives arrival order. Each value holds one
        /// document id, which maps to one command and its raw payload.
        /// </summary>
        private Dictionary<int, Dictionary<string, Dictionary<ermCommandMessage, string>>> fPendingProductMessageMap; //somewhere to hold messages until we are ready
        /// <summary>
        /// Holds only the latest ConfigureProducts payload, because a new one replaces it instead
        /// of being appended. An empty array means nothing is waiting.
        /// </summary>
        private Product[] fPendingConfiguration; //same for products that are waiting to be configured
        /// <summary>
        /// Maps fDocumentIndex to raw DocumentSync JSON for document syncs that could not be sent
        /// yet.
        /// </summary>
        private Dictionary<int, string> fPendingDocumentMessageMap;
        /// <summary>
        /// One counter for both fPendingProductMessageMap and fPendingGraphicsMessageMap. It starts
        /// at 1 and goes up by one for each queued entry, so the keys stay unique across both maps
        /// and follow arrival order.
        /// </summary>
        private int fProductIndex;
        private int fDocumentIndex;
        /// <summary>
        /// Set from ConfigurationViewReady. Most sync, graphics, search and report work waits until
        /// it is true.
        /// </summary>
        private bool fConfigViewReady;
        private string fTempPath;
        /// <summary>
        /// Maps the transaction id returned by GetGraphicalAssets to one pair: the session id and
        /// the document that was active when the request went out. Replies are matched against it,
        /// and while it has an entry for the active document, other product and graphics work is
        /// held back.
        /// </summary>
        private Dictionary<uint, Dictionary<string, string>> fPendingGraphicsMap;
        /// <summary>
        /// Maps a texture URL to its downloaded local path with doubled backslashes. A failed
        /// download stores an empty path.
        /// </summary>
        private Dictionary<string, string> fExternalTextureCache;
        /// <summary>
        /// URLs whose download has already started. A URL in this set is not downloaded again, even
        /// if later asset lists need it.
        /// </summary>
        private HashSet<string> fRequestedTextures;
        /// <summary>
        /// Asset lists that are still waiting for textures, keyed by a fresh Guid per list, each
        /// with the set of URLs it needs. TextureDownloadCompleted finalises a list once every one
        /// of its URLs is in fExternalTextureCache.
        /// </summary>
        public Dictionary<Guid, Tuple<List<StreamedGraphicalAsset>, HashSet<string>>> fAssetsPendingFinalisation;
        private bool fSizingViewIsDocked = false; //some views request that we make space for an 'undock' button at the bottom. This keeps track of whether that happened or not
        private bool fUsingCloudLicence;

		/// <summary>
		/// Id of the focused document. It stays empty until a SyncDocument sets it. Queues, undo
		/// stacks and in-flight checks are filtered by it.
		/// </summary>
		private string fActiveDocID;

        /// <summary>
        /// The kinds of result that can be held back for a document that is not active.
        /// </summary>
        private enum ermMessageToSendType
        {
            GraphicalAsset,
            ConfigurationInfo
        }

        /// <summary>
        /// Maps document id, then message type, then transaction id, to a serialized payload.
        /// BroadCastPendingMultiDocMessages replays and drops a document's entries when that
        /// document takes focus.
        /// </summary>
        private Dictionary<string, Dictionary<ermMessageToSendType, Dictionary<uint, string>>> fMessagesToSend;

        /// <summary>
        /// When true, OnLoad posts only StartUp and attaches no event handlers.
        /// </summary>
        private bool fIsTempForChecking;
        /// <summary>
        /// WebClient instances with a texture download in progress. TextureDownloadCompleted
        /// removes each one, and WM_CLOSE cancels all of them.
        /// </summary>
        private HashSet<WebClient> fTextureDownloaders;
        private string fDragStr;
        /// <summary>
        /// The last switch item report, keyed by session id. SwitchChosenItems and OnGotProducts
        /// read it, and OnGotProducts clears it.
        /// </summary>
        private Dictionary<string, SwitchItemContextInfo> fSwitchItemReportResult;
        /// <summary>
        /// Set when GetProducts could not ask for a switch report straight away. OnSyncComplete
        /// makes the request once no queued document or product message was sent.
        /// </summary>
        private bool fNeedSwitchItemReport;
        /// <summary>
        /// The most recent recorded action is on top. Any new action recorded in the event handlers
        /// also replaces the document's redo stack with an empty one.
        /// </summary>
        private Dictionary<string, Stack<trmUndoActionInfo>> fUndoTransactionIDs; //used to mark where to start added undo and redo requests from
        /// <summary>
        /// Last known connectivity, as posted to the host with NetworkAvailabilityChanged.
        /// </summary>
        private bool fNetworkAvailable;
        /// <summary>
        /// Opened with WebClient.OpenRead as a reachability probe. Any exception counts as no
        /// network.
        /// </summary>
        private string fInternetTestURL;
        /// <summary>
        /// Filled by undo (entries popped off the undo stack) and drained by redo. Each new
        /// recorded action resets it to empty.
        /// </summary>
        private Dictionary<string, Stack<trmUndoActionInfo>> fRedoTransactionIDs;
        /// <summary>
        /// True from the moment Undo or Redo is called until UndoRedoCompleted. Meanwhile, new undo
        /// and redo ids go to the pending lists, and graphics and configuration info requests wait.
        /// </summary>
        private bool fInUndoRedo;
        /// <summary>
        /// True only while StreamGraphicalAssets handles a successful reply, so requests made
        /// during that call wait.
        /// </summary>
        private bool fProcessingAssets;
        /// <summary>
        /// Counts unusable graphics replies per session id. StreamGraphicalAssets uses the count to
        /// decide whether to retry or to delete the product.
        /// </summary>
        private Dictionary<string, int> fBadGraphicsRequestMap;
        /// <summary>
        /// The products sent with each product sync transaction. FailedToSyncProducts reports them
        /// back if the sync fails.
        /// </summary>
        private Dictionary<uint, Product[]> fSyncingProductMap;
        /// <summary>
        /// Open-document transactions and the DocumentSync that started them. OnSyncComplete uses
        /// it to add the document to fOpenDocumentList, or to record a failure.
        /// </summary>
        private Dictionary<uint, DocumentSync> fSyncingDocumentOpeningMap;
        /// <summary>
        /// Documents whose Open sync failed. Later SyncDocument messages for them are ignored.
        /// </summary>
        private List<string> fFailedDocumentGUIDS;
        /// <summary>
        /// Set from the RecreatingDocument command. While it is true, each SyncDocument makes its
        /// document active at once, and configuring, reports and configuration info all wait.
        /// </summary>
        private bool fRecreatingDocument;
        /// <summary>
        /// Set when a Focus sync completes successfully, and cleared whenever an Open or Close sync
        /// is sent. Product syncs, graphics and configuration wait for it.
        /// </summary>
        private bool fGotFocusedDoc;
        /// <summary>
        /// Passed to ResolveReport and reset to an empty array after each report completes.
        /// </summary>
        private Product[] fReportProducts;
        /// <summary>
        /// Decides which message the next matching report result is posted as:
        /// PricesForSwitchItemReturned or ReportCompleted.
        /// </summary>
        private bool fGettingPricesForSwitchItem;
        /// <summary>
        /// Only GraphicalAssets requests are queued here. They share fProductIndex with the product
        /// queue.
        /// </summary>
        private Dictionary<int, Dictionary<string, Dictionary<ermCommandMessage, string>>> fPendingGraphicsMessageMap; //somewhere to hold graphical messages until we are ready
        /// <summary>
        /// Raw SearchProducts JSON received while a search was outstanding or the configuration
        /// view was not ready. BroadCastPendingProductSearches sends these one at a time.
        /// </summary>
        private List<string> fPendingProductSearches;
        /// <summary>
        /// Passed to SetLicenseId once the configuration view is ready and the configurator is
        /// enabled.
        /// </summary>
        private string fLicenceID;
        /// <summary>
        /// While true, a completed Adding sync is reported as AddLinears.
        /// </summary>
        private bool fAddingLinears = false;
        /// <summary>
        /// Undo transaction ids per document that arrived during an undo or redo.
        /// BroadCastPendingUndos replays them.
        /// </summary>
        private Dictionary<string, List<string>> fPendingUndoList;
        private Dictionary<string, List<string>> fPendingRedoList;
        /// <summary>
        /// Set when a GetReport request had to wait. OnSyncComplete makes the report request once
        /// its conditions hold.
        /// </summary>
        private bool fReportNeeded;
        /// <summary>
        /// Transaction id of the last report request. OnReportCompleted ignores completions with
        /// any other id.
        /// </summary>
        private uint fCurrentReportUINT;
        /// <summary>
        /// Maps a configuration info transaction to the document that was active when it was
        /// requested, so the result can be routed or held back.
        /// </summary>
        private Dictionary<uint, string> fPendingConfigInfoMap;
        /// <summary>
        /// True while a product search is outstanding. New searches are queued until
        /// OnSearchProductsCompleted clears it.
        /// </summary>
        private bool fWaitingOnSearchProducts;
        /// <summary>
        /// Set when GetDynamicProfiles arrived before the configuration view was ready (and no
        /// cloud licence was in use). AccountViewReady consumes it.
        /// </summary>
        private bool fNeedsDynamicProfiles;
        //tuple format DocumentID, Session.ID and Geometry.Group.ID
        private List<Tuple<string, string, string>> fLatestGroupIDForSessionID;
        /// <summary>
        /// The catalog search version of fWaitingOnSearchProducts.
        /// </summary>
        private bool fWaitingOnSearchCatalogs;
        /// <summary>
        /// Catalog search payloads (just a product type number) waiting for the current search to
        /// finish.
        /// </summary>
        private List<string> fPendingCatalogSearches;
        /// <summary>
        /// When false, SearchProducts and SearchCatalogues commands are ignored, and
        /// ConfigViewReady skips sending item types and the licence id.
        /// </summary>
        private bool fConfiguratorEnabled;
        /// <summary>
        /// Set on WM_CLOSE and exposed through ContainerShuttingDown.
        /// </summary>
        private bool fShuttingDown;
        /// <summary>
        /// Documents whose Open sync completed successfully. Focus, Close and other non-Open
        /// document syncs are only sent for documents in this list.
        /// </summary>
        private List<string> fOpenDocumentList;

        /// <summary>
        /// SetParent moves the hidden views' windows into host windows, so the host shows them
        /// inside its own layout.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetParent")]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32", EntryPoint = "GetWindowRect")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        [DllImport("user32", EntryPoint = "GetClassName")]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32", EntryPoint = "RegisterWindowMessage")]
        private static extern int RegisterWindowMessage(string message);

        [DllImport("user32", EntryPoint = "PostMessage")]
        private static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Takes a raw function pointer, so the delegate behind it must stay alive until the call
        /// returns. FixCefWindows does this with GC.KeepAlive.
        /// </summary>
        [DllImport("user32", EntryPoint = "EnumChildWindows")]
        private static extern bool EnumChildWindows(IntPtr hWnd, IntPtr enumFunc, IntPtr lParam);

        [DllImport("user32", EntryPoint = "MoveWindow")]
        private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos", SetLastError = true)]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, SetWindowPosFlags uFlags);

        /// <summary>
        /// Used in HandleDataMessage's finally block to release the command buffer passed in
        /// LParam.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "VirtualFreeEx")]
        private static extern bool VirtualFreeEx(IntPtr hProcess, IntPtr lpAddress, int dwSize, int dwFreeType);

        [DllImport("user32.dll", EntryPoint = "IsWindow")]
        private static extern bool IsWindow(IntPtr wnd);

        /// <summary>
        /// Stores the settings, creates fControl through PCS.GetPCS, sets every queue and flag to
        /// empty or false, parents the four views to this form, makes a first connectivity guess
        /// and subscribes to the application's idle and exit events. Any exception is written as a
        /// crash report and swallowed, which can leave the object partly built.
        /// </summary>
        public Container(IntPtr parent, POSTypeEnum posType, Version posVersion, string cultureCode, string logDirPath,
            string tempDirPath, string configFile, bool usingCloudLicence, string internetTestURL, bool isTempForChecking, string licenceID, bool configuratorEnabled)
        {
            try
            {
                ShowInTaskbar = false;
                fParent = parent;
                fControl = PCS.GetPCS(posType, posVersion, cultureCode, logDirPath, configFile, "");
                fPosType = posType;
                fPosVersion = posVersion;
                fLogPath = logDirPath;
                fTempPath = tempDirPath;
                // Both queue counters start at 1, so the first queued product, graphics or
                // document message gets key 1.
                fProductIndex = 1;
                fDocumentIndex = 1;
                fPendingDocumentMessageMap = new Dictionary<int, string>();
                fPendingProductMessageMap = new Dictionary<int, Dictionary<string, Dictionary<ermCommandMessage, string>>>();
                fSyncMessageMap = new Dictionary<uint, Dictionary<string, SynchronizationType>>();
                fPendingGraphicsMap = new Dictionary<uint, Dictionary<string, string>>();
                fAssetsPendingFinalisation = new Dictionary<Guid, Tuple<List<StreamedGraphicalAsset>, HashSet<string>>>();
                fExternalTextureCache = new Dictionary<string, string>();
                fRequestedTextures = new HashSet<string>();
                fSizingViewIsDocked = false;
                fUsingCloudLicence = usingCloudLicence;

                fMessagesToSend = new Dictionary<string, Dictionary<ermMessageToSendType, Dictionary<uint, string>>>();
                fTextureDownloaders = new HashSet<WebClient>();
                fPendingConfiguration = new Product[] { };
                fSwitchItemReportResult = new Dictionary<string, SwitchItemContextInfo>();
                fNeedSwitchItemReport = false;
                fUndoTransactionIDs = new Dictionary<string, Stack<trmUndoActionInfo>>();
                fNetworkAvailable = false;
                fInternetTestURL = internetTestURL;
                fInUndoRedo = false;
                fProcessingAssets = false;
     
                fRedoTransactionIDs = new Dictionary<string, Stack<trmUndoActionInfo>>();
                fBadGraphicsRequestMap = new Dictionary<string, int>();
                fSyncingProductMap = new Dictionary<uint, Product[]>();
                fIsTempForChecking = isTempForChecking;
                fSyncingDocumentOpeningMap = new Dictionary<uint, DocumentSync>();
                fFailedDocumentGUIDS = new List<string>();
                fRecreatingDocument = false;
                fGotFocusedDoc = false;
                fReportProducts = new Product[] { };
                fGettingPricesForSwitchItem = false;
                fActiveDocID = string.Empty;
                fPendingGraphicsMessageMap = new Dictionary<int, Dictionary<string, Dictionary<ermCommandMessage, string>>>();
                fPendingProductSearches = new List<string>();
                fLicenceID = licenceID;
                fAddingLinears = false;

                fPendingUndoList = new Dictionary<string, List<string>>();
                fPendingRedoList = new Dictionary<string, List<string>>();
                fCurrentReportUINT = 0;
                fReportNeeded = false;
                fPendingConfigInfoMap = new Dictionary<uint, string>();
                fWaitingOnSearchProducts = false;
                fNeedsDynamicProfiles = false;
                fLatestGroupIDForSessionID = new List<Tuple<string, string, string>>();
                fWaitingOnSearchCatalogs = false;
                fPendingCatalogSearches = new List<string>();
                fConfiguratorEnabled = configuratorEnabled;
                fShuttingDown = false;
                fOpenDocumentList = new List<string>();
      

                Control[] toRemove = new Control[] {
                    fControl.ContentView,
                    fControl.SwitchItemView,
                    fControl.LoginView,
                    fControl.ConfigurationView
                };
                
                // The views stay hidden children of this form until BrowseContent or
                // BrowseConfiguration moves their windows into host windows with SetParent.
                foreach (UserControl control in toRemove)
                {
                    control.Visible = false;

                    // We now always remove these.
                    Controls.Add(control);
                }

                //check for internet connectivity
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Counts an adapter as connected when it is up, is not loopback or tunnel, has
                    // a gateway, and has both sent and received bytes. The first such adapter sets
                    // fNetworkAvailable. OnLoad can later turn the value to false with a URL
                    // probe.
                    if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                        nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel &&
                        nic.OperationalStatus == OperationalStatus.Up &&
                        nic.GetIPProperties().GatewayAddresses.Count > 0)
                    {
                        IPv4InterfaceStatistics stats = nic.GetIPv4Statistics();
                        if ((stats.BytesReceived > 0) && (stats.BytesSent > 0))
                        {
                            fNetworkAvailable = true;
                            break;
                        }
                    }
                }

                // Idle retries queued work whenever the message loop empties. ApplicationExit
                // removes the handler again.
                Application.Idle += ApplicationOnIdle;
                Application.ApplicationExit += ApplicationExit;
            }
            catch (Exception ex)
            {
                PCSAuto.WriteCrashReport("PCSAutoCrash_Constructor" + ex.Message);
            }
        }

        /// <summary>
        /// Retries queued product messages only when the active document has queued products and
        /// document messages are also waiting. Queued graphics for the active document are retried
        /// on every idle pass.
        /// </summary>
        private void ApplicationOnIdle(object sender, EventArgs e)
        {
            if (AnyPendingProducts() && AnyPendingDocs())
            {
                BroadCastPendingProductMessages();
            }
            if (AnyWaitingGraphics())
            {
                BroadCastPendingGraphicsMessages();
            }
        }

        /// <summary>
        /// Application.Idle is a static event, so without this the handler would keep the form
        /// reachable after exit.
        /// </summary>
        private void ApplicationExit(object sender, EventArgs e)
        {
            Application.Idle -= ApplicationOnIdle;
        }

        #region Overriden members

        /// <summary>
        /// Hides the form, then posts StartUp with this form's handle so the host knows where to
        /// send commands. In the normal (non-temp) mode it also posts the view handles, attaches
        /// every fControl event, shows the login view at 1x1 pixel, starts the login page unless a
        /// cloud licence is used, and probes the test URL.
        /// </summary>
        protected override void OnLoad(EventArgs args)
        {

            try
            {
                base.OnLoad(args);

                Visible = false;
                FormBorderStyle = FormBorderStyle.FixedToolWindow;

                // The handle travels in lParam, because PostWindowMessage casts its data argument
                // to IntPtr.
                PostWindowMessage(ermTaskMessage.StartUp, 0, false, Handle);



                if (fIsTempForChecking == false)
                {
                    // The host receives the content, login and configuration view handles in these
                    // three messages, one handle per message.
                    PostWindowMessage(ermTaskMessage.ShowBrowser, 0, false, fControl.ContentView.Handle);
                    PostWindowMessage(ermTaskMessage.LoginHandle, 0, false, fControl.LoginView.Handle);
                    PostWindowMessage(ermTaskMessage.ConfigurationHandle, 0, false, fControl.ConfigurationView.Handle);

                    fControl.AddProduct += OnAddProduct;
                    // Each lambda unpacks the event arguments and calls the matching private
                    // handler, so the handlers stay free of event signatures.
                    fControl.GraphicalAssetsCompleted += (s, e) =>
                    {
                        StreamGraphicalAssets(e.Result, e.TransactionId, e.SourceProduct, e.Assets);
                    };
                    fControl.SwitchItemCompleted += (s, e) =>
                    {
                        OnGotProducts(e.Result, e.SwitchInfo);
                    };
                    fControl.ReplaceProduct += (s, e) =>
                    {
                        OnReplaceProducts(e.ProductInfo);
                    };

                    fControl.UserLogged += (s, e) =>
                    {
                        UserLoggedIn(e);
                    };
                    fControl.UserUnlogged += (s, e) =>
                    {
                        UserLoggedOut(e);
                    };
                    fControl.DynamicProfilesReceived += (s, e, r) =>
                    {
                        DynamicProfilesReceived(e, r);
                    };
                    fControl.ConfigurationChanged += (s, e) =>
                    {
                        OnConfigureChanged(e.Result, e);
                    };
                    fControl.SynchronizationCompleted += (s, e) =>
                    {
                        OnSyncComplete(e.Result, e);
                    };
                    fControl.DocumentStateChanged += (s, e) =>
                    {
                        OnDocStateChanged(e.Result, e);
                    };
                    // Only attached in normal mode, so a temp checking instance writes no crash
                    // report for unhandled exceptions.
                    AppDomain.CurrentDomain.UnhandledException += (s, e) =>
                    {
                        PCSAuto.WriteCrashReport(e.ToString());
                    };

                    fControl.ConfigurationViewReady += (s, e) =>
                    {
                        ConfigViewReady(e);
                    };
                    fControl.LoginViewReady += (s, e) =>
                    {
                        LoginViewReady(e);
                    };
                    fControl.AccountViewReady += (s, e) =>
                    {
                        AccountViewReady(e);
                    };

                    fControl.ReportCompleted += (s, e) =>
                    {
                        OnReportCompleted(e);
                    };
                    fControl.SwitchItemReportCompleted += (s, e) =>
                    {
                        SwitchItemReportComplete(e.SwitchInfo);
                    };
                    fControl.UndoRedoCompleted += (s, e) =>
                    {
                        UndoRedoCompleted(e);
                    };
                    fControl.TokenRenewed += (s, e) =>
                    {
                    };
                    fControl.HighlightProductChanged += (s, e) =>
                    {
                        OnHighlightProductChanged(e);
                    };
                    fControl.LanConnected += (s, e) =>
                    {
                        OnLanConnected(e);
                    };
                    fControl.ContentSelection += (s, e) =>
                    {
                        SelectedProductChanged(e);
                    };
                    fControl.SearchProductsCompleted += (s, e) =>
                    {
                        OnSearchProductsCompleted(e);
                    };
                    fControl.ConfigurationInformationCompleted += (s, e) =>
                    {
                        OnConfigureInfoComplete(e.Result, e);
                    };
                    fControl.ConsoleMessage += (s, e) =>
                    {
                        OnConsoleMessage(e);
                    };
                    fControl.SearchCatalogsCompleted += (s, e) =>
                    {
                        OnSearchCatalogsCompleted(e);
                    };
                    fControl.SessionRenewalRequested += (s, e) =>
                    {
                        OnSessionRenewalRequested(e);
                    };
                    fControl.SessionRenewalCompleted += (s, e) =>
                    {
                        OnSessionRenewalCompleted(e);
                    };
                    fControl.PreferenceCreated += (s, e) =>
                    {
                        OnPreferenceCreated(e);
                    };
                    fControl.PreferenceDeleted += (s, e) =>
                    {
                    };
                    fControl.PreferenceGotten += (s, e) =>
                    {
                        OnPreferenceGotten(e);
                    };
                    fControl.PreferenceUpdated += (s, e) =>
                    {
                        OnPreferenceUpdated(e);
                    };

                    // Later availability changes from the OS are checked again with the test URL
                    // in NetworkAvailabilityChanged.
                    NetworkChange.NetworkAvailabilityChanged += NetworkAvailabilityChanged;

                    // Hack to get the login page to appear faster.
                    fControl.LoginView.Width = 1;
                    fControl.LoginView.Height = 1;
                    fControl.LoginView.Visible = true;

                    // can start faster afterwards if we don't load this until here.
                    if (!fUsingCloudLicence)
                    {
                        fControl.BrowseLogin();
                    }

                    // Only a failed probe is posted. If the adapter check found a network and the
                    // probe fails, false is posted. If the adapter check found none and the probe
                    // succeeds, fNetworkAvailable stays false and nothing is posted.
                    bool tempNetworkAvailable = true;
                    try
                    {
                        using (WebClient client = new WebClient())
                        {
                            using (client.OpenRead(fInternetTestURL))
                            {
                                tempNetworkAvailable = true;
                            }
                        }
                    }
                    catch
                    {
                        tempNetworkAvailable = false;
                    }

                    if (tempNetworkAvailable == false)
                    {
                        fNetworkAvailable = false;
                        PostTaskMessage(ermTaskMessage.NetworkAvailabilityChanged, fNetworkAvailable);
                    }
                }
            }
            catch (Exception ex)
            {
                PCSAuto.WriteCrashReport("PCSAutoCrash_OnLoad" + ex.Message);
            }
        }

        /// <summary>
        /// Disposes fControl through IDisposable before the form itself. Exceptions go to a crash
        /// report, so base.Dispose can be skipped if fControl throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    ((IDisposable)fControl)?.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                PCSAuto.WriteCrashReport("PCSAutoCrash_Dispose: " + ex.Message);
            }

        }

        /// <summary>
        /// Console messages from fControl are received and discarded.
        /// </summary>
        private void OnConsoleMessage(string message)
        {

        }

        /// <summary>
        /// A reported connection counts only if the test URL can also be opened. A reported loss is
        /// posted without a probe. Either way, the result replaces fNetworkAvailable and is posted
        /// to the host.
        /// </summary>
        private void NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            bool networkAvailable = e.IsAvailable;
            if (networkAvailable == true)
            {
                networkAvailable = false;
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        using (client.OpenRead(fInternetTestURL))
                        {
                            networkAvailable = true;
                        }
                    }
                }
                catch
                {
                    networkAvailable = false;
                }
            }
            fNetworkAvailable = networkAvailable;
            PostTaskMessage(ermTaskMessage.NetworkAvailabilityChanged, fNetworkAvailable);
        }

        /// <summary>
        /// Only messages sent to this form's own handle with the registered id are commands, and
        /// for those the method returns without calling base.WndProc. WM_CLOSE marks shutdown,
        /// cancels texture downloads and shuts fControl down before normal closing goes on.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.HWnd == Handle)
            {
                if (fTaskMessage == m.Msg)
                {
                    ermCommandMessage command = (ermCommandMessage)m.WParam.ToInt32();

                    //
                    // Top level commands
                    //
                    switch (command)
                    {
                        case ermCommandMessage.BrowseProducts:
                            // LParam is the host window that should contain the content view.
                            BrowseContent(m.LParam);
                            break;

                        case ermCommandMessage.Resize:
                            // LParam is the container window, and the embedded browser windows are
                            // fitted to its current size again.
                            FixCefWindows(m.LParam, fControl.ContentView);
                            break;

                        case ermCommandMessage.ResizeConfiguration:
                            FixCefWindows(m.LParam, fControl.ConfigurationView);
                            break;

                        case ermCommandMessage.SetLoginHandle:
                            SetLoginHandle(m.LParam);
                            break;

                        case ermCommandMessage.Login: //NEW
                            Login(m.LParam);
                            break;

                        case ermCommandMessage.LogOut:
                            try
                            {
                                // UnlogUser is only called while fControl still reports a
                                // logged-in user, but the local login state is cleared in both
                                // cases.
                                if (fControl.IsUserLogged())
                                    fControl.UnlogUser();
                                fLoggedIn = false;
                                fLoginName = string.Empty;
                            }
                            catch (Exception ex)
                            {
                                PCSAuto.WriteCrashReport("PCSAutoCrash_WndProc" + ex.Message);
                            }
                            break;

                        case ermCommandMessage.BrowseConfiguration:
                            BrowseConfiguration(m.LParam);
                            break;

                        case ermCommandMessage.CleanUpMemory:
                            // Releases an unmanaged block given back by the host. Blocks from
                            // PostWindowMessage and PostTaskMessage are allocated with
                            // AllocHGlobal or StringToHGlobalUni and are not freed anywhere else
                            // in this class.
                            Marshal.FreeHGlobal(m.LParam);
                            break;
                        case ermCommandMessage.SetCloseSingleLogin:
                            PostTaskMessage(ermTaskMessage.CloseSingleLogin, "CloseSingleLogin");
                            break;
                        case ermCommandMessage.GetDynamicProfiles:
                            // We can't build the Dynamic Profiles until the config view is ready (we need the version for the DB id).
                            if (fConfigViewReady || fUsingCloudLicence)
                            {
                                // With the config view ready, or a cloud licence in use, the
                                // profiles are built at once. Otherwise AccountViewReady builds
                                // them when the account view reports ready.
                                BuildDynamicProfiles();
                            }
                            else
                            {
                                fNeedsDynamicProfiles = true;
                            }
                            break;

                        default:
                            try
                            {
                                // Every other command carries a string buffer. Exceptions from the
                                // handler are reported here and do not reach the message loop.
                                HandleDataMessage(command, m.LParam);
                            }
                            catch (Exception ex)
                            {
                                PCSAuto.WriteCrashReport("PCSAutoCrash_WndProc" + ex.Message);
                            }
                            break;
                    }
                    return;
                }
            }

            // Closing app
            if (m.Msg == WM_CLOSE)
            {
                fShuttingDown = true;
                CancelPendingTextureDownloads();
                fControl?.ShutDown();
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Moves the configuration view into the host window, sizes it to that window's rectangle,
        /// fits its browser child windows and then starts browsing. Only ConfigurationException is
        /// caught.
        /// </summary>
        private void BrowseConfiguration(IntPtr parentWindow)
        {
            try
            {
                SetParent(fControl.ConfigurationView.Handle, parentWindow);

                RECT rect;
                // Screen coordinates. For example, Left 100 and Right 900 give a width of 800.
                GetWindowRect(parentWindow, out rect);
                fControl.ConfigurationView.Width = rect.Right - rect.Left;
                fControl.ConfigurationView.Height = rect.Bottom - rect.Top;
                fControl.ConfigurationView.AutoSize = true;
                fControl.ConfigurationView.Visible = true;

                FixCefWindows(parentWindow, fControl.ConfigurationView);

                fControl.BrowseProductConfiguration();
            }
            catch (ConfigurationException ex)
            {
                PCSAuto.WriteCrashReport("PCSAutoCrash_BrowseConfiguration" + ex.Message);
            }
        }

        /// <summary>
        /// Embeds and sizes the content view the same way as BrowseConfiguration. It then shows the
        /// switch item view at 1x1 inside this hidden form and starts its page, so switch reports
        /// can run without being seen.
        /// </summary>
        private void BrowseContent(IntPtr parentWindow)
        {
            try
            {
                SetParent(fControl.ContentView.Handle, parentWindow);

                RECT rect;
                GetWindowRect(parentWindow, out rect);
                fControl.ContentView.Width = rect.Right - rect.Left;
                fControl.ContentView.Height = rect.Bottom - rect.Top;
                fControl.ContentView.AutoSize = true;
                fControl.ContentView.Visible = true;

                FixCefWindows(parentWindow, fControl.ContentView);

                fControl.BrowseContent();

                fControl.SwitchItemView.Width = 1;
                fControl.SwitchItemView.Height = 1;
                fControl.SwitchItemView.Visible = true;

                fControl.BrowseSwitchItem();
            }
            catch (ConfigurationException ex)
            {
                PCSAuto.WriteCrashReport("PCSAutoCrash_BrowseContent" + ex.Message);
            }
        }

        /// <summary>
        /// Shows the login page when no user is logged in, and the account information page when
        /// one is.
        /// </summary>
        private void BrowseLogin()
        {
            try
            {
                fControl.LoginView.Visible = true;

                if (!fControl.IsUserLogged())
                {
                    fControl.BrowseLogin();
                }
                else
                {
                    fControl.BrowseAccountInformation();
                }
            }
            catch (ConfigurationException ex)
            {
                PCSAuto.WriteCrashReport("PCSAutoCrash_BrowseLogin" + ex.Message);
            }
        }

        /// <summary>
        /// Always opens the login page, whatever the login state, unlike BrowseLogin.
        /// </summary>
        private void Login(IntPtr parentWindow)
        {
            try
            {
                fControl.BrowseLogin();
            }
            catch (ConfigurationException ex)
            {
                PCSAuto.WriteCrashReport("PCSAutoCrash_Login" + ex.ToString());
            }
        }

        /// <summary>
        /// Same choice between the login and account pages as BrowseLogin, but a
        /// ConfigurationException is swallowed without a crash report.
        /// </summary>
        private void SetLoginHandle(IntPtr parentWindow)
        {
            try
            {
                fControl.LoginView.Visible = true;
                if (!fControl.IsUserLogged())
                {
                    fControl.BrowseLogin();
                }
                else
                {
                    fControl.BrowseAccountInformation();
                }

            }
            catch (ConfigurationException)
            {
            }
        }

        /// <summary>
        /// Decodes the command's string argument and dispatches it. Most requests run only when no
        /// document or product sync, graphics request or undo is in flight for the active document;
        /// otherwise they are queued for the completion handlers to replay. Exceptions are
        /// swallowed, and the finally block releases the buffer in every case.
        /// </summary>
        private void HandleDataMessage(ermCommandMessage command, IntPtr buffer)
        {
            string productXml;
            // Reads UTF-16 characters up to the first null. The payload is mostly JSON, and for
            // some commands a plain flag or number.
            productXml = Marshal.PtrToStringUni(buffer);

            try
            {
                Product[] products;

                switch (command)
                {
                    case ermCommandMessage.ProductInfo:
                        // Only payloads that start with the drag-drop prefix are acted on. The
                        // rest of the string goes to DragProduct, and fProductAddedWithDrag makes
                        // the later AddProduct event be reported as a drag.
                        if (productXml.StartsWith(fControl.DragDropIdentifier))
                        {
                            string teststring = productXml.Substring(fControl.DragDropIdentifier.Length);
                            fDragStr = teststring;

                            fProductAddedWithDrag = true;
                            fControl.DragProduct(teststring);
                        }
                        break;
                    case ermCommandMessage.GetProducts:
                        // The products only trigger a switch item report. GetProducts decides
                        // whether that runs now or later.
                        products = JsonConvert.DeserializeObject<Product[]>(productXml);

                        GetProducts(products);
                        break;
                    case ermCommandMessage.GraphicalAssets:
                        {
                            // A session id can carry a group id after a plus sign. For example,
                            // "S12+G3" sends the request for session "S12" and keeps "G3" as the
                            // group. Without a plus sign, the group stays empty.
                            Product theProduct = JsonConvert.DeserializeObject<Product>(productXml);
                            if (theProduct != null)
                            {

                                if (!string.IsNullOrEmpty(theProduct.UUID))
                                {
                                    string[] splitStrings = theProduct.SessionId.Split(new string[] { "+" }, StringSplitOptions.None);
                                    string sessionIDstring = theProduct.SessionId;
                                    string groupIDstring = string.Empty;
                                    if (splitStrings.Length > 1)
                                    {
                                        sessionIDstring = splitStrings[0];
                                        groupIDstring = splitStrings[1].Replace("+", "");
                                        theProduct.SessionId = sessionIDstring;
                                    }
                                    // Drops any older group tracking and in-flight request for
                                    // this session in the active document, so only the reply to
                                    // the newest request is used.
                                    CheckAndRemoveExistingGeometryGroups(sessionIDstring, groupIDstring);
                                    // Graphics go out only when the system is quiet: no document
                                    // or product sync or queue, no graphics in flight for the
                                    // active document, the config view ready, no asset processing
                                    // or undo running, and a focused document.
                                    if ((!AnySyncingDocs()) && (!AnyPendingDocs()) &&
                                        (!AnySyncingProducts()) && (!AnyPendingProducts()) && (!AnyPendingGraphicalAssets())
                                        && fConfigViewReady && !fProcessingAssets && !fInUndoRedo && fGotFocusedDoc
                                        )
                                    {
                                        ShapeSettings settings = new ShapeSettings();
                                        settings.ShapeTypes = 3;
                                        settings.IncludeHost = true;
                                        uint transactionID = fControl.GetGraphicalAssets(theProduct, settings);

                                        // Records which session and document the reply belongs to.
                                        // A reply that arrives after the focus has moved is held
                                        // for that document instead of being used at once.
                                        Dictionary<string, string> messageContainer = new Dictionary<string, string>();
                                        messageContainer.Add(sessionIDstring, fActiveDocID);
                                        fPendingGraphicsMap.Add(transactionID, messageContainer);

                                        fLatestGroupIDForSessionID.Add(new Tuple<string, string, string>(fActiveDocID, sessionIDstring, groupIDstring));
                                    }
                                    else
                                    {
                                        // Queued under the document that is active now, with the
                                        // next shared index, for BroadCastPendingGraphicsMessages.
                                        Dictionary<string, Dictionary<ermCommandMessage, string>> theDict = new Dictionary<string, Dictionary<ermCommandMessage, string>>();
                                        Dictionary<ermCommandMessage, string> theDictDict = new Dictionary<ermCommandMessage, string>();
                                        theDictDict.Add(command, productXml);
                                        theDict.Add(fActiveDocID, theDictDict);
                                        fPendingGraphicsMessageMap.Add(fProductIndex, theDict);
                                        fProductIndex++;
                                    }
                                }
                                else
                                {
                                    // A product without a UUID cannot be requested, so the raw
                                    // payload goes straight back to the host.
                                    PostTaskMessage(ermTaskMessage.BadGraphicsRequest, productXml);
                                }
                            }
                        }
                        break;
                    case ermCommandMessage.BrowseLogin:
                        BrowseLogin();
                        break;
                    case ermCommandMessage.SyncDocument:
                        // Messages for documents whose Open failed are dropped. Document syncs are
                        // strictly one at a time: while one is in flight or queued, new ones join
                        // the queue so their order is kept.
                        DocumentSync doc = JsonConvert.DeserializeObject<DocumentSync>(productXml);
                        if (!fFailedDocumentGUIDS.Contains(doc.GetDocID))
                        {
                            // While a document is being recreated, its id becomes active as soon
                            // as any sync message for it arrives.
                            if (fRecreatingDocument)
                            {
                                fActiveDocID = doc.GetDocID;
                            }

                            if (AnySyncingDocs() || AnyPendingDocs())
                            {
                                fPendingDocumentMessageMap.Add(fDocumentIndex, productXml);
                                fDocumentIndex++;
                            }
                            else if (fConfigViewReady == false)
                            {
                                // Queued until ConfigViewReady replays it. A Focus message still
                                // takes effect at once, so commands that follow are keyed to the
                                // right document.
                                fPendingDocumentMessageMap.Add(fDocumentIndex, productXml);
                                fDocumentIndex++;
                                if (SynchronizeDocumentType.Focus == doc.GetSyncType)
                                {
                                    fActiveDocID = doc.GetDocID;
                                }
                            }
                            else
                            {
                                // An Open is always sent. Any other sync type is sent only for a
                                // document whose Open has completed; otherwise the message is
                                // dropped.
                                bool okToSync = false;
                                if (SynchronizeDocumentType.Open != doc.GetSyncType)
                                {
                                    if (fOpenDocumentList.Contains(doc.GetDocID))
                                    {
                                        okToSync = true;
                                    }
                                }
                                else
                                {
                                    okToSync = true;
                                }

                                if (okToSync)
                                {
                                    // Focusing creates the document's undo and redo stacks if
                                    // needed, then replays the results held back for it while it
                                    // was in the background.
                                    if (SynchronizeDocumentType.Focus == doc.GetSyncType)
                                    {
                                        fActiveDocID = doc.GetDocID;
                                        if (!fUndoTransactionIDs.ContainsKey(fActiveDocID))
                                        {
                                            Stack<trmUndoActionInfo> theUndoStack = new Stack<trmUndoActionInfo>();
                                            fUndoTransactionIDs.Add(fActiveDocID, theUndoStack);
                                            Stack<trmUndoActionInfo> theRedoStack = new Stack<trmUndoActionInfo>();
                                            fRedoTransactionIDs.Add(fActiveDocID, theRedoStack);
                                        }

                                        BroadCastPendingMultiDocMessages();
                                    }

                                    Dictionary<string, SynchronizationType> messageContainer = new Dictionary<string, SynchronizationType>();
                                    // The DocumentSync fields go to SynchronizeDocument as they
                                    // are, with null as the last argument.
                                    uint transactionID = fControl.SynchronizeDocument(doc.GetSyncType, doc.GetDocID, doc.GetUnitList,
                                        doc.GetDocState, doc.GetJsonData, null);

                                    if (SynchronizeDocumentType.Open == doc.GetSyncType)
                                    {
                                        // Kept so OnSyncComplete can register the document as
                                        // open, or as failed. Clearing fGotFocusedDoc holds back
                                        // product work until the next Focus sync completes.
                                        fSyncingDocumentOpeningMap.Add(transactionID, doc);
                                        fGotFocusedDoc = false;
                                    }

                                    // The empty key marks a document sync. OnSyncComplete accepts
                                    // it whichever document is active.
                                    messageContainer.Add(string.Empty, SynchronizationType.Document);
                                    fSyncMessageMap.Add(transactionID, messageContainer);

                                    // Closing a document removes it from the open list, drops its
                                    // undo and redo stacks and discards its queued product
                                    // messages.
                                    if (SynchronizeDocumentType.Close == doc.GetSyncType)
                                    {
                                        fGotFocusedDoc = false;
                                        // remove any pending product messages for the closed document
                                        string docID = doc.GetDocID;
                                        if (fOpenDocumentList.Contains(docID))
                                        {
                                            fOpenDocumentList.Remove(docID);
                                        }

                                        fUndoTransactionIDs.Remove(docID);
                                        fRedoTransactionIDs.Remove(docID);

                                        List<int> dictsToRemove = new List<int>();
                                        foreach (KeyValuePair<int, Dictionary<string, Dictionary<ermCommandMessage, string>>> keyVal in fPendingProductMessageMap)
                                        {
                                            // Every queued entry holds exactly one document id, so
                                            // First gives its owner.
                                            KeyValuePair<string, Dictionary<ermCommandMessage, string>> messageDict = keyVal.Value.First();
                                            if (docID == messageDict.Key)
                                            {
                                                dictsToRemove.Add(keyVal.Key);
                                            }
                                        }
                                        foreach (int productDictKey in dictsToRemove)
                                        {
                                            fPendingProductMessageMap.Remove(productDictKey);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case ermCommandMessage.SyncProductsAdd:
                        SyncProducts(ermCommandMessage.SyncProductsAdd, productXml);
                        break;
                    case ermCommandMessage.SyncProductsUpdate:
                        SyncProducts(ermCommandMessage.SyncProductsUpdate, productXml);
                        break;
                    case ermCommandMessage.SyncProductsDelete:
                        SyncProducts(ermCommandMessage.SyncProductsDelete, productXml);
                        break;
                    case ermCommandMessage.SyncProductsCopy:
                        SyncProducts(ermCommandMessage.SyncProductsCopy, productXml);
                        break;
                    case ermCommandMessage.SyncProductsPaste:
                        SyncProducts(ermCommandMessage.SyncProductsPaste, productXml);
                        break;
                    case ermCommandMessage.SyncProductsDeleteForReplace:
                        SyncProducts(ermCommandMessage.SyncProductsDeleteForReplace, productXml);
                        break;
                    case ermCommandMessage.ConfigureProducts:
                        // Configuration is sent only when nothing is syncing or queued, graphics
                        // are idle, the view is ready, no document is being recreated and a
                        // document has focus. Otherwise the payload waits.
                        if (!AnySyncingDocs() && !AnyPendingDocs() &&
                            !AnySyncingProducts() && !AnyPendingProducts() && !AnyPendingGraphicalAssets()
                            && fConfigViewReady && !fRecreatingDocument && fGotFocusedDoc)
                        {
                            products = JsonConvert.DeserializeObject<Product[]>(productXml);

                            fControl.ConfigureProducts(products);
                        }
                        else
                        {
                            List<Product> tempList = fPendingConfiguration.ToList();
                            tempList.Clear();
                            fPendingConfiguration = tempList.ToArray();
                            // Only the most recent request is kept. BroadCastPendingConfigMessages
                            // sends it after a report, a graphics result or a sync completion.
                            fPendingConfiguration = JsonConvert.DeserializeObject<Product[]>(productXml);
                        }
                        break;
                    case ermCommandMessage.GetReport:
                        // A report needs no product work queued or syncing for the active
                        // document, no document sync in flight, an active document and a completed
                        // Focus. Otherwise OnSyncComplete requests it later.
                        if (!AnyPendingProducts() && !AnySyncingProducts() && !AnySyncingDocs() && !string.IsNullOrEmpty(fActiveDocID) && fGotFocusedDoc)
                        {
                            fCurrentReportUINT = fControl.GetReport(ReportType.COMPLETE_REPORT);
                        }
                        else
                        {
                            fReportNeeded = true;
                        }
                        break;
                    case ermCommandMessage.GetConfigurationInfoProduct:
                        // Configuration info waits for the same quiet state as graphics requests,
                        // plus no document being recreated and an active document.
                        if (!AnySyncingDocs() && !AnyPendingDocs() &&
                            !AnySyncingProducts() && !AnyPendingProducts() && fConfigViewReady && !AnyPendingGraphicalAssets()
                            && !fProcessingAssets && !fInUndoRedo && !fRecreatingDocument && !string.IsNullOrEmpty(fActiveDocID) && fGotFocusedDoc)
                        {
                            Product theProduct = JsonConvert.DeserializeObject<Product>(productXml);

                            // A product without a UUID is dropped here with no reply.
                            if (!string.IsNullOrEmpty(theProduct.UUID))
                            {
                                uint results = fControl.GetConfigurationInformation(theProduct);
                                // Remembers the requesting document, so OnConfigureInfoComplete
                                // can hold the result back if the focus moves.
                                fPendingConfigInfoMap.Add(results, fActiveDocID);
                            }
                        }
                        else
                        {
                            Dictionary<string, Dictionary<ermCommandMessage, string>> theDict = new Dictionary<string, Dictionary<ermCommandMessage, string>>();
                            Dictionary<ermCommandMessage, string> theDictDict = new Dictionary<ermCommandMessage, string>();
                            theDictDict.Add(command, productXml);
                            theDict.Add(fActiveDocID, theDictDict);
                            fPendingProductMessageMap.Add(fProductIndex, theDict);
                            fProductIndex++;
                        }
                        break;
                    case ermCommandMessage.DoUndo:
                        // The payload is an undo transaction id. Entries are popped from the undo
                        // stack onto the redo stack until the target has been moved. For example,
                        // with an undo stack of C, B, A (top first) and target B: C and then B
                        // move, undo keeps A, and the redo stack holds B on top of C. If the id is
                        // not on the stack, nothing moves and Undo is not called.
                        if (fUndoTransactionIDs.ContainsKey(fActiveDocID))
                        {
                            if (!fInUndoRedo)
                            {
                                bool thereWasAnAction = false;
                                Stack<trmUndoActionInfo> undoStack = new Stack<trmUndoActionInfo>();
                                Stack<trmUndoActionInfo> redoStack = new Stack<trmUndoActionInfo>();
                                fUndoTransactionIDs.TryGetValue(fActiveDocID, out undoStack);
                                fRedoTransactionIDs.TryGetValue(fActiveDocID, out redoStack);
                                while (undoStack.Count > 0 && undoStack.Any(a => a.fUndoTransactionId == productXml))
                                {
                                    trmUndoActionInfo theVal = undoStack.Peek();
                                    trmUndoActionInfo popedVal = undoStack.Pop();
                                    redoStack.Push(popedVal);
                                    if (productXml == theVal.fUndoTransactionId)
                                    {
                                        thereWasAnAction = true;
                                        break;
                                    }
                                }

                                if (thereWasAnAction)
                                {
                                    // Set before Undo is called, so undo and redo ids that arrive
                                    // before UndoRedoCompleted are queued instead of being run at
                                    // the same time.
                                    fInUndoRedo = true;
                                    fControl.Undo(productXml);
                                    fUndoTransactionIDs.Remove(fActiveDocID);
                                    fUndoTransactionIDs.Add(fActiveDocID, undoStack);
                                    fRedoTransactionIDs.Remove(fActiveDocID);
                                    fRedoTransactionIDs.Add(fActiveDocID, redoStack);
                                }

                            }
                            else
                            {
                                // Undo requests made while an undo or redo is running are kept per
                                // document. BroadCastPendingUndos replays them after
                                // UndoRedoCompleted.
                                List<string> pendingIds = new List<string>();
                                if (fPendingUndoList.ContainsKey(fActiveDocID))
                                {
                                    fPendingUndoList.TryGetValue(fActiveDocID, out pendingIds);
                                    pendingIds.Add(productXml);
                                    fPendingUndoList.Remove(fActiveDocID);
                                    fPendingUndoList.Add(fActiveDocID, pendingIds);
                                }
                                else
                                {
                                    pendingIds.Add(productXml);
                                    fPendingUndoList.Add(fActiveDocID, pendingIds);
                                }
                            }
                        }
                        break;
                    case ermCommandMessage.DoRedo:
                        // The mirror of DoUndo: entries move from the redo stack back to the undo
                        // stack until the target id has moved, and then Redo is called.
                        if (fRedoTransactionIDs.ContainsKey(fActiveDocID))
                        {
                            if (!fInUndoRedo)
                            {
                                bool thereWasAnAction = false;
                                Stack<trmUndoActionInfo> redoStack = new Stack<trmUndoActionInfo>();
                                Stack<trmUndoActionInfo> undoStack = new Stack<trmUndoActionInfo>();
                                fRedoTransactionIDs.TryGetValue(fActiveDocID, out redoStack);
                                fUndoTransactionIDs.TryGetValue(fActiveDocID, out undoStack);
                                while (redoStack.Count > 0 && redoStack.Any(a => a.fUndoTransactionId == productXml))
                                {
                                    trmUndoActionInfo theVal = redoStack.Peek();
                                    trmUndoActionInfo popedVal = redoStack.Pop();
                                    undoStack.Push(popedVal);
                                    if (productXml == theVal.fUndoTransactionId)
                                    {
                                        thereWasAnAction = true;
                                        break;
                                    }
                                }
                                if (thereWasAnAction)
                                {
                                    fInUndoRedo = true;
                                    fControl.Redo(productXml);
                                    fRedoTransactionIDs.Remove(fActiveDocID);
                                    fRedoTransactionIDs.Add(fActiveDocID, redoStack);
                                    fUndoTransactionIDs.Remove(fActiveDocID);
                                    fUndoTransactionIDs.Add(fActiveDocID, undoStack);
                                }
                            }
                            else
                            {
                                List<string> pendingIds = new List<string>();
                                if (fPendingRedoList.ContainsKey(fActiveDocID))
                                {
                                    fPendingRedoList.TryGetValue(fActiveDocID, out pendingIds);
                                    pendingIds.Add(productXml);
                                    fPendingRedoList.Remove(fActiveDocID);
                                    fPendingRedoList.Add(fActiveDocID, pendingIds);
                                }
                                else
                                {
                                    pendingIds.Add(productXml);
                                    fPendingRedoList.Add(fActiveDocID, pendingIds);
                                }
                            }
                        }
                        break;
                    case ermCommandMessage.SizingViewDocked:
                        // Only the exact text "true" sets the flag. The next FixCefWindows call
                        // uses it and then resets it.
                        fSizingViewIsDocked = productXml == "true";
                        break;
                    case ermCommandMessage.SwitchChosenItems:
                        // changed this to count the distinct ids instead of just the session ids because its possible to have multiple ids on a session
                        List<string> chosenSessionIDs = JsonConvert.DeserializeObject<List<string>>(productXml);
                        Dictionary<string, SwitchItemInfo> switchItems = new Dictionary<string, SwitchItemInfo>();
                        // Session ids with no entry in the last switch report are skipped. A
                        // report entry with no identifiers still gets an empty SwitchItemInfo.
                        foreach (string sessionID in chosenSessionIDs)
                        {
                            SwitchItemContextInfo theInfo;
                            // adding check for clickuables because of a fix it was possible to have 0 unique ids
                            if (fSwitchItemReportResult.TryGetValue(sessionID, out theInfo))
                            {
                                IList<string> uniqueIds = theInfo.ItemIdentifiers;
                                if (uniqueIds.Count > 0)
                                {
                                    foreach (string packageString in uniqueIds)
                                    {
                                        SwitchItemInfo newInfo = new SwitchItemInfo(packageString);
                                        switchItems[sessionID] = newInfo;
                                    }
                                }
                                else
                                {
                                    SwitchItemInfo emptyInfo = new SwitchItemInfo(string.Empty);
                                    switchItems.Add(sessionID, emptyInfo);
                                }
                            }
                        }
                        // SwitchItems is called only when at least one chosen session was found in
                        // the report.
                        if (switchItems.Count > 0)
                        {
                            fControl.SwitchItems(switchItems);
                        }
                        break;
                    case ermCommandMessage.RecreatingDocument:
                        // Only the exact text "true" sets the flag, and any other payload clears
                        // it.
                        fRecreatingDocument = productXml == "true";
                        break;
                    case ermCommandMessage.GetPricesForSwitchItem:
                        // Only sets the flag. The next matching report result is then posted as
                        // PricesForSwitchItemReturned.
                        fGettingPricesForSwitchItem = true;
                        break;
                    case ermCommandMessage.SearchProducts:
                        // Product searches run only with the configurator enabled, and only one at
                        // a time. A search that arrives before the view is ready, or while another
                        // is outstanding, is queued.
                        if (fConfiguratorEnabled)
                        {
                            if (fConfigViewReady && !fWaitingOnSearchProducts)
                            {
                                SearchProducts theMessage = JsonConvert.DeserializeObject<SearchProducts>(productXml);
                                ProductType productNumber = ProductType.Generic;
                                // Codes 0 to 4 choose a product type. Any other code keeps
                                // Generic.
                                switch (Convert.ToInt32(theMessage.GetProductType))
                                {
                                    case 0:
                                        productNumber = ProductType.Generic;
                                        break;
                                    case 1:
                                        productNumber = ProductType.Generic3Drawer;
                                        break;
                                    case 2:
                                        productNumber = ProductType.Generic4Drawer;
                                        break;
                                    case 3:
                                        productNumber = ProductType.GenericAppCategory;
                                        break;
                                    case 4:
                                        productNumber = ProductType.GenericMenu;
                                        break;
                                }

                                IList<CatalogVersion> listNumber = new List<CatalogVersion>();
                                // GetCloudCat is itself JSON, read here as one CatalogVersion.
                                listNumber.Add(JsonConvert.DeserializeObject<CatalogVersion>(theMessage.GetCloudCat));

                                SearchRequest theParameters = new SearchRequest(productNumber,
                                    listNumber);
                                uint theResult = fControl.SearchProducts(theParameters);

                                string thePath = fLogPath;
                                string theSubPath = "PCSAutoSearchProduct_";

                                // Appends to a log that rolls over monthly. fLogPath is joined by
                                // plain concatenation, so it needs a trailing separator. The "hh"
                                // format is a 12-hour clock.
                                using (StreamWriter log = new StreamWriter(thePath + theSubPath + DateTime.Now.ToString("yy_MM") + ".log", true))
                                {
                                    string theDate = DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss:");
                                    log.Write(theDate);
                                    log.WriteLine(Convert.ToString(theResult) + "Sent");
                                }

                                fWaitingOnSearchProducts = true;
                            }
                            else
                            {
                                fPendingProductSearches.Add(productXml);
                            }
                        }
                        break;
                    case ermCommandMessage.AddingLinears:
                        // Convert.ToBoolean accepts "true" or "false" in any case. Any other text
                        // throws, and the outer catch swallows it.
                        fAddingLinears = Convert.ToBoolean(productXml);
                        break;
                    case ermCommandMessage.SearchCatalogues:
                        if (fConfiguratorEnabled)
                        {
                            // Catalog searches follow the same one-at-a-time rule as product
                            // searches. Here the payload is just the product type number.
                            if (fConfigViewReady && !fWaitingOnSearchCatalogs)
                            {
                                ProductType productNumber = ProductType.Generic;
                                switch (Convert.ToInt32(productXml))
                                {
                                    case 0:
                                        productNumber = ProductType.Generic;
                                        break;
                                    case 1:
                                        productNumber = ProductType.Generic3Drawer;
                                        break;
                                    case 2:
                                        productNumber = ProductType.Generic4Drawer;
                                        break;
                                    case 3:
                                        productNumber = ProductType.GenericAppCategory;
                                        break;
                                    case 4:
                                        productNumber = ProductType.GenericMenu;
                                        break;
                                }

                                // No catalog version list is sent for a catalog search.
                                SearchRequest theParameters = new SearchRequest(productNumber, null);
                                fControl.SearchCatalogs(theParameters);

                                fWaitingOnSearchCatalogs = true;
                            }
                            else
                            {
                                fPendingCatalogSearches.Add(productXml);
                            }
                        }
                        break;
                    case ermCommandMessage.CreateUserPreference:
                        {
                            // Preference commands are forwarded at once with no checks. Their
                            // results come back through the Preference events.
                            CreateUserPreferenceRequest preferenceRequest = JsonConvert.DeserializeObject<CreateUserPreferenceRequest>(productXml);
                            string theType = preferenceRequest.Type;
                            IList<string> theTags = preferenceRequest.Tags;
                            string theValue = preferenceRequest.Value;

                            fControl.CreateUserPreference(theType, theTags, theValue);
                            break;
                        }
                    case ermCommandMessage.GetUserPreferences:
                        {
                            GetUserPreferencesRequest preferenceRequest = JsonConvert.DeserializeObject<GetUserPreferencesRequest>(productXml);
                            string theType = preferenceRequest.Type;
                            IList<string> theTags = preferenceRequest.Tags;
                            fControl.GetUserPreferences(theType, theTags);
                            break;
                        }
                    case ermCommandMessage.UpdateUserPreference:
                        {
                            UpdateUserPreferenceRequest preferenceRequest = JsonConvert.DeserializeObject<UpdateUserPreferenceRequest>(productXml);
                            string theId = preferenceRequest.Id;
                            string theType = preferenceRequest.Type;
                            IList<string> theTags = preferenceRequest.Tags;
                            string theValue = preferenceRequest.Value;
                            fControl.UpdateUserPreference(theId, theType, theTags, theValue);
                            break;
                        }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs whether the command succeeded or threw, so the buffer given by the host is
                // released exactly once per data message.
                VirtualFreeEx(Process.GetCurrentProcess().Handle, buffer, 0, MEM_RELEASE);
            }
        }

        /// <summary>
        /// Copies the message header into a new unmanaged block and posts its pointer as wParam.
        /// The data becomes lParam, and it must hold a boxed IntPtr because of the cast. Nothing
        /// here frees the block, so releasing it is left to the receiving side.
        /// </summary>
        private void PostWindowMessage(ermTaskMessage message, int length, bool boolean, object data)
        {
            trmSolvetraMessageData tm = new trmSolvetraMessageData();
            tm.fMessage = message;
            tm.fLength = length;
            tm.fBoolean = boolean;

            var lp = Marshal.AllocHGlobal(Marshal.SizeOf(tm));
            Marshal.StructureToPtr(tm, lp, false);
            PostMessage(fParent, fTaskMessage, lp, (IntPtr)data);
        }

        // string version
        private void PostTaskMessage(ermTaskMessage message, object obj)
        {
            // Sends the object as JSON in a UTF-16 unmanaged string, with its length in
            // characters. For example, true serializes to "true" with length 4. A null object
            // sends a zero pointer and length 0.
            int length = 0;
            IntPtr ptr = IntPtr.Zero;

            if (obj != null)
            {
                string jsonString = JsonConvert.SerializeObject(obj);
                ptr = Marshal.StringToHGlobalUni(jsonString);
                length = jsonString.Length;
            }

            PostWindowMessage(message, length, false, ptr);
        }

        /// <summary>
        /// Sends the text as it is, without JSON encoding. For example, "CloseSingleLogin" has
        /// length 16. An empty string still gets a pointer to its terminator, with length 0.
        /// </summary>
        private void PostTaskMessage(ermTaskMessage message, string data)
        {
            int length = 0;
            IntPtr ptr = IntPtr.Zero;

            ptr = Marshal.StringToHGlobalUni(data);
            length = data.Length;

            PostWindowMessage(message, length, false, ptr);
        }

        /// <summary>
        /// The value itself travels in lParam as 1 or 0, with fBoolean set and length 1, so nothing
        /// is allocated.
        /// </summary>
        private void PostTaskMessage(ermTaskMessage message, bool data)
        {
            int length = 0;
            IntPtr ptr = IntPtr.Zero;

            ptr = (IntPtr)Convert.ToInt32(data);
            length = 1;

            PostWindowMessage(message, length, true, ptr);
        }

        /// <summary>
        /// Same packing as PostWindowMessage for callers without an instance, with the target
        /// window given explicitly.
        /// </summary>
        public static void PostWindowMessageStatic(IntPtr parent, ermTaskMessage message, int length, bool boolean, object data)
        {
            trmSolvetraMessageData tm = new trmSolvetraMessageData();
            tm.fMessage = message;
            tm.fLength = length;
            tm.fBoolean = boolean;

            var lp = Marshal.AllocHGlobal(Marshal.SizeOf(tm));
            Marshal.StructureToPtr(tm, lp, false);
            PostMessage(parent, fTaskMessage, lp, (IntPtr)data);
        }

        #endregion

        private void OnAddProduct(object sender, ProductEventArgs e)
        {
            // Failed add results are ignored. After a drag, the flag and the stored drag text are
            // reset, so the next add is reported normally.
            if (e.Result == ApiCallResult.Success)
            {
                Product theProduct = e.ProductInfo;
                ermTaskMessage theMessage = ermTaskMessage.AddProduct;
                if (fProductAddedWithDrag)
                {
                    fDragStr = string.Empty;
                    theMessage = ermTaskMessage.AddProductOnDrag;
                    fProductAddedWithDrag = false;
                }
                PostTaskMessage(theMessage, theProduct);
            }
        }

        /// <summary>
        /// Only the latest report transaction is resolved against fReportProducts. After it is
        /// posted, the stored products and the switch-price flag are reset, and any configuration
        /// waiting for the report is sent. Queued graphics are retried even when the completion is
        /// ignored.
        /// </summary>
        private void OnReportCompleted(ReportEventArgs e)
        {
            if ((e.Result == ApiCallResult.Success) && (fCurrentReportUINT == e.TransactionId))
            {
                NewReportResolver aNewReportResolver = new NewReportResolver(e.JsonReport);
                FinalResolvedReport theReport = aNewReportResolver.ResolveReport(fReportProducts);
                PostTaskMessage(fGettingPricesForSwitchItem ? ermTaskMessage.PricesForSwitchItemReturned : ermTaskMessage.ReportCompleted, theReport);
                fReportProducts = new Product[] { };
                fGettingPricesForSwitchItem = false;
                if (AnyPendingConfig())
                {
                    BroadCastPendingConfigMessages();
                }
            }

            if (AnyWaitingGraphics())
            {
                BroadCastPendingGraphicsMessages();
            }
        }

        private void OnConfigureChanged(ApiCallResult result, ConfigurationEventArgs e)
        {
            // On success, the document state is posted first, whichever document the change
            // belongs to. The rest needs products, the active document and existing undo stacks.
            if (result == ApiCallResult.Success)
            {
                PostTaskMessage(ermTaskMessage.UpdateDocState, e.DocumentState);

                string undoID = e.UndoTransactionId;

                if (e.Products.Count > 0)
                {
                    if (fActiveDocID == e.DocumentId)
                    {
                        if (fUndoTransactionIDs.ContainsKey(fActiveDocID))
                        {
                            if (!string.IsNullOrEmpty(undoID))
                            {
                                // don't add a record if it is a begin
                                Stack<trmUndoActionInfo> undoStack = new Stack<trmUndoActionInfo>();
                                fUndoTransactionIDs.TryGetValue(fActiveDocID, out undoStack);
                                bool foundValue = false;
                                foreach (trmUndoActionInfo theVal in undoStack)
                                {
                                    if (e.UndoTransactionId == theVal.fUndoTransactionId && UndoActionType.Configuration == theVal.fUndoType)
                                    {
                                        foundValue = true;
                                        break;
                                    }
                                }
                                // A record is pushed only when the change is not a Begin and its
                                // id is not yet on the stack as a Configuration action. Pushing
                                // also replaces the redo stack with an empty one, so a new change
                                // can no longer be redone past.
                                if (!foundValue || e.Type == ConfigurationChangeType.Begin)
                                {
                                    if (e.Type != ConfigurationChangeType.Begin)
                                    {
                                        trmUndoActionInfo pushedValue = new trmUndoActionInfo();
                                        pushedValue.fUndoTransactionId = e.UndoTransactionId;
                                        pushedValue.fUndoType = UndoActionType.Configuration;
                                        undoStack.Push(pushedValue);
                                        fUndoTransactionIDs.Remove(fActiveDocID);
                                        fUndoTransactionIDs.Add(fActiveDocID, undoStack);
                                        fRedoTransactionIDs.Remove(fActiveDocID);
                                        Stack<trmUndoActionInfo> redoStack = new Stack<trmUndoActionInfo>();
                                        fRedoTransactionIDs.Add(fActiveDocID, redoStack);
                                    }
                                }
                            }

                            // Posted even when the record was already on the stack or the change
                            // is a Begin. The third item tells the host whether it was a Begin.
                            Tuple<string, IList<Product>, bool> configChange =
                                new Tuple<string, IList<Product>, bool>(e.UndoTransactionId, e.Products, e.Type == ConfigurationChangeType.Begin);
                            PostTaskMessage(ermTaskMessage.ConfiguredProducts, configChange);
                        }
                    }
                }
            }           
        }

        /// <summary>
        /// Records state changes of the focused document that arrive with their own undo id. The
        /// change source is stored as the undo type. A duplicate id and type posts nothing; a new
        /// one is pushed, clears the redo stack and is posted as DocStateDirectChange.
        /// </summary>
        private void OnDocStateChanged(ApiCallResult result, DocumentStateArgs e)
        {
            if (result == ApiCallResult.Success)
            {
                // Make sure this event is from the active document, we only want to update the state of the focused document.
                if (e.DocumentUID == fActiveDocID)
                {
                    // Add a check to make sure the undo transaction is not already in the list (this is important for undo operations)
                    if (fUndoTransactionIDs.ContainsKey(fActiveDocID))
                    {
                        bool foundValue = false;
                        Stack<trmUndoActionInfo> undoStack = new Stack<trmUndoActionInfo>();
                        fUndoTransactionIDs.TryGetValue(fActiveDocID, out undoStack);
                        foreach (trmUndoActionInfo theVal in undoStack)
                        {
                            if (e.UndoTransactionId == theVal.fUndoTransactionId && e.ChangeSource == (int)theVal.fUndoType)
                            {
                                foundValue = true;
                                break;
                            }
                        }
                        if (!foundValue)
                        {
                            trmUndoActionInfo pushedValue = new trmUndoActionInfo();
                            pushedValue.fUndoTransactionId = e.UndoTransactionId;
                            pushedValue.fUndoType = (UndoActionType)e.ChangeSource;
                            undoStack.Push(pushedValue);
                            fUndoTransactionIDs.Remove(fActiveDocID);
                            fUndoTransactionIDs.Add(fActiveDocID, undoStack);
                            fRedoTransactionIDs.Remove(fActiveDocID);
                            Stack<trmUndoActionInfo> redoStack = new Stack<trmUndoActionInfo>();
                            fRedoTransactionIDs.Add(fActiveDocID, redoStack);

                            Tuple<string, string> docState =
                                new Tuple<string, string>(e.UndoTransactionId, e.DocumentState);
                            PostTaskMessage(ermTaskMessage.DocStateDirectChange, docState);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The flag follows e.Ready both ways. Once ready, it sends item types and the licence id
        /// (configurator only), then one queued product search, one catalog search and the first
        /// document message it can send.
        /// </summary>
        private void ConfigViewReady(ViewReadyEventArgs e)
        {
            fConfigViewReady = e.Ready;
            if (fConfigViewReady)
            {
                if (fConfiguratorEnabled)
                {
                    PostTaskMessage(ermTaskMessage.ItemTypeForSync, fControl.GetProductItemTypes());
                    fControl.SetLicenseId(fLicenceID);
                }

                BroadCastPendingProductSearches();
                BroadCastPendingCatalogSearches();
                BroadCastPendingDocumentMessages();
            }
        }

        private void LoginViewReady(ViewReadyEventArgs e)
        {
            PostTaskMessage(ermTaskMessage.LoginViewReady, e.Ready);
        }

        /// <summary>
        /// The deferred dynamic profile request runs at most once, on the first ready report after
        /// it was deferred.
        /// </summary>
        private void AccountViewReady(ViewReadyEventArgs e)
        {
            PostTaskMessage(ermTaskMessage.AccountViewReady, e.Ready);
            if (fNeedsDynamicProfiles && e.Ready)
            {
                fNeedsDynamicProfiles = false;
                BuildDynamicProfiles();
            }
        }

        /// <summary>
        /// Handles every sync completion and then restarts the queues. The map is copied before the
        /// entry is removed, so the restart steps below still see this transaction and the others
        /// in flight. The success branch needs a matching type, Success and a non-empty undo id. An
        /// Open completion that misses any of these falls into the failure branch.
        /// </summary>
        private void OnSyncComplete(ApiCallResult result, SynchronizationEventArgs e)
        {
            Dictionary<string, SynchronizationType> messageDict = new Dictionary<string, SynchronizationType>();
            Dictionary<uint, Dictionary<string, SynchronizationType>> tempKeyDict = new Dictionary<uint, Dictionary<string, SynchronizationType>>(fSyncMessageMap);
            fSyncMessageMap.Remove(e.TransactionId);
            if (tempKeyDict.TryGetValue(e.TransactionId, out messageDict))
            {
                KeyValuePair<string, SynchronizationType> pair = messageDict.First();
                if ((pair.Value == e.Type) && (result == ApiCallResult.Success) && !string.IsNullOrEmpty(e.UndoTransactionId)) // added undo transaction id string empty check
                {
                    if ((fActiveDocID == pair.Key) ||
                        (string.IsNullOrEmpty(pair.Key)))
                    {
                        // A successful product sync leaves the in-flight list. Copying steps are
                        // never recorded. Adding and Pasting are recorded as Product actions, and
                        // every other subtype as Linear. ProductSyncComplete is posted only for a
                        // newly pushed record.
                        if (SynchronizationType.Product == pair.Value)
                        {
                            if (fSyncingProductMap.ContainsKey(e.TransactionId))
                            {
                                fSyncingProductMap.Remove(e.TransactionId);
                            }

                            if (fUndoTransactionIDs.ContainsKey(fActiveDocID))
                            {
                                bool foundValue = false;
                                Stack<trmUndoActionInfo> undoStack = new Stack<trmUndoActionInfo>();
                                fUndoTransactionIDs.TryGetValue(fActiveDocID, out undoStack);
                                // copy steps are not added to the undo list.
                                if (ermSynchronizeProductType.Copying != e.ProductSubType)
                                {
                                    UndoActionType undoType = UndoActionType.Product;
                                    if ((ermSynchronizeProductType.Adding == e.ProductSubType) || (ermSynchronizeProductType.Pasting == e.ProductSubType))
                                    {
                                        undoType = UndoActionType.Product;
                                    }
                                    else
                                    {
                                        undoType = UndoActionType.Linear;
                                    }
                                    foreach (trmUndoActionInfo theVal in undoStack)
                                    {
                                        if (e.UndoTransactionId == theVal.fUndoTransactionId && undoType == theVal.fUndoType)
                                        {
                                            foundValue = true;
                                            break;
                                        }
                                    }
                                    if (!foundValue)
                                    {
                                        trmUndoActionInfo pushedInfo = new trmUndoActionInfo();
                                        pushedInfo.fUndoTransactionId = e.UndoTransactionId;
                                        pushedInfo.fUndoType = undoType;
                                        undoStack.Push(pushedInfo);
                                        fUndoTransactionIDs.Remove(fActiveDocID);
                                        fUndoTransactionIDs.Add(fActiveDocID, undoStack);
                                        fRedoTransactionIDs.Remove(fActiveDocID);
                                        Stack<trmUndoActionInfo> theRedoStack = new Stack<trmUndoActionInfo>();
                                        fRedoTransactionIDs.Add(fActiveDocID, theRedoStack);
                                        ermSynchronizeProductType productSubType = e.ProductSubType;
                                        if (fAddingLinears && productSubType == ermSynchronizeProductType.Adding)
                                        {
                                            productSubType = ermSynchronizeProductType.AddLinears;
                                        }
                                        Tuple<string, ermSynchronizeProductType> syncComplete =
                                            new Tuple<string, ermSynchronizeProductType>(e.UndoTransactionId, productSubType);
                                        PostTaskMessage(ermTaskMessage.ProductSyncComplete, syncComplete);
                                    }
                                }
                            }
                        }
                        else if (pair.Value == e.Type && SynchronizationType.Document == e.Type && e.DocumentSubType == SynchronizeDocumentType.Open)
                        {
                            DocumentSync theDoc;

                            // A successful Open makes the document eligible for Focus and other
                            // syncs, and tells the host to set up its undo state.
                            if (fSyncingDocumentOpeningMap.ContainsKey(e.TransactionId) &&
                                fSyncingDocumentOpeningMap.TryGetValue(e.TransactionId, out theDoc))
                            {
                                string docID = theDoc.GetDocID;
                                fOpenDocumentList.Add(docID);
                                fSyncingDocumentOpeningMap.Remove(e.TransactionId);
                                // Added this event so that we can initialise the undo and redo lists for the document.  
                                //It was possible to get an error if we didnt have a complete set and get an undo request
                                PostTaskMessage(ermTaskMessage.SuccessfulOpenDocument, docID);
                            }
                        }
                        else if (pair.Value == e.Type && SynchronizationType.Document == e.Type && e.DocumentSubType == SynchronizeDocumentType.Focus)
                        {
                            // Product, graphics, configuration and report work waits for this flag
                            // after an Open or Close.
                            fGotFocusedDoc = true;
                        }
                    }
                }
                else if (pair.Value == e.Type && SynchronizationType.Product == e.Type)
                {
                    // if the sync fails for any reason then report that back to PCS
                    Product[] products;
                    // A failed product sync returns the exact products sent, so the host can roll
                    // them back.
                    if (fSyncingProductMap.ContainsKey(e.TransactionId) &&
                        fSyncingProductMap.TryGetValue(e.TransactionId, out products))
                    {
                        PostTaskMessage(ermTaskMessage.FailedToSyncProducts, products);
                        fSyncingProductMap.Remove(e.TransactionId);
                    }
                }
                else
                {
                    DocumentSync theDoc;
                    // A failed Open blocks all later messages for that document. It also drops its
                    // stacks and queued document messages, and removes the first queued product
                    // message keyed to it that the loop meets.
                    if (SynchronizationType.Document == e.Type && e.DocumentSubType == SynchronizeDocumentType.Open &&
                        fSyncingDocumentOpeningMap.ContainsKey(e.TransactionId) &&
                        fSyncingDocumentOpeningMap.TryGetValue(e.TransactionId, out theDoc))
                    {
                        string docID = theDoc.GetDocID;
                        fFailedDocumentGUIDS.Add(docID);
                        PostTaskMessage(ermTaskMessage.FailedToOpenDocument, docID);
                        fNeedSwitchItemReport = false;
                        fSyncingDocumentOpeningMap.Remove(e.TransactionId);

                        fUndoTransactionIDs.Remove(docID);
                        fRedoTransactionIDs.Remove(docID);

                        List<int> dictToRemove = new List<int>();
                        //remove any pending documents lists that reference this document
                        foreach (KeyValuePair<int, string> keyVal in fPendingDocumentMessageMap)
                        {
                            DocumentSync doc =
                                JsonConvert.DeserializeObject<DocumentSync>(keyVal.Value);
                            if (docID == doc.GetDocID)
                            {
                                dictToRemove.Add(keyVal.Key);
                            }
                        }
                        foreach (int message in dictToRemove)
                        {
                            fPendingDocumentMessageMap.Remove(message);
                        }
                        List<int> pendingMessageToRemove = new List<int>();
                        foreach (KeyValuePair<int, Dictionary<string, Dictionary<ermCommandMessage, string>>> keyVal in fPendingProductMessageMap)
                        {
                            KeyValuePair<string, Dictionary<ermCommandMessage, string>> pendingMessage = keyVal.Value.First();
                            if (docID == pendingMessage.Key)
                            {
                                pendingMessageToRemove.Add(keyVal.Key);
                                break;
                            }
                        }
                        foreach (int messageToRemove in pendingMessageToRemove)
                        {
                            fPendingProductMessageMap.Remove(messageToRemove);
                        }
                    }
                }
            }

            // Queues restart in a fixed order: documents first, then products, then the switch
            // report, each only if nothing earlier was sent. Graphics and the report are checked
            // regardless, and configuration comes last.
            Dictionary<uint, SynchronizationType> docSyncTransactionIDs = new Dictionary<uint, SynchronizationType>();
            foreach (KeyValuePair<uint, Dictionary<string, SynchronizationType>> keyVal in tempKeyDict)
            {
                KeyValuePair<string, SynchronizationType> pair = keyVal.Value.First();
                if (pair.Value == SynchronizationType.Document)
                {
                    docSyncTransactionIDs.Add(keyVal.Key, pair.Value);
                }
            }

            bool messageSent = false;

            //Send any pending documents before products
            foreach (KeyValuePair<uint, SynchronizationType> keyValType in docSyncTransactionIDs)
            {
                if (keyValType.Value == SynchronizationType.Document)
                {
                // messageSent keeps the result of the last call in this loop.
                messageSent = BroadCastPendingDocumentMessages();
                }
            }
            if (messageSent == false)
            {
                if (AnyPendingDocs())
                {
                    messageSent = BroadCastPendingDocumentMessages();
                }
            }

            // Product messages are retried when any transaction in the copy was a product sync, or
            // when the active document still has products queued.
            if (messageSent == false)
            {
                foreach (KeyValuePair<uint, Dictionary<string, SynchronizationType>> keyDictVal in tempKeyDict)
                {
                    Dictionary<string, SynchronizationType> valDict = keyDictVal.Value;
                    KeyValuePair<string, SynchronizationType> pair = valDict.First();
                    if (pair.Value == SynchronizationType.Product)
                    {
                        messageSent = BroadCastPendingProductMessages();
                    }
                }
            }

            if (messageSent == false)
            {
                if (AnyPendingProducts())
                {
                    messageSent = BroadCastPendingProductMessages();
                }
            }

            if (messageSent == false)
            {
                if (fNeedSwitchItemReport)
                {
                    // The switch report waits until no queued document or product message went out
                    // in this completion.
                    fControl.GetSwitchItemReport(SwitchMode.CurrentSKU);
                    fNeedSwitchItemReport = false;
                }
            }

            if (AnyWaitingGraphics())
            {
                BroadCastPendingGraphicsMessages();
            }

            if (!AnyPendingProducts() && !AnySyncingProducts() && fReportNeeded && fConfigViewReady && !fRecreatingDocument && !string.IsNullOrEmpty(fActiveDocID) && fGotFocusedDoc)
            {
                fCurrentReportUINT = fControl.GetReport(ReportType.COMPLETE_REPORT);
                fReportNeeded = false;
            }

            if (messageSent == false)
            {
                if (AnyPendingConfig())
                {
                    BroadCastPendingConfigMessages();
                }
            }
        }

        /// <summary>
        /// Goes through queued product messages in arrival order, for every document. Entries that
        /// are sent, or that have no action, are removed. Entries whose gate still fails stay
        /// queued. After one sync goes out, AnySyncingProducts becomes true and later sync entries
        /// wait, so usually one sync is sent per pass.
        /// </summary>
        private bool BroadCastPendingProductMessages()
        {
            bool messageSent = false;
            Dictionary<int, Dictionary<string, Dictionary<ermCommandMessage, string>>> tempSendDict = new Dictionary<int, Dictionary<string, Dictionary<ermCommandMessage, string>>>();
            // The keys are copied and sorted because the dictionary cannot change while it is
            // being enumerated. Removals are collected and done at the end.
            List<int> keys = fPendingProductMessageMap.Keys.ToList();
            keys.Sort();
            foreach (int key in keys)
            {
                Dictionary<string, Dictionary<ermCommandMessage, string>> thePendingDict = new Dictionary<string, Dictionary<ermCommandMessage, string>>();
                fPendingProductMessageMap.TryGetValue(key, out thePendingDict);

                foreach (KeyValuePair<string, Dictionary<ermCommandMessage, string>> keyDictVal in thePendingDict)
                {
                    bool sendMessage = true;
                    Dictionary<ermCommandMessage, string> valDict = keyDictVal.Value;
                    KeyValuePair<ermCommandMessage, string> pair = valDict.First();
                    string messageValue = pair.Value;
                    ermCommandMessage message = pair.Key;

                    switch (message)
                    {
                        case ermCommandMessage.ProductInfo:
                            if (messageValue.StartsWith(fControl.DragDropIdentifier))
                            {
                                string productString = messageValue.Substring(fControl.DragDropIdentifier.Length);
                                fProductAddedWithDrag = true;
                                fControl.DragProduct(productString);
                            }
                            break;
                        case ermCommandMessage.GetProducts:
                            {
                                Product[] products = JsonConvert.DeserializeObject<Product[]>(messageValue);

                                GetProducts(products);
                                break;
                            }
                        case ermCommandMessage.GraphicalAssets:
                            if ((!AnySyncingDocs()) && (!AnyPendingDocs()) &&
                                (!AnySyncingProducts()) && (!AnyPendingGraphicalAssets())
                                && fConfigViewReady && !fProcessingAssets && !fInUndoRedo && fGotFocusedDoc)
                            {
                                Product theProduct = JsonConvert.DeserializeObject<Product>(messageValue);
                                if (theProduct != null)
                                {
                                    if (!string.IsNullOrEmpty(theProduct.UUID))
                                    {
                                        string[] splitStrings = theProduct.SessionId.Split(new string[] { "+" }, StringSplitOptions.None);
                                        string sessionIDstring = theProduct.SessionId;
                                        string groupIDstring = string.Empty;
                                        if (splitStrings.Length > 1)
                                        {
                                            sessionIDstring = splitStrings[0];
                                            groupIDstring = splitStrings[1].Replace("+", "");
                                            theProduct.SessionId = sessionIDstring;
                                        }
                                        CheckAndRemoveExistingGeometryGroups(sessionIDstring, groupIDstring);

                                        ShapeSettings settings = new ShapeSettings();
                                        settings.ShapeTypes = 3;
                                        settings.IncludeHost = true;
                                        uint transactionID = fControl.GetGraphicalAssets(theProduct, settings);

                                        Dictionary<string, string> messageContainer = new Dictionary<string, string>();
                                        messageContainer.Add(sessionIDstring, fActiveDocID);
                                        fPendingGraphicsMap.Add(transactionID, messageContainer);

                                        fLatestGroupIDForSessionID.Add(new Tuple<string, string, string>(fActiveDocID, sessionIDstring, groupIDstring));
                                    }
                                    else
                                    {
                                        PostTaskMessage(ermTaskMessage.BadGraphicsRequest, messageValue);
                                    }
                                }
                            }
                            else
                            {
                                sendMessage = false;
                            }
                            break;
                        case ermCommandMessage.SyncProductsAdd:
                            if ((!AnySyncingDocs()) &&
                                (!AnySyncingProducts()) && (!AnyPendingGraphicalAssets()))
                            {
                                // SyncProducts checks its own gate, which also needs the config
                                // view and a focused document. If that fails, the payload is
                                // queued again under a new, higher index while this entry is
                                // removed.
                                SyncProducts(ermCommandMessage.SyncProductsAdd, messageValue);
                            }
                            else
                            {
                                sendMessage = false;
                            }
                            break;
                        case ermCommandMessage.SyncProductsUpdate:
                            if ((!AnySyncingDocs()) &&
                                (!AnySyncingProducts()) && (!AnyPendingGraphicalAssets()))
                            {
                                SyncProducts(ermCommandMessage.SyncProductsUpdate, messageValue);
                            }
                            else
                            {
                                sendMessage = false;
                            }
                            break;
                        case ermCommandMessage.SyncProductsDelete:
                            if ((!AnySyncingDocs()) &&
                                (!AnySyncingProducts()) && (!AnyPendingGraphicalAssets()))
                            {
                                SyncProducts(ermCommandMessage.SyncProductsDelete, messageValue);
                            }
                            else
                            {
                                sendMessage = false;
                            }
                            break;
                        case ermCommandMessage.SyncProductsCopy:
                            if ((!AnySyncingDocs()) &&
                                (!AnySyncingProducts()) && (!AnyPendingGraphicalAssets()))
                            {
                                SyncProducts(ermCommandMessage.SyncProductsCopy, messageValue);
                            }
                            else
                            {
                                sendMessage = false;
                            }
                            break;
                        case ermCommandMessage.SyncProductsPaste:
                            if ((!AnySyncingDocs()) &&
                                (!AnySyncingProducts()) && (!AnyPendingGraphicalAssets()))
                            {
                                SyncProducts(ermCommandMessage.SyncProductsPaste, messageValue);
                            }
                            else
                            {
                                sendMessage = false;
                            }
                            break;
                        case ermCommandMessage.SyncProductsDeleteForReplace:
                            if ((!AnySyncingDocs()) &&
                                (!AnySyncingProducts()) && (!AnyPendingGraphicalAssets()))
                            {
                                SyncProducts(ermCommandMessage.SyncProductsDeleteForReplace, messageValue);
                            }
                            else
                            {
                                sendMessage = false;
                            }
                            break;
                        case ermCommandMessage.GetConfigurationInfoProduct:
                            if (!AnyPendingGraphicalAssets()
                                && !fProcessingAssets && !fRecreatingDocument && !string.IsNullOrEmpty(fActiveDocID) && fGotFocusedDoc)
                            {
                                Product theProduct = JsonConvert.DeserializeObject<Product>(messageValue);

                                if (!string.IsNullOrEmpty(theProduct.UUID))
                                {
                                    uint results = fControl.GetConfigurationInformation(theProduct);
                                    fPendingConfigInfoMap.Add(results, fActiveDocID);
                                }
                            }
                            else
                            {
                                sendMessage = false;
                            }
                            break;
                        // These command kinds, and any command without a case, including a
                        // non-drag ProductInfo, are removed without action.
                        case ermCommandMessage.BrowseProducts:
                        case ermCommandMessage.Resize:
                        case ermCommandMessage.ConfigureProducts:
                        case ermCommandMessage.GetReport:
                            break;
                    }

                    if (sendMessage)
                    {
                        tempSendDict.Add(key, thePendingDict);
                        messageSent = true;
                    }
                }
            }
            foreach (KeyValuePair<int, Dictionary<string, Dictionary<ermCommandMessage, string>>> keyDictVal in tempSendDict)
            {
                fPendingProductMessageMap.Remove(keyDictVal.Key);
            }
            return messageSent;
        }

        /// <summary>
        /// Replays queued graphics requests in arrival order, under the same quiet-state gate as
        /// HandleDataMessage. Once one request is in flight for the active document, the gate fails
        /// for the rest, so at most one is sent per call.
        /// </summary>
        private bool BroadCastPendingGraphicsMessages()
        {
            bool messageSent = false;
            Dictionary<int, Dictionary<string, Dictionary<ermCommandMessage, string>>> tempSendDict = new Dictionary<int, Dictionary<string, Dictionary<ermCommandMessage, string>>>();
            List<int> keys = fPendingGraphicsMessageMap.Keys.ToList();
            keys.Sort();
            foreach (int key in keys)
            {
                Dictionary<string, Dictionary<ermCommandMessage, string>> thePendingDict = new Dictionary<string, Dictionary<ermCommandMessage, string>>();
                fPendingGraphicsMessageMap.TryGetValue(key, out thePendingDict);

                foreach (KeyValuePair<string, Dictionary<ermCommandMessage, string>> keyDictVal in thePendingDict)
                {
                    bool sendMessage = true;
                    Dictionary<ermCommandMessage, string> valDict = keyDictVal.Value;
                    KeyValuePair<ermCommandMessage, string> pair = valDict.First();
                    string messageValue = pair.Value;
                    ermCommandMessage message = pair.Key;

                    switch (message)
                    {
                        case ermCommandMessage.GraphicalAssets:
                            {
                                if ((!AnySyncingDocs()) && (!AnyPendingDocs()) &&
                                (!AnySyncingProducts()) && (!AnyPendingGraphicalAssets())
                                && fConfigViewReady && !fProcessingAssets && !fInUndoRedo && fGotFocusedDoc
                                )
                                {
                                    Product theProduct = JsonConvert.DeserializeObject<Product>(messageValue);
                                    if (theProduct != null)
                                    {

                                        if (!string.IsNullOrEmpty(theProduct.UUID))
                                        {
                                            string[] splitStrings = theProduct.SessionId.Split(new string[] { "+" }, StringSplitOptions.None);
                                            string sessionIDstring = theProduct.SessionId;
                                            string groupIDstring = string.Empty;
                                            if (splitStrings.Length > 1)
                                            {
                                                sessionIDstring = splitStrings[0];
                                                groupIDstring = splitStrings[1].Replace("+", "");
                                                theProduct.SessionId = sessionIDstring;
                                            }
                                            CheckAndRemoveExistingGeometryGroups(sessionIDstring, groupIDstring);

                                            ShapeSettings settings = new ShapeSettings();
                                            settings.ShapeTypes = 3;
                                            settings.IncludeHost = true;
                                            uint transactionID = fControl.GetGraphicalAssets(theProduct, settings);
                                            Dictionary<string, string> messageContainer = new Dictionary<string, string>();
                                            messageContainer.Add(sessionIDstring, fActiveDocID);
                                            fPendingGraphicsMap.Add(transactionID, messageContainer);

                                            fLatestGroupIDForSessionID.Add(new Tuple<string, string, string>(fActiveDocID, sessionIDstring, groupIDstring));
                                        }
                                        else
                                        {
                                            PostTaskMessage(ermTaskMessage.BadGraphicsRequest, messageValue);
                                        }
                                    }
                                }
                                else
                                {
                                    sendMessage = false;
                                }
                                break;
                            }
                    }

                    if (sendMessage)
                    {
                        tempSendDict.Add(key, thePendingDict);
                        messageSent = true;
                    }
                }
            }
            foreach (KeyValuePair<int, Dictionary<string, Dictionary<ermCommandMessage, string>>> keyDictVal in tempSendDict)
            {
                fPendingGraphicsMessageMap.Remove(keyDictVal.Key);
            }
            return messageSent;
        }

        /// <summary>
        /// When a document takes focus, replays what was held back for it: graphics results go
        /// through StreamGraphicalAssets again, and configuration reports are posted. The queues
        /// are then restarted. The replayed entries are removed after the loop, because the
        /// dictionary is being enumerated.
        /// </summary>
        private void BroadCastPendingMultiDocMessages()
        {
            string theSeperator = "|||";
            string[] theSplit = new string[] { theSeperator };
            Dictionary<string, Dictionary<ermMessageToSendType, Dictionary<uint, string>>> tempSendDict = new Dictionary<string, Dictionary<ermMessageToSendType, Dictionary<uint, string>>>();
            foreach (KeyValuePair<string, Dictionary<ermMessageToSendType, Dictionary<uint, string>>> keyDictVal in fMessagesToSend)
            {
                if (fActiveDocID == keyDictVal.Key)
                {
                    Dictionary<ermMessageToSendType, Dictionary<uint, string>> valDict = keyDictVal.Value;
                    foreach (KeyValuePair<ermMessageToSendType, Dictionary<uint, string>> pair in valDict)
                    {
                        ermMessageToSendType type = pair.Key;

                        switch (type)
                        {
                            case ermMessageToSendType.GraphicalAsset:
                                foreach (KeyValuePair<uint, string> assetDict in pair.Value)
                                {
                                    Product theProduct = new Product();
                                    List<GraphicalAsset> theAssets = new List<GraphicalAsset>();
                                    // The payload is the product JSON followed by one JSON string
                                    // per asset, each ending in the separator. For example,
                                    // "P|||A1|||A2|||" splits into P, A1, A2 and a trailing empty
                                    // piece, which is skipped.
                                    string[] splitStrings = assetDict.Value.Split(theSplit, StringSplitOptions.None);
                                    foreach (string assetString in splitStrings)
                                    {
                                        if (!string.IsNullOrEmpty(assetString))
                                        {
                                            if (assetString == splitStrings[0])
                                            {
                                                theProduct = JsonConvert.DeserializeObject<Product>(assetString);
                                            }
                                            else
                                            {
                                                GraphicalAsset theAsset = JsonConvert.DeserializeObject<GraphicalAsset>(assetString);
                                                theAssets.Add(theAsset);
                                            }
                                        }
                                    }
                                    // Uses the original transaction id. Its fPendingGraphicsMap
                                    // entry was kept when the result was held back and names this
                                    // now-active document, so the reply matches this time.
                                    StreamGraphicalAssets(ApiCallResult.Success, assetDict.Key, theProduct, theAssets);
                                }
                                break;
                            case ermMessageToSendType.ConfigurationInfo:
                                {
                                    foreach (KeyValuePair<uint, string> dataDict in pair.Value)
                                    {
                                        // The report was already serialized when it was held back,
                                        // and the string overload posts it without encoding it
                                        // again.
                                        PostTaskMessage(ermTaskMessage.ConfigurationInformation, dataDict.Value);
                                    }
                                }
                                break;
                        }
                    }

                    tempSendDict.Add(keyDictVal.Key, keyDictVal.Value);
                }
            }

            if (AnyPendingProducts())
            {
                BroadCastPendingProductMessages();
            }

            if (AnyWaitingGraphics())
            {
                BroadCastPendingGraphicsMessages();
            }

            foreach (KeyValuePair<string, Dictionary<ermMessageToSendType, Dictionary<uint, string>>> keyDictVal in tempSendDict)
            {
                fMessagesToSend.Remove(keyDictVal.Key);
            }
        }

        /// <summary>
        /// Sends at most one queued document message: the first one the enumeration finds that is
        /// an Open, or that is for an open document. Entries for documents not yet open stay
        /// queued. The break right after the Remove also ends the enumeration of the dictionary
        /// that was just changed.
        /// </summary>
        private bool BroadCastPendingDocumentMessages()
        {
            bool messageSent = false;

            foreach (KeyValuePair<int, string> keyVal in fPendingDocumentMessageMap)
            {
                DocumentSync doc =
                JsonConvert.DeserializeObject<DocumentSync>(keyVal.Value);

                bool broadcast = false;
                if (SynchronizeDocumentType.Open != doc.GetSyncType)
                {
                    if (fOpenDocumentList.Contains(doc.GetDocID))
                    {
                        broadcast = true;
                    }
                }
                else
                {
                    broadcast = true;
                }

                if (broadcast)
                {
                    if (SynchronizeDocumentType.Focus == doc.GetSyncType)
                    {
                        fActiveDocID = doc.GetDocID;
                        if (!fUndoTransactionIDs.ContainsKey(fActiveDocID))
                        {
                            Stack<trmUndoActionInfo> theUndoStack = new Stack<trmUndoActionInfo>();
                            fUndoTransactionIDs.Add(fActiveDocID, theUndoStack);
                            Stack<trmUndoActionInfo> theRedoStack = new Stack<trmUndoActionInfo>();
                            fRedoTransactionIDs.Add(fActiveDocID, theRedoStack);
                        }

                        BroadCastPendingMultiDocMessages();
                    }

                    Dictionary<string, SynchronizationType> messageContainer = new Dictionary<string, SynchronizationType>();
                    uint transactionID = fControl.SynchronizeDocument(doc.GetSyncType, doc.GetDocID, doc.GetUnitList,
                        doc.GetDocState, doc.GetJsonData, null);
                    if (SynchronizeDocumentType.Open == doc.GetSyncType)
                    {
                        fSyncingDocumentOpeningMap.Add(transactionID, doc);
                        fGotFocusedDoc = false;
                    }
                    messageContainer.Add(string.Empty, SynchronizationType.Document);
                    fSyncMessageMap.Add(transactionID, messageContainer);
                    fPendingDocumentMessageMap.Remove(keyVal.Key);


                    if (SynchronizeDocumentType.Close == doc.GetSyncType)
                    {
                        fGotFocusedDoc = false;
                        // remove any pending product messages for the closed document
                        string docID = doc.GetDocID;
                        if (fOpenDocumentList.Contains(docID))
                        {
                            fOpenDocumentList.Remove(docID);
                        }
                        fUndoTransactionIDs.Remove(docID);
                        fRedoTransactionIDs.Remove(docID);


                        List<int> dictsToRemove = new List<int>();
                        foreach (KeyValuePair<int, Dictionary<string, Dictionary<ermCommandMessage, string>>> keyValue in fPendingProductMessageMap)
                        {
                            KeyValuePair<string, Dictionary<ermCommandMessage, string>> messageDict = keyValue.Value.First();
                            if (docID == messageDict.Key)
                            {
                                dictsToRemove.Add(keyValue.Key);
                            }
                        }
                        foreach (int productDictKey in dictsToRemove)
                        {
                            fPendingProductMessageMap.Remove(productDictKey);
                        }
                    }
                    messageSent = true;
                    break;
                }
            }

            return messageSent;
        }

        /// <summary>
        /// Maps the command to a product sync subtype (Adding if none matches). The products are
        /// sent only when no document sync is in flight, the active document has no product sync or
        /// graphics request in flight, the config view is ready and a document has focus. Otherwise
        /// the payload is queued under the active document.
        /// </summary>
        private void SyncProducts(ermCommandMessage message, string data)
        {
            ermSynchronizeProductType productSubType = ermSynchronizeProductType.Adding;
            switch (message)
            {
                case ermCommandMessage.SyncProductsAdd:
                    productSubType = ermSynchronizeProductType.Adding;
                    break;
                case ermCommandMessage.SyncProductsDelete:
                    productSubType = ermSynchronizeProductType.Deleting;
                    break;
                case ermCommandMessage.SyncProductsUpdate:
                    productSubType = ermSynchronizeProductType.Updating;
                    break;
                case ermCommandMessage.SyncProductsCopy:
                    productSubType = ermSynchronizeProductType.Copying;
                    break;
                case ermCommandMessage.SyncProductsPaste:
                    productSubType = ermSynchronizeProductType.Pasting;
                    break;
                case ermCommandMessage.SyncProductsDeleteForReplace:
                    productSubType = ermSynchronizeProductType.DeletingForReplace;
                    break;
            }
            
            if (AnySyncingDocs() || AnySyncingProducts() || AnyPendingGraphicalAssets() || !fConfigViewReady || !fGotFocusedDoc)
            {
                Dictionary<string, Dictionary<ermCommandMessage, string>> theDict = new Dictionary<string, Dictionary<ermCommandMessage, string>>();
                Dictionary<ermCommandMessage, string> theDictDict = new Dictionary<ermCommandMessage, string>();
                theDictDict.Add(message, data);
                theDict.Add(fActiveDocID, theDictDict);
                fPendingProductMessageMap.Add(fProductIndex, theDict);
                fProductIndex++;
            }
            else
            {
                Product[] products = JsonConvert.DeserializeObject<Product[]>(data);
                Dictionary<string, SynchronizationType> messageContainer = new Dictionary<string, SynchronizationType>();
                // The transaction is recorded with the active document id, so AnySyncingProducts
                // and OnSyncComplete link it to that document.
                uint transactionID = fControl.SynchronizeProducts(productSubType, products, string.Empty);
                messageContainer.Add(fActiveDocID, SynchronizationType.Product);
                fSyncMessageMap.Add(transactionID, messageContainer);

                fSyncingProductMap.Add(transactionID, products);
            }
        }

        /// <summary>
        /// True if any document sync is in flight, for any document.
        /// </summary>
        private bool AnySyncingDocs()
        {
            bool isSyncing = false;
            foreach (KeyValuePair<uint, Dictionary<string, SynchronizationType>> keyDictVal in fSyncMessageMap)
            {
                Dictionary<string, SynchronizationType> theDict = keyDictVal.Value;
                KeyValuePair<string, SynchronizationType> pair = theDict.First();
                if (pair.Value == SynchronizationType.Document)
                {
                    isSyncing = true;
                    break;
                }
            }

            return isSyncing;
        }

        /// <summary>
        /// True if any document message is queued.
        /// </summary>
        private bool AnyPendingDocs()
        {
            bool isSyncing = false;
            if (fPendingDocumentMessageMap.Count > 0)
            {
                isSyncing = true;
            }

            return isSyncing;
        }

        /// <summary>
        /// True only for product syncs started while the current document was active.
        /// </summary>
        private bool AnySyncingProducts()
        {
            bool isSyncing = false;
            foreach (KeyValuePair<uint, Dictionary<string, SynchronizationType>> keyDictVal in fSyncMessageMap)
            {
                Dictionary<string, SynchronizationType> theDict = keyDictVal.Value;
                KeyValuePair<string, SynchronizationType> pair = theDict.First();
                if (pair.Value == SynchronizationType.Product && fActiveDocID == pair.Key)
                {
                    isSyncing = true;
                    break;
                }
            }

            return isSyncing;
        }

        /// <summary>
        /// True only if a queued product message belongs to the active document.
        /// </summary>
        private bool AnyPendingProducts()
        {
            bool isSyncing = false;
            foreach (KeyValuePair<int, Dictionary<string, Dictionary<ermCommandMessage, string>>> keyDictVal in fPendingProductMessageMap)
            {
                Dictionary<string, Dictionary<ermCommandMessage, string>> theDict = keyDictVal.Value;
                KeyValuePair<string, Dictionary<ermCommandMessage, string>> pair = theDict.First();
                if (fActiveDocID == pair.Key)
                {
                    isSyncing = true;
                    break;
                }
            }

            return isSyncing;
        }

        /// <summary>
        /// Stops at the first queued graphics entry for the active document. Only GraphicalAssets
        /// commands are added to that map, so this is true whenever the active document has queued
        /// graphics.
        /// </summary>
        private bool AnyWaitingGraphics()
        {
            bool isWaiting = false;
            foreach (KeyValuePair<int, Dictionary<string, Dictionary<ermCommandMessage, string>>> keyDictVal in fPendingGraphicsMessageMap)
            {
                Dictionary<string, Dictionary<ermCommandMessage, string>> theDict = keyDictVal.Value;
                KeyValuePair<string, Dictionary<ermCommandMessage, string>> pair = theDict.First();
                if (fActiveDocID == pair.Key)
                {
                    if (ermCommandMessage.GraphicalAssets == pair.Value.First().Key)
                    {
                        isWaiting = true;
                    }
                    break;
                }
            }

            return isWaiting;
        }

        /// <summary>
        /// True while a graphics request made for the active document has not been answered yet.
        /// Many operations wait on it.
        /// </summary>
        private bool AnyPendingGraphicalAssets()
        {
            bool isSyncing = false;
            foreach (KeyValuePair<uint, Dictionary<string, string>> keyDictVal in fPendingGraphicsMap)
            {
                Dictionary<string, string> theDict = keyDictVal.Value;
                KeyValuePair<string, string> pair = theDict.First();
                if (fActiveDocID == pair.Value)
                {
                    isSyncing = true;
                    break;
                }
            }

            return isSyncing;
        }

        /// <summary>
        /// True when a configuration payload is waiting.
        /// </summary>
        private bool AnyPendingConfig()
        {
            bool isQPending = false;
            if (fPendingConfiguration.ToList().Count > 0)
            {
                isQPending = true;
            }

            return isQPending;
        }

        /// <summary>
        /// Its gate is lighter than the one in HandleDataMessage: queued document or product
        /// messages and a missing Focus do not block it. The whole waiting array is sent, and then
        /// it is emptied.
        /// </summary>
        private bool BroadCastPendingConfigMessages()
        {
            bool messageSent = false;

            if ((!AnySyncingProducts()) && (!AnySyncingDocs()) && (!AnyPendingGraphicalAssets())
                && fConfigViewReady && !fRecreatingDocument)
            {
                fControl.ConfigureProducts(fPendingConfiguration);
                List<Product> tempList = fPendingConfiguration.ToList();
                tempList.Clear();
                fPendingConfiguration = tempList.ToArray();
                messageSent = true;
            }

            return messageSent;
        }

        // keeps a message for a document that is not the active one, sent when it gets the focus
        private void QueueMessageToSend(string docID, ermMessageToSendType type, uint transactionID, string message)
        {
            // Creates the document and type levels as needed. A second message with the same
            // transaction id replaces the first.
            Dictionary<uint, string> messageContainer;
            Dictionary<ermMessageToSendType, Dictionary<uint, string>> typeContainer;
            if (!fMessagesToSend.TryGetValue(docID, out typeContainer))
            {
                typeContainer = new Dictionary<ermMessageToSendType, Dictionary<uint, string>>();
                fMessagesToSend.Add(docID, typeContainer);
            }
            if (!typeContainer.TryGetValue(type, out messageContainer))
            {
                messageContainer = new Dictionary<uint, string>();
                typeContainer.Add(type, messageContainer);
            }
            messageContainer[transactionID] = message;
        }

        /// <summary>
        /// Only replies whose transaction is still in fPendingGraphicsMap are used, so replies to
        /// superseded requests are ignored. A reply for the active document is converted and
        /// streamed, or counted as bad. A successful reply for a document that has lost focus is
        /// held back for it. A null product only removes the transaction.
        /// </summary>
        private void StreamGraphicalAssets(ApiCallResult result, uint transactionID, Product product, List<GraphicalAsset> assets)
        {
            bool goodUUID = false;
            if (product != null)
            {
                string theSessionID = product.SessionId;
                Dictionary<string, string> messageDict = new Dictionary<string, string>();
                if (fPendingGraphicsMap.ContainsKey(transactionID))
                {
                    uint theTransID = transactionID;
                    if (fPendingGraphicsMap.TryGetValue(theTransID, out messageDict))
                    {
                        KeyValuePair<string, string> pair = messageDict.First();
                        if ((theSessionID == pair.Key) && (fActiveDocID == pair.Value))
                        {
                            if (ApiCallResult.Success == result)
                            {
                                fProcessingAssets = true;
                                // Takes the group id recorded for this session's latest request
                                // and removes that record, then tags each streamed asset with it.
                                string groupID = CheckRemoveLatestGroupID(theSessionID, string.Empty, true);

                                Guid newAssetListID = Guid.NewGuid();
                                List<StreamedGraphicalAsset> convertedAssets = new List<StreamedGraphicalAsset>();
                                foreach (GraphicalAsset asset in assets)
                                {
                                    // Only assets in the Valid state are streamed. A reply whose
                                    // assets are all invalid is handled like an empty one.
                                    if (asset.State == GraphicalAssetState.Valid)
                                    {
                                        StreamedGraphicalAsset streamedGraphicalAsset = new StreamedGraphicalAsset(product, asset);
                                        streamedGraphicalAsset.GroupId = groupID;
                                        convertedAssets.Add(streamedGraphicalAsset);
                                    }
                                }
                                fPendingGraphicsMap.Remove(theTransID);
                                goodUUID = true;
                                if (convertedAssets.Count > 0)
                                {
                                    // A usable reply resets the session's failure count.
                                    if (fBadGraphicsRequestMap.ContainsKey(theSessionID))
                                    {
                                        fBadGraphicsRequestMap.Remove(theSessionID);
                                    }
                                    PrepareStreamedGraphicalAssets(convertedAssets, newAssetListID);
                                }
                                else
                                {
                                    bool needToPost = false;
                                    // Bad replies are counted per session. The first sets 1 and
                                    // the next two raise it to 2 and 3, each asking the host to
                                    // retry. The fourth removes the count, deletes the product
                                    // with a sync and posts FailedProducts. A "_Linear" session
                                    // with no count yet gets FailedLinears at once.
                                    if (fBadGraphicsRequestMap.ContainsKey(theSessionID))
                                    {
                                        int numTimes = 0;
                                        if (fBadGraphicsRequestMap.TryGetValue(theSessionID, out numTimes))
                                        {
                                            if (numTimes < 3)
                                            {
                                                numTimes++;
                                                fBadGraphicsRequestMap.Remove(theSessionID);
                                                fBadGraphicsRequestMap.Add(theSessionID, numTimes);
                                                needToPost = true;
                                            }
                                            else
                                            {

                                                fBadGraphicsRequestMap.Remove(theSessionID);
                                                List<Product> productList = new List<Product>();
                                                productList.Add(product);
                                                string productString = JsonConvert.SerializeObject(productList.ToArray());
                                                SyncProducts(ermCommandMessage.SyncProductsDelete, productString);
                                                PostTaskMessage(ermTaskMessage.FailedProducts, productList.ToArray());
                                            }
                                        }
                                    }
                                    else if (theSessionID.Contains("_Linear"))
                                    {
                                        PostTaskMessage(ermTaskMessage.FailedLinears, product);
                                    }
                                    else
                                    {
                                        fBadGraphicsRequestMap.Add(theSessionID, 1);
                                        needToPost = true;
                                    }

                                    if (needToPost)
                                    {
                                        PostTaskMessage(ermTaskMessage.BadGraphicsRequest, product);
                                    }
                                }
                                // The processing flag is cleared before the queues restart, so
                                // graphics and configuration info held back by it can go out now.
                                fProcessingAssets = false;
                                if (AnyPendingConfig())
                                {
                                    BroadCastPendingConfigMessages();
                                }

                                if (AnyPendingProducts())
                                {
                                    BroadCastPendingProductMessages();
                                }

                                if (AnyWaitingGraphics())
                                {
                                    BroadCastPendingGraphicsMessages();
                                }
                            }
                            else
                            {
                                // Failed calls follow the same counting as empty replies. In this
                                // branch goodUUID is still false, so the transaction and its group
                                // record are dropped after the queues are retried.
                                bool needToPost = false;
                                if (fBadGraphicsRequestMap.ContainsKey(theSessionID))
                                {
                                    int numTimes = 0;
                                    if (fBadGraphicsRequestMap.TryGetValue(theSessionID, out numTimes))
                                    {
                                        if (numTimes < 3)
                                        {
                                            numTimes++;
                                            fBadGraphicsRequestMap.Remove(theSessionID);
                                            fBadGraphicsRequestMap.Add(theSessionID, numTimes);
                                            needToPost = true;
                                        }
                                        else
                                        {
                                            fBadGraphicsRequestMap.Remove(theSessionID);
                                            List<Product> productList = new List<Product>();
                                            productList.Add(product);
                                            string productString = JsonConvert.SerializeObject(productList.ToArray());
                                            SyncProducts(ermCommandMessage.SyncProductsDelete, productString);
                                            PostTaskMessage(ermTaskMessage.FailedProducts, productList.ToArray());
                                        }
                                    }
                                }
                                else if (theSessionID.Contains("_Linear"))
                                {
                                    PostTaskMessage(ermTaskMessage.FailedLinears, product);
                                }
                                else
                                {
                                    fBadGraphicsRequestMap.Add(theSessionID, 1);
                                    needToPost = true;
                                }

                                if (needToPost)
                                {
                                    PostTaskMessage(ermTaskMessage.BadGraphicsRequest, product);
                                }
                                if (AnyPendingProducts())
                                {
                                    BroadCastPendingProductMessages();
                                }
                                if (AnyWaitingGraphics())
                                {
                                    BroadCastPendingGraphicsMessages();
                                }

                                if (!goodUUID)
                                {
                                    fPendingGraphicsMap.Remove(theTransID);
                                    CheckRemoveLatestGroupID(theSessionID, string.Empty, true);
                                }
                            }
                        }
                        else
                        {
                            // Only successful replies are held for a document without focus. The
                            // transaction stays in fPendingGraphicsMap so the replay can match it.
                            if (ApiCallResult.Success == result)
                            {
                                string theSeperator = "|||";
                                string theMessage = string.Empty;
                                string theProductString = JsonConvert.SerializeObject(product);
                                theMessage = theMessage + theProductString + theSeperator;

                                foreach (GraphicalAsset asset in assets)
                                {
                                    string theAsset = JsonConvert.SerializeObject(asset);
                                    theMessage = theMessage + theAsset + theSeperator;
                                }

                                QueueMessageToSend(pair.Value, ermMessageToSendType.GraphicalAsset, transactionID, theMessage);
                            }
                        }
                    }
                }
            }
            else
            {
                if (fPendingGraphicsMap.ContainsKey(transactionID))
                {
                    fPendingGraphicsMap.Remove(transactionID);
                }
            }
        }

        /// <summary>
        /// Asks for the current-item switch report at once when no sync is in flight, a document is
        /// active and the config view is ready. Otherwise OnSyncComplete asks later.
        /// </summary>
        private void GetProducts(IList<Product> products)
        {
            if (!AnySyncingDocs() && !AnySyncingProducts() && !string.IsNullOrEmpty(fActiveDocID) && fConfigViewReady)
            {
                fControl.GetSwitchItemReport(SwitchMode.CurrentSKU);
            }
            else
            {
                fNeedSwitchItemReport = true;
            }
        }

        /// <summary>
        /// Keeps a copy of the whole report for SwitchChosenItems and OnGotProducts, but tells the
        /// host only about sessions that can be switched: upgrade, downgrade, equivalent or non-Vw
        /// upgrade.
        /// </summary>
        private void SwitchItemReportComplete(IDictionary<string, SwitchItemContextInfo> switchReport)
        {
            Dictionary<string, SwitchItemContextInfo> theDict = new Dictionary<string, SwitchItemContextInfo>(switchReport);
            fSwitchItemReportResult = theDict;

            List<ProductSwitching> products = new List<ProductSwitching>();

            foreach (KeyValuePair<string, SwitchItemContextInfo> pair in switchReport)
            {
                SwitchStatus status = pair.Value.Status;

                if ((SwitchStatus.Upgrade == status) ||
                    (SwitchStatus.Downgrade == status) ||
                    (SwitchStatus.Equivalent == status) ||
                    (SwitchStatus.NonVwUpgrade == status))
                {
                    ProductSwitching theProduct = new ProductSwitching(pair.Key, status);
                    products.Add(theProduct);
                }
            }

            PostTaskMessage(ermTaskMessage.SwitchItemProducts, products);
        }

        /// <summary>
        /// Ends the undo or redo in progress. The new document state is posted unless the result is
        /// None. One queued undo is then replayed, else one queued redo, and only if neither was
        /// sent are the product and graphics queues retried.
        /// </summary>
        private void UndoRedoCompleted(UndoRedoEventArgs e)
        {
            fInUndoRedo = false;
            RollbackActionType actionType = e.Type;
            if ((RollbackActionType.Undo == actionType) || (RollbackActionType.Redo == actionType))
            {
                if (e.Result != ApiCallResult.None)
                {
                    PostTaskMessage(ermTaskMessage.UpdateDocState, e.DocumentState);
                }
            }

            if (!BroadCastPendingUndos())
            {
                if (!BroadCastPendingRedos())
                {
                    if (AnyPendingProducts())
                    {
                        BroadCastPendingProductMessages();
                    }
                    if (AnyWaitingGraphics())
                    {
                        BroadCastPendingGraphicsMessages();
                    }
                }
            }
        }

        private void OnGotProducts(ApiCallResult result, IDictionary<string, SwitchItemResultInfo> products)
        {
            // Posts successful switches together with the status from the stored report. A failed
            // call posts SwitchItemsFailed. The stored report is cleared in both cases.
            if (result == ApiCallResult.Success)
            {
                List<ProductSwitch> switchProducts = new List<ProductSwitch>();

                foreach (KeyValuePair<string, SwitchItemResultInfo> keyValuePair in products)
                {
                    SwitchItemResultInfo productInfo = keyValuePair.Value;
                    if (SwitchResult.Succeeded == productInfo.Result)
                    {
                        Product switchProduct = productInfo.Item;
                        string sessionID = keyValuePair.Key;
                        SwitchItemContextInfo itemInfo = fSwitchItemReportResult[sessionID];
                        switchProducts.Add(new ProductSwitch(sessionID, itemInfo.Status, productInfo.SubStatusReturn, switchProduct));
                    }
                }

                PostTaskMessage(ermTaskMessage.GotChangedProducts2, switchProducts);
            }
            else
            {
                PostTaskMessage(ermTaskMessage.SwitchItemsFailed, string.Empty);
            }
            fSwitchItemReportResult.Clear();
        }

        private void OnReplaceProducts(Product product)
        {
            PostTaskMessage(ermTaskMessage.ReplaceProduct, product);
        }

        /// <summary>
        /// Places the view at the container's origin and gives it the container's size, minus
        /// bottomCutSize when docked. For example, a 1000x700 container gives 1000x660. The browser
        /// child window is then resized the same way. The docked flag is reset afterwards, so the
        /// next resize uses the full height.
        /// </summary>
        private void FixCefWindows(IntPtr container, PCSUserControl control)
        {
            RECT rect;
            GetWindowRect(container, out rect);

            control.Left = 0;
            control.Top = 0;
            control.Width = rect.Right - rect.Left;

            // Sizing view docking cuts bottomCutSize pixels off the bottom
            int height = rect.Bottom - rect.Top;
            if (fSizingViewIsDocked)
            {
                height -= bottomCutSize;
            }
            control.Height = height;

            try
            {
                EnumProc enumProc = new EnumProc(FixCefWindow);
                EnumChildWindows(container, Marshal.GetFunctionPointerForDelegate(enumProc),
                    container);
                // Only a function pointer was passed to native code, so this keeps the delegate
                // from being collected during the enumeration.
                GC.KeepAlive(enumProc);
            }
            catch (NullReferenceException ex)
            {
                PCSAuto.WriteCrashReport("FixCefWindows" + ex.Message);
            }
            if (fSizingViewIsDocked)
            {
                fSizingViewIsDocked = false;
            }
        }

        /// <summary>
        /// Finds the child whose window class is exactly "CefBrowserWindow", moves it into the
        /// container and resizes it to the container. Returning false after the first match stops
        /// the enumeration.
        /// </summary>
        private bool FixCefWindow(IntPtr hWnd, IntPtr container)
        {
            bool result = true;
            StringBuilder builder = new StringBuilder(MAX_PATH);
            GetClassName(hWnd, builder, MAX_PATH);

            if ("CefBrowserWindow" == builder.ToString())
            {
                SetParent(hWnd, container);

                RECT rect;
                GetWindowRect(container, out rect);

                int height = rect.Bottom - rect.Top;
                if (fSizingViewIsDocked)
                {
                    height -= bottomCutSize;
                }
                // IntPtr.Zero as the insert-after window means HWND_TOP. No size, move or z-order
                // flag is set, so position, size and z-order all apply.
                SetWindowPos(hWnd, IntPtr.Zero, 0, 0, rect.Right - rect.Left, height, SetWindowPosFlags.ShowWindow);

                result = false;
            }

            return result;
        }

        private void UserLoggedIn(UserEventArgs eventArgs)
        {
            // Handles only the first login event until a logout. It stores the login name, tells
            // the host about the user if fControl confirms the login, posts a display name ("My
            // Account" when there is no first name) and closes the single-login page.
            if (fLoggedIn == false)
            {
                fLoggedIn = true;
                if (!string.IsNullOrEmpty(eventArgs.UserInfo.LoginName))
                {
                    fLoginName = eventArgs.UserInfo.LoginName;
                }
                else
                {
                    fLoginName = string.Empty;
                }
                if (fControl.IsUserLogged())
                {
                    // notify PCSForm there is a user
                    PostTaskMessage(ermTaskMessage.Userlogged, eventArgs);
                }
                string userName = "";
                if (!string.IsNullOrEmpty(eventArgs.UserInfo.FirstName))
                {
                    userName = eventArgs.UserInfo.FirstName + " " + eventArgs.UserInfo.LastName;
                }
                else
                {
                    userName = "My Account";
                }
                PostTaskMessage(ermTaskMessage.UserName, userName);
                PostTaskMessage(ermTaskMessage.CloseSingleLogin, "CloseSingleLogin");
            }
        }

        /// <summary>
        /// Builds an identity for the machine: the registry machine GUID and product id joined by a
        /// comma, the host name in upper case, the product type and version, WMI serial numbers for
        /// hardware, and adapter MAC addresses. It then sends all of it to GetDynamicProfiles. A
        /// registry value that is missing gives the empty default.
        /// </summary>
        private void BuildDynamicProfiles()
        {
            string machineGUID = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Cryptography", "MachineGuid", string.Empty).ToString();
            string productID = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "ProductId", string.Empty).ToString();
            machineGUID += "," + productID;

            
            Dictionary<string, string> profiles = new Dictionary<string, string>
            {
                { "ActionName", "retrieveSoftkeyTokens2" },
                { "HostName", Dns.GetHostName().ToUpper() },
                { "productName", fPosType.ToString() },
                { "productVersion", fPosVersion.ToString() },
                { "BIOS", BuildProfileString("Win32_BIOS", "SerialNumber") },
                { "CPU", BuildProfileString("Win32_processor", "ProcessorID") },
                { "Drive", BuildProfileString("Win32_DiskDrive", "SerialNumber") },
                { "MachineGuid", machineGUID },
                { "Memory", BuildProfileString("Win32_PhysicalMemory", "SerialNumber") },
                { "MotherBoard", BuildProfileString("Win32_BaseBoard", "SerialNumber") },


                // this is to deal with uniquness around the occasional changes in the number attached to the win32_Net... property
                { "Network", BuildProfileString("Win32_NetworkAdapter", "MACAddress") + "," + GetMACAddresses() },
            };

            fControl.GetDynamicProfiles(profiles);
        }

        /// <summary>
        /// Ignored on failure or with no profiles. "2020DotNetKey" is copied into dotNetKey, then
        /// every public field of DynamicProfileData whose name matches a key gets that value.
        /// SetValue stores strings, so a matched field must be a string.
        /// </summary>
        private void DynamicProfilesReceived(IDictionary<string, string> profiles, ApiCallResult result)
        {
            if (profiles != null && result == ApiCallResult.Success)
            {
                DynamicProfileData theData = new DynamicProfileData();

                // Since the .NET Profile may be blank we need to make sure the key exists before
                // we attempt to retrieve it or it will throw an exception.
                if (profiles.ContainsKey("2020DotNetKey"))
                {
                    theData.dotNetKey = profiles["2020DotNetKey"];
                }
                foreach (FieldInfo info in typeof(DynamicProfileData).GetFields())
                {
                    if (profiles.ContainsKey(info.Name))
                    {
                        info.SetValue(theData, profiles[info.Name]);
                    }
                }
                
                PostTaskMessage(ermTaskMessage.DynamicProfiles, theData);
            }
        }

        /// <summary>
        /// Runs a WMI query for one property and joins the non-null values with commas. For
        /// example, two drives with serials A1 and B2 give "A1,B2", and no results give an empty
        /// string.
        /// </summary>
        private string BuildProfileString(string tableName, string propertyName)
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select " + propertyName + " from " + tableName);
            ManagementObjectCollection collection = searcher.Get();
            string propertyString = string.Empty;
            bool firstLoop = true;

            foreach (ManagementObject obj in collection)
            {
                if (obj[propertyName] != null)
                {
                    if (firstLoop)
                    {
                        firstLoop = false;
                    }
                    else
                    {
                        propertyString += ",";
                    }

                    propertyString += obj[propertyName].ToString();
                }
            }

            return propertyString;
        }

        /// <summary>
        /// Clears the local login state and tells the host whether this was a session renewal. The
        /// single-login page is closed only for a real logout. The login page is shown again in
        /// both cases.
        /// </summary>
        private void UserLoggedOut(UserEventArgs eventArgs)
        {
            LoginMode mode = eventArgs.Mode;
            bool sessionRenewal = (mode == LoginMode.SessionRenewal);
            fLoggedIn = false;
            fLoginName = string.Empty;
            PostTaskMessage(ermTaskMessage.UserLogout, sessionRenewal);
            if (!sessionRenewal)
            {
                PostTaskMessage(ermTaskMessage.CloseSingleLogin, "CloseSingleLogin");
            }
            fControl.BrowseLogin();
        }

        /// <summary>
        /// Only Ethernet adapters are listed. PhysicalAddress prints hex digits without separators,
        /// which are lowered here, so "00155D01AB02" becomes "00155d01ab02".
        /// </summary>
        private string GetMACAddresses()
        {
            string macAddresses = string.Empty;
            bool firstPass = true;
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    if (firstPass)
                    {
                        firstPass = false;
                    }
                    else
                    {
                        macAddresses += ",";
                    }
                    macAddresses += nic.GetPhysicalAddress().ToString().ToLower();
                }
            }
            return macAddresses;
        }

        /// <summary>
        /// The HashSet removes duplicates, so a texture shared by several assets is listed once.
        /// </summary>
        private HashSet<string> GetTextures(List<StreamedGraphicalAsset> assetList)
        {
            HashSet<string> textureList = new HashSet<string>();
            foreach (StreamedGraphicalAsset asset in assetList)
            {
                textureList.UnionWith(asset.GetExternalTextures());
            }

            return textureList;
        }

        /// <summary>
        /// New texture URLs are marked as requested and downloaded, and the list waits for them. If
        /// nothing new is needed and every texture is cached, the list is finalised at once. If an
        /// earlier list's downloads are still running, this list waits for them too.
        /// </summary>
        private void PrepareStreamedGraphicalAssets(List<StreamedGraphicalAsset> assetList, Guid assetListID)
        {
            if (assetList != null)
            {
                bool allTexturesCached = true;
                HashSet<string> requiredDownloadUrls = new HashSet<string>();
                HashSet<string> textures = GetTextures(assetList);
                foreach (string urlstring in textures)
                {
                    if (fRequestedTextures.Contains(urlstring) == false)
                    {
                        fRequestedTextures.Add(urlstring);
                        requiredDownloadUrls.Add(urlstring);
                    }
                    if (fExternalTextureCache.ContainsKey(urlstring) == false)
                    {
                        allTexturesCached = false;
                    }
                }

                if (requiredDownloadUrls.Count > 0)
                {
                    // add asset list to a list of assets pending finalisation
                    fAssetsPendingFinalisation.Add(assetListID, new Tuple<List<StreamedGraphicalAsset>, HashSet<string>>(assetList, textures));

                    // asynchronously download textures and return

                    foreach (string urlString in requiredDownloadUrls)
                    {
                        string modifiedUrlString = HttpUtility.UrlDecode(urlString);
                        // fTempPath is joined by plain concatenation, so it needs a trailing
                        // separator. The file name comes from the decoded URL.
                        string cachePath = fTempPath + System.IO.Path.GetFileName(modifiedUrlString);
                        WebClient client = new WebClient();
                        fTextureDownloaders.Add(client);
                        client.DownloadFileCompleted += TextureDownloadCompleted;
                        // The user state carries the URL in its original encoded form, so the
                        // cache is keyed by the same string GetTextures returned.
                        client.DownloadFileAsync(new Uri(modifiedUrlString), cachePath, new Tuple<string, string>(urlString, cachePath));
                    }
                }
                else
                {
                    if (allTexturesCached)
                    {
                        // finalise asset ( in this scenario no asynchronous texture downloads are required but local texture paths may have been used so no need to defer )
                        FinaliseAssetList(assetList, assetListID, textures);
                    }
                    else
                    {
                        // finalisation will be done when the outstanding texture downloads complete
                        fAssetsPendingFinalisation.Add(assetListID, new Tuple<List<StreamedGraphicalAsset>, HashSet<string>>(assetList, textures));
                    }

                }
            }
        }

        /// <summary>
        /// A cancelled download adds nothing to the cache. A failed download is cached with an
        /// empty path, so lists waiting on it can still be finalised. Ready lists are collected
        /// first and finalised afterwards, because FinaliseAssetList removes them from the
        /// dictionary being enumerated.
        /// </summary>
        private void TextureDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                // update the cache
                Tuple<string, string> userToken = (Tuple<string, string>)e.UserState;
                string urlString = userToken.Item1;
                string cachePath = (e.Error == null) ? userToken.Item2.Replace("\\", "\\\\") : ""; // replace \ with \\ for json
                if (fExternalTextureCache.ContainsKey(urlString) == false)
                {
                    fExternalTextureCache.Add(urlString, cachePath);
                }

                // see if any of the pending asset lists have been made viable by this download completing (this will be the case is we were waiting on multiple textures)
                Dictionary<Guid, Tuple<List<StreamedGraphicalAsset>, HashSet<string>>> assetListsToFinalise = new Dictionary<Guid, Tuple<List<StreamedGraphicalAsset>, HashSet<string>>>();
                foreach (KeyValuePair<Guid, Tuple<List<StreamedGraphicalAsset>, HashSet<string>>> kvp in fAssetsPendingFinalisation)
                {
                    HashSet<string> urls = kvp.Value.Item2;
                    if (urls != null)
                    {
                        bool allTexturesCached = true;
                        foreach (string textureString in urls)
                        {
                            allTexturesCached = fExternalTextureCache.ContainsKey(textureString);
                            if (allTexturesCached == false)
                            {
                                break;
                            }
                        }
                        if (allTexturesCached)
                        {
                            assetListsToFinalise.Add(kvp.Key, kvp.Value);
                        }
                    }
                }
                foreach (KeyValuePair<Guid, Tuple<List<StreamedGraphicalAsset>, HashSet<string>>> kvp in assetListsToFinalise)
                {
                    // finalise each ready asset
                    FinaliseAssetList(kvp.Value.Item1, kvp.Key, kvp.Value.Item2);
                }
            }
            fTextureDownloaders.Remove((WebClient)sender);
        }

        /// <summary>
        /// Removes the list from the pending set, then replaces each cached texture URL with its
        /// local path in every asset. The message sent depends on the last asset's session id:
        /// "_Linear" gives GotLinearGraphicalAsset, anything else gives GotGraphicalAsset2.
        /// </summary>
        private void FinaliseAssetList(List<StreamedGraphicalAsset> assetList, Guid assetListID, HashSet<string> urls)
        {
            bool linears = false;
            fAssetsPendingFinalisation.Remove(assetListID);

            if ((assetList != null) && (urls != null))
            {
                foreach (StreamedGraphicalAsset asset in assetList)
                {
                    // if the path is a linear we dont want to remove the _Linear
                    linears = asset.SessionId.Contains("_Linear");

                    foreach (string urlString in urls)
                    {
                        string path;
                        if (fExternalTextureCache.TryGetValue(urlString, out path))
                        {
                            asset.ReplaceURLWithLocalPath(urlString, path);
                        }
                    }
                }

                if (linears)
                {
                    PostTaskMessage(ermTaskMessage.GotLinearGraphicalAsset, assetList);
                }
                else
                {
                    PostTaskMessage(ermTaskMessage.GotGraphicalAsset2, assetList);
                }
            }
        }

        /// <summary>
        /// Cancels every running download and empties the set. Completion handlers raised later
        /// find the downloads cancelled and add no cache entries.
        /// </summary>
        private void CancelPendingTextureDownloads()
        {
            if (fTextureDownloaders != null)
            {
                foreach (WebClient textureDownloader in fTextureDownloaders)
                {
                    textureDownloader.CancelAsync();
                }
                fTextureDownloaders.Clear();
            }
        }

        private void OnHighlightProductChanged(HighlightProductEventArgs eventArgs)
        {
            if (eventArgs.Result == ApiCallResult.Success)
            {
                PostTaskMessage(ermTaskMessage.HighlightProductChanged, eventArgs.ProductUUIDs);
            }
        }

        /// <summary>
        /// A disconnect is posted as it is. A connect while connectivity was already believed false
        /// is confirmed with HasNetworkConnectivity first.
        /// </summary>
        private void OnLanConnected(LanConnectionEventArgs eventArgs)
        {
            bool connected = eventArgs.Connected;
            if ((connected) && (!fNetworkAvailable))
            {
                connected = fControl.HasNetworkConnectivity();
            }
            fNetworkAvailable = connected;
            PostTaskMessage(ermTaskMessage.NetworkAvailabilityChanged, fNetworkAvailable);
        }

        private void SelectedProductChanged(ContentEventArgs eventArgs)
        {
            if (eventArgs.Result == ApiCallResult.Success)
            {
                PostTaskMessage(ermTaskMessage.SelectedProductChanged, eventArgs.ProductInfo);
            }
        }

        /// <summary>
        /// Logs the returned transaction and clears the waiting flag. It posts success, products
        /// and subtype, then sends the next queued search, or, when none is left, tells the host it
        /// is ready for autofeatures.
        /// </summary>
        private void OnSearchProductsCompleted(SearchProductEventArgs eventArgs)
        {
            string thePath = fLogPath;
            string theSubPath = "PCSAutoSearchProduct_";

            using (StreamWriter log = new StreamWriter(thePath + theSubPath + DateTime.Now.ToString("yy_MM") + ".log", true))
            {
                string theDate = DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss:");
                log.Write(theDate);
                log.WriteLine(Convert.ToString(eventArgs.TransactionId) + "Returned");
            }

            fWaitingOnSearchProducts = false;
            Tuple<bool, IList<Product>, int> hitInfo = new Tuple<bool, IList<Product>, int>(eventArgs.Result == ApiCallResult.Success, eventArgs.Products, Convert.ToInt32(eventArgs.SubType));
            PostTaskMessage(ermTaskMessage.SearchedProductsReturned, hitInfo);
            if (fPendingProductSearches.Count > 0)
            {
                BroadCastPendingProductSearches();
            }
            else
            {
                PostTaskMessage(ermTaskMessage.ReadyForAutofeatures, true);
            }
        }

        /// <summary>
        /// Sends only the first queued search and removes it. The break right after changing the
        /// list is what keeps the foreach from continuing over a modified list.
        /// </summary>
        private void BroadCastPendingProductSearches()
        {
            foreach (string searchMessage in fPendingProductSearches)
            {
                SearchProducts theMessage = JsonConvert.DeserializeObject<SearchProducts>(searchMessage);
                ProductType productNumber = ProductType.Generic;
                switch (Convert.ToInt32(theMessage.GetProductType))
                {
                    case 0:
                        productNumber = ProductType.Generic;
                        break;
                    case 1:
                        productNumber = ProductType.Generic3Drawer;
                        break;
                    case 2:
                        productNumber = ProductType.Generic4Drawer;
                        break;
                    case 3:
                        productNumber = ProductType.GenericAppCategory;
                        break;
                    case 4:
                        productNumber = ProductType.GenericMenu;
                        break;
                }

                IList<CatalogVersion> listNumber = new List<CatalogVersion>();
                listNumber.Add(JsonConvert.DeserializeObject<CatalogVersion>(theMessage.GetCloudCat));

                SearchRequest theParameters = new SearchRequest(productNumber,
                listNumber);
                uint theResult = fControl.SearchProducts(theParameters);

                string thePath = fLogPath;
                string theSubPath = "PCSAutoSearchProduct_";

                using (StreamWriter log = new StreamWriter(thePath + theSubPath + DateTime.Now.ToString("yy_MM") + ".log", true))
                {
                    string theDate = DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss:");
                    log.Write(theDate);
                    log.WriteLine(Convert.ToString(theResult) + "Sent");
                }

                fWaitingOnSearchProducts = true;
                fPendingProductSearches.Remove(searchMessage);
                break;
            }
        }

        /// <summary>
        /// Posts the catalog results and then sends the next queued catalog search, if there is
        /// one.
        /// </summary>
        private void OnSearchCatalogsCompleted(SearchCatalogEventArgs eventArgs)
        {
            fWaitingOnSearchCatalogs = false;
            Tuple<bool, IList<CatalogVersion>, int> hitInfo = new Tuple<bool, IList<CatalogVersion>, int>(eventArgs.Result == ApiCallResult.Success, eventArgs.Catalogs, Convert.ToInt32(eventArgs.SubType));
            PostTaskMessage(ermTaskMessage.SearchedCatalogsReturned, hitInfo);

            BroadCastPendingCatalogSearches();
        }

        /// <summary>
        /// Like BroadCastPendingProductSearches: only the first queued entry is sent, and the
        /// payload is parsed directly as the type code.
        /// </summary>
        private void BroadCastPendingCatalogSearches()
        {
            foreach (string searchMessage in fPendingCatalogSearches)
            {
                ProductType productNumber = ProductType.Generic;
                switch (Convert.ToInt32(searchMessage))
                {
                    case 0:
                        productNumber = ProductType.Generic;
                        break;
                    case 1:
                        productNumber = ProductType.Generic3Drawer;
                        break;
                    case 2:
                        productNumber = ProductType.Generic4Drawer;
                        break;
                    case 3:
                        productNumber = ProductType.GenericAppCategory;
                        break;
                    case 4:
                        productNumber = ProductType.GenericMenu;
                        break;
                }

                SearchRequest theParameters = new SearchRequest(productNumber, null);
                fControl.SearchCatalogs(theParameters);

                fWaitingOnSearchCatalogs = true;
                fPendingCatalogSearches.Remove(searchMessage);
                break;
            }
        }

        /// <summary>
        /// Runs only when no undo or redo is in progress. Queued ids for the active document are
        /// tried in order. Ids not found on the undo stack are skipped but stay queued. The first
        /// id found is undone exactly as in DoUndo and removed, and the document's list is dropped
        /// once empty. Returns true when an undo was started.
        /// </summary>
        private bool BroadCastPendingUndos()
        {
            bool messageSent = false;

            if (!fInUndoRedo)
            {
                if (fUndoTransactionIDs.ContainsKey(fActiveDocID) && fPendingUndoList.ContainsKey(fActiveDocID))
                {
                    List<string> pendingUndos = new List<string>();
                    if (fPendingUndoList.TryGetValue(fActiveDocID, out pendingUndos))
                    {
                        foreach (string message in pendingUndos)
                        {
                            bool thereWasAnAction = false;
                            Stack<trmUndoActionInfo> undoStack = new Stack<trmUndoActionInfo>();
                            Stack<trmUndoActionInfo> redoStack = new Stack<trmUndoActionInfo>();
                            fUndoTransactionIDs.TryGetValue(fActiveDocID, out undoStack);
                            fRedoTransactionIDs.TryGetValue(fActiveDocID, out redoStack);
                            while (undoStack.Count > 0 && undoStack.Any(a => a.fUndoTransactionId == message))
                            {
                                trmUndoActionInfo theVal = undoStack.Peek();
                                trmUndoActionInfo popedVal = undoStack.Pop();
                                redoStack.Push(popedVal);
                                if (message == theVal.fUndoTransactionId)
                                {
                                    thereWasAnAction = true;
                                    break;
                                }
                            }

                            if (thereWasAnAction)
                            {
                                fInUndoRedo = true;
                                fControl.Undo(message);
                                fUndoTransactionIDs.Remove(fActiveDocID);
                                fUndoTransactionIDs.Add(fActiveDocID, undoStack);
                                fRedoTransactionIDs.Remove(fActiveDocID);
                                fRedoTransactionIDs.Add(fActiveDocID, redoStack);
                                pendingUndos.Remove(message);

                                fPendingUndoList.Remove(fActiveDocID);
                                if (pendingUndos.Count() > 0)
                                {
                                    fPendingUndoList.Add(fActiveDocID, pendingUndos);
                                }

                                messageSent = true;
                                break;
                            }
                        }
                    }
                }
            }
            return messageSent;
        }

        /// <summary>
        /// The mirror of BroadCastPendingUndos for redo ids, moving entries from the redo stack to
        /// the undo stack.
        /// </summary>
        private bool BroadCastPendingRedos()
        {
            bool messageSent = false;

            if (!fInUndoRedo)
            {
                if (fUndoTransactionIDs.ContainsKey(fActiveDocID) && fPendingRedoList.ContainsKey(fActiveDocID))
                {
                    List<string> pendingRedos = new List<string>();
                    if (fPendingRedoList.TryGetValue(fActiveDocID, out pendingRedos))
                    {
                        foreach (string message in pendingRedos)
                        {
                            bool thereWasAnAction = false;
                            Stack<trmUndoActionInfo> redoStack = new Stack<trmUndoActionInfo>();
                            Stack<trmUndoActionInfo> undoStack = new Stack<trmUndoActionInfo>();
                            fRedoTransactionIDs.TryGetValue(fActiveDocID, out redoStack);
                            fUndoTransactionIDs.TryGetValue(fActiveDocID, out undoStack);
                            while (redoStack.Count > 0 && redoStack.Any(a => a.fUndoTransactionId == message))
                            {
                                trmUndoActionInfo theVal = redoStack.Peek();
                                trmUndoActionInfo popedVal = redoStack.Pop();
                                undoStack.Push(popedVal);
                                if (message == theVal.fUndoTransactionId)
                                {
                                    thereWasAnAction = true;
                                    break;
                                }
                            }

                            if (thereWasAnAction)
                            {
                                fInUndoRedo = true;
                                fControl.Redo(message);
                                fRedoTransactionIDs.Remove(fActiveDocID);
                                fRedoTransactionIDs.Add(fActiveDocID, redoStack);
                                fUndoTransactionIDs.Remove(fActiveDocID);
                                fUndoTransactionIDs.Add(fActiveDocID, undoStack);
                                pendingRedos.Remove(message);

                                fPendingRedoList.Remove(fActiveDocID);
                                if (pendingRedos.Count() > 0)
                                {
                                    fPendingRedoList.Add(fActiveDocID, pendingRedos);
                                }

                                messageSent = true;
                                break;
                            }
                        }
                    }
                }
            }
            return messageSent;
        }

        /// <summary>
        /// The result is resolved into a report. It is posted if its document is still active, and
        /// otherwise held back as JSON until that document takes focus. Queued product messages for
        /// the active document are retried after any completion.
        /// </summary>
        private void OnConfigureInfoComplete(ApiCallResult result, ConfigurationInformationEventArgs e)
        {
            if (result == ApiCallResult.Success)
            {
                if (fPendingConfigInfoMap.ContainsKey(e.TransactionId))
                {
                    string theDocID = string.Empty;
                    fPendingConfigInfoMap.TryGetValue(e.TransactionId, out theDocID);
                    NewReportResolver aNewReportResolver = new NewReportResolver(e.Information.Data);
                    FinalResolvedReport theReport = aNewReportResolver.ResolveFO();
                    if (fActiveDocID == theDocID)
                    {
                        PostTaskMessage(ermTaskMessage.ConfigurationInformation, theReport);
                    }
                    else
                    {
                        string stringToSend = JsonConvert.SerializeObject(theReport);
                        QueueMessageToSend(theDocID, ermMessageToSendType.ConfigurationInfo, e.TransactionId, stringToSend);
                    }
                }
            }
            if (AnyPendingProducts())
            {
                BroadCastPendingProductMessages();
            }
        }

        /// <summary>
        /// Finds the first record for the active document and session whose group differs from
        /// groupID, or any record for that session when ignoreGroupID is set, removes it and
        /// returns its group id, or an empty string. For example, with (D1, S1, G1) recorded and D1
        /// active: (S1, G2, false) removes it and returns "G1", while (S1, G1, false) removes
        /// nothing and returns "".
        /// </summary>
        private string CheckRemoveLatestGroupID(string sessionID, string groupID, bool ignoreGroupID)
        {
            string theResult = string.Empty;
            bool needToDelete = false;
            Tuple<string, string, string> objectToDelete =
                new Tuple<string, string, string>(string.Empty, string.Empty, string.Empty);
            foreach (Tuple<string, string, string> theObj in fLatestGroupIDForSessionID)
            {
                if (theObj.Item1 == fActiveDocID &&
                    theObj.Item2 == sessionID && (theObj.Item3 != groupID || ignoreGroupID))
                {
                    objectToDelete = theObj;
                    needToDelete = true;
                    theResult = theObj.Item3;
                    break;
                }
            }
            if (needToDelete)
            {
                fLatestGroupIDForSessionID.Remove(objectToDelete);
            }

            return theResult;
        }

        /// <summary>
        /// Before a new graphics request, drops the older group record and the first in-flight
        /// request for the same session in the active document. StreamGraphicalAssets then ignores
        /// the old reply, because its transaction is gone. uint.MaxValue means no transaction was
        /// found.
        /// </summary>
        private void CheckAndRemoveExistingGeometryGroups(string sessionID, string groupID)
        {
            CheckRemoveLatestGroupID(sessionID, groupID, false);

            uint componentToDelete = uint.MaxValue;
            //if there are previous graphical requests remove them
            foreach (KeyValuePair<uint, Dictionary<string, string>> keyDictVal in fPendingGraphicsMap)
            {
                foreach (KeyValuePair<string, string> keyVal in keyDictVal.Value)
                {
                    if ((sessionID == keyVal.Key) && (fActiveDocID == keyVal.Value))
                    {
                        componentToDelete = keyDictVal.Key;
                        break;
                    }
                }

                if (componentToDelete != uint.MaxValue)
                {
                    break;
                }
            }


            if (componentToDelete != uint.MaxValue)
            {
                fPendingGraphicsMap.Remove(componentToDelete);
            }
        }

        private void OnSessionRenewalRequested(SessionRenewalArgs e)
        {
            // Forwards the renewal mode in lParam with length 4. PostWindowMessage casts it to
            // IntPtr.
            PostWindowMessage(ermTaskMessage.SessionRenewalRequested, 4, false, e.Mode);
        }

        private void OnSessionRenewalCompleted(SessionRenewalArgs e)
        {
            PostWindowMessage(ermTaskMessage.SessionRenewalCompleted, 4, false, e.Mode);
        }
        /// <summary>
        /// Wraps success and the new preference id for the host.
        /// </summary>
        private void OnPreferenceCreated(PreferenceEventArgs eventArgs)
        {
            bool theResult = eventArgs.Result == ApiCallResult.Success;
            string theID = eventArgs.Id;
            PreferenceResponse theResponse = new PreferenceResponse(theResult, theID);
            PostTaskMessage(ermTaskMessage.PreferenceCreated, theResponse);
        }

        /// <summary>
        /// Wraps success and the returned preference value for the host.
        /// </summary>
        private void OnPreferenceGotten(PreferenceValueEventArgs eventArgs)
        {
            bool theResult = eventArgs.Result == ApiCallResult.Success;
            string theValue = eventArgs.Value;
            PreferenceValueResponse theResponse = new PreferenceValueResponse(theResult, theValue);
            PostTaskMessage(ermTaskMessage.PreferenceGotten, theResponse);
        }

        private void OnPreferenceUpdated(PreferenceEventArgs eventArgs)
        {
            bool theResult = eventArgs.Result == ApiCallResult.Success;
            string theID = eventArgs.Id;
            PreferenceResponse theResponse = new PreferenceResponse(theResult, theID);
            PostTaskMessage(ermTaskMessage.PreferenceUpdated, theResponse);
        }

        /// <summary>
        /// True once WM_CLOSE has been handled, so callers can skip work during shutdown.
        /// </summary>
        public bool ContainerShuttingDown()
        {
            return fShuttingDown;
        }
    }
}
