// Stand-in for the operations of SQL Server 2005 Reporting Services' ReportService2005.asmx
// that the project's ReportService proxy calls (002/src/ReportService/Reference.cs). Parameter
// names and the [return:] / [XmlElement] attributes give the element names on the wire, as in
// the service's WSDL; SoapServer turns them into the same XML mappings the client proxy uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ReportServer
{
    public class ReportingService2005
    {
        private readonly Catalog _catalog;

        public ReportingService2005(Catalog catalog)
        {
            _catalog = catalog;
        }

        [return: XmlArray("CatalogItems")]
        public CatalogItem[] ListChildren(string Item, bool Recursive)
        {
            // No permission is checked here or in any other operation of this class, whereas the
            // report server answers rsAccessDenied to a user without the needed role.
            string path = Catalog.Normalize(Item);
            _catalog.Require(path, ItemTypeEnum.Folder);
            return _catalog.Children(path, Recursive).ToArray();
        }

        [return: XmlElement("Type")]
        public ItemTypeEnum GetItemType(string Item)
        {
            try
            {
                return _catalog.TypeOf(Catalog.Normalize(Item));
            }
            catch (ReportServerException)
            {
                return ItemTypeEnum.Unknown;
            }
        }

        public void CreateFolder(string Folder, string Parent, Property[] Properties)
        {
            string parent = Catalog.Normalize(Parent);
            Catalog.CheckName(Folder);
            _catalog.Require(parent, ItemTypeEnum.Folder);
            string path = Catalog.Combine(parent, Folder);
            if (_catalog.TypeOf(path) != ItemTypeEnum.Unknown)
                throw new ReportServerException("rsItemAlreadyExists", string.Format("The item '{0}' already exists.", path));
            // Properties is ignored, so a Description or other property passed in is not kept,
            // unlike on the report server, which stores them with the folder.
            Directory.CreateDirectory(_catalog.Local(path));
        }

        [return: XmlArray("Warnings")]
        public Warning[] CreateReport(string Report, string Parent, bool Overwrite, [XmlElement(DataType = "base64Binary")] byte[] Definition, Property[] Properties)
        {
            string parent = Catalog.Normalize(Parent);
            Catalog.CheckName(Report);
            _catalog.Require(parent, ItemTypeEnum.Folder);
            string path = Catalog.Combine(parent, Report);
            ItemTypeEnum existing = _catalog.TypeOf(path);
            if (existing != ItemTypeEnum.Unknown && (existing != ItemTypeEnum.Report || !Overwrite))
                throw new ReportServerException("rsItemAlreadyExists", string.Format("The item '{0}' already exists.", path));

            XmlDocument rdl = Catalog.ParseDefinition(Definition);
            string local = _catalog.Local(path);
            // Properties is ignored here as well, so a Description or Hidden flag passed in with
            // the report is lost.
            File.WriteAllBytes(local + Catalog.ReportExt, Definition);
            // A new definition brings its own data sources and parameters.
            File.Delete(local + Catalog.ReportDataSourcesExt);
            File.Delete(local + Catalog.ReportParametersExt);

            List<Warning> warnings = new List<Warning>();
            foreach (DataSource ds in _catalog.DataSourcesOf(rdl, path))
            {
                if (ds.Item is InvalidDataSourceReference)
                {
                    Warning w = new Warning();
                    w.Code = "rsDataSourceReferenceNotPublished";
                    w.Severity = "Warning";
                    w.ObjectName = Report;
                    w.ObjectType = "Report";
                    w.Message = string.Format("The report '{0}' refers to the shared data source '{1}', which is not published on the report server.", path, ds.Name);
                    warnings.Add(w);
                }
            }
            return warnings.ToArray();
        }

        [return: XmlElement("Definition", DataType = "base64Binary")]
        public byte[] GetReportDefinition(string Report)
        {
            string path = Catalog.Normalize(Report);
            _catalog.Require(path, ItemTypeEnum.Report);
            return File.ReadAllBytes(_catalog.Local(path) + Catalog.ReportExt);
        }

        [return: XmlArray("Parameters")]
        public ReportParameter[] GetReportParameters(string Report, string HistoryID, bool ForRendering, ParameterValue[] Values, DataSourceCredentials[] Credentials)
        {
            string path = Catalog.Normalize(Report);
            _catalog.Require(path, ItemTypeEnum.Report);
            // HistoryID, ForRendering, Values and Credentials are ignored. With ForRendering true,
            // the report server runs the queries behind query-based valid and default values,
            // using Values and Credentials; here such parameters come back with no values.
            return Parameters(path).ToArray();
        }

        /// <summary>
        /// Changes the prompt, prompting, default values and (when not query based) valid values
        /// of parameters the report has.
        /// </summary>
        public void SetReportParameters(string Report, ReportParameter[] Parameters)
        {
            string path = Catalog.Normalize(Report);
            _catalog.Require(path, ItemTypeEnum.Report);
            List<ReportParameter> current = this.Parameters(path);
            foreach (ReportParameter given in Parameters ?? new ReportParameter[0])
            {
                ReportParameter p = current.Find(delegate(ReportParameter c) { return string.Equals(c.Name, given.Name, StringComparison.OrdinalIgnoreCase); });
                if (p == null)
                    throw new ReportServerException("rsUnknownReportParameter", string.Format("The report parameter '{0}' is not defined in the report '{1}'.", given.Name, path));
                p.Prompt = given.Prompt;
                if (given.PromptUserSpecified)
                    p.PromptUser = given.PromptUser;
                if (!p.DefaultValuesQueryBased)
                    p.DefaultValues = given.DefaultValues;
                if (!p.ValidValuesQueryBased)
                    p.ValidValues = given.ValidValues;
            }
            Catalog.Save(_catalog.Local(path) + Catalog.ReportParametersExt, current.ToArray());
        }

        [return: XmlArray("DataSources")]
        public DataSource[] GetItemDataSources(string Item)
        {
            string path = Catalog.Normalize(Item);
            _catalog.Require(path, ItemTypeEnum.Report);
            List<DataSource> sources = DataSources(path);
            foreach (DataSource ds in sources)
            {
                // Stored passwords are never handed out.
                if (ds.Item is DataSourceDefinition)
                    ((DataSourceDefinition)ds.Item).Password = null;
            }
            return sources.ToArray();
        }

        /// <summary>
        /// Replaces data sources the report declares, by name; a reference must name a
        /// published shared data source.
        /// </summary>
        public void SetItemDataSources(string Item, DataSource[] DataSources)
        {
            string path = Catalog.Normalize(Item);
            _catalog.Require(path, ItemTypeEnum.Report);
            List<DataSource> current = this.DataSources(path);
            foreach (DataSource given in DataSources ?? new DataSource[0])
            {
                int index = current.FindIndex(delegate(DataSource c) { return string.Equals(c.Name, given.Name, StringComparison.OrdinalIgnoreCase); });
                if (index < 0)
                    throw new ReportServerException("rsDataSourceNotFound", string.Format("The data source '{0}' cannot be found in the report '{1}'.", given.Name, path));
                if (given.Item is DataSourceReference)
                {
                    string target = Catalog.Normalize(((DataSourceReference)given.Item).Reference);
                    _catalog.Require(target, ItemTypeEnum.DataSource);
                    ((DataSourceReference)given.Item).Reference = target;
                }
                else if (!(given.Item is DataSourceDefinition))
                    throw new ReportServerException("rsInvalidDataSourceReference", string.Format("The data source '{0}' has no valid definition or reference.", given.Name));
                current[index] = given;
            }
            Catalog.Save(_catalog.Local(path) + Catalog.ReportDataSourcesExt, current.ToArray());
        }

        [return: XmlElement("Definition")]
        public DataSourceDefinition GetDataSourceContents(string DataSource)
        {
            string path = Catalog.Normalize(DataSource);
            _catalog.Require(path, ItemTypeEnum.DataSource);
            DataSourceDefinition definition = Catalog.Load<DataSourceDefinition>(_catalog.Local(path) + Catalog.DataSourceExt);
            definition.Password = null;
            return definition;
        }

        public void SetDataSourceContents(string DataSource, DataSourceDefinition Definition)
        {
            string path = Catalog.Normalize(DataSource);
            _catalog.Require(path, ItemTypeEnum.DataSource);
            if (Definition == null)
                throw new ReportServerException("rsMissingElement", "The required field Definition is missing from the input structure.");
            string file = _catalog.Local(path) + Catalog.DataSourceExt;
            // A definition sent without a password keeps the stored one.
            if (Definition.Password == null)
                Definition.Password = Catalog.Load<DataSourceDefinition>(file).Password;
            Catalog.Save(file, Definition);
        }

        #region Stored or declared state of a report

        private List<DataSource> DataSources(string path)
        {
            string local = _catalog.Local(path);
            if (File.Exists(local + Catalog.ReportDataSourcesExt))
                return new List<DataSource>(Catalog.Load<DataSource[]>(local + Catalog.ReportDataSourcesExt));
            return _catalog.DataSourcesOf(Catalog.ParseDefinition(File.ReadAllBytes(local + Catalog.ReportExt)), path);
        }

        private List<ReportParameter> Parameters(string path)
        {
            string local = _catalog.Local(path);
            if (File.Exists(local + Catalog.ReportParametersExt))
                return new List<ReportParameter>(Catalog.Load<ReportParameter[]>(local + Catalog.ReportParametersExt));
            return Catalog.ParametersOf(Catalog.ParseDefinition(File.ReadAllBytes(local + Catalog.ReportExt)));
        }

        #endregion
    }
}
