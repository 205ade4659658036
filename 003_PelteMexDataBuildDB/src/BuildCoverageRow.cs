/*
 * Concrete, serializable coverage row that adds no members to its abstract base.
 */
using System;

namespace PelteMex.Data.BuildDB
{
	[Serializable]
	public class BuildCoverageRow : BuildCoverageRow_Base
	{
		public BuildCoverageRow() : base() {
		}
	}
}
