using System.Data;

namespace PelteMex.TFS.Management.Data
{
    /// <summary>
    /// Typed DataSet holding the classification structure (area and iteration nodes) of team projects,
    /// as listed by ICommonStructureService.ListStructures.
    /// </summary>
    public class ProjectStructure : DataSet
    {
        private NodeInfoDataTable _tableNodeInfo;

        public ProjectStructure()
        {
            this.DataSetName = "ProjectStructure";
            _tableNodeInfo = new NodeInfoDataTable();
            this.Tables.Add(_tableNodeInfo);
        }

        /// <summary>
        /// One row per structure node.
        /// </summary>
        public NodeInfoDataTable NodeInfo
        {
            get { return _tableNodeInfo; }
        }

        /// <summary>
        /// The NodeInfo table: Name, ParentUri, ProjectUri, Uri, Path, Properties and StructureType.
        /// </summary>
        public class NodeInfoDataTable : DataTable
        {
            public NodeInfoDataTable()
            {
                this.TableName = "NodeInfo";
                this.Columns.Add("Name", typeof(string));
                this.Columns.Add("ParentUri", typeof(string));
                this.Columns.Add("ProjectUri", typeof(string));
                this.Columns.Add("Uri", typeof(string));
                this.Columns.Add("Path", typeof(string));
                this.Columns.Add("Properties", typeof(string));
                this.Columns.Add("StructureType", typeof(string));
            }

            public DataRow AddNodeInfoRow(string Name, string ParentUri, string ProjectUri, string Uri, string Path, string Properties, string StructureType)
            {
                return this.Rows.Add(Name, ParentUri, ProjectUri, Uri, Path, Properties, StructureType);
            }

            protected override DataTable CreateInstance()
            {
                return new NodeInfoDataTable();
            }
        }
    }
}
