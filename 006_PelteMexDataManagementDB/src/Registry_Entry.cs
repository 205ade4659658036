/*
 * Defines the serializable registry-entry row, which holds an id, a type string and a transaction
 * id with no null tracking, and whose ToString lists those three values.
 */
using System;
using System.Data.SqlClient;
using System.Text;

namespace PelteMex.Data.ManagementDB
{
    [Serializable]
    public class Registry_EntryRow : Registry_EntryRow_Base
    {
        public Registry_EntryRow() { }
    }

    [Serializable]
    public abstract class Registry_EntryRow_Base
    {
        private int _id;
        private string _type;
        /// <summary>
        /// Plain int with no null flag, so an unset value reads as 0.
        /// </summary>
        private int _transactionID;

        public Registry_EntryRow_Base()
        {
        }

        public int Id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        public string Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        public int TransactionID
        {
            get
            {
                return _transactionID;
            }

            set
            {
                _transactionID = value;
            }
        }

        /// <summary>
        /// Starts with the runtime class name, so an instance prints as Registry_EntryRow rather
        /// than the base name.
        /// </summary>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder(this.GetType().Name);
            sb.Append(':');
            sb.Append("  Id=");
            sb.Append(Id);
            sb.Append("  Type=");
            sb.Append(Type);
            sb.Append("  TransactionID=");
            sb.Append(TransactionID);
            return sb.ToString();
        }
    }
}
