/*
 * Snapshot of one graphical asset of a Product, prepared for streaming. The constructor copies the
 * session, the product code, the asset geometry and the shape text. GetExternalTextures then
 * parses the shape JSON for image URLs, and callers can swap each one for a local file with
 * ReplaceURLWithLocalPath, which rewrites the stored shape. The URLDecoder and URLSection data
 * contracts describe the only part of that JSON the parser reads. Apart from the shape text, only
 * GroupId can change after construction.
 */
using System;
using System.Text;
using System.Collections.Generic;

using System.Net;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using zensania.Base;
using PCS;
using System.Windows.Forms;
using System.Web;
using System.Timers;

namespace Zensania.SOLVETRA.PCS
{
    internal class StreamedGraphicalAsset
    {
        private string fSessionId;
        private string fProductName;
        private string fItemType;

        private HttpStatusCode fErrorCode;
        private string fErrorDescription;
        private GraphicalAssetState fAssetState;
        private uint? fId;
        private uint? fParentId;
        private ShapeType fShapeType;
        private Point3D fPosition;
        private Vector3D fOrientation;
        private string fShape;
        private string fGroupID;

        //Create the stream from the PCS product

        public StreamedGraphicalAsset(Product product, GraphicalAsset asset)
        {
            fItemType = asset.ItemType;

            fSessionId = product.SessionId;
            fProductName = product.Code;
            fAssetState = asset.State;

            // No error is recorded at construction: the code is the zero value of HttpStatusCode
            // and the description is empty.
            fErrorCode = default(HttpStatusCode);
            fErrorDescription = string.Empty;
            fId = asset.Id;
            fParentId = asset.ParentId;
            fOrientation = asset.Orientation;
            fShape = asset.Shape;
            fPosition = asset.Position;
            fShapeType = asset.ShapeType;
            fGroupID = String.Empty;
        }

        public HashSet<string> GetExternalTextures()
        {
            HashSet<string> externalUrls = new HashSet<string>();
            try
            {
                if (fShape != null)
                {
                    DataContractJsonSerializer js = new DataContractJsonSerializer(typeof(URLDecoder));
                    // The shape text is encoded as UTF-16 bytes for the JSON serializer to read;
                    // only the images array and its url members are bound, and other members are
                    // ignored.
                    MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(fShape));
                    URLDecoder decoder = (URLDecoder)js.ReadObject(stream);

                    foreach (string url in decoder.GetURLS())
                    {
                        // Each URL is decoded only for this check, and only absolute http or https
                        // URLs pass; a relative entry such as textures/a.png fails TryCreate and
                        // is skipped. The undecoded string is what gets stored, because that is
                        // the text ReplaceURLWithLocalPath must find in the shape; the HashSet
                        // drops repeats.
                        var decodedUrl = System.Web.HttpUtility.UrlDecode(url);
                        Uri uriResult = null;
                        if (!String.IsNullOrEmpty(decodedUrl) && Uri.TryCreate(decodedUrl, UriKind.Absolute, out uriResult))
                        {
                            if (Uri.UriSchemeHttp == uriResult.Scheme || Uri.UriSchemeHttps == uriResult.Scheme)
                            {
                                externalUrls.Add(url);
                            }
                        }
                    }
                }
            }
            catch (Exception eEx)
            {
                // Malformed JSON or a missing images array (GetURLS then iterates a null list)
                // ends up here; the failure is logged and the URLs collected so far are still
                // returned.
                PCSAuto.WriteCrashReport("PCSAutoCrash_StreamedGraphicalAsset_GetExternalTextures" + eEx.Message);
            }
            return externalUrls;
        }

        public void ReplaceURLWithLocalPath(string url, string localFilename)
        {
            // Replaces every occurrence of the exact text, so url must be passed as stored in the
            // set from GetExternalTextures; a null shape throws here.
            fShape = fShape.Replace(url, localFilename);
        }

        public string SessionId
        {
            get { return fSessionId; }
        }
        public string ProductName
        {
            get { return fProductName; }
        }
        public string ItemType
        {
            get { return fItemType; }
        }
        public HttpStatusCode ErrorCode
        {
            get { return fErrorCode; }
        }
        public string ErrorDescription
        {
            get { return fErrorDescription; }
        }
        public string Shape
        {
            get { return fShape; }
        }
        public uint? Id
        {
            get { return fId; }
        }
        public uint? ParentId
        {
            get { return fParentId; }
        }
        public Vector3D Orientation
        {
            get { return fOrientation; }
        }
        public Point3D Position
        {
            get { return fPosition; }
        }
        public ShapeType ShapeType
        {
            get { return fShapeType; }
        }
        public GraphicalAssetState State
        {
            get { return fAssetState; }
        }

        public string GroupId
        {
            get { return fGroupID; }
            set { fGroupID = value; }
        }
    }

    [DataContract]
    class URLDecoder
    {
        [DataMember(Name = "images")]
        public IList<URLSection> ListURLS
        {
            get; set;
        }

        /// <summary>
        /// Flattens the images entries into their url strings, dropping null or empty ones;
        /// ListURLS must not be null.
        /// </summary>
        public IList<string> GetURLS () 
        {
            IList<string> listStr = new List<string>();

            foreach(URLSection element in ListURLS)
            {
                if (!String.IsNullOrEmpty(element.URL))
                {
                    listStr.Add(element.URL);
                }
            }

            return listStr;
        }
    }

    [DataContract]
    class URLSection
    {
        [DataMember(Name = "url")]
        public string URL
        {
            get; set;
        }
    }
}
