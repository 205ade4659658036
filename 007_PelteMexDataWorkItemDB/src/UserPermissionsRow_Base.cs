namespace PelteMex.Data.WorkItemDB
{
	/// <summary>
	/// The base class that implements properties of a &lt;see cref="UserPermissionsRow"/&gt; object (which 
	/// represents a record in a database table).
	/// </summary>
	[System.Serializable]
	public abstract class UserPermissionsRow_Base {

		#region Columns

		#region UserID
		private string _userID ;

		/// <summary>
		/// Gets/sets the value of the UserID column.
		/// </summary>
		public string UserID {
			get { return  _userID ; }
			set { _userID = value ; }
		}
		#endregion // UserID

		#region AreaID
		private int _areaID ;

		/// <summary>
		/// Gets/sets the value of the AreaID column.
		/// </summary>
		public int AreaID {
			get { return  _areaID ; }
			set { _areaID = value ; }
		}
		#endregion // AreaID

		#region SecurityMask
		private byte _securityMask ;

		/// <summary>
		/// Gets/sets the value of the SecurityMask column.
		/// </summary>
		public byte SecurityMask {
			get { return  _securityMask ; }
			set { _securityMask = value ; }
		}
		#endregion // SecurityMask

		#region FDeny
		private bool _fDeny ;

		/// <summary>
		/// Gets/sets the value of the FDeny column.
		/// </summary>
		public bool FDeny {
			get { return  _fDeny ; }
			set { _fDeny = value ; }
		}
		#endregion // FDeny

		#endregion // end of Columns



		/// <summary>
		/// Parameterless constructor.
		/// </summary>
		public UserPermissionsRow_Base()
		{
		}

		/// <summary>
		/// Returns a debug-friendly string for this instance.
		/// </summary>
		public override string ToString()
		{
			// The string starts with the runtime type name, so a derived row class shows its own
			// name.
			System.Text.StringBuilder __sb = new System.Text.StringBuilder(GetType().Name);
             __sb.Append(":");

            __sb.Append("  UserID=");
            // A null UserID appends nothing rather than throwing, so a row that is not filled in
            // can still be printed.
            __sb.Append(UserID);
               __sb.Append("  AreaID=");
            __sb.Append(AreaID);
               __sb.Append("  SecurityMask=");
            // SecurityMask is printed as a plain decimal byte, not broken into flags.
            __sb.Append(SecurityMask);
               __sb.Append("  FDeny=");
            // FDeny prints as True or False.
            __sb.Append(FDeny);
            return __sb.ToString();
		}

	}
}
