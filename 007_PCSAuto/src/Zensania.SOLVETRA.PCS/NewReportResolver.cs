using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Zensania.SOLVETRA.PCS
{
    [DataContract]
    class ClassificationSection
    {
        [DataMember(Name = "itemType", IsRequired = false)]
        public string ItemType { get; set; }

        [DataMember(Name = "behaviourTaxon", IsRequired = false)]
        public string BehaviourTaxon { get; set; }
    }

    [DataContract]
    class DescriptionSection
    {
        [DataMember(Name = "default", IsRequired = false)]
        public string Default { get; set; }

        [DataMember(Name = "short", IsRequired = false)]
        public string Short { get; set; }

        [DataMember(Name = "long", IsRequired = false)]
        public string Long { get; set; }
    }

    [DataContract]
    class DimensionSection
    {
        [DataMember(Name = "exact")]
        public ExactDimensionSection ExactDimension { get; set; }
    }

    [DataContract]
    class ExactDimensionSection
    {
        [DataMember(Name = "width")]
        public long Width { get; set; }

        [DataMember(Name = "depth")]
        public long Depth { get; set; }

        [DataMember(Name = "height")]
        public long Height { get; set; }
    }

    //the whole report of the SDK (ReportEventArgs.JsonReport)
    [DataContract]
    class CommercialReportParser
    {
        [DataMember(Name = "commercialProducts")]
        public IList<CommericalProductsParser> CommercialProducts { get; set; }

        [DataMember(Name = "catalogs", IsRequired = false)]
        public IList<string> Catalogs { get; set; }

        [DataMember(Name = "companies", IsRequired = false)]
        public IList<string> Companies { get; set; }
    }

    //turns the SDK's report (or a product's configuration information) into the report sent to the host
    class NewReportResolver
    {
        private String fJson;

        public NewReportResolver(String json)
        {
            fJson = json;
        }

        private T Parse<T>()
        {
            DataContractJsonSerializer js = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(fJson ?? string.Empty)))
            {
                return (T)js.ReadObject(stream);
            }
        }

        //one resolved product per design product (instance) of each commercial product; when products are
        //given only theirs are kept
        public FinalResolvedReport ResolveReport(Product[] products)
        {
            FinalResolvedReport theReport = new FinalResolvedReport();
            CommercialReportParser report = Parse<CommercialReportParser>();

            foreach (CommericalProductsParser productParser in report.CommercialProducts ?? new List<CommericalProductsParser>())
            {
                IList<SourceDesignProductsSection> instances = productParser.SourceDesignProducts ?? new List<SourceDesignProductsSection>();
                productParser.SourceDesignProducts = instances;
                for (int entry = 0; entry < Math.Max(1, instances.Count); entry++)
                {
                    ResolvedProduct resolvedProduct = new ResolvedProduct(productParser, entry);
                    if (instances.Count > 1)
                    {
                        //A product placed several times is split into one entry per placement, each with its share.
                        long quantity;
                        resolvedProduct.Quantity = long.TryParse(instances[entry].Quantity, out quantity) ? quantity : 1;
                        resolvedProduct.TotalPrice = productParser.Quantity > 0 ? resolvedProduct.TotalPrice * resolvedProduct.Quantity / productParser.Quantity : resolvedProduct.TotalPrice;
                    }
                    if (products.Length == 0 || products.Any(p => p.UUID == resolvedProduct.ProductUID))
                    {
                        theReport.AddResolvedProduct(resolvedProduct);
                    }
                }
            }
            theReport.Catalogs = string.Join(",", report.Catalogs ?? new List<string>());
            theReport.Companies = string.Join(",", report.Companies ?? new List<string>());
            return theReport;
        }

        //the features and options of a configured product (ConfigurationInformationEventArgs.Information.Data)
        public FinalResolvedReport ResolveFO()
        {
            FinalResolvedReport theReport = new FinalResolvedReport();
            foreach (ConfigFeatureSection featSection in Parse<List<ConfigFeatureSection>>())
            {
                if (featSection.OptionSection != null)
                {
                    featSection.TagSection = featSection.TagSection ?? new FOTagSection();
                    theReport.AddResolvedFeatureOption(new FeatureInfo(featSection));
                }
            }
            return theReport;
        }
    }
}
