using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;

namespace PelteMex.Data.IntegrationDB
{
	///<remarks>
	///Represents the strongly named DataTable class.
	///</remarks>
	public class tbl_node_ancestorsCollection : tbl_node_ancestorsCollection_Base
	{
		/// <summary>
		/// The recursive CTE starts at the node's level-0 row and follows each ancestor id to that
		/// node's own rows with level above 0. {0} is filled by string.Format, so the id must be a
		/// Guid string.
		/// </summary>
		private const string GetNodesRecursively = @";WITH NodeAncestors AS 
(
	SELECT *
	FROM tbl_node_ancestors
	WHERE id = '{0}' AND [LEVEL] = 0
	UNION ALL 
		SELECT N.*
	FROM tbl_node_ancestors as N
		JOIN NodeAncestors as NA
			ON N.id = NA.ancestor and N.[level] > 0
)
Select * from NodeAncestors";
		#region Constructors
		///<summary>
        ///Intializes a new instance of the <see cref="tbl_node_ancestorsCollection"/> class.
		///</summary>
		internal tbl_node_ancestorsCollection(TfsIntegration db) : base(db)
		{
		}
		#endregion

        public tbl_node_ancestorsRow[] GetNodeAncestorsByProjectID(Guid ProjectID) {

            ArrayList recordList = new ArrayList();
            TfsIntegration db = base.Database;
            try
            {
                // ProjectID is a Guid, so its ToString output holds only hex digits and hyphens
                // when placed inside the quoted literal.
                tbl_nodesRow[] nodes = db.tbl_nodesCollection.GetAsArray("project_context = '" + ProjectID.ToString() + "'", null);
                foreach (tbl_nodesRow node in nodes)
                {
                    string id = node.Id.ToString();
                    // One query runs per node, so the cost grows with the node count. Ancestors
                    // shared by several nodes appear once per node in the result.
                    tbl_node_ancestorsRow[] nodeAncestors = GetAsArray(string.Format(GetNodesRecursively , id), null);
                    recordList.AddRange(nodeAncestors);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return (tbl_node_ancestorsRow[])recordList.ToArray(typeof(tbl_node_ancestorsRow));
        }

        ///<summary>
        ///Gets a database <see cref="IDbCommand"/> with the given parameters.
        ///</summary>
        ///<param name="whereSql">The complete SQL statement to execute.</param>
        ///<returns>A <see cref="IDbCommand"/> object.</returns>
        protected override IDbCommand CreateGetCommand(string whereSql, string orderBySql)
        {
            // This override takes whereSql as the whole statement and ignores orderBySql, so every
            // inherited Get method here must be given a complete query rather than a WHERE clause.
            return Database.CreateCommand(whereSql);
        }
    }
}
