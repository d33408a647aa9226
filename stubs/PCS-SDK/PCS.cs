// Stand-in of the product-configuration SDK (PCS) that PCSAuto (007) embeds: PCS.GetPCS, IPCS and its four views.
// Not the maker's SDK (whose views are CEF browsers talking to the maker's service): a plain replacement whose calls
// raise the SDK's events, later on the UI thread as the SDK does, with what it was given:
// - documents opened/focused/closed by SynchronizeDocument keep the products synchronised into them; each change gets
//   an undo transaction id and Undo/Redo return the document to the state before/after it; a document's state is
//   the JSON of its products (an Open with an empty unit list takes its products from the state it is given);
// - GetReport builds the report JSON from the focused document's products, GetGraphicalAssets a mesh and an outline
//   asset whose mesh texture is served by "ServiceUrl" of the config file, searches look over the products it holds,
//   user preferences are kept for the session, the soft-key (dynamic profiles) service refuses;
// - GetSwitchItemReport reports each product of the focused document whose code the config file's "Switches" maps as an
//   Upgrade to the code it maps to (every other product: NoSwitch); SwitchItems gives a product that code, as one
//   undoable change (raising DocumentStateChanged), and fails for any other identifier.
// The config file (JSON) gives "ServiceUrl", "ItemTypes" and "Switches". Product fields other than SessionId/UUID/Code
// are read from what the host sent with the product: Name, Description, CatalogId, ProductType, Price, Width, Depth,
// Height, ItemType, Features.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zensania.Common;
using Zensania.SOLVETRA.PCS.Extensions;

namespace Zensania.SOLVETRA.PCS
{
    public class PCSUserControl : UserControl { }

    static class PCS
    {
        public static IPCS GetPCS(POSTypeEnum posType, Version version, string cultureCode, string logDirPath, string configFile, string options)
        {
            return new PCSControl(configFile);
        }
    }

    interface IPCS
    {
        PCSUserControl ContentView { get; }
        PCSUserControl SwitchItemView { get; }
        PCSUserControl LoginView { get; }
        PCSUserControl ConfigurationView { get; }
        string DragDropIdentifier { get; }

        event EventHandler<ProductEventArgs> AddProduct;
        event EventHandler<ProductEventArgs> ReplaceProduct;
        event EventHandler<GraphicalAssetsEventArgs> GraphicalAssetsCompleted;
        event EventHandler<SwitchItemEventArgs> SwitchItemCompleted;
        event EventHandler<SwitchItemReportEventArgs> SwitchItemReportCompleted;
        event EventHandler<UserEventArgs> UserLogged;
        event EventHandler<UserEventArgs> UserUnlogged;
        event DynamicProfilesHandler DynamicProfilesReceived;
        event EventHandler<ConfigurationEventArgs> ConfigurationChanged;
        event EventHandler<SynchronizationEventArgs> SynchronizationCompleted;
        event EventHandler<DocumentStateArgs> DocumentStateChanged;
        event EventHandler<ViewReadyEventArgs> ConfigurationViewReady;
        event EventHandler<ViewReadyEventArgs> LoginViewReady;
        event EventHandler<ViewReadyEventArgs> AccountViewReady;
        event EventHandler<ReportEventArgs> ReportCompleted;
        event EventHandler<UndoRedoEventArgs> UndoRedoCompleted;
        event EventHandler<EventArgs> TokenRenewed;
        event EventHandler<HighlightProductEventArgs> HighlightProductChanged;
        event EventHandler<LanConnectionEventArgs> LanConnected;
        event EventHandler<ContentEventArgs> ContentSelection;
        event EventHandler<SearchProductEventArgs> SearchProductsCompleted;
        event EventHandler<ConfigurationInformationEventArgs> ConfigurationInformationCompleted;
        event EventHandler<string> ConsoleMessage;
        event EventHandler<SearchCatalogEventArgs> SearchCatalogsCompleted;
        event EventHandler<SessionRenewalArgs> SessionRenewalRequested;
        event EventHandler<SessionRenewalArgs> SessionRenewalCompleted;
        event EventHandler<PreferenceEventArgs> PreferenceCreated;
        event EventHandler<PreferenceEventArgs> PreferenceDeleted;
        event EventHandler<PreferenceValueEventArgs> PreferenceGotten;
        event EventHandler<PreferenceEventArgs> PreferenceUpdated;

