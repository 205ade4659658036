/*
 * A concrete, serializable ADObjectsRow with a parameterless constructor; every member comes from
 * ADObjectsRow_Base.
 */
using System;
using System.Xml.Serialization;

namespace PelteMex.Data.WorkItemDB
{
	[Serializable]
	public class ADObjectsRow: ADObjectsRow_Base
	{
		public ADObjectsRow(): base()
		{}
	} 
} 
