using System;
using System.Linq;

//
// Summary:
//     Describes the types of SOLVETRA messages that can be sent.
enum ermCommandMessage
{
    //
    // Summary:
    //     Graphical asset path request (for product graphics - Design Stage only).
    GraphicalAssets = 0,
    //
    // Summary:
    //     Information about a selected SKU (Design Stage Only)
    ProductInfo = 1,
    //
    // Summary:
    //     Notify the SOLVETRA for a product or element selection
    BrowseProducts = 2,
    //
    // Summary:
    //     Request SOLVETRA to resize the docked window (for UI work in Web Browser Control)
    Resize = 3,
    //
    // Summary:
    //     Display the SOLVETRA.
    GetProducts = 4,
    //
    // Summary:
    //     Request SOLVETRA to retrieve changed products from the server. (Currently not in use)
    GetSwitchableCatalogues = 5,
    //
    // Summary:
    //     Display the account view (Legacy - No longer in use).
    BrowseLogin = 6,
    //
    // Summary:
    //     Deliver the token of local login window
    SetLoginHandle = 7,
    //
    // Summary:
    //     Display configuration view
    BrowseConfiguration = 8,
    //
    // Summary:
    //     Tell SOLVETRA to resize its configuration view (for UI work) (PCSAppData Only)
    ResizeConfiguration = 9,
    //
    // Summary:
    //     Sync document - Native Only
    SyncDocument = 10,
    //
    // Summary:
    //     Product adding triggered - Web Browser Only (Legacy - PCSNative has no drag and
    //     drop)
    SyncProductsAdd = 11,
    //
    // Summary:
    //     Product updating triggered - Web Browser only
    SyncProductsUpdate = 12,
    //
    // Summary:
    //     Product deleting triggered - Web Browser only
    SyncProductsDelete = 13,
    //
    // Summary:
    //     Send configuration changes to SOLVETRA (used by PCS, PCSAuto and PCSSkpFile).
    ConfigureProducts = 14,
    //
    // Summary:
    //     Request SOLVETRA to get report for a specific account and job.
    GetReport = 15,
    //
    // Summary:
    //     Send product configuration information to SOLVETRA.
    GetConfigurationInfoProduct = 16,
    //
    // Summary:
    //     Undo the last undo-able action.
    DoUndo = 18,
    //
    // Summary:
    //     Redo the last redo-able action. (Currently not in use)
    DoRedo = 19,
    //
    // Summary:
    //     Request SOLVETRA to clean its memory (Native Only).
    CleanUpMemory = 20,
    //
    // Summary:
    //     Notify SOLVETRA if the sizing view is visible (Native Only)
    SizingViewDocked = 21,
    //
    // Summary:
    //     Tell SOLVETRA whether the SOLVETRA is embeded in a single login wizard (PCS App Data only)
    SetCloseSingleLogin = 22,
    //
    // Summary:
    //     Retrieve the dynamic profiles from the product addin .NET assembly and send them
    //     to SOLVETRA.
    GetDynamicProfiles = 23,
    //
    // Summary:
    //     Product copying triggered
    SyncProductsCopy = 25,
    //
    // Summary:
    //     Product pasting triggered.
    SyncProductsPaste = 26,
    //
    // Summary:
    //     Delete items marked for replacement (PCS Native Only) (Currently not in use)
    SyncProductsDeleteForReplace = 27,
    //
    // Summary:
    //     Single login argmument (session token automatic login in PCSNative only)
    Login = 28,
    //
    // Summary:
    //     Switch chosen items to new switched catalogues for new selection
    SwitchChosenItems = 29,
    //
    // Summary:
    //     Tells SOLVETRA that the documents being recreated (Native Only)
    RecreatingDocument = 30,
    //
    // Summary:
    //     Get the full prices for switched products
    GetPricesForSwitchItem = 31,
    //
    // Summary:
    //     Get the search products
    SearchProducts = 32,
    //
    // Summary:
    //     SOLVETRA message.
    AddingLinears = 33,
    //
    // Summary:
    //     Product syncing triggered - Web Browser only
    SyncAddWindowsDoorsWalls = 34,
    //
    // Summary:
    //     Product updating triggered - Web Browser only
    SyncUpdateWindowsDoorsWalls = 35,
    //
    // Summary:
    //     Product deleting triggered - Web Browser only
    SyncDeleteWindowsDoorsWalls = 36,
    // Summary:
    //     Get the search catalogs
    SearchCatalogues = 37,
    // Summary:
    //     Single Logout  arguments (in PCS only)
    LogOut = 38,

    CreateUserPreference = 39,

    GetUserPreferences = 40,

    UpdateUserPreference = 41,
}

