/*
 * Holds one record of the tbl_subscription table as plain fields behind get/set properties, and
 * ToString gives a one-line dump of all eight fields in declaration order.
 */
using System;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_subscriptionRow_Base Class

	/// <summary>
	/// This is a Data Row Class which maps one record of the tbl_subscription table.
	/// </summary>
	[Serializable]
	public abstract class tbl_subscriptionRow_Base
	{
		#region Field Declarations

		/// <summary>
		/// Int fields default to 0 and string fields to null, so a fresh row cannot tell an unset
		/// number from a stored zero.
		/// </summary>
		private int _id;
		private string _event_type;
		private string _expression;
		private string _subscriber;
		private int _schedule;
		private int _delivery_type;
		private string _address;
		private string _classification;

		#endregion

		/// <summary>
		/// Does no work, so every field keeps its default until a property setter assigns it.
		/// </summary>
		public tbl_subscriptionRow_Base() 
		{
		}

		#region Public Properties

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
		#endregion

		public override string ToString()
		{
			// Starts with the runtime type name, so a derived row class prints its own name, e.g.
			// "tbl_subscriptionRow:  Id=5  Event_type=…".
			System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder(this.GetType().Name);
			objStringBuilder.Append(":");
			objStringBuilder.Append("  Id=");
			objStringBuilder.Append(this.Id);
			objStringBuilder.Append("  Event_type=");
			// A null string appends nothing, so an unset field shows as "  Event_type=" with an
			// empty value.
			objStringBuilder.Append(this.Event_type);
			objStringBuilder.Append("  Expression=");
			objStringBuilder.Append(this.Expression);
			objStringBuilder.Append("  Subscriber=");
			objStringBuilder.Append(this.Subscriber);
			objStringBuilder.Append("  Schedule=");
			objStringBuilder.Append(this.Schedule);
			objStringBuilder.Append("  Delivery_type=");
			objStringBuilder.Append(this.Delivery_type);
			objStringBuilder.Append("  Address=");
			objStringBuilder.Append(this.Address);
			objStringBuilder.Append("  Classification=");
			objStringBuilder.Append(this.Classification);

			return objStringBuilder.ToString();
		}
	}
	#endregion
}
