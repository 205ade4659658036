/*
 * Builds a DataSet named WorkItems that holds one table per project in the given list, each table
 * named after its project. Each table is filled with the ID, title, type name and state of every
 * work item the Team Foundation work item store returns for that project. The method reads the
 * ProjectName column of each input row, as produced by BackupProject.CreateProjectInfoTable.
 */
using System;
using System.Data;
using System.Collections;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace TFSDataManager.Business
{
    public class WorkItem
    {
        /// <summary>
        /// All four columns are typed as strings, so the numeric work item ID is stored as text.
        /// </summary>
        DataTable CreateWorkItemTable()
        {
            System.Data.DataTable dtWorkItem = new System.Data.DataTable();
            System.Data.DataColumn colheader = new System.Data.DataColumn("ID", typeof(string));
            System.Data.DataColumn colSourceCode = new System.Data.DataColumn("Title", typeof(string));
            System.Data.DataColumn colReport = new System.Data.DataColumn("Type", typeof(string));
            System.Data.DataColumn colDocs = new System.Data.DataColumn("State", typeof(string));

            dtWorkItem.Columns.Add(colheader);
            dtWorkItem.Columns.Add(colSourceCode);
            dtWorkItem.Columns.Add(colReport);
            dtWorkItem.Columns.Add(colDocs);
            return dtWorkItem;
        }
        public DataSet GetWorkItems(string ServerName, DataTable dtProjectList)
        {
            DataSet dsSolutions = new DataSet("WorkItems");

            DataTable dtSolution;

            for (int i = 0; i < dtProjectList.Rows.Count; i++)
            {
                dtSolution = CreateWorkItemTable();
            
                // Two rows with the same project name would give two tables with the same name,
                // which DataSet.Tables.Add rejects.
                dtSolution.TableName = dtProjectList.Rows[i]["ProjectName"].ToString();
                DataRow drSolution = null;

                // A new server object and work item store are created for each project row, not
                // once for the whole list.
                TeamFoundationServer tfs = new TeamFoundationServer(ServerName);

                WorkItemStore _wis = (WorkItemStore)tfs.GetService(typeof(WorkItemStore));

                Hashtable queryContext = new Hashtable();
                queryContext.Add("project", dtProjectList.Rows[i]["ProjectName"].ToString());
                // The project name reaches the query as the @project parameter through the context
                // table, not as part of the query text.
                WorkItemCollection col = _wis.Query("SELECT System.Title FROM Workitems " +
                    "WHERE System.TeamProject = @project", queryContext);

                foreach (Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem _item in col)
                {
                    drSolution = dtSolution.NewRow();
                    drSolution["ID"] = _item.Id.ToString();
                    drSolution["Title"] = _item.Title;
                    drSolution["Type"] = _item.Type.Name;
                    drSolution["State"] = _item.State;
                    
                    dtSolution.Rows.Add(drSolution);
                }               
                // A project with no work items still adds an empty table, so the DataSet has as
                // many tables as the list has rows.
                dsSolutions.Tables.Add(dtSolution);
            }
            return dsSolutions;
        }
    }
}
