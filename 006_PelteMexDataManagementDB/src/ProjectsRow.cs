/*
 * Concrete Projects row type; all state and formatting live in ProjectsRow_Base.
 */
using System;

namespace PelteMex.Data.ManagementDB
{
	[Serializable]
	public class ProjectsRow : ProjectsRow_Base
	{
    public ProjectsRow() : base()
    {
    }
	}
}