//
// Summary:
//     Describes the kinds of product types.
enum ermProductType
{
    //
    // Summary:
    //     Identify that this is about backsplash product.
    Backsplash = 100,
    //
    // Summary:
    //     Identify that this is about the cornice product.
    Cornice = 101,
    //
    // Summary:
    //     Identify that this is about the edge product.
    Edge = 102,
    //
    // Summary:
    //     Identify that this is about the pelmet product.
    Pelmet = 103,
    //
    // Summary:
    //     Identify that this is about the plinth product.
    Plinth = 104,
    //
    // Summary:
    //     Identify that this is about the side panel product.
    SidePanel = 105,
    //
    // Summary:
    //     Identify that this is about the soffit product.
    Soffit = 106,
    //
    // Summary:
    //     Identify that this is about the work surface product.
    Worktop = 107,
}

//
// Summary:
//     Describes the kinds of synchronization process.
enum ermSynchronizeProductType
{
    //
    // Summary:
    //     Identifies purpose of product synchronisation as undefined.
    Undefined = 0,
    //
    // Summary:
    //     Identifies purpose of product synchronisation as product adding.
    Adding = 1,
    //
    // Summary:
    //     Identifies purpose of product synchronisation as product copying.
    Copying = 2,
    //
    // Summary:
    //     Identifies purpose of product synchronisation as product pasting.
    Pasting = 3,
    //
    // Summary:
    //     Identifies purpose of product synchronisation as product updating.
    Updating = 4,
    //
    // Summary:
    //     Identifies purpose of product synchronisation as product deleting.
    Deleting = 5,
    //
    // Summary:
    //     Identifies purpose of product synchronisation as product deleting as a result of
    //     replacing.
    DeletingForReplace = 6,
    //
    // Summary:
    //     Identifies purpose of product synchronisation as wall adding linear
    AddLinears = 24
}

//
// Summary:
//     Describes the types of SOLVETRA messages that can be sent.
enum ermTaskMessage
{
    //
    // Summary:
    //     Initiate start up processes (Designer and Planner Stages)
    StartUp = 0,
    //
    // Summary:
    //     Add a product to a document (Native Only)
    AddProduct = 1,
    //
    // Summary:
    //     Pass a pdf graphical asset path (for product graphics). To be deprecated.
    GotGraphicalAsset = 4,
    //
    // Summary:
    //     Add a product to a document on drag (not in use)
    AddProductOnDrag = 6,
    //
    // Summary:
    //     Tell SOLVETRA to display the sizing view (Native Only)
    ShowBrowser = 7,
    //
    // Summary:
    //     Receive refreshed products (via SKPFile(Not in use - to be removed), PCS and PCSAuto)
    GotChangedProducts = 8,
    //
    // Summary:
    //     Logging complete, product data load progress(Native Only)
    Userlogged = 9,
    //
    // Summary:
    //     Replace the currently selected product (using the SKU passed up as part of the
    //     message). Native only
    ReplaceProduct = 10,
    //
    // Summary:
    //     Retrieve switched catalogs (Not in use - to be removed)
    GotSwitchedCatalogues = 11,
    //
    // Summary:
    //     Receive a login token (From DWFileManager in Native)
    LoginHandle = 12,
    //
    // Summary:
    //     In PCS, close SOLVETRA embedded in a login wizard
    CloseSingleLogin = 13,
    //
    // Summary:
    //     Username, email address and other info sent from the SOLVETRA for displaying in Native
    //     (Not in use - non-native stage directly accesses from properties passed in)
    UserName = 14,
    //
    // Summary:
    //     Receive the configation handle (For use by GetProductConfigurationFO)
    ConfigurationHandle = 15,
    //
    // Summary:
    //     Trigger FO state update across all stages (only PCSNative to process this message)
    UpdateGlobalFOState = 16,
    //
    // Summary:
    //     Passes Product Addins a list of products and their configurations. Gets sent when
    //     changes are configured back to SOLVETRA (PCS and PCSAuto only)
    ConfiguredProducts = 17,
    //
    // Summary:
    //     Account view ready for display in CEF (in Native)
    AccountViewReady = 18,
    //
    // Summary:
    //     Let's product add-ins know that a globalfoupdated
    ConfigurationChanged = 19,
    //
    // Summary:
    //     Report creation completed - pcsNative
    ReportCompleted = 20,
    //
    // Summary:
    //     Message contains the report identifier for the resulting report
    ReportIdentifier = 21,
    //
    // Summary:
    //     DWFileManager needs to ask for document list again
    ResyncDocuments = 22,
    //
    // Summary:
    //     Notify other stages of doc state (pcssizertree, pcsplannertree)
    UpdateDocState = 23,
    //
    // Summary:
    //     Pass a zipped png graphical asset path (for product graphics). To be deprecated.
    GotGraphicalAsset2 = 24,
    //
    // Summary:
    //     Pass the dynamic Profiles to SOLVETRA.
    DynamicProfiles = 25,
    //
    // Summary:
    //     Passes product add-ins the online configuration handles to pull product configuration
    //     (used by the skp export file and for importing a design .pcs/.pcsx in PCS and PCSAuto)
    ConfigurationInformation = 26,
    //
    // Summary:
    //     The SOLVETRA was undocked or embedded in a login wizard and the user has logged out
    //     (PCS only)
    UserLogout = 27,
    //
    // Summary:
    //     Trigger the SOLVETRA bridge to process messages in its queue (Native Only)
    LoginViewReady = 28,
    //
    // Summary:
    //     Pass a pdf graphical asset path (for product graphics) or png graphical asset
    //     path (for linear) to a product add-in
    GotLinearGraphicalAsset = 30,
    //
    // Summary:
    //     Complete product syncing (add/update/delete)
    ProductSyncComplete = 31,
    //
    // Summary:
    //     Switch product mappings sent to product addins
    SwitchItemProducts = 32,
    //
    // Summary:
    //     Refresh product data
    GotChangedProducts2 = 33,
    //
    // Summary:
    //     Docstate change notification to be sent
    DocStateDirectChange = 34,
    //
    // Summary:
    //     FO Service cannot view the requested graphics
    BadGraphicsRequest = 35,
    //
    // Summary:
    //     Notifies PSC addins network availability state
    NetworkAvailabilityChanged = 36,
    //
    // Summary:
    //     Listing of failed products where all attributes are missing (NATIVE ONLY)
    FailedProducts = 37,
    //
    // Summary:
    //     Listing of failed linears where all attributes are missing (NATIVE ONLY)
    FailedLinears = 38,
    //
    // Summary:
    //     All product manager listings have failed due to exception (NATIVE ONLY)
    FailedToSyncProducts = 39,
    //
    // Summary:
    //     Failed to open a document in library
    FailedToOpenDocument = 40,
    //
    // Summary:
    //     Successful open a document in library
    SuccessfulOpenDocument = 41,
    //
    // Summary:
    //     Switched item prices returned
    PricesForSwitchItemReturned = 42,
    //
    // Summary:
    //     Switch items in planner rooms failed
    SwitchItemsFailed = 43,
    //
    // Summary:
    //     Highlight changed products after switching action
    HighlightProductChanged = 44,
    //
    // Summary:
    //     Highlight changed products after switching action
    SelectedProductChanged = 45,
    //
    // Summary:
    //     Search products returned
    SearchedProductsReturned = 46,
    //
    // Summary:
    //     Get the product type of the selected item that is waiting to be sent to sync.
    ItemTypeForSync = 47,
    //
    // Summary:
    //     Search Catalogs returned
    SearchedCatalogsReturned = 48,
    // Summary:
    //     Notify planner addin to load autofeatures
    ReadyForAutofeatures = 49,
    // Summary:
    //     Notify other addins to renew the token.
    SessionRenewalRequested = 50,
    // Summary:
    //     Notify the SOLVETRA bridge token was renewed.
    SessionRenewalCompleted = 51,
    // Summary:
    //     Notify that the preference was created.
    PreferenceCreated = 52,
    // Summary:
    //     Notify that the preference from the skp file was returned.
    PreferenceGotten = 53,
    // Summary:
    //     Notify that the preference was updated.
    PreferenceUpdated = 54,

}

