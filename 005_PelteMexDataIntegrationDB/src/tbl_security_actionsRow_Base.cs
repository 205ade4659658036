/*
 * Holds one tbl_security_actions row in four plain properties with no null tracking, so Order_no
 * and Display_action always carry a value (0 and false by default), while the string keys may be
 * null.
 */
using System;
using System.Text;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a simple Data Transfer Object that holds a single row of the tbl_security_actions table.
	/// </summary>
	[Serializable()]
	public abstract class tbl_security_actionsRow_Base
	{
		private String _class_id;
		private String _action_id;
		private Byte _order_no;
		private Boolean _display_action;

		public tbl_security_actionsRow_Base()
		{
		}

		public String Class_id
		{
			get { return _class_id; }
			set { _class_id = value; }
		}

		public String Action_id
		{
			get { return _action_id; }
			set { _action_id = value; }
		}

		public Byte Order_no
		{
			get { return _order_no; }
			set { _order_no = value; }
		}

		public Boolean Display_action
		{
			get { return _display_action; }
			set { _display_action = value; }
		}

		public override string ToString()
		{
			// Starts with the runtime type's name, so a subclass prints its own name; a null
			// string property appends nothing after its label.
			StringBuilder buffer = new StringBuilder(this.GetType().Name);
			buffer.Append(':');
			buffer.Append("  Class_id=");
			buffer.Append(Class_id);
			buffer.Append("  Action_id=");
			buffer.Append(Action_id);
			buffer.Append("  Order_no=");
			buffer.Append(Order_no);
			buffer.Append("  Display_action=");
			buffer.Append(Display_action);
			return buffer.ToString();
		}
	}
}
