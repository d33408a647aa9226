// Stand-in of the product-configuration SDK (PCS) that PCSAuto (007) embeds: its data types, enums and event
// arguments, only the members PCSAuto uses. Not the maker's SDK: a plain replacement (see README, stubs/).
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zensania.Common;

namespace Zensania.Common
{
    public enum ApiCallResult { None, Success, Failed }
}

namespace zensania.Base
{
    public class Point3D { public double X { get; set; } public double Y { get; set; } public double Z { get; set; } }
    public class Vector3D { public double X { get; set; } public double Y { get; set; } public double Z { get; set; } }
}

namespace PCS
{
    [Flags]
    public enum ShapeType { Mesh = 1, Outline = 2 }
}

namespace Zensania.SOLVETRA.PCS
{
    public enum POSTypeEnum { Fusion }
    public enum SynchronizationType { Product, Document }
    public enum SynchronizeDocumentType { None, Open, Focus, Close }
    public enum ReportType { COMPLETE_REPORT }
    public enum ProductType { Generic, Generic3Drawer, Generic4Drawer, GenericAppCategory, GenericMenu }
    public enum RollbackActionType { Undo, Redo }
    public enum ConfigurationChangeType { Begin }
    public enum LoginMode { Normal, SessionRenewal }
    public enum GraphicalAssetState { Valid }
    public enum SwitchStatus { NoSwitch, Upgrade, Downgrade, Equivalent, NonVwUpgrade }
    public enum SwitchSubStatus { None }
    public enum SwitchResult { Succeeded, Failed }
    public enum SwitchMode { CurrentSKU }

    // A product as the host and the SDK exchange it; what else the host sends with it is kept as it came.
    public class Product
    {
        public string SessionId { get; set; }
        public string UUID { get; set; }
        public string Code { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Data { get; set; } = new Dictionary<string, JToken>();

        public string Text(string name)
        {
            JToken value;
            return Data.TryGetValue(name, out value) ? value.ToString() : null;
        }
    }

    public class GraphicalAsset
    {
        public GraphicalAssetState State { get; set; }
        public string ItemType { get; set; }
        public uint? Id { get; set; }
        public uint? ParentId { get; set; }
        public zensania.Base.Vector3D Orientation { get; set; }
        public zensania.Base.Point3D Position { get; set; }
        public string Shape { get; set; }
        public global::PCS.ShapeType ShapeType { get; set; }
    }

    public class ShapeSettings { public int ShapeTypes; public bool IncludeHost; }

    public class CatalogVersion { public string Id { get; set; } public string Version { get; set; } }

    public class SearchRequest
    {
        public SearchRequest(ProductType type, IList<CatalogVersion> catalogs) { Type = type; Catalogs = catalogs; }
        public ProductType Type { get; }
        public IList<CatalogVersion> Catalogs { get; }
    }

    public class SwitchItemInfo { public SwitchItemInfo(string identifier) { Identifier = identifier; } public string Identifier { get; } }
    public class SwitchItemContextInfo { public SwitchStatus Status { get; set; } public IList<string> ItemIdentifiers { get; set; } }
    public class SwitchItemResultInfo { public SwitchResult Result { get; set; } public Product Item { get; set; } public SwitchSubStatus SubStatusReturn { get; set; } }
    public class UserInfo { public string LoginName { get; set; } public string FirstName { get; set; } public string LastName { get; set; } }
    public class ConfigurationInformation { public string Data { get; set; } }
}

namespace Zensania.SOLVETRA.PCS.Extensions
{
    public delegate void DynamicProfilesHandler(object sender, IDictionary<string, string> profiles, ApiCallResult result);

    public class ResultEventArgs : EventArgs { public ApiCallResult Result { get; set; } public uint TransactionId { get; set; } }
    public class ProductEventArgs : ResultEventArgs { public Product ProductInfo { get; set; } }
    public class ContentEventArgs : ProductEventArgs { }
    public class GraphicalAssetsEventArgs : ResultEventArgs { public Product SourceProduct { get; set; } public List<GraphicalAsset> Assets { get; set; } }
    public class SwitchItemEventArgs : ResultEventArgs { public IDictionary<string, SwitchItemResultInfo> SwitchInfo { get; set; } }
    public class SwitchItemReportEventArgs : ResultEventArgs { public IDictionary<string, SwitchItemContextInfo> SwitchInfo { get; set; } }
    public class ReportEventArgs : ResultEventArgs { public string JsonReport { get; set; } }
    public class ViewReadyEventArgs : EventArgs { public bool Ready { get; set; } }
    public class UserEventArgs : EventArgs { public UserInfo UserInfo { get; set; } public LoginMode Mode { get; set; } }
    public class HighlightProductEventArgs : ResultEventArgs { public IList<string> ProductUUIDs { get; set; } }
    public class LanConnectionEventArgs : EventArgs { public bool Connected { get; set; } }
    public class SessionRenewalArgs : EventArgs { public IntPtr Mode { get; set; } }
    public class PreferenceEventArgs : ResultEventArgs { public string Id { get; set; } }
    public class PreferenceValueEventArgs : ResultEventArgs { public string Value { get; set; } }
    public class ConfigurationInformationEventArgs : ResultEventArgs { public ConfigurationInformation Information { get; set; } }
    public class SearchProductEventArgs : ResultEventArgs { public IList<Product> Products { get; set; } public ProductType SubType { get; set; } }
    public class SearchCatalogEventArgs : ResultEventArgs { public IList<CatalogVersion> Catalogs { get; set; } public ProductType SubType { get; set; } }

    public class ConfigurationEventArgs : ResultEventArgs
    {
        public string DocumentId { get; set; }
        public string DocumentState { get; set; }
        public string UndoTransactionId { get; set; }
        public IList<Product> Products { get; set; }
        public ConfigurationChangeType Type { get; set; }
    }

    public class DocumentStateArgs : ResultEventArgs
    {
        public string DocumentUID { get; set; }
        public string DocumentState { get; set; }
        public string UndoTransactionId { get; set; }
        public int ChangeSource { get; set; }
    }

    class SynchronizationEventArgs : ResultEventArgs
    {
        public SynchronizationType Type { get; set; }
        public string UndoTransactionId { get; set; }
        public ermSynchronizeProductType ProductSubType { get; set; }
        public SynchronizeDocumentType DocumentSubType { get; set; }
    }

    public class UndoRedoEventArgs : ResultEventArgs
    {
        public RollbackActionType Type { get; set; }
        public string DocumentState { get; set; }
    }
}
