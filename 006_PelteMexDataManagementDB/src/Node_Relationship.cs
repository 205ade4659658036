using System;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// This class is responsible for representing one row of data in the database.  This class
	/// cannot be instantiated; therefore, it is marked as abstract.
	/// </summary>
	[Serializable]
	public abstract class Node_RelationshipRow_Base
	{
		#region Private Members
		private System.Guid _id;
		private System.Guid _ancestor;
		private int _nodeLevel;
		private int _transactionID;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the Node_RelationshipRow_Base class.
		/// </summary>
		public Node_RelationshipRow_Base()
		{
		}
		#endregion
		#region Properties
		/// <summary>
		/// The id column contained either the Project_Id or the Target_Id
		/// </summary>
		/// <value>A Guid that is CodeSmith generated.</value>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="Guid", Justification="CodeSmith generated.  CAB does the same thing.")]
		public System.Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// The Ancestor is the project the node is ultimately attached to.
		/// </summary>
		/// <value>A Guid that is CodeSmith generated.</value>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="Guid", Justification="CodeSmith generated.  CAB does the same thing.")]
		public System.Guid Ancestor
		{
			get { return _ancestor; }
			set { _ancestor = value; }
		}

		/// <summary>
		/// The NodeLevel determines where in the project hierarachy the node sits.
		/// </summary>
		/// <value>A int that is CodeSmith generated.</value>
		public int NodeLevel
		{
			get { return _nodeLevel; }
			set { _nodeLevel = value; }
		}

		/// <summary>
		/// The current version of the row.
		/// </summary>
		/// <value>A int that is CodeSmith generated.</value>
		public int TransactionID
		{
			get { return _transactionID; }
			set { _transactionID = value; }
		}
		#endregion

		public override string ToString()
		{
			// Produces text such as "Node_RelationshipRow:  Id=...  Ancestor=...  NodeLevel=2
			// TransactionID=7", and the type name follows the runtime subclass.
			StringBuilder results = new StringBuilder(this.GetType().Name);
			results.Append(':');
			results.Append("  Id=");
			results.Append(Id);
			results.Append("  Ancestor=");
			results.Append(Ancestor);
			results.Append("  NodeLevel=");
			results.Append(NodeLevel);
			results.Append("  TransactionID=");
			results.Append(TransactionID);
			return results.ToString();
		}
	}

	/// <summary>
	/// This class is responsible for representing one row of data in the database.  This
	/// class cannot be inherieted due to the fact that it is marked as a Serializable class;
	/// which means that it should easily marshal by value and not by reference.
	/// </summary>
	[Serializable]
	public class Node_RelationshipRow : Node_RelationshipRow_Base
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the Node_RelationshipRow class.
		/// </summary>
		public Node_RelationshipRow() : base()
		{
		}
		#endregion
	}
}
