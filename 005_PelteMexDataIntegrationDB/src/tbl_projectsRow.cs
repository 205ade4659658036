using System;

namespace PelteMex.Data.IntegrationDB
{
	/// Object representation of the 'tbl_projects' table.<br />
	//-----------------------------
	[Serializable]
	public class tbl_projectsRow : tbl_projectsRow_Base
	{
		//-----------------------------
		/// Constructor
		//-----------------------------
		public tbl_projectsRow()
		{
		}
	}
}
