/*
 * Holds one subscription record as a set of serializable fields, each exposed through a plain
 * get/set property with no validation. ToString renders all of them into a single diagnostic line.
 * Being abstract, it is used only through a derived row type, and that type's runtime name heads
 * the line.
 */
using System.Text;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Marks the type for runtime serialization, which captures the private fields by name, so
	/// renaming a field changes the serialized shape.
	/// </summary>
	[System.Serializable]
	public abstract class SubscriptionRow_Base
	{
		private int _id;
		private string _event_type;
		private string _expression;
		private string _subscriber;
		private int _schedule;
		private int _delivery_type;
		private string _address;
		private string _classification;
		private int _transactionID;

		public SubscriptionRow_Base() 
		{
		}

		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Event_type
		{
			get { return _event_type; }
			set { _event_type = value; }
		}

		public string Expression
		{
			get { return _expression; }
			set { _expression = value; }
		}

		public string Subscriber
		{
			get { return _subscriber; }
			set { _subscriber = value; }
		}

		public int Schedule
		{
			get { return _schedule; }
			set { _schedule = value; }
		}

		public int Delivery_type
		{
			get { return _delivery_type; }
			set { _delivery_type = value; }
		}

		public string Address
		{
			get { return _address; }
			set { _address = value; }
		}

		public string Classification
		{
			get { return _classification; }
			set { _classification = value; }
		}

		public int TransactionID
		{
			get { return _transactionID; }
			set { _transactionID = value; }
		}

		/// <summary>
		/// Starts with the runtime type name, so a derived row prints its own class name, then "
		/// Id=7  Event_type=..." and so on. A null string property appends nothing, so "Address="
		/// is followed directly by the next two-space separator.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder text = new StringBuilder(GetType().Name);
			text.Append(':');
			text.Append("  Id="); text.Append(Id);
			text.Append("  Event_type="); text.Append(Event_type);
			text.Append("  Expression="); text.Append(Expression);
			text.Append("  Subscriber="); text.Append(Subscriber);
			text.Append("  Schedule="); text.Append(Schedule);
			text.Append("  Delivery_type="); text.Append(Delivery_type);
			text.Append("  Address="); text.Append(Address);
			text.Append("  Classification="); text.Append(Classification);
			text.Append("  TransactionID="); text.Append(TransactionID);
			return text.ToString();
		}
	}
}
