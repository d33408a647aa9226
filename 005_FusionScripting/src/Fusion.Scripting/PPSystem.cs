using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;


namespace Fusion.Scripting {
	/// <summary>
	/// Class Responsible for Communicating with GUI Layer.
	/// </summary>
	/// 
	public partial class PPSystem : PPSystemBase
	{
		/// <summary>
		/// Event Emitted when create/open dialog is recieved..
		/// </summary>
		/// 
		public PPSystemEvent<OpenCreateEventHandler> OpenCreate;

		/// <summary>
		/// Event Emitted when application is saving room prior to room close, or quitt.
		/// </summary>
		/// 
		public PPSystemEvent<RoomEventHandler> Save;

		/// <summary>
		/// Event emitted when application wich to close.
		/// </summary>
		/// 
		public PPSystemEvent<QuitQueryEventHandler> QuitQuery;

		/// <summary>
		/// Event emitted when element room is opening.
		/// </summary>
		/// 
		public PPSystemEvent<PPSystemEventHandler> RoomOpening;

		/// <summary>
		/// Event emitted when room has been opened.
		/// If the room is an associate of an already opened room, no documents are added.
		/// </summary>
		/// 
		public PPSystemEvent<RoomEventHandler> RoomOpened;

		/// <summary>
		/// Event emitted by room document when room open fails.
		/// </summary>
		/// 
		public PPSystemEvent<RoomEventHandler> RoomOpenFailed;

		/// <summary>
		/// Event emitted when element room is about to close
		/// </summary>
		/// 
		public PPSystemEvent<RoomEventHandler> RoomClose;

		/// <summary>
		/// Event emitted when element room has closed.
		/// </summary>
		/// 
		public PPSystemEvent<PPSystemEventHandler> RoomClosed;

		/// <summary>
		/// Event emitted when element room has changed in some way.
		/// </summary>
		/// 
		public PPSystemEvent<RoomEventHandler> RoomChanged;

		/// <summary>
		/// Event emitted when main window is opening.
		/// </summary>
		/// 
		public PPSystemEvent<PPSystemEventHandler> FusionOpen;

		/// <summary>
		/// Event emitted when Fusion has found/opened (and read) the required catalogue and finished starting up
		/// </summary>
		/// 
		public PPSystemEvent<PPSystemEventHandler> FusionOpened;

		/// <summary>
		/// Event emitted when main window is closing.
		/// </summary>
		/// 
		public PPSystemEvent<PPSystemEventHandler> FusionClose;

		/// <summary>
		/// Event emitted when room selection changed.
		/// </summary>
		/// 
		public PPSystemEvent<RoomEventHandler> SelectionChanged;

		/// <summary>
		/// Event emitted immediately an existing room is duplicated.
		/// </summary> 
		/// 
		public PPSystemEvent<DuplicateRoomEventHandler> DuplicateRoom;

		/// <summary>
		/// Event emitted to GUI when specific action needs to be performed using the event tool.
		/// </summary>
		/// 
		public PPSystemEvent<PPSystemEventHandler> TaskMessage;

		/// <summary>
		/// Event emitted to GUI that dialog is being shown.
		/// </summary>
		/// 
		public PPSystemEvent<InitDialogEventHandler> InitDialog;

		/// <summary>
		/// Event emitted to GUI that window is being shown.
		/// </summary>
		/// 
		public PPSystemEvent<ShowWindowEventHandler> ShowWindow;

		/// <summary>
		/// Event emitted before a copy of a room is printed by room print
		/// </summary>
		/// 
		public PPSystemEvent<ReportPrintEventHandler> ReportPrinting;

		/// <summary>
		/// Event emitted after copy of a room is printed by room print.
		/// The printing event is emitted just prior to this even if the report write was canceled or otherwise unsuccessfull.
		/// </summary>
		/// 
		public PPSystemEvent<ReportPrintEventHandler> ReportPrinted;

