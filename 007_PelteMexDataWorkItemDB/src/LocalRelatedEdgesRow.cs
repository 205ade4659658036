using System;

namespace PelteMex.Data.WorkItemDB
{
// A LocalRelatedEdgesRow object represents one row of LocalRelatedEdges information from 
// the database.  It can be used both to create new LocalRelatedEdges, as well as to  
// pass around multiple LocalRelatedEdges together in LocalRelatedEdgesRow[]'s in the object api. 
[Serializable()]
public class LocalRelatedEdgesRow : LocalRelatedEdgesRow_Base
{
    public LocalRelatedEdgesRow()
    {
    }
}

} // end of namespace