        void BrowseLogin();
        void BrowseAccountInformation();
        void BrowseContent();
        void BrowseSwitchItem();
        void BrowseProductConfiguration();
        bool IsUserLogged();
        void UnlogUser();
        void DragProduct(string product);
        uint GetGraphicalAssets(Product product, ShapeSettings settings);
        uint SynchronizeDocument(SynchronizeDocumentType type, string docId, IList<Product> units, string docState, string jsonData, object options);
        uint SynchronizeProducts(ermSynchronizeProductType type, Product[] products, string options);
        void ConfigureProducts(Product[] products);
        uint GetReport(ReportType type);
        uint GetConfigurationInformation(Product product);
        void Undo(string undoTransactionId);
        void Redo(string undoTransactionId);
        void SwitchItems(Dictionary<string, SwitchItemInfo> items);
        uint SearchProducts(SearchRequest request);
        void SearchCatalogs(SearchRequest request);
        void CreateUserPreference(string type, IList<string> tags, string value);
        void GetUserPreferences(string type, IList<string> tags);
        void UpdateUserPreference(string id, string type, IList<string> tags, string value);
        object GetProductItemTypes();
        void SetLicenseId(string licenceId);
        void GetSwitchItemReport(SwitchMode mode);
        void GetDynamicProfiles(Dictionary<string, string> profiles);
        bool HasNetworkConnectivity();
        void ShutDown();
    }

    class PCSControl : IPCS, IDisposable
    {
        class Change { public string Id; public List<Product> Before; public List<Product> After; }

        class Document
        {
            public List<Product> Products = new List<Product>();
            public List<Change> History = new List<Change>();
            public int Done; // changes in History that are applied (the rest can be redone)
        }

        class Preference { public string Id; public string Type; public IList<string> Tags; public string Value; }

        private readonly JObject fConfig;
        private readonly Dictionary<string, Document> fDocuments = new Dictionary<string, Document>();
        private readonly List<Preference> fPreferences = new List<Preference>();
        private string fFocusedDocID = string.Empty;
        private uint fTransaction;
        private int fChange;
        private bool fShutDown;

        public PCSControl(string configFile)
        {
            fConfig = File.Exists(configFile) ? JObject.Parse(File.ReadAllText(configFile)) : new JObject();
            ContentView = new PCSUserControl();
            SwitchItemView = new PCSUserControl();
            LoginView = new PCSUserControl();
            ConfigurationView = new PCSUserControl();
        }

        public PCSUserControl ContentView { get; }
        public PCSUserControl SwitchItemView { get; }
        public PCSUserControl LoginView { get; }
        public PCSUserControl ConfigurationView { get; }
        public string DragDropIdentifier { get { return "PCSDragDrop:"; } }

#pragma warning disable CS0067 // nothing here raises ReplaceProduct, UserLogged, TokenRenewed, HighlightProductChanged,
        // LanConnected, ContentSelection, ConsoleMessage, SessionRenewalRequested, SessionRenewalCompleted, PreferenceDeleted
        public event EventHandler<ProductEventArgs> AddProduct;
        public event EventHandler<ProductEventArgs> ReplaceProduct;
        public event EventHandler<GraphicalAssetsEventArgs> GraphicalAssetsCompleted;
        public event EventHandler<SwitchItemEventArgs> SwitchItemCompleted;
        public event EventHandler<SwitchItemReportEventArgs> SwitchItemReportCompleted;
        public event EventHandler<UserEventArgs> UserLogged;
        public event EventHandler<UserEventArgs> UserUnlogged;
        public event DynamicProfilesHandler DynamicProfilesReceived;
        public event EventHandler<ConfigurationEventArgs> ConfigurationChanged;
        public event EventHandler<SynchronizationEventArgs> SynchronizationCompleted;
        public event EventHandler<DocumentStateArgs> DocumentStateChanged;
        public event EventHandler<ViewReadyEventArgs> ConfigurationViewReady;
        public event EventHandler<ViewReadyEventArgs> LoginViewReady;
        public event EventHandler<ViewReadyEventArgs> AccountViewReady;
        public event EventHandler<ReportEventArgs> ReportCompleted;
        public event EventHandler<UndoRedoEventArgs> UndoRedoCompleted;
        public event EventHandler<EventArgs> TokenRenewed;
        public event EventHandler<HighlightProductEventArgs> HighlightProductChanged;
        public event EventHandler<LanConnectionEventArgs> LanConnected;
        public event EventHandler<ContentEventArgs> ContentSelection;
        public event EventHandler<SearchProductEventArgs> SearchProductsCompleted;
        public event EventHandler<ConfigurationInformationEventArgs> ConfigurationInformationCompleted;
        public event EventHandler<string> ConsoleMessage;
        public event EventHandler<SearchCatalogEventArgs> SearchCatalogsCompleted;
        public event EventHandler<SessionRenewalArgs> SessionRenewalRequested;
        public event EventHandler<SessionRenewalArgs> SessionRenewalCompleted;
        public event EventHandler<PreferenceEventArgs> PreferenceCreated;
        public event EventHandler<PreferenceEventArgs> PreferenceDeleted;
        public event EventHandler<PreferenceValueEventArgs> PreferenceGotten;
        public event EventHandler<PreferenceEventArgs> PreferenceUpdated;
#pragma warning restore CS0067

