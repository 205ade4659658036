/*
 * Concrete serializable template row; every member comes from TemplatesRow_Base.
 */
using System;
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Data.IntegrationDB
{
	#region TemplatesRow
	
	[Serializable]
	public class TemplatesRow : TemplatesRow_Base
	{
	}
	
	#endregion
} // end namespace