namespace Zensania.SOLVETRA.PCS
{
    //
    // Summary:
    //     Specifies the kind of undo action.
    enum UndoActionType
    {
        //
        // Summary:
        //     Identifies an undefined undo action.
        Undefined = 0,
        //
        // Summary:
        //     Identifies an acknowledge auto default feature undo action.
        AcknowledgeAutoDefaultFeature = 1,
        //
        // Summary:
        //     Identifies a configuration undo action. To be deprecated.
        Configuration = 2,
        //
        // Summary:
        //     Identifies an undo action with multiple configuration changes.
        Multiple = 3,
        //
        // Summary:
        //     Identifies an product adding undo action.
        ProductAdding = 4,
        //
        // Summary:
        //     Identifies a product deletion undo action.
        ProductDeletion = 5,
        //
        // Summary:
        //     Identifies a switch item undo action.
        SwitchItem = 6,
        //
        // Summary:
        //     Identifies a product (add or paste) synchronisation undo action.
        Product = 7,
        //
        // Summary:
        //     Identifies a linear (or other product update) synchronisation undo action.
        Linear = 8,

    }

    //
    // Summary:
    //     Describes the message structure of the SOLVETRA message.
    struct trmSolvetraMessageData
    {
        //
        // Summary:
        //     SOLVETRA message.
        public ermTaskMessage fMessage;
        //
        // Summary:
        //     Reserved.
        public int fLength;
        //
        // Summary:
        //     Receiever specified.
        public bool fBoolean;
    }

    //
    // Summary:
    //     Describes an undo action.
    struct trmUndoActionInfo
    {
        //
        // Summary:
        //     The kind of undo action.
        public UndoActionType fUndoType;
        //
        // Summary:
        //     The identifier of an undo action.
        public string fUndoTransactionId;
    }

}
