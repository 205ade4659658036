namespace PelteMex.Data.BuildDB
{
/// <summary>
/// Concrete collection. Its constructor is internal, so code outside the assembly cannot create
/// one.
/// </summary>
public class tbl_ScheduleCollection : tbl_ScheduleCollection_Base
{
	// This code-file is included to faciliate any customization needed. Remember to also include it in the custom DTO-class, as the DTO inherits tbl_ScheduleCollection_Base.
	internal tbl_ScheduleCollection(TfsBuild db) : base(db) { }
}
}
