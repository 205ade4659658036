/*
 * Serializable class that inherits everything from tbl_security_aclsRow_Base, adding only a public
 * parameterless constructor.
 */
using System;

namespace PelteMex.Data.IntegrationDB {

	[Serializable()]
	public class tbl_security_aclsRow : tbl_security_aclsRow_Base {
    public tbl_security_aclsRow() { }
	}
}