        // The SDK answers after the call has returned, on the UI thread.
        private void Raise<T>(EventHandler<T> handler, T args)
        {
            Later(() => handler?.Invoke(this, args));
        }

        private void Later(Action action)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            if (context == null)
            {
                action();
                return;
            }
            context.Post(_ => { if (!fShutDown) action(); }, null);
        }

        private static ApiCallResult Result(bool ok) { return ok ? ApiCallResult.Success : ApiCallResult.Failed; }

        private Document Focused
        {
            get { Document doc; return fDocuments.TryGetValue(fFocusedDocID, out doc) ? doc : null; }
        }

        private static string State(Document doc) { return JsonConvert.SerializeObject(doc.Products); }

        public void BrowseLogin() { Raise(LoginViewReady, new ViewReadyEventArgs { Ready = true }); }
        public void BrowseAccountInformation() { Raise(AccountViewReady, new ViewReadyEventArgs { Ready = true }); }
        public void BrowseContent() { }
        public void BrowseSwitchItem() { }
        public void BrowseProductConfiguration() { Raise(ConfigurationViewReady, new ViewReadyEventArgs { Ready = true }); }
        public bool IsUserLogged() { return false; } // nobody signs in: there is no sign-in service here
        public void UnlogUser() { Raise(UserUnlogged, new UserEventArgs { UserInfo = new UserInfo(), Mode = LoginMode.Normal }); }

        public void DragProduct(string product)
        {
            Raise(AddProduct, new ProductEventArgs { Result = ApiCallResult.Success, ProductInfo = JsonConvert.DeserializeObject<Product>(product) });
        }

        public uint SynchronizeDocument(SynchronizeDocumentType type, string docId, IList<Product> units, string docState, string jsonData, object options)
        {
            uint transaction = ++fTransaction;
            bool ok = true;
            if (SynchronizeDocumentType.Open == type)
            {
                Document doc = new Document();
                if (units != null && units.Count > 0)
                {
                    doc.Products.AddRange(units);
                }
                else if (!string.IsNullOrEmpty(docState))
                {
                    doc.Products.AddRange(JsonConvert.DeserializeObject<List<Product>>(docState));
                }
                fDocuments[docId] = doc;
            }
            else if (SynchronizeDocumentType.Focus == type)
            {
                ok = fDocuments.ContainsKey(docId);
                if (ok)
                {
                    fFocusedDocID = docId;
                }
            }
            else if (SynchronizeDocumentType.Close == type)
            {
                ok = fDocuments.Remove(docId);
            }
            Raise(SynchronizationCompleted, new SynchronizationEventArgs
            {
                Result = Result(ok), TransactionId = transaction, Type = SynchronizationType.Document, DocumentSubType = type,
                UndoTransactionId = docId + "-open-" + transaction
            });
            return transaction;
        }

