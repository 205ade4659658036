/*
 * Concrete access class for tbl_WorkspaceTemplate; every query, insert, update, delete and mapping
 * is inherited unchanged from its base.
 */
using System.Data.SqlTypes;


namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Represents the tbl_WorkspaceTemplate table.
	/// </summary>
	public class tbl_WorkspaceTemplateCollection : tbl_WorkspaceTemplateCollection_Base
	{
	    #region Constructors
        
		/// <summary>
		/// Internal, so only code within this assembly can create instances.
		/// </summary>
		internal tbl_WorkspaceTemplateCollection(TfsBuild db) : base(db) {}
        
		#endregion
	}
}
