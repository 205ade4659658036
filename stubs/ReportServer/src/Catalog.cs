// Stand-in for the report server catalog of SQL Server 2005 Reporting Services (the Catalog,
// DataSource and parameter tables of the ReportServer database), kept as files in one data
// folder per machine:
//   a folder            = a directory             (/Proj        -> <data>/Proj)
//   a report            = <Name>.rdl              (the definition as published)
//     its data sources  = <Name>.rdl.datasources.xml  (once set; until then read from the RDL)
//     its parameters    = <Name>.rdl.parameters.xml   (once set; until then read from the RDL)
//   a shared data source = <Name>.rsds            (a DataSourceDefinition as XML)
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ReportServer
{
    public class Catalog
    {
        public const string ReportExt = ".rdl";
        public const string DataSourceExt = ".rsds";
        public const string ReportDataSourcesExt = ".rdl.datasources.xml";
        public const string ReportParametersExt = ".rdl.parameters.xml";

        private readonly string _root;

        public Catalog(string root)
        {
            _root = Path.GetFullPath(root);
            Directory.CreateDirectory(_root);
        }

        #region Paths

        /// <summary>
        /// Checks a catalog path ("/", "/Folder", "/Folder/Item") and returns it without a
        /// trailing slash ("/" stays "/").
        /// </summary>
        public static string Normalize(string path)
        {
            if (path == null || !path.StartsWith("/"))
                throw new ReportServerException("rsInvalidItemPath", string.Format("The path of the item '{0}' is not valid. The full path must be less than 260 characters long; other restrictions apply.", path));
            string trimmed = path.TrimEnd('/');
            if (trimmed.Length == 0)
                return "/";
            foreach (string segment in trimmed.Substring(1).Split('/'))
                CheckName(segment);
            return trimmed;
        }

        public static void CheckName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Trim() != name || name == "." || name == ".."
                || name.IndexOfAny(new char[] { '/', '\\', ':', '?', ';', '@', '&', '=', '+', '$', ',', '*', '>', '<', '|', '"' }) >= 0)
                throw new ReportServerException("rsInvalidItemName", string.Format("The name of the item '{0}' is not valid.", name));
        }

        public static string Combine(string parent, string name)
        {
            return (parent == "/" ? "" : parent) + "/" + name;
        }

        public static string ParentOf(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash <= 0 ? "/" : path.Substring(0, slash);
        }

        /// <summary>The file system path of a catalog path, without extension.</summary>
        public string Local(string path)
        {
            // Catalog paths map to files spelled exactly as given. On a case-sensitive file
            // system, '/Proj' and '/proj' are two items, and they share one ID because Item hashes
            // the lowercased path. The report server matches item paths without regard to case.
            return path == "/" ? _root : Path.Combine(_root, path.Substring(1).Replace('/', Path.DirectorySeparatorChar));
        }

        #endregion

        #region Items

        public ItemTypeEnum TypeOf(string path)
        {
            string local = Local(path);
            if (Directory.Exists(local))
                return ItemTypeEnum.Folder;
            if (File.Exists(local + ReportExt))
                return ItemTypeEnum.Report;
            if (File.Exists(local + DataSourceExt))
                return ItemTypeEnum.DataSource;
            return ItemTypeEnum.Unknown;
        }

        public void Require(string path, ItemTypeEnum type)
        {
            ItemTypeEnum found = TypeOf(path);
            if (found == ItemTypeEnum.Unknown)
                throw new ReportServerException("rsItemNotFound", string.Format("The item '{0}' cannot be found.", path));
            if (found != type)
                throw new ReportServerException("rsWrongItemType", string.Format("The operation you are attempting on item '{0}' is not allowed for this item type.", path));
        }

        public List<CatalogItem> Children(string folder, bool recursive)
        {
            List<CatalogItem> items = new List<CatalogItem>();
            string local = Local(folder);

            string[] dirs = Directory.GetDirectories(local);
            Array.Sort(dirs, StringComparer.OrdinalIgnoreCase);
            foreach (string dir in dirs)
            {
                string path = Combine(folder, Path.GetFileName(dir));
                items.Add(Item(path, ItemTypeEnum.Folder, dir));
                if (recursive)
                    items.AddRange(Children(path, true));
            }

            string[] files = Directory.GetFiles(local);
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                if (name.EndsWith(ReportExt, StringComparison.Ordinal))
                    items.Add(Item(Combine(folder, name.Substring(0, name.Length - ReportExt.Length)), ItemTypeEnum.Report, file));
                else if (name.EndsWith(DataSourceExt, StringComparison.Ordinal))
                    items.Add(Item(Combine(folder, name.Substring(0, name.Length - DataSourceExt.Length)), ItemTypeEnum.DataSource, file));
            }
            return items;
        }

        private static CatalogItem Item(string path, ItemTypeEnum type, string local)
        {
            CatalogItem item = new CatalogItem();
            // The catalog keeps no ids of its own: a stable id is made from the path.
            using (MD5 md5 = MD5.Create())
                item.ID = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(path.ToLowerInvariant()))).ToString();
            item.Name = path.Substring(path.LastIndexOf('/') + 1);
            item.Path = path;
            item.Type = type;
            if (type != ItemTypeEnum.Folder)
            {
                item.Size = (int)new FileInfo(local).Length;
                item.SizeSpecified = true;
            }
            // CreatedBy, ModifiedBy and Description stay unset, and the dates come from the file
            // system; the report server fills these from its catalog.
            item.CreationDate = File.GetCreationTime(local);
            item.CreationDateSpecified = true;
            item.ModifiedDate = File.GetLastWriteTime(local);
            item.ModifiedDateSpecified = true;
            return item;
        }

        #endregion

        #region Stored objects

        public static T Load<T>(string file)
        {
            using (FileStream stream = File.OpenRead(file))
                return (T)new XmlSerializer(typeof(T), Soap.Ns).Deserialize(stream);
        }

        public static void Save<T>(string file, T value)
        {
            using (FileStream stream = File.Create(file))
                new XmlSerializer(typeof(T), Soap.Ns).Serialize(stream, value);
        }

        #endregion

        #region Report definitions

        /// <summary>Loads a report definition (RDL 2003 or 2005).</summary>
        public static XmlDocument ParseDefinition(byte[] definition)
        {
            XmlDocument rdl = new XmlDocument();
            rdl.XmlResolver = null;
            try
            {
                using (MemoryStream stream = new MemoryStream(definition ?? new byte[0]))
                    rdl.Load(stream);
            }
            catch (XmlException e)
            {
                throw new ReportServerException("rsInvalidReportDefinition", "The report definition is not valid. Details: " + e.Message);
            }
            // Only the root element's name is checked. The report server also validates the
            // definition against the RDL schema and compiles it, so definitions it would reject
            // can still be stored here.
            if (rdl.DocumentElement.LocalName != "Report")
                throw new ReportServerException("rsInvalidReportDefinition", "The report definition is not valid. Details: the root element is not Report.");
            return rdl;
        }

        private static IEnumerable<XmlElement> Elements(XmlNode parent, string localName)
        {
            if (parent == null)
                yield break;
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node is XmlElement && node.LocalName == localName)
                    yield return (XmlElement)node;
            }
        }

        private static XmlElement Element(XmlNode parent, string localName)
        {
            foreach (XmlElement e in Elements(parent, localName))
                return e;
            return null;
        }

        private static string Text(XmlNode parent, string localName)
        {
            XmlElement e = Element(parent, localName);
            return e == null ? null : e.InnerText;
        }

        /// <summary>
        /// The data sources a definition declares: a shared reference (resolved against the
        /// report's folder, invalid when no such data source is published) or an embedded
        /// connection.
        /// </summary>
        public List<DataSource> DataSourcesOf(XmlDocument rdl, string reportPath)
        {
            List<DataSource> result = new List<DataSource>();
            foreach (XmlElement e in Elements(Element(rdl.DocumentElement, "DataSources"), "DataSource"))
            {
                DataSource ds = new DataSource();
                ds.Name = e.GetAttribute("Name");
                string reference = Text(e, "DataSourceReference");
                if (reference != null)
                {
                    string target = ResolveReference(reference, ParentOf(reportPath));
                    if (target != null && TypeOf(target) == ItemTypeEnum.DataSource)
                    {
                        DataSourceReference r = new DataSourceReference();
                        r.Reference = target;
                        ds.Item = r;
                    }
                    else
                        ds.Item = new InvalidDataSourceReference();
                }
                else
                {
                    XmlElement cp = Element(e, "ConnectionProperties");
                    DataSourceDefinition d = new DataSourceDefinition();
                    d.Extension = Text(cp, "DataProvider");
                    d.ConnectString = Text(cp, "ConnectString");
                    d.Prompt = Text(cp, "Prompt");
                    d.CredentialRetrieval = string.Equals(Text(cp, "IntegratedSecurity"), "true", StringComparison.OrdinalIgnoreCase)
                        ? CredentialRetrievalEnum.Integrated
                        : (d.Prompt != null ? CredentialRetrievalEnum.Prompt : CredentialRetrievalEnum.None);
                    d.Enabled = true;
                    d.EnabledSpecified = true;
                    ds.Item = d;
                }
                result.Add(ds);
            }
            return result;
        }

        /// <summary>A reference as the RDL gives it, made absolute; null when it is not a valid path.</summary>
        public static string ResolveReference(string reference, string folder)
        {
            try
            {
                return Normalize(reference.StartsWith("/") ? reference : Combine(folder, reference));
            }
            catch (ReportServerException)
            {
                return null;
            }
        }

        /// <summary>The parameters a definition declares.</summary>
        public static List<ReportParameter> ParametersOf(XmlDocument rdl)
        {
            List<ReportParameter> result = new List<ReportParameter>();
            string queries = "";
            foreach (XmlElement dataSet in Elements(Element(rdl.DocumentElement, "DataSets"), "DataSet"))
                queries += Element(dataSet, "Query") == null ? "" : Element(dataSet, "Query").OuterXml;

            foreach (XmlElement e in Elements(Element(rdl.DocumentElement, "ReportParameters"), "ReportParameter"))
            {
                ReportParameter p = new ReportParameter();
                p.Name = e.GetAttribute("Name");
                p.Type = (ParameterTypeEnum)Enum.Parse(typeof(ParameterTypeEnum), Text(e, "DataType") ?? "String", true);
                p.TypeSpecified = true;
                p.Nullable = IsTrue(Text(e, "Nullable"));
                p.NullableSpecified = true;
                p.AllowBlank = IsTrue(Text(e, "AllowBlank"));
                p.AllowBlankSpecified = true;
                p.MultiValue = IsTrue(Text(e, "MultiValue"));
                p.MultiValueSpecified = true;
                // This is a text match: a parameter counts as a query parameter when
                // "Parameters!<Name>." occurs anywhere in a dataset's Query XML. For example, a
                // query parameter bound to =Parameters!Year.Value makes Year one. The report
                // server instead takes this from the report it compiles.
                p.QueryParameter = queries.IndexOf("Parameters!" + p.Name + ".", StringComparison.OrdinalIgnoreCase) >= 0;
                p.QueryParameterSpecified = true;
                p.Prompt = Text(e, "Prompt");
                p.PromptUser = p.Prompt != null;
                p.PromptUserSpecified = true;

                XmlElement validValues = Element(e, "ValidValues");
                p.ValidValuesQueryBased = Element(validValues, "DataSetReference") != null;
                p.ValidValuesQueryBasedSpecified = true;
                if (validValues != null && !p.ValidValuesQueryBased)
                {
                    List<ValidValue> values = new List<ValidValue>();
                    foreach (XmlElement v in Elements(Element(validValues, "ParameterValues"), "ParameterValue"))
                    {
                        ValidValue value = new ValidValue();
                        value.Value = Text(v, "Value");
                        value.Label = Text(v, "Label") ?? value.Value;
                        values.Add(value);
                    }
                    p.ValidValues = values.ToArray();
                }

                XmlElement defaults = Element(e, "DefaultValue");
                p.DefaultValuesQueryBased = Element(defaults, "DataSetReference") != null;
                p.DefaultValuesQueryBasedSpecified = true;
                if (defaults != null && !p.DefaultValuesQueryBased)
                {
                    List<string> values = new List<string>();
                    foreach (XmlElement v in Elements(Element(defaults, "Values"), "Value"))
                        values.Add(v.InnerText);
                    p.DefaultValues = values.ToArray();
                }
                result.Add(p);
            }
            return result;
        }

        private static bool IsTrue(string value)
        {
            return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