        public uint SynchronizeProducts(ermSynchronizeProductType type, Product[] products, string options)
        {
            uint transaction = ++fTransaction;
            Document doc = Focused;
            string undoId = string.Empty;
            if (doc != null && products != null)
            {
                List<Product> before = new List<Product>(doc.Products);
                foreach (Product product in products)
                {
                    int index = doc.Products.FindIndex(p => p.UUID == product.UUID);
                    if ((ermSynchronizeProductType.Adding == type) || (ermSynchronizeProductType.Pasting == type) || (ermSynchronizeProductType.AddLinears == type))
                    {
                        doc.Products.Add(product);
                    }
                    else if ((ermSynchronizeProductType.Updating == type) && (index >= 0))
                    {
                        doc.Products[index] = product;
                    }
                    else if (((ermSynchronizeProductType.Deleting == type) || (ermSynchronizeProductType.DeletingForReplace == type)) && (index >= 0))
                    {
                        doc.Products.RemoveAt(index);
                    }
                }
                undoId = fFocusedDocID + "-" + (++fChange);
                if (ermSynchronizeProductType.Copying != type)
                {
                    Record(doc, before, undoId);
                }
            }
            Raise(SynchronizationCompleted, new SynchronizationEventArgs
            {
                Result = Result(doc != null), TransactionId = transaction, Type = SynchronizationType.Product, ProductSubType = type,
                UndoTransactionId = undoId
            });
            return transaction;
        }

        private static void Record(Document doc, List<Product> before, string undoId)
        {
            doc.History.RemoveRange(doc.Done, doc.History.Count - doc.Done);
            doc.History.Add(new Change { Id = undoId, Before = before, After = new List<Product>(doc.Products) });
            doc.Done = doc.History.Count;
        }

        public void ConfigureProducts(Product[] products)
        {
            Document doc = Focused;
            Raise(ConfigurationChanged, new ConfigurationEventArgs
            {
                Result = Result(doc != null), DocumentId = fFocusedDocID, DocumentState = doc == null ? string.Empty : State(doc),
                UndoTransactionId = fFocusedDocID + "-" + (++fChange), Products = products, Type = ConfigurationChangeType.Begin
            });
        }

        private void Rollback(RollbackActionType type, string undoTransactionId)
        {
            Document doc = Focused;
            int index = doc == null ? -1 : doc.History.FindIndex(c => c.Id == undoTransactionId);
            bool ok = index >= 0 && (RollbackActionType.Undo == type ? index < doc.Done : index >= doc.Done);
            if (ok)
            {
                Change change = doc.History[index];
                doc.Products = new List<Product>(RollbackActionType.Undo == type ? change.Before : change.After);
                doc.Done = RollbackActionType.Undo == type ? index : index + 1;
            }
            Raise(UndoRedoCompleted, new UndoRedoEventArgs { Type = type, Result = Result(ok), DocumentState = doc == null ? string.Empty : State(doc) });
        }

        public void Undo(string undoTransactionId) { Rollback(RollbackActionType.Undo, undoTransactionId); }
        public void Redo(string undoTransactionId) { Rollback(RollbackActionType.Redo, undoTransactionId); }

        public uint GetReport(ReportType type)
        {
            uint transaction = ++fTransaction;
            Document doc = Focused;
            Raise(ReportCompleted, new ReportEventArgs
            {
                Result = Result(doc != null), TransactionId = transaction, JsonReport = doc == null ? string.Empty : BuildReport(doc.Products)
            });
            return transaction;
        }

        // One commercial product per product code, with the design products (instances) it stands for.
        private static string BuildReport(List<Product> products)
        {
            JArray commercial = new JArray();
            foreach (IGrouping<string, Product> group in products.GroupBy(p => p.Code))
            {
                Product first = group.First();
                double price = Number(first, "Price");
                commercial.Add(new JObject
                {
                    ["catalogId"] = first.Text("CatalogId"),
                    ["name"] = first.Text("Name") ?? first.Code,
                    ["quantity"] = group.Count(),
                    ["quantityPerPack"] = 1,
                    ["isPackage"] = "false",
                    ["classification"] = new JObject { ["itemType"] = first.Text("ItemType"), ["behaviourTaxon"] = first.Text("ProductType") },
                    ["description"] = new JObject { ["default"] = first.Text("Description") ?? first.Code, ["short"] = first.Code, ["long"] = first.Text("Description") },
                    ["dimension"] = new JObject { ["exact"] = new JObject { ["width"] = (long)Number(first, "Width"), ["depth"] = (long)Number(first, "Depth"), ["height"] = (long)Number(first, "Height") } },
                    ["price"] = new JObject { ["net"] = price, ["totalNet"] = price * group.Count(), ["rates"] = new JArray() },
                    ["refCode"] = new JObject { ["internal"] = first.Code, ["order"] = first.Code },
                    ["srcDesignProducts"] = new JArray(group.Select(p => new JObject { ["instanceId"] = p.UUID, ["rootInstanceId"] = p.UUID, ["quantity"] = "1" })),
                    ["features"] = new JArray(),
                    ["tags"] = new JArray()
                });
            }
            return new JObject
            {
                ["commercialProducts"] = commercial,
                ["catalogs"] = new JArray(products.Select(p => p.Text("CatalogId")).Where(c => c != null).Distinct()),
                ["companies"] = new JArray()
            }.ToString(Formatting.None);
        }

