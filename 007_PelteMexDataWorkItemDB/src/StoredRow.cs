using System;
using System.Data;

namespace PelteMex.Data.WorkItemDB
{
    /// <summary>Finds the stored row that an input row updates, by the stored table's primary key.</summary>
    internal static class StoredRow
    {
        internal static DataRow Find(DataTable stored, DataRow input)
        {
            DataColumn[] keyColumns = stored.PrimaryKey;
            object[] keyValues = new object[keyColumns.Length];
            for (int k = 0; k < keyColumns.Length; k++)
            {
                keyValues[k] = input[keyColumns[k].ColumnName];
            }
            DataRow row = stored.Rows.Find(keyValues);
            if (null == row)
            {
                throw new InvalidOperationException("No matching " + stored.TableName + " row found.");
            }
            return row;
        }
    }
}
