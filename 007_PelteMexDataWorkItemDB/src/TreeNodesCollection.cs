/*
 * Loads a node named by a project and every non-deleted node below it from TreeNodes, using one
 * recursive SQL query run through the shared database context.
 */
using System;
using System.Data;

namespace PelteMex.Data.WorkItemDB {
    #region TreeNodesCollection Class
	/// <summary>
	/// Represents a collection of TreeNodes records.
	/// </summary>
	public class TreeNodesCollection : TreeNodesCollection_Base 
	{
        private const string ProjectNameParameterName = "Name";

        /// <summary>
        /// The anchor takes root rows, with ParentId 0, whose Name matches; the recursive part adds
        /// non-deleted children of rows already found, so a deleted node also hides its whole
        /// subtree.
        /// </summary>
        private const string GetAllLayoutNodesRecursiveSQL =
                @"WITH NodeAncestors AS 
                    (
                    SELECT * 
                    FROM TreeNodes 
                    WHERE [Name] = {0} and ParentId = 0 and fDeleted = 0
                    
        			UNION ALL 
                    
        			SELECT N.* 
                    FROM TreeNodes as N 
                    JOIN NodeAncestors as NA 
                    ON NA.id = N.parentid and N.ParentId > 0 and N.fDeleted = 0
                    ) Select * from NodeAncestors order by ID";

		internal TreeNodesCollection(TfsWorkItemTracking db) : base(db) {}

		public TreeNodesRow[] GetNodeAncestorsByName(string ProjectName)
		{
		    TfsWorkItemTracking db = this.Database;
		    TreeNodesRow[] result;

		    try
		    {
		        // {0} becomes the provider's parameter name, and the next line binds ProjectName
		        // under the same constant, so the two must stay matched.
		        IDbCommand cmd = db.CreateCommand(string.Format(GetAllLayoutNodesRecursiveSQL, db.CreateSqlParameterName(ProjectNameParameterName)));
		        db.AddParameter(cmd, ProjectNameParameterName, DbType.String, ProjectName);
		        result = MapRecords(cmd);
		    }
		    catch (System.Exception ex)
		    {
		        throw ex;
		    }

		    return result;
		}
        
	}
	#endregion

}