        private static double Number(Product product, string name)
        {
            double value;
            return double.TryParse(product.Text(name), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public uint GetConfigurationInformation(Product product)
        {
            uint transaction = ++fTransaction;
            Product held = Focused?.Products.Find(p => p.UUID == product.UUID);
            JToken features;
            string data = (held != null && held.Data.TryGetValue("Features", out features)) ? features.ToString(Formatting.None) : "[]";
            Raise(ConfigurationInformationCompleted, new ConfigurationInformationEventArgs
            {
                Result = Result(held != null), TransactionId = transaction, Information = new ConfigurationInformation { Data = data }
            });
            return transaction;
        }

        // A mesh (textured from the service) and an outline of the product, as the settings ask.
        public uint GetGraphicalAssets(Product product, ShapeSettings settings)
        {
            uint transaction = ++fTransaction;
            Product held = Focused?.Products.Find(p => p.UUID == product.UUID);
            List<GraphicalAsset> assets = new List<GraphicalAsset>();
            string serviceUrl = (string)fConfig["ServiceUrl"];
            uint id = 0;
            foreach (global::PCS.ShapeType shapeType in new[] { global::PCS.ShapeType.Mesh, global::PCS.ShapeType.Outline })
            {
                if (held == null || ((int)shapeType & settings.ShapeTypes) == 0)
                {
                    continue;
                }
                JArray images = new JArray();
                if (shapeType == global::PCS.ShapeType.Mesh && serviceUrl != null)
                {
                    images.Add(new JObject { ["url"] = serviceUrl + "textures/" + Uri.EscapeDataString(held.Code) + ".png" });
                }
                JObject shape = new JObject
                {
                    ["width"] = (long)Number(held, "Width"), ["depth"] = (long)Number(held, "Depth"), ["height"] = (long)Number(held, "Height"), ["images"] = images
                };
                assets.Add(new GraphicalAsset
                {
                    State = GraphicalAssetState.Valid, ItemType = held.Text("ItemType"), Id = ++id, ParentId = settings.IncludeHost ? (uint?)0 : null,
                    Orientation = new zensania.Base.Vector3D { Z = 1 }, Position = new zensania.Base.Point3D(), Shape = shape.ToString(Formatting.None),
                    ShapeType = shapeType
                });
            }
            Raise(GraphicalAssetsCompleted, new GraphicalAssetsEventArgs
            {
                Result = Result(held != null), TransactionId = transaction, SourceProduct = product, Assets = assets
            });
            return transaction;
        }

        private IEnumerable<Product> HeldProducts(ProductType type)
        {
            return fDocuments.Values.SelectMany(d => d.Products)
                .Where(p => (p.Text("ProductType") ?? ProductType.Generic.ToString()) == type.ToString())
                .GroupBy(p => p.Code).Select(g => g.First());
        }

        public uint SearchProducts(SearchRequest request)
        {
            uint transaction = ++fTransaction;
            List<Product> found = HeldProducts(request.Type)
                .Where(p => request.Catalogs == null || request.Catalogs.Any(c => c == null || c.Id == p.Text("CatalogId"))).ToList();
            Raise(SearchProductsCompleted, new SearchProductEventArgs
            {
                Result = ApiCallResult.Success, TransactionId = transaction, Products = found, SubType = request.Type
            });
            return transaction;
        }

        public void SearchCatalogs(SearchRequest request)
        {
            List<CatalogVersion> found = HeldProducts(request.Type).Select(p => p.Text("CatalogId")).Where(c => c != null).Distinct()
                .Select(c => new CatalogVersion { Id = c }).ToList();
            Raise(SearchCatalogsCompleted, new SearchCatalogEventArgs { Result = ApiCallResult.Success, Catalogs = found, SubType = request.Type });
        }

        public void CreateUserPreference(string type, IList<string> tags, string value)
        {
            Preference preference = new Preference { Id = "pref-" + (fPreferences.Count + 1), Type = type, Tags = tags ?? new List<string>(), Value = value };
            fPreferences.Add(preference);
            Raise(PreferenceCreated, new PreferenceEventArgs { Result = ApiCallResult.Success, Id = preference.Id });
        }

        public void GetUserPreferences(string type, IList<string> tags)
        {
            Preference found = fPreferences.LastOrDefault(p => p.Type == type && (tags == null || tags.All(p.Tags.Contains)));
            Raise(PreferenceGotten, new PreferenceValueEventArgs { Result = Result(found != null), Value = found?.Value });
        }

        public void UpdateUserPreference(string id, string type, IList<string> tags, string value)
        {
            Preference found = fPreferences.Find(p => p.Id == id);
            if (found != null)
            {
                found.Type = type;
                found.Tags = tags ?? new List<string>();
                found.Value = value;
            }
            Raise(PreferenceUpdated, new PreferenceEventArgs { Result = Result(found != null), Id = id });
        }

        public object GetProductItemTypes()
        {
            return fConfig["ItemTypes"]?.ToObject<List<string>>() ?? new List<string>();
        }

        public void SetLicenseId(string licenceId) { }

        private string SwitchTo(Product product)
        {
            return (string)fConfig["Switches"]?[product.Code];
        }

        public void GetSwitchItemReport(SwitchMode mode)
        {
            Dictionary<string, SwitchItemContextInfo> report = new Dictionary<string, SwitchItemContextInfo>();
            foreach (Product product in Focused?.Products ?? new List<Product>())
            {
                string to = SwitchTo(product);
                report[product.SessionId] = new SwitchItemContextInfo
                {
                    Status = to == null ? SwitchStatus.NoSwitch : SwitchStatus.Upgrade, ItemIdentifiers = to == null ? new List<string>() : new List<string> { to }
                };
            }
            Raise(SwitchItemReportCompleted, new SwitchItemReportEventArgs { Result = ApiCallResult.Success, SwitchInfo = report });
        }

        public void SwitchItems(Dictionary<string, SwitchItemInfo> items)
        {
            Document doc = Focused;
            List<Product> before = doc == null ? null : new List<Product>(doc.Products);
            Dictionary<string, SwitchItemResultInfo> result = new Dictionary<string, SwitchItemResultInfo>();
            foreach (KeyValuePair<string, SwitchItemInfo> item in items)
            {
                int index = doc == null ? -1 : doc.Products.FindIndex(p => p.SessionId == item.Key);
                bool ok = index >= 0 && SwitchTo(doc.Products[index]) == item.Value.Identifier;
                if (ok)
                {
                    Product held = doc.Products[index];
                    doc.Products[index] = new Product { SessionId = held.SessionId, UUID = held.UUID, Code = item.Value.Identifier, Data = held.Data };
                }
                result[item.Key] = new SwitchItemResultInfo
                {
                    Result = ok ? SwitchResult.Succeeded : SwitchResult.Failed, Item = index >= 0 ? doc.Products[index] : null, SubStatusReturn = SwitchSubStatus.None
                };
            }
            Raise(SwitchItemCompleted, new SwitchItemEventArgs { Result = Result(doc != null), SwitchInfo = result });
            if (result.Values.Any(r => SwitchResult.Succeeded == r.Result))
            {
                string undoId = fFocusedDocID + "-" + (++fChange);
                Record(doc, before, undoId);
                Raise(DocumentStateChanged, new DocumentStateArgs
                {
                    Result = ApiCallResult.Success, DocumentUID = fFocusedDocID, DocumentState = State(doc), UndoTransactionId = undoId,
                    ChangeSource = (int)UndoActionType.SwitchItem
                });
            }
        }

        // The soft-key token service is a licence service: here it always refuses.
        public void GetDynamicProfiles(Dictionary<string, string> profiles)
        {
            Later(() => DynamicProfilesReceived?.Invoke(this, null, ApiCallResult.Failed));
        }

        public bool HasNetworkConnectivity() { return NetworkInterface.GetIsNetworkAvailable(); }

        public void ShutDown() { fShutDown = true; }

        public void Dispose()
        {
            fShutDown = true;
        }
    }
}
