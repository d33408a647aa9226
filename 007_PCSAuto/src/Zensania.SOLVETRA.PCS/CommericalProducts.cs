/*
 * Reads product and configuration JSON into data-contract classes and turns them into flat,
 * serializable report objects. A CommericalProductsParser tree goes to the ResolvedProduct
 * constructor. That constructor copies prices, descriptions, dimensions, tags and errors, turns
 * each feature that has an option into a FeatureInfo, and resolves related and sub products
 * recursively into one Children list. ConfigFeatureSection data reaches FeatureInfo through a
 * second constructor with its own tag rules. ResolvedProductList, ResolvedConfigInfo and
 * FinalResolvedReport collect the results, and each ISerializable class writes its fields by name
 * in GetObjectData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;

namespace Zensania.SOLVETRA.PCS
{
    /// <summary>
    /// Price block of a product; members missing from the JSON keep their defaults, so absent rates
    /// are null and absent net figures are 0.
    /// </summary>
    [DataContract]
    class PriceSection
    {
        /// <summary>
        /// Passed through unchanged as ResolvedProduct.Rates, so the resolved product holds this
        /// same list object.
        /// </summary>
        [DataMember(Name = "rates", IsRequired = false)]
        public IList<PriceRatesSection> RatesSection { get; set; }
        [DataMember(Name = "net", IsRequired = false)]
        public double NetPrice { get; set; }
        /// <summary>
        /// ResolvedProduct starts its TotalPrice from this figure and then subtracts the prices of
        /// the children it resolves.
        /// </summary>
        [DataMember(Name = "totalNet", IsRequired = false)]
        public double TotalNetPrice { get; set; }
    }
    
    [DataContract]
    class PriceRatesSection
    {
        [DataMember(Name = "code", IsRequired = false)]
        public string Code { get; set; }
        [DataMember(Name = "value", IsRequired = false)]
        public double Value { get; set; }
    }

    /// <summary>
    /// Root of the product JSON and also the element type of relatedProducts and subProducts, so
    /// one class describes the whole nested tree that ResolvedProduct walks recursively.
    /// </summary>
    [DataContract]
    class CommericalProductsParser
    {
        [DataMember(Name = "classification")]
        public ClassificationSection Classification { get; set; }

        [DataMember(Name = "catalogId")]
        public string CatalogID { get; set; }

        [DataMember(Name = "description")]
        public DescriptionSection Descriptions { get; set; }

        [DataMember(Name = "dimension")]
        public DimensionSection Dimensions { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// For a child product, a quantity n above one makes ResolvedProduct add n separate entries
        /// of quantity one.
        /// </summary>
        [DataMember(Name = "quantity")]
        public long Quantity { get; set; }

        [DataMember(Name = "quantityPerPack")]
        public long QuantityPerPack { get; set; }

        /// <summary>
        /// Kept as text; ResolvedProduct treats only the exact string "true" as a package, so
        /// "True" or a missing value gives false.
        /// </summary>
        [DataMember(Name = "isPackage")]
        public string IsPackage { get; set; }

        [DataMember(Name = "relatedProducts", IsRequired = false)]
        public IList<CommericalProductsParser> RelatedProducts { get; set; }

        [DataMember(Name = "subProducts", IsRequired = false)]
        public IList<CommericalProductsParser> SubProducts { get; set; }

        [DataMember(Name = "price", IsRequired = false)]
        public PriceSection Prices { get; set; }

        /// <summary>
        /// ResolvedProduct reads the entry at the parentProductEntry index it is given, and that
        /// entry's InstanceID becomes ProductUID.
        /// </summary>
        [DataMember(Name = "srcDesignProducts", IsRequired = false)]
        public IList<SourceDesignProductsSection> SourceDesignProducts { get; set; }

        [DataMember(Name = "refCode")]
        public RefCodeSection RefCode { get; set; }

        [DataMember(Name = "tags", IsRequired = false)]
        public IList<string> Tags { get; set; }

        /// <summary>
        /// Only features with at least one option become FeatureInfo, and system and handing
        /// features are then kept out of the resolved feature list.
        /// </summary>
        [DataMember(Name = "features", IsRequired = false)]
        public IList<FeatureSection> Features { get; set; }

        /// <summary>
        /// Each entry is flattened into one string and wrapped in a ResolvedErrorSection.
        /// </summary>
        [DataMember(Name = "errors", IsRequired = false)]
        public IList<ErrorsSection> Errors { get; set; }
    }

    /// <summary>
    /// When a product is resolved, DetailsSection must be non-null, because ResolvedProduct
    /// iterates it without a check.
    /// </summary>
    [DataContract]
    class ErrorsSection
    {
        [DataMember(Name = "entity")]
        public string Entity { get; set; }

        [DataMember(Name = "details")]
        public IList<ErrorDetailsSection> DetailsSection { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }
    }

    /// <summary>
    /// Wraps one tag string so the tag list can be serialized with each element under the name
    /// "Tag".
    /// </summary>
    [Serializable]
    class TagSection : ISerializable
    {
        public String fTag;

        public TagSection(String tag)
        {
            fTag = tag;
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Tag", fTag);
        }

        public String Tag
        {
            get { return fTag; }
        }


    }

    /// <summary>
    /// Holds one already-flattened error string built by ResolvedProduct and serializes it as
    /// "ErrorStr".
    /// </summary>
    [Serializable]
    class ResolvedErrorSection : ISerializable
    {
        public String fError;

        public ResolvedErrorSection(String error)
        {
            fError = error;
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ErrorStr", fError);
        }

        public String ErrorStr
        {
            get { return fError; }
        }


    }
    
    /// <summary>
    /// Context and Value are appended one after the other to the flattened error string.
    /// </summary>
    [DataContract]
    class ErrorDetailsSection
    {
        [DataMember(Name = "context")]
        public string Context { get; set; }

        [DataMember(Name = "value")]
        public string Value { get; set; }
    }

    /// <summary>
    /// Feature as read from product JSON; FeatureInfo uses only its first option and compares its
    /// tags against lowercase words.
    /// </summary>
    [DataContract]
    class FeatureSection
    {
        [DataMember(Name = "code")]
        public string Code { get; set; }

        /// <summary>
        /// FeatureInfo reads element 0 only, so any further options are ignored.
        /// </summary>
        [DataMember(Name = "options")]
        public IList<OptionSection> OptionSection { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Must be non-null when FeatureInfo is built, since its Count is read without a check.
        /// </summary>
        [DataMember(Name = "tags")]
        public IList<string> Tags { get; set; }

        [DataMember(Name = "name", IsRequired = false)]
        public string Name { get; set; }
    }

    /// <summary>
    /// When Value is present, FeatureInfo uses it in place of Description and marks the feature as
    /// a distance.
    /// </summary>
    [DataContract]
    class OptionSection
    {
        [DataMember(Name = "code")]
        public string Code { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "value")]
        public string Value { get; set; }

        [DataMember(Name = "name", IsRequired = false)]
        public string Name { get; set; }
    }
    
    /// <summary>
    /// Configuration feature read from JSON with PascalCase names; unlike FeatureSection it holds
    /// one current option, a parent product id and an explicit dimension flag.
    /// </summary>
    [DataContract]
    class ConfigFeatureSection
    {
        [DataMember(Name = "Code")]
        public string Code { get; set; }

        [DataMember(Name = "CurrentOption")]
        public ConfigOptionSection OptionSection { get; set; }

        [DataMember(Name = "DisplayName")]
        public string Description { get; set; }

        /// <summary>
        /// Tags arrive as one comma-separated string inside FOTagSection, not as a list, and this
        /// object must be present for FeatureInfo.
        /// </summary>
        [DataMember(Name = "Tags")]
        public FOTagSection TagSection { get; set; }

        /// <summary>
        /// Carried into FeatureInfo.ProductUUID so a configuration feature can be tied back to its
        /// product.
        /// </summary>
        [DataMember(Name = "ParentProductUUID")]
        public string ParentProductUUID { get; set; }

        /// <summary>
        /// Chooses the option's Value over its DisplayName for the description and sets
        /// FeatureInfo.IsDistance.
        /// </summary>
        [DataMember(Name = "IsDimension")]
        public bool IsDimension { get; set; }

        [DataMember(Name = "Name", IsRequired = false)]
        public string Name { get; set; }
    }

    [DataContract]
    class ConfigOptionSection
    {
        [DataMember(Name = "Code")]
        public string Code { get; set; }

        [DataMember(Name = "DisplayName")]
        public string Description { get; set; }

        [DataMember(Name = "Value")]
        public string Value { get; set; }

        [DataMember(Name = "Name", IsRequired = false)]
        public string Name { get; set; }
    }
    
    [DataContract]
    class FOTagSection
    {
        [DataMember(Name = "Tags")]
        public string Tags { get; set; }
    }

    /// <summary>
    /// Links a product to design instances; only InstanceID is read, in the ResolvedProduct
    /// constructor.
    /// </summary>
    [DataContract]
    class SourceDesignProductsSection
    {
        [DataMember(Name = "instanceId")]
        public string InstanceID { get; set; }

        [DataMember(Name = "rootInstanceId")]
        public string RootInstanceID { get; set; }

        [DataMember(Name = "quantity")]
        public string Quantity { get; set; }
    }

    /// <summary>
    /// Only OrderCode is copied into ResolvedProduct.
    /// </summary>
    [DataContract]
    class RefCodeSection
    {
        [DataMember(Name = "internal")]
        public string InternalCode { get; set; }

        [DataMember(Name = "order", IsRequired = false)]
        public string OrderCode { get; set; }
    }
    /// <summary>
    /// Flattened, serializable view of one product node, with its related and sub products resolved
    /// into a single Children list and its total price reduced by those children.
    /// </summary>
    [Serializable]
    class ResolvedProduct : ISerializable
    {
        private String fProductUID;
        private double fPrice;
        private String fDescription;
        private String fName;
        private String fOrderCode;
        private String fShortDescription;
        private String fLongDescription;
        private long fQuantity;
        /// <summary>
        /// Related products come first, then sub products, and any child with quantity above one is
        /// expanded into that many quantity-one copies.
        /// </summary>
        private List<ResolvedProduct> fChildren;
        /// <summary>
        /// Starts as the parser's totalNet, and the constructor subtracts the children's prices
        /// from it as its last step.
        /// </summary>
        private double fTotalPrice;
        private String fItemType;
        private String fBehaviorTaxon;

        private IList<FeatureInfo> fFeatures;
        private IList<ResolvedErrorSection> fErrors;

        private long fWidth;
        private long fHeight;
        private long fDepth;

        private String fCatalogID;
        private bool fIsPackage;
        private long fQuantityPerPack;
        private IList<TagSection> fTags;
        /// <summary>
        /// Same list object as the parser's rates, so it is null when the JSON has none.
        /// </summary>
        private IList<PriceRatesSection> fRates;
        /// <summary>
        /// Option description of the last handing feature seen, or empty when there is none.
        /// </summary>
        private String fHandingType;

        /// <summary>
        /// Prices, Descriptions, RefCode, Classification and Dimensions.ExactDimension are
        /// dereferenced without checks, so each must be present in this node and in every nested
        /// child. parentProductEntry is passed unchanged to every child and picks the same index in
        /// each child's own source design list.
        /// </summary>
        public ResolvedProduct(CommericalProductsParser productParser,int parentProductEntry)
        {
            // Takes the InstanceID at index parentProductEntry only when the list is long enough;
            // for example, entry 1 needs at least two entries, and otherwise ProductUID is empty.
            fProductUID = ((productParser.SourceDesignProducts != null && productParser.SourceDesignProducts.Count > parentProductEntry) ? (productParser.SourceDesignProducts[parentProductEntry].InstanceID) : (string.Empty));
            fPrice = productParser.Prices.NetPrice;
            fDescription = productParser.Descriptions.Default;
            fName = productParser.Name;
            fOrderCode = productParser.RefCode.OrderCode;
            fQuantity = productParser.Quantity;
            fShortDescription = productParser.Descriptions.Short;
            fLongDescription = productParser.Descriptions.Long;
            fTotalPrice = productParser.Prices.TotalNetPrice;
            // Null classification strings become empty, so ItemType and BehaviorTaxon are never
            // null.
            fItemType = productParser.Classification.ItemType ?? string.Empty;
            fBehaviorTaxon = productParser.Classification.BehaviourTaxon ?? string.Empty;
            fChildren = new List<ResolvedProduct>();
            fHandingType = string.Empty;
            //Now got to convert the feature part.
            List<FeatureInfo> featureInfoList = new List<FeatureInfo>();
            // A missing features list counts as empty, and features with no options are skipped;
            // OptionSection itself must not be null.
            foreach (FeatureSection featSection in productParser.Features ?? new List<FeatureSection>())
            {
                if (featSection.OptionSection.Count > 0)
                {
                    // A system-tagged feature that is not handing is dropped. A handing feature is
                    // never listed but sets HandingType instead, and when several exist the last
                    // one wins.
                    FeatureInfo featInfo = new FeatureInfo(featSection);
                    //Add only if this is not a system tagged one.
                    if (!featInfo.IsSystem && !featInfo.IsHanding)
                    {
                        featureInfoList.Add(featInfo);
                    }
                    else if (featInfo.IsHanding)
                    {
                        fHandingType = featInfo.OptionDescription;
                    }
                }
            }
            fFeatures = featureInfoList;
            //Now get the errors if any
            fErrors = new List<ResolvedErrorSection>();
            // A null or empty error list leaves Errors as an empty list, not null.
            IList<ErrorsSection> errorSecList = productParser.Errors;
            if(errorSecList!=null && errorSecList.Count>0)
            {
                foreach(ErrorsSection errSec in errorSecList)
                {
                    string errStr = string.Empty;
                    // Builds "Entity Type " and then appends each detail's "Context Value" with no
                    // separator between details; for example, entity E, type T and details
                    // (c1,v1),(c2,v2) give "E T c1 v1c2 v2".
                    errStr = errSec.Entity + " " + errSec.Type + " ";
                    foreach (ErrorDetailsSection errDetSec in errSec.DetailsSection)
                    {
                        errStr = errStr + errDetSec.Context + " " + errDetSec.Value;
                    }
                    fErrors.Add(new ResolvedErrorSection(errStr));
                }
            }
            //Now get the dimensions
            fWidth = productParser.Dimensions.ExactDimension.Width;
            fDepth = productParser.Dimensions.ExactDimension.Depth;
            fHeight = productParser.Dimensions.ExactDimension.Height;
            //get catalogue
            fCatalogID = productParser.CatalogID;
            //Package info
            fIsPackage = (productParser.IsPackage == "true" ? (true) : (false));
            fQuantityPerPack = productParser.QuantityPerPack;
            //Tags - might be useful
            fTags = new List<TagSection>();
            // Each tag string is wrapped in a TagSection; a null or empty list leaves Tags empty
            // rather than null.
            IList<string> tagsList = productParser.Tags;
            if (tagsList != null && tagsList.Count > 0)
            {
                foreach (string tag in tagsList)
                {
                    fTags.Add(new TagSection(tag));
                }
            }
            //Prices
            fRates = productParser.Prices.RatesSection;
            //Next handle the Children. Unlike SAA we have 2 types of children - Related products and Sub products. But these are combined in a single ResolvedProduct. 
            IList<CommericalProductsParser> relatedProductSecList = productParser.RelatedProducts;
            IList<CommericalProductsParser> subProductSecList = productParser.SubProducts;
            // Related products are copied in before sub products, which fixes the order of the
            // entries in Children.
            IList<CommericalProductsParser> childProductSecList = new List<CommericalProductsParser>();
            if (relatedProductSecList != null)
            {
                foreach (CommericalProductsParser rPSec in relatedProductSecList)
                {
                    childProductSecList.Add(rPSec);
                }
            }
            if (subProductSecList != null)
            {
                foreach (CommericalProductsParser sPSec in subProductSecList)
                {
                    childProductSecList.Add(sPSec);
                }
            }
            if(childProductSecList != null)
            {
                // Sums the prices of all entries added to Children; for example, a parent with
                // totalNet 100 and one child of quantity 3 at price 10 ends with TotalPrice 70.
                double childrenTotalPrices = new double();
                foreach(CommericalProductsParser childProdSec in childProductSecList)
                {
                    // The child is resolved recursively, so its own children are already expanded
                    // and its own TotalPrice already reduced before it is added here.
                    ResolvedProduct childResProd = new ResolvedProduct(childProdSec,parentProductEntry);
                    List<ResolvedProduct> childResProdList = new List<ResolvedProduct>();
                    //A child with a quantity of more than one is split into separate entries of quantity one each.
                    childResProd.Quantity = childProdSec.Quantity;
                    // Quantities of 0 or 1, and negative ones, take the else branch, so the child
                    // is added once as it is.
                    double numEntries = childResProd.Quantity;
                    if (numEntries > 1)
                    {
                        double originalPrice = childResProd.Price;
                        // For quantity 3 and price 10 this loop yields three entries, each with
                        // quantity 1, price 10 and total 10.
                        for (double lp = 1; lp <= numEntries; lp++)
                        {
                            // MemberwiseClone is a shallow copy, so all clones share the child's
                            // Children, Features, Errors, Tags and Rates lists. Only Quantity,
                            // Price and TotalPrice are set per copy, and TotalPrice becomes the
                            // unit price, replacing what the child's constructor computed.
                            ResolvedProduct newProd = (ResolvedProduct)childResProd.MemberwiseClone();
                            newProd.Quantity = 1;
                            newProd.Price = originalPrice;
                            newProd.TotalPrice = originalPrice;
                            childResProdList.Add(newProd);
                        }
                    }
                    else
                    {
                        childResProdList.Add(childResProd);
                    }

                    foreach (ResolvedProduct resProd in childResProdList)
                    {
                        fChildren.Add(resProd);
                    }
                    
                    // Adds the unit price times the number of entries added, so the example above
                    // adds 30, and a child added once adds its Price once whatever its Quantity.
                    childrenTotalPrices = childrenTotalPrices + childResProd.Price * childResProdList.Count;
                }
                //Now reduce the children total price from the Total net price set. The calling function will add it. Else it will add it multiple times if we have children!
                fTotalPrice = fTotalPrice - childrenTotalPrices;
            }
        }

        public String ProductUID
        {
            get { return fProductUID; }
        }

        /// <summary>
        /// The setter lets the child-splitting step give each quantity-one copy the unit price.
        /// </summary>
        public double Price
        {
            get { return fPrice; }
            set { fPrice = value; }
        }
        
        public String Description
        {
            get { return fDescription; }
        }

        public String Name
        {
            get { return fName; }
        }

        public String OrderCode
        {
            get { return fOrderCode; }
        }

        public String ShortDescription
        {
            get { return fShortDescription; }
        }

        public String LongDescription
        {
            get { return fLongDescription; }
        }
        /// <summary>
        /// The setter lets the child-splitting step force each copy's quantity to 1.
        /// </summary>
        public long Quantity
        {
            get { return fQuantity; }
            set { fQuantity = value; }
        }
        
        /// <summary>
        /// Returns the live list, so anything a caller adds to it changes this product.
        /// </summary>
        public List<ResolvedProduct> Children
        {
            get { return fChildren; }
        }
        
        /// <summary>
        /// The setter lets each split copy carry the unit price as its total.
        /// </summary>
        public double TotalPrice
        {
            get { return fTotalPrice; }
            set { fTotalPrice = value; }
        }
        public String ItemType
        {
            get { return fItemType; }
        }
        public String BehaviorTaxon
        {
            get { return fBehaviorTaxon; }
        }
        public IList<FeatureInfo> Features
        {
            get { return fFeatures; }
        }
 
        public IList<ResolvedErrorSection> Errors
        {
            get { return fErrors; }
        }
        
        public long Width
        {
            get { return fWidth; }
        }
        
        public long Height
        {
            get { return fHeight; }
        }
        
        public long Depth
        {
            get { return fDepth; }
        }

        public String CatalogID
        {
            get { return fCatalogID; }
        }
        
        public bool IsPackage
        {
            get { return fIsPackage; }
        }
        
        public long QuantityPerPack
        {
            get { return fQuantityPerPack; }
        }
        
        public IList<TagSection> Tags
        {
            get { return fTags; }
        }
        
        public IList<PriceRatesSection> Rates
        {
            get { return fRates; }
        }
        
        public String HandingType
        {
            get { return fHandingType; }
        }

        /// <summary>
        /// Writes every field under a fixed name; Children, Features, Errors, Tags and Rates are
        /// added as whole list objects, not flattened.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ProductUID", fProductUID);
            info.AddValue("Price",fPrice);
            info.AddValue("Description",fDescription);
            info.AddValue("Name",fName);
            info.AddValue("OrderCode",fOrderCode);
            info.AddValue("ShortDescription",fShortDescription);
            info.AddValue("LongDescription",fLongDescription);
            info.AddValue("Quantity",fQuantity);
            info.AddValue("Children",fChildren);
            info.AddValue("TotalPrice",fTotalPrice);
            info.AddValue("ItemType",fItemType);
            info.AddValue("BehaviorTaxon",fBehaviorTaxon);
            info.AddValue("Errors", fErrors);
            info.AddValue("Features", fFeatures);
            
            info.AddValue("Height",fHeight);
            info.AddValue("Width",fWidth);
            info.AddValue("Depth",fDepth);

            info.AddValue("CatalogID", fCatalogID);
            info.AddValue("IsPackage", fIsPackage);
            info.AddValue("QuantityPerPack", fQuantityPerPack);
            info.AddValue("Tags", fTags);
            info.AddValue("Rates", fRates);
            info.AddValue("HandingType", fHandingType);
            
        }
    }

    /// <summary>
    /// Normalized feature with its chosen option, built from either product JSON or configuration
    /// JSON; the flags derived from tags and codes drive the filtering done in ResolvedProduct.
    /// </summary>
    [Serializable]
    class FeatureInfo : ISerializable
    {
        public String fFeatureCode;
        public String fFeatureDescription;
        public String fOptionCode;
        public String fOptionDescription;
        //Additional tags... these can be identified by the Code/Description.
        //Currently we have the following.
        /*
         * System - Used for System defined like Depth. Rather than checking against all the significant System defined measures we simply have it to be tagged as system
         * Header - used by the report builder to identify the main product header!
         * Handing - used to identify if this a left or right hand side specification. The parser will have flagged it as a feature. Dont know if we can flag it as anything else as we dont know how it will be stored
         * Distance - Distance related feature 
         * 
         * These will be set from the featSection tags that we process to identify these features. We can benefit by making the report builder, not rely on identifying these criteria but 
         * instead just look at the tags
         * */
        public bool fIsHeader;
        public bool fIsHanding;
        public bool fIsDistance;
        public bool fIsSystem;
        /// <summary>
        /// Empty for features from product JSON and set from ParentProductUUID for configuration
        /// features.
        /// </summary>
        public String fProductUUID;
        public bool fIsSpecialise;

        public String fFeatureName;
        public String fOptionName;

        /// <summary>
        /// Needs at least one option and a non-null tags list; only the first option's code,
        /// description, name and value are read.
        /// </summary>
        public FeatureInfo(FeatureSection featSection)
        {
            fFeatureCode = featSection.Code;
            fFeatureDescription = featSection.Description;
            fOptionCode = featSection.OptionSection[0].Code;
            fOptionDescription = featSection.OptionSection[0].Description;
            
            fIsHeader = false;
            fIsHanding = false;
            fIsSystem = false;
            fIsDistance = false;
            fProductUUID = string.Empty;
            fIsSpecialise = false;

            fFeatureName = featSection.Name;
            fOptionName = featSection.OptionSection[0].Name;

            // A non-null option value overrides the description and marks the feature as a
            // distance; for example, a value "1200" becomes OptionDescription.
            if (featSection.OptionSection[0].Value != null)
            {
                fOptionDescription = featSection.OptionSection[0].Value;
                fIsDistance = true;
            }
            
            IList<String> tags = featSection.Tags;
            // Tags are compared case-sensitively against lowercase words, and unmatched tags are
            // ignored; depth, height and width tags all count as system.
            if (tags.Count > 0)
            {
                foreach (string tag in tags)
                {
                    //These tagging are from the parser. However we are going to create - what a surprise - our own tags to compare
                    if (("header") == tag)
                    {
                        fIsHeader = true;
                    }
                    else if (("system") == tag || ("depth") == tag || ("height") == tag || ("width") == tag)
                    {
                        fIsSystem = true;
                    }
                    else if ( "specialise" == tag )
                    {
                        fIsSpecialise = true;
                    }
                }
            }
            // Handing is detected from the description or the code, whatever the tags say.
            if ("Handing" == fFeatureDescription || "0.HAN"==fFeatureCode)
            {
                fIsHanding = true;
            }
            // For a specialised distance feature, every occurrence of "Specialise" is removed from
            // the code; for example, "WidthSpecialise" becomes "Width".
            if (fIsSpecialise && fIsDistance)
            {
                fFeatureCode = fFeatureCode.Replace("Specialise", "");
            }
        }

        /// <summary>
        /// Reads the single current option and carries the parent product UUID into ProductUUID;
        /// the option and tag objects must both be present.
        /// </summary>
        public FeatureInfo(ConfigFeatureSection featSection)
        {
            fFeatureCode = featSection.Code;
            fFeatureDescription = featSection.Description;
            fOptionCode = featSection.OptionSection.Code;
            // Dimension options take their raw Value, and all others take their DisplayName.
            fOptionDescription = featSection.IsDimension ? featSection.OptionSection.Value : featSection.OptionSection.Description;
            fIsHeader = false;
            fIsHanding = false;
            fIsSystem = false;
            fIsDistance = featSection.IsDimension;
            fProductUUID = featSection.ParentProductUUID;
            fIsSpecialise = false;
            fFeatureName = featSection.Name;
            fOptionName = featSection.OptionSection.Name;
            string tags = featSection.TagSection.Tags;
            if(!string.IsNullOrEmpty(tags))
            {
                // Splits on commas without trimming, so "Header, System" matches Header but not "
                // System". Here Header, System, Depth, Height and Width are capitalized, while
                // specialise stays lowercase.
                foreach(string tag in tags.Split(','))
                {
                    //These tagging are from the parser. However we are going to create - what a surprise - our own tags to compare
                    if (("Header") == tag)
                    {
                        fIsHeader = true;
                    }
                    else if (("System") == tag || ("Depth") == tag || ("Height") == tag || ("Width") == tag)
                    {
                        fIsSystem = true;
                    }
                    else if ("specialise" == tag)
                    {
                        fIsSpecialise = true;
                    }
                }
            }
            if ("Handing" == fFeatureDescription || "0.HAN" == fFeatureCode)
            {
                fIsHanding = true;
            }
            if (fIsSpecialise && fIsDistance)
            {
                fFeatureCode = fFeatureCode.Replace("Specialise", "");
            }
        }

        public String FeatureCode
        {
            get { return fFeatureCode; }
        }

        public String FeatureDescription
        {
            get { return fFeatureDescription; }
        }

        public String OptionCode
        {
            get { return fOptionCode; }
        }

        public String OptionDescription
        {
            get { return fOptionDescription; }
        }


        public bool IsHeader
        {
            get { return fIsHeader; }
        }

        public bool IsHanding
        {
            get { return fIsHanding; }
        }

        public bool IsSystem
        {
            get { return fIsSystem; }
        }

        public bool IsDistance
        {
            get { return fIsDistance; }
        }

        public String ProductUUID
        {
            get { return fProductUUID; }
        }

        public bool IsSpecialise
        {
            get { return fIsSpecialise; }
        }

        public String FeatureName
        {
            get { return fFeatureName; }
        }

        public String OptionName
        {
            get { return fOptionName; }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("FeatureCode", fFeatureCode);
            info.AddValue("FeatureDescription", fFeatureDescription);
            info.AddValue("OptionCode", fOptionCode);
            info.AddValue("OptionDescription", fOptionDescription);
            info.AddValue("IsHeader", fIsHeader);
            info.AddValue("IsDistance", fIsDistance);
            info.AddValue("ProductUUID",fProductUUID);
            info.AddValue("IsHanding", fIsHanding);
            info.AddValue("IsSpecialise", fIsSpecialise);
            info.AddValue("FeatureName", fFeatureName);
            info.AddValue("OptionName", fOptionName);
        }
    }
    
    /// <summary>
    /// Serializable, enumerable wrapper around a list of resolved products, filled through Add.
    /// </summary>
    [Serializable]
    class ResolvedProductList : ISerializable, System.Collections.Generic.IEnumerable<ResolvedProduct>, System.Collections.IEnumerable
    {
        public List<ResolvedProduct> fResolvedProductList;

        public ResolvedProductList()
        {
            fResolvedProductList = new List<ResolvedProduct>();
        }

        #region Implementation of IEnumerable

        public System.Collections.Generic.IEnumerator<ResolvedProduct> GetEnumerator()
        {
            // The boxed List enumerator implements IEnumerator of the element type, so the as-cast
            // returns the enumerator itself.
            return this.fResolvedProductList.GetEnumerator() as IEnumerator<ResolvedProduct>;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration delegates to the generic method, so both walk the same list.
            return this.GetEnumerator();
        }

        #endregion

        public void Add(ResolvedProduct product)
        {
            this.fResolvedProductList.Add(product);
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ResolvedProductList", this.fResolvedProductList);
        }
    }
    
    /// <summary>
    /// Serializable, enumerable wrapper around resolved configuration features, filled through Add.
    /// </summary>
    [Serializable]
    class ResolvedConfigInfo : ISerializable, System.Collections.Generic.IEnumerable<FeatureInfo> , System.Collections.IEnumerable
    {
        public List<FeatureInfo> fResolvedConfigInfo;

        public ResolvedConfigInfo()
        {
            fResolvedConfigInfo = new List<FeatureInfo>();
        }

        #region Implementation of IEnumerable

        public System.Collections.Generic.IEnumerator<FeatureInfo> GetEnumerator()
        {
            return this.fResolvedConfigInfo.GetEnumerator() as IEnumerator<FeatureInfo>;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        public void Add(FeatureInfo featInfo)
        {
            this.fResolvedConfigInfo.Add(featInfo);
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ResolvedConfigInfo", this.fResolvedConfigInfo);
        }
    }
    /// <summary>
    /// Top-level report that combines resolved products, configuration features, and the catalog
    /// and company strings. The constructor starts every part empty, so no part is null unless a
    /// caller sets one.
    /// </summary>
    [Serializable]
    class FinalResolvedReport : ISerializable
    {
        public List<ResolvedProduct> fResolvedProductList;
        public String fCatalogSection;
        public String fCompanySection;
        public List<FeatureInfo> fResolvedConfigInfo;

        public FinalResolvedReport()
        {
            fResolvedProductList = new List<ResolvedProduct>();
            fCatalogSection = string.Empty;
            fCompanySection = string.Empty;
            fResolvedConfigInfo = new List<FeatureInfo>();
        }

        public void AddResolvedProduct(ResolvedProduct product)
        {
            this.fResolvedProductList.Add(product);
        }

        public void AddResolvedFeatureOption(FeatureInfo featureOption)
        {
            this.fResolvedConfigInfo.Add(featureOption);
        }

        public String Catalogs
        {
            set { fCatalogSection = value; }
            get { return fCatalogSection; }
        }

        public String Companies
        {
            set { fCompanySection = value; }
            get { return fCompanySection; }
        }


        /// <summary>
        /// Returns the live list, so items added through it skip AddResolvedProduct but still land
        /// in this report.
        /// </summary>
        public List<ResolvedProduct> FinalResolvedProductList
        {
            get { return this.fResolvedProductList; }
        }

        public List<FeatureInfo> ResolvedConfigInfo
        {
            get { return this.fResolvedConfigInfo; }
        }

        /// <summary>
        /// Writes the four parts under the same names as their public properties.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("FinalResolvedProductList",fResolvedProductList);
            info.AddValue("Catalogs", fCatalogSection);
            info.AddValue("Companies",fCompanySection);
            info.AddValue("ResolvedConfigInfo",fResolvedConfigInfo);
        }
    }
}
