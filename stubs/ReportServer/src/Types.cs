// Stand-in for the data types of the SQL Server 2005 Reporting Services web service
// (namespace http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices):
// the XML shapes of the types that the operations in ReportingService2005.cs exchange.
// Member order is the order of the elements on the wire.
using System;
using System.Xml.Serialization;

namespace ReportServer
{
    public static class Soap
    {
        public const string Ns = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";
        public const string ErrorNs = "http://www.microsoft.com/sql/reportingservices";
    }

    [XmlType(Namespace = Soap.Ns)]
    public enum ItemTypeEnum { Unknown, Folder, Report, Resource, LinkedReport, DataSource, Model }

    [XmlType(Namespace = Soap.Ns)]
    public enum CredentialRetrievalEnum { Prompt, Store, Integrated, None }

    [XmlType(Namespace = Soap.Ns)]
    public enum ParameterTypeEnum { Boolean, DateTime, Integer, Float, String }

    [XmlType(Namespace = Soap.Ns)]
    public enum ParameterStateEnum { HasValidValue, MissingValidValue, HasOutstandingDependencies, DynamicValuesUnavailable }

    /// <summary>
    /// This stub's CatalogItem has fewer elements than the service's type, which also carries
    /// VirtualPath, CreatedBy, ModifiedBy, MimeType and ExecutionDate.
    /// </summary>
    [XmlType(Namespace = Soap.Ns)]
    public class CatalogItem
    {
        public string ID;
        public string Name;
        public string Path;
        public ItemTypeEnum Type;
        public int Size;
        [XmlIgnore] public bool SizeSpecified;
        public string Description;
        public bool Hidden;
        [XmlIgnore] public bool HiddenSpecified;
        public DateTime CreationDate;
        [XmlIgnore] public bool CreationDateSpecified;
        public DateTime ModifiedDate;
        [XmlIgnore] public bool ModifiedDateSpecified;
    }

    [XmlType(Namespace = Soap.Ns)]
    public class Property
    {
        public string Name;
        public string Value;
    }

    [XmlType(Namespace = Soap.Ns)]
    public class Warning
    {
        public string Code;
        public string Severity;
        public string ObjectName;
        public string ObjectType;
        public string Message;
    }

    [XmlType(Namespace = Soap.Ns)]
    public class DataSource
    {
        public string Name;
        [XmlElement("DataSourceDefinition", typeof(DataSourceDefinition))]
        [XmlElement("DataSourceReference", typeof(DataSourceReference))]
        [XmlElement("InvalidDataSourceReference", typeof(InvalidDataSourceReference))]
        public DataSourceDefinitionOrReference Item;
    }

    [XmlType(Namespace = Soap.Ns)]
    [XmlInclude(typeof(DataSourceDefinition)), XmlInclude(typeof(DataSourceReference)), XmlInclude(typeof(InvalidDataSourceReference))]
    public class DataSourceDefinitionOrReference
    {
    }

    [XmlType(Namespace = Soap.Ns)]
    public class InvalidDataSourceReference : DataSourceDefinitionOrReference
    {
    }

    [XmlType(Namespace = Soap.Ns)]
    public class DataSourceReference : DataSourceDefinitionOrReference
    {
        public string Reference;
    }

    [XmlType(Namespace = Soap.Ns)]
    public class DataSourceDefinition : DataSourceDefinitionOrReference
    {
        public string Extension;
        public string ConnectString;
        public bool UseOriginalConnectString;
        public bool OriginalConnectStringExpressionBased;
        public CredentialRetrievalEnum CredentialRetrieval;
        public bool WindowsCredentials;
        public bool ImpersonateUser;
        [XmlIgnore] public bool ImpersonateUserSpecified;
        public string Prompt;
        public string UserName;
        public string Password;
        public bool Enabled;
        [XmlIgnore] public bool EnabledSpecified;
    }

    [XmlType(Namespace = Soap.Ns)]
    public class ParameterValue
    {
        public string Name;
        public string Value;
        public string Label;
    }

    [XmlType(Namespace = Soap.Ns)]
    public class DataSourceCredentials
    {
        public string DataSourceName;
        public string UserName;
        public string Password;
    }

    [XmlType(Namespace = Soap.Ns)]
    public class ValidValue
    {
        public string Label;
        public string Value;
    }

    [XmlType(Namespace = Soap.Ns)]
    public class ReportParameter
    {
        public string Name;
        public ParameterTypeEnum Type;
        [XmlIgnore] public bool TypeSpecified;
        public bool Nullable;
        [XmlIgnore] public bool NullableSpecified;
        public bool AllowBlank;
        [XmlIgnore] public bool AllowBlankSpecified;
        public bool MultiValue;
        [XmlIgnore] public bool MultiValueSpecified;
        public bool QueryParameter;
        [XmlIgnore] public bool QueryParameterSpecified;
        public string Prompt;
        public bool PromptUser;
        [XmlIgnore] public bool PromptUserSpecified;
        [XmlArrayItem("Dependency")] public string[] Dependencies;
        public bool ValidValuesQueryBased;
        [XmlIgnore] public bool ValidValuesQueryBasedSpecified;
        public ValidValue[] ValidValues;
        public bool DefaultValuesQueryBased;
        [XmlIgnore] public bool DefaultValuesQueryBasedSpecified;
        [XmlArrayItem("Value")] public string[] DefaultValues;
        public ParameterStateEnum State;
        [XmlIgnore] public bool StateSpecified;
        public string ErrorMessage;
    }

    /// <summary>
    /// An error the report server reports as a SOAP fault, with its rs* error code.
    /// </summary>
    public class ReportServerException : Exception
    {
        public readonly string Code;

        public ReportServerException(string code, string message) : base(message)
        {
            Code = code;
        }
    }
}
