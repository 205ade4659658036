/*
 * Holds one WorkItemTextDefinitions row as plain settable properties. The collection's MapRecords
 * and MapRow fill these properties, and its Insert, Update, Save and Delete read them. Nothing is
 * validated, and a new instance starts with AddedDate at DateTime.MinValue, zero integers, and
 * null Words and ChangedOrder. The ChangedOrder property stores and returns the array by
 * reference, so callers share it.
 */
using System;
using System.Data.SqlClient;
using System.Text;

namespace PelteMex.Data.ManagementDB
{
    [Serializable]
    public abstract class WorkItemTextDefinitionsRow_Base
    {
        private DateTime _addedDate;
private int _fldID;
private int _id;
private string _words;
private byte[] _changedOrder;
private int _rev;
private int _transactionID;

        public WorkItemTextDefinitionsRow_Base()
        {
        }

        public DateTime AddedDate
        {
            get { return _addedDate; }
            set { _addedDate = value; }
        }

        public int FldID
        {
            get { return _fldID; }
            set { _fldID = value; }
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Words
        {
            get { return _words; }
            set { _words = value; }
        }

        public byte[] ChangedOrder
        {
            get { return _changedOrder; }
            set { _changedOrder = value; }
        }

        public int Rev
        {
            get { return _rev; }
            set { _rev = value; }
        }

        public int TransactionID
        {
            get { return _transactionID; }
            set { _transactionID = value; }
        }

        public override string ToString()
        {
            // Starts with the runtime type name, then adds Name=value pairs. ChangedOrder is left
            // out, and a null Words appends nothing after "Words=".
            StringBuilder results = new StringBuilder(GetType().Name);
            results.Append(':');

            results.Append("  AddedDate=");
            results.Append(this.AddedDate);
            results.Append("  FldID=");
            results.Append(this.FldID);
            results.Append("  ID=");
            results.Append(this.ID);
            results.Append("  Words=");
            results.Append(this.Words);
            results.Append("  Rev=");
            results.Append(this.Rev);
            results.Append("  TransactionID=");
            results.Append(this.TransactionID);
            return results.ToString();
        }
    }
}
