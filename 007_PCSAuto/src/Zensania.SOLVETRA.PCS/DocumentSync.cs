/*
 * Carries one document synchronization item: a document ID, a SynchronizeDocumentType, a list of
 * Product units, a state string and raw JSON text. It implements ISerializable, so GetObjectData
 * and the SerializationInfo constructor form a pair whose key names must stay identical, and
 * renaming a key on one side breaks reading back. After construction the values are only read,
 * through the Get-prefixed properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Zensania;

namespace Zensania.SOLVETRA.PCS
{
    [Serializable]
    public class DocumentSync : ISerializable
    {

        private IList<Product> UnitList;
        private SynchronizeDocumentType SyncType;
        private string DocID;

        private string jsonData;

        private string DocState;

        /// <summary>
        /// Sets every field to empty or None except UnitList, which stays null, so callers of
        /// GetUnitList must handle null.
        /// </summary>
        public DocumentSync()
        {
            DocID = String.Empty;
            SyncType = SynchronizeDocumentType.None;
            DocState = String.Empty;
            jsonData = String.Empty;
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("DocID", DocID);
            info.AddValue("SyncType", SyncType);
            info.AddValue("UnitList", UnitList);
            info.AddValue("DocState", DocState);
            info.AddValue("jsonData", jsonData);
        }

        public DocumentSync(string docID, SynchronizeDocumentType syncType, IList<Product> unitList, string docState, string jsondata)
        {
            UnitList = unitList;
            SyncType = syncType;
            DocID = docID;
            DocState = docState;
            jsonData = jsondata;
        }

        public DocumentSync(SerializationInfo info, StreamingContext context)
        {
            DocID = info.GetString("DocID");
            SyncType = (SynchronizeDocumentType)info.GetInt16("SyncType");
            // The list is read back as an IEnumerable and copied into a fresh List, so the
            // restored object owns its own list; a stored null stays null.
            IEnumerable<Product> units = (IEnumerable<Product>)info.GetValue("UnitList", typeof(IEnumerable<Product>));
            UnitList = units != null ? new List<Product>(units) : null;
            DocState = info.GetString("DocState");
            jsonData = info.GetString("jsonData");
        }

        public SynchronizeDocumentType GetSyncType
        {
            get
            {
                return SyncType;
            }
        }

        public String GetDocID
        {
            get
            {
                return DocID;
            }
        }

        public String GetJsonData
        {
            get
            {
                return jsonData;
            }
        }

        public IList<Product> GetUnitList
        {
            get
            {
                return UnitList;
            }
        }

        public String GetDocState
        {
            get
            {
                return DocState;
            }
        }
    }
}
