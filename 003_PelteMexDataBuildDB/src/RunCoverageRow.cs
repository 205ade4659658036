// Description        : This file represents an entity in the BuildDB database and maps the RunCoverage table.

using System;


namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Derived type kept empty so that members can be added without changing the base class.
	/// </summary>
	[Serializable]
	public class RunCoverageRow : RunCoverageRow_Base
	{

	}
}
