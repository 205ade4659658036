/*
 * Abstract serializable data holder for one record: an integer ID plus a platform name and a
 * flavor name, set and read without checks; PlatformsFlavorsRow derives from it.
 */
using System;
namespace PelteMex.Data.BuildDB
{
	[Serializable()]
	public abstract class PlatformsFlavorsRow_Base
	{
		/// <summary>
		/// Stays 0, and both strings stay null, until a caller assigns them.
		/// </summary>
		private int _PlatformFlavorID;
		private string _PlatformName;
		private string _FlavorName;

		public PlatformsFlavorsRow_Base() {}

		public int PlatformFlavorID
		{
			get { return _PlatformFlavorID; }
			set { _PlatformFlavorID = value; }
		}
		public string PlatformName
		{
			get { return _PlatformName; }
			set { _PlatformName = value; }
		}
		public string FlavorName
		{
			get { return _FlavorName; }
			set { _FlavorName = value; }
		}
	}
} // End namespace
