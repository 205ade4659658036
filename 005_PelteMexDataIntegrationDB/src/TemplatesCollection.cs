using System.Data;
using System.Data.SqlTypes;

namespace PelteMex.Data.IntegrationDB
{
	///<remarks>
	///Represents the strongly named DataTable class.
	///</remarks>
	public class TemplatesCollection : TemplatesCollection_Base
	{
		#region Constructors
		///<summary>
        ///Intializes a new instance of the <see cref="TemplatesCollection"/> class.
		///</summary>
		internal TemplatesCollection(TfsIntegration db) : base(db)
		{
		}
		#endregion
	}
}
