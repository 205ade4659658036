/*
 * Concrete Extended_Attributes row type; all fields and formatting come from its base class.
 */
using System;

namespace PelteMex.Data.ManagementDB
{
	[Serializable]
	public class Extended_AttributesRow : Extended_AttributesRow_Base
	{
    public Extended_AttributesRow() : base()
    {
    }
	}
}
