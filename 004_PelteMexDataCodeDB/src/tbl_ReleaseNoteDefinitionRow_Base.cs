using System;
using System.Text;

namespace PelteMex.Data.CodeDB
{
	/// <summary>
	/// Every field has a plain accessor, except DisplayOrder, which also keeps a null flag because
	/// the column can be empty.
	/// </summary>
	[Serializable]
	public abstract class tbl_ReleaseNoteDefinitionRow_Base
	{
		private string _associatedItem;
		private string _fieldName;
		private bool _required;
		private int _displayOrder;
		/// <summary>
		/// DisplayOrder counts as null until it is first set.
		/// </summary>
		private bool _displayOrderNull = true;
		
		#region Constructor
		/// <summary>
		/// Initialize instance
		/// </summary>
		public tbl_ReleaseNoteDefinitionRow_Base() {}
		#endregion	// End of Constructor
		
		#region Public Properties
		/// <summary>
		/// Value of the AssociatedItem.
		/// </summary>
		public string AssociatedItem
		{
			get
			{
				return _associatedItem;
			}
			set
			{
				_associatedItem = value;
			}
		}
		/// <summary>
		/// Value of the FieldName.
		/// </summary>
		public string FieldName
		{
			get
			{
				return _fieldName;
			}
			set
			{
				_fieldName = value;
			}
		}
		/// <summary>
		/// Value of the Required.
		/// </summary>
		public bool Required
		{
			get
			{
				return _required;
			}
			set
			{
				_required = value;
			}
		}
		/// <summary>
		/// Value of the DisplayOrder.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">If value has never assigned or assigned by null.</exception>
		public int DisplayOrder
		{
			get
			{
				// Reading a null DisplayOrder throws instead of returning 0, so callers test
				// IsDisplayOrderNull first.
				if (IsDisplayOrderNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _displayOrder;
			}
			set
			{
				// Setting a value clears the null flag; setting IsDisplayOrderNull to true later
				// hides the value but keeps it stored.
				_displayOrderNull = false;
				_displayOrder = value;
			}
		}
		/// <summary>
		/// Indicate whether the value of DisplayOrder property is null.
		/// </summary>
		public bool IsDisplayOrderNull
		{
			get
			{
				return _displayOrderNull;
			}
			set
			{
				_displayOrderNull = value;
			}
		}
		#endregion	// End of Public Properties
		
		#region ToString
		/// <summary>
		/// Print field names and contents to String.
		/// </summary>
		public override string ToString()
		{
			StringBuilder buffer = new StringBuilder(GetType().Name);
			buffer.Append(':');
			
			buffer.Append("  AssociatedItem=");
			buffer.Append(AssociatedItem);
			buffer.Append("  FieldName=");
			buffer.Append(FieldName);
			buffer.Append("  Required=");
			buffer.Append(Required);
			buffer.Append("  DisplayOrder=");
			// The null check stops ToString from throwing on an empty DisplayOrder.
			buffer.Append((IsDisplayOrderNull) ? "<NULL>" : DisplayOrder.ToString());

			return buffer.ToString();
		}
		#endregion	// End of ToString
	}	// End of tbl_ReleaseNoteDefinitionRow_Base Class
}	// End of namespace
