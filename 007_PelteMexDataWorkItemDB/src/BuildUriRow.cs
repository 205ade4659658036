/*
 * Concrete serializable row that only inherits BuildUriRow_Base's four column values.
 */
namespace PelteMex.Data.WorkItemDB 
{
	using System;

	[Serializable]
	public class BuildUriRow : BuildUriRow_Base
	{
		public BuildUriRow()
		{
		}
	}
}