		/// <summary>
		/// Internal constructor
		/// </summary>
		/// <param name="subscriber"></param>
		/// <param name="scriptObj"></param>
		/// 
		internal unsafe PPSystem(ISubscribable subscriber, CffPPSystem * scriptObj): base(subscriber, scriptObj)
		{
			try {
				// Open create
				OpenCreate = new PPSystemEvent<OpenCreateEventHandler>(this, essSystemEventType.OpenCreateEvent);

				// Save
				Save = new PPSystemEvent<RoomEventHandler>(this, essSystemEventType.SaveEvent);

				// Quit query
				QuitQuery = new PPSystemEvent<QuitQueryEventHandler>(this, essSystemEventType.QuitQueryEvent);

				// Room opening
				RoomOpening = new PPSystemEvent<PPSystemEventHandler>(this, essSystemEventType.RoomOpeningEvent);

				// Room opened
				RoomOpened = new PPSystemEvent<RoomEventHandler>(this, essSystemEventType.RoomOpenedEvent);

				// Room opened failed
				RoomOpenFailed = new PPSystemEvent<RoomEventHandler>(this, essSystemEventType.RoomOpenFailedEvent);

				// Room close
				RoomClose = new PPSystemEvent<RoomEventHandler>(this, essSystemEventType.RoomCloseEvent);

				// Room closed
				RoomClosed = new PPSystemEvent<PPSystemEventHandler>(this, essSystemEventType.RoomClosedEvent);

				// Room changed
				RoomChanged = new PPSystemEvent<RoomEventHandler>(this, essSystemEventType.RoomChangedEvent);

				// Fusion open
				FusionOpen = new PPSystemEvent<PPSystemEventHandler>(this, essSystemEventType.FusionOpenEvent);

				// Fusion opened
				FusionOpened = new PPSystemEvent<PPSystemEventHandler>(this, essSystemEventType.FusionOpenedEvent);

				// Fusion close
				FusionClose = new PPSystemEvent<PPSystemEventHandler>(this, essSystemEventType.FusionCloseEvent);

				// Selection changed
				SelectionChanged = new PPSystemEvent<RoomEventHandler>(this, essSystemEventType.SelectionChangedEvent);

				// Duplicate room
				DuplicateRoom = new PPSystemEvent<DuplicateRoomEventHandler>(this, essSystemEventType.DuplicateRoomEvent);

				// Task message
				TaskMessage = new PPSystemEvent<PPSystemEventHandler>(this, essSystemEventType.TaskMessageEvent);

				// Init dialog
				InitDialog = new PPSystemEvent<InitDialogEventHandler>(this, essSystemEventType.InitDialogEvent);

				// Show window
				ShowWindow = new PPSystemEvent<ShowWindowEventHandler>(this, essSystemEventType.ShowWindowEvent);

				// Report printing
				ReportPrinting = new PPSystemEvent<ReportPrintEventHandler>(this, essSystemEventType.ReportPrintingEvent);

				// Report printed
				ReportPrinted = new PPSystemEvent<ReportPrintEventHandler>(this, essSystemEventType.ReportPrintedEvent);
			}
			catch {
				// Cleanup
				base.Dispose(true);
				throw;
			}
		}

		private void Destructor()
		{
			Cleanup();
		}

		private void Finalizer()
		{
			// Cleanup
			Cleanup();
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Create a palette window from a room GUI.
		/// </summary>
		/// <returns></returns>
		/// 
		public IntPtr CreatePalette(string name)
		{
			return CreatePalette(name, -1);
		}

		/// <summary>
		/// Create a user dialog.
		/// </summary>
		/// <returns></returns>
		/// 
		public UserDialog CreateUserDialog()
		{
			return CreateUserDialog(string.Empty);
		}

		/// <summary>
		/// Sets script monitoring on / off.
		/// When off, the PP system is invisible.
		/// </summary>
		/// <param name="value"></param>
		/// 
		public void RunInvisible ([MarshalAs(UnmanagedType.U1)] bool value)
		{
			Module1.wuSetRunInvisible (value);
			GC.KeepAlive (this);
		}

		/// <summary>
		/// Gets or sets the catalogue library used by the PP system.
		/// </summary>
		/// 
		public unsafe CatLib CatLib
		{
			get
			{
				var result = new CatLib (Module1.cgGetCatLib());
				GC.KeepAlive (this);
				return result;
			}
			set
			{
				Module1.cgCopyCatLib(value.GetLibrary());
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Returns a collection of categories
		/// </summary>
		/// 
		public unsafe CategoryCollection Categories => new CategoryCollection (GetScriptObj());

		/// <summary>
		/// Finaliser
		/// </summary>
		/// 
		[HandleProcessCorruptedStateExceptions()]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					Destructor();
				}
				finally
				{
					// Call inherited dispose
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					// Finalise
					Finalizer();
				}
				finally
				{
					// Call inherited dispose
					base.Dispose(false);
				}
			}
		}
	}
}
