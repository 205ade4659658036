using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Provides a strong-typed wrapper class for records in the tbl_link table.
	/// </summary>
	[Serializable()]
	public class tbl_linkRow : tbl_linkRow_Base
	{
	    /// <summary>
	    /// Initializes a new instance of the <see cref="tbl_linkRow"/> class.
	    /// </summary>
	    public tbl_linkRow()
	    {
	    }
	 }
}
