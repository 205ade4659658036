/*
 * Holds one row's values as plain fields behind get and set properties, with no validation or
 * change tracking, and can render them as a single line of text. Subclasses supply the concrete
 * row type. The class is marked serializable, so instances can be serialized along with their
 * field values.
 */
using System;

namespace PelteMex.Data.WorkItemDB
{
/// <summary>
/// Base representation of a row from the LocalRelatedEdges table.
/// </summary>
[Serializable()]
public abstract class LocalRelatedEdgesRow_Base
{
    private int _loID;
    private bool _fromLo;
    private bool _fromHi;
    private int _hiID;
    /// <summary>
    /// DateTime is a value type, so this field stays at DateTime.MinValue until it is assigned, and
    /// the same holds for _removedDate; an unset date therefore cannot be told apart from a real
    /// MinValue.
    /// </summary>
    private DateTime _addedDate;
    private int _adderID;
    private int _edgeID;
    private string _comment;
    private DateTime _removedDate;


    public LocalRelatedEdgesRow_Base()
    {
    }
	
	public int LoID
	{
		get
		{
			return _loID;
		}
		set
		{
		    _loID = value;
		}
	}

	public bool FromLo
	{
		get
		{
			return _fromLo;
		}
		set
		{
		    _fromLo = value;
		}
	}

	public bool FromHi
	{
		get
		{
			return _fromHi;
		}
		set
		{
		    _fromHi = value;
		}
	}

	public int HiID
	{
		get
		{
			return _hiID;
		}
		set
		{
		    _hiID = value;
		}
	}

	public DateTime AddedDate
	{
		get
		{
			return _addedDate;
		}
		set
		{
		    _addedDate = value;
		}
	}

	public int AdderID
	{
		get
		{
			return _adderID;
		}
		set
		{
		    _adderID = value;
		}
	}

	public int EdgeID
	{
		get
		{
			return _edgeID;
		}
		set
		{
		    _edgeID = value;
		}
	}

	public string Comment
	{
		get
		{
			return _comment;
		}
		set
		{
		    _comment = value;
		}
	}

	public DateTime RemovedDate
	{
		get
		{
			return _removedDate;
		}
		set
		{
		    _removedDate = value;
		}
	}

    /// <summary>
    /// Builds one line from the runtime type name, a colon, then each property as two spaces, name,
    /// '=' and value in declaration order, e.g. "LocalRelatedEdgesRow:  LoID=3  FromLo=True ..."; a
    /// null Comment appends nothing after "Comment=".
    /// </summary>
    public override string ToString()
    {
        System.Text.StringBuilder ret = new System.Text.StringBuilder(
            GetType().Name);
        ret.Append(':');
        ret.Append("  LoID=");
        ret.Append(LoID);
        ret.Append("  FromLo=");
        ret.Append(FromLo);
        ret.Append("  FromHi=");
        ret.Append(FromHi);
        ret.Append("  HiID=");
        ret.Append(HiID);
        ret.Append("  AddedDate=");
        ret.Append(AddedDate);
        ret.Append("  AdderID=");
        ret.Append(AdderID);
        ret.Append("  EdgeID=");
        ret.Append(EdgeID);
        ret.Append("  Comment=");
        ret.Append(Comment);
        ret.Append("  RemovedDate=");
        ret.Append(RemovedDate);
        return ret.ToString();
    }
}

} // end of namespace
