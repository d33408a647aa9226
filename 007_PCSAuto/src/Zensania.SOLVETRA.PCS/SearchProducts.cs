/*
 * Holds a ProductType and CloudCat string pair behind read-only getters and supports
 * ISerializable. GetObjectData writes both fields under the keys "ProductType" and "CloudCat", and
 * the SerializationInfo constructor reads them back by the same keys, so the two must stay
 * matched.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

using Zensania.SOLVETRA.PCS;

namespace Zensania.SOLVETRA.PCS
{
    [Serializable]
    public class SearchProducts : ISerializable
    {
        private string ProductType;
        private string CloudCat;
        
        /// <summary>
        /// Empty strings instead of null, so both getters return non-null values for a default
        /// instance.
        /// </summary>
        public SearchProducts()
        {
            this.ProductType = string.Empty;
            CloudCat = string.Empty;
        }


        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ProductType", ProductType);
            info.AddValue("CloudCat", CloudCat);
        }
        public SearchProducts(String productType, String cloudCat)
        {
            this.ProductType = productType;
            CloudCat = cloudCat;
        }

        /// <summary>
        /// Deserialization constructor. SerializationInfo.GetString throws if either key is absent
        /// from the stream.
        /// </summary>
        public SearchProducts(SerializationInfo info, StreamingContext context)
        {
            this.ProductType = info.GetString("ProductType");
            CloudCat = info.GetString("CloudCat");
        }
         public string GetProductType
        {
            get{return this.ProductType;}
        }
        public string GetCloudCat
        {
            get { return CloudCat; }
        }
    }

}
