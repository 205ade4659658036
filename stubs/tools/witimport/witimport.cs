// Stand-in for witimport.exe (Visual Studio 2008 IDE folder): "witimport /t <server> /p <project> /f <file>" imports
// a work item type definition (the witd:WITD XML witexport writes) into a team project of the emulated server
// ($STANDIN_ROOT/<SERVER>/datatier, database TfsWorkItemTracking), into the rows witexport reads back: the type is a
// WorkItemTypes row of the project's TreeNodes node (TypeID -42) whose name constant is WORKITEMTYPE/@name and whose
// description constant is DESCRIPTION; an existing type of that name is redefined. Each FIELD that is not one of the
// system fields (the named columns of WorkItemsAre) is registered for the type in WorkItemTypeUsages, its Fields row
// (matched by refname) created when the server has none; such a new field has no column of its own. The WORKFLOW and
// FORM are accepted and not kept: the stand-in keeps no rules (witexport derives states from the work items).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Xml;

namespace witimport
{
    internal static class Program
    {
        private static readonly string[] SystemFields = {
            "System.Id", "System.Title", "System.State", "System.Reason", "System.Rev", "System.AssignedTo", "System.CreatedBy",
            "System.ChangedBy", "System.CreatedDate", "System.ChangedDate", "System.WorkItemType", "System.AreaId", "System.IterationId" };

        private static int Main(string[] args)
        {
            Dictionary<string, string> opts = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
                if (args[i].StartsWith("/"))
                    opts[args[i].ToLowerInvariant()] = i + 1 < args.Length && !args[i + 1].StartsWith("/") ? args[++i] : "";
            try
            {
                if (!opts.ContainsKey("/t") || !opts.ContainsKey("/p") || !opts.ContainsKey("/f"))
                    throw new ArgumentException("usage: witimport /t <server> /p <project> /f <file>");
                XmlDocument doc = new XmlDocument();
                doc.Load(opts["/f"].Replace('\\', Path.DirectorySeparatorChar));
                XmlElement type = doc.DocumentElement.LocalName == "WITD" ? doc.DocumentElement["WORKITEMTYPE"] : null;
                if (type == null || type.GetAttribute("name").Length == 0)
                    throw new ArgumentException("TF26204: " + opts["/f"] + " is not a work item type definition (witd:WITD with a named WORKITEMTYPE).");
                Import(opts["/t"], opts["/p"], type);
                Console.WriteLine("Work item type import complete.");
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }




        private static void Import(string server, string project, XmlElement type)
        {
            using (SqlConnection con = DataTier.Open(server, "TfsWorkItemTracking"))
            {
                object node = DataTier.Scalar(con, "SELECT ID FROM TreeNodes WHERE TypeID = -42 AND fDeleted = 0 AND Name = @p0", project);
                if (node == null)
                    throw new ArgumentException("TF26015: Project " + project + " does not exist.");
                int name = DataTier.Constant(con, type.GetAttribute("name"));
                int description = type["DESCRIPTION"] != null ? DataTier.Constant(con, type["DESCRIPTION"].InnerText) : 0;
                object typeId = DataTier.Scalar(con, "SELECT WorkItemTypeID FROM WorkItemTypes WHERE NameConstantID = @p0 AND ProjectID = @p1 AND fDeleted = 0", name, node);
                if (typeId == null)
                    typeId = DataTier.Scalar(con, "INSERT INTO WorkItemTypes (NameConstantID, ProjectID, DescriptionID, fDeleted) VALUES (@p0, @p1, @p2, 0); SELECT @@IDENTITY", name, node, description);
                else
                    DataTier.Scalar(con, "UPDATE WorkItemTypes SET DescriptionID = @p0 WHERE WorkItemTypeID = @p1", description, typeId);

                XmlElement fields = type["FIELDS"];
                if (fields == null) return;
                foreach (XmlNode f in fields.ChildNodes)
                {
                    XmlElement field = f as XmlElement;
                    if (field == null || field.LocalName != "FIELD" || Array.IndexOf(SystemFields, field.GetAttribute("refname")) >= 0)
                        continue;
                    object fieldId = DataTier.Scalar(con, "SELECT FldID FROM Fields WHERE ReferenceName = @p0 AND fDeleted = 0", field.GetAttribute("refname"))
                        ?? DataTier.Scalar(con, "INSERT INTO Fields (ParentFldID, NewParentFldID, Name, NewName, fDeleted, ReferenceName, IntheboxName, fEditable, fSemiEditable, " +
                            "Type, NewType, DataType, DataSubType, ChangerID, ChangeDate, fUsedInPast, ReportingType, ReportingFormula, fReportingEnabled, " +
                            "LastWarehouseName, WarehouseDimensionName, PhysicalCachestamp) VALUES (0, 0, @p0, @p0, 0, @p1, @p0, 1, 0, 0, 0, 0, 0, 0, @p2, 0, 0, 0, 0, '', '', @p3); SELECT @@IDENTITY",
                            field.GetAttribute("name"), field.GetAttribute("refname"), DateTime.Now, new byte[8]);
                    if (DataTier.Scalar(con, "SELECT WorkItemTypeUsageID FROM WorkItemTypeUsages WHERE FieldID = @p0 AND WorkItemTypeID = @p1 AND fDeleted = 0", fieldId, typeId) == null)
                        DataTier.Scalar(con, "INSERT INTO WorkItemTypeUsages (FieldID, WorkItemTypeID, fGreyOut, fDeleted, PhysicalCachestamp, ChangerID, ChangeDate) VALUES (@p0, @p1, 0, 0, @p2, 0, @p3)",
                            fieldId, typeId, new byte[8], DateTime.Now);
                }
            }
        }
    }
}
