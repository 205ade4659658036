namespace PelteMex.Data.ManagementDB
{
	using System.Data;
	using System.Data.SqlClient;


	/// <summary>
	/// Represents the Transactions table.
	/// </summary>
	public class TransactionsCollection : TransactionsCollection_Base
	{
		/// <summary>
		/// Used internally by the TFSDB class.
		/// </summary>
		internal TransactionsCollection(TFSDB db) : base(db)
		{
		}

        public TransactionsRow GetLastRecord()
        {
            // This is plain SQL text, and the last record means the row with the highest ID.
            IDbCommand cmd = Database.CreateCommand("SELECT * FROM [Transactions] Where ID = (Select MAX(ID) from [Transactions])");
            TransactionsRow[] recordset = MapRecords(cmd);
            // An empty table yields no rows, and null is returned then.
            return recordset.Length == 0 ? null : recordset[0];
        }
	}
}
