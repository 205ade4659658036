/*
 * Wraps a serializable array of report parameters and copies the array on each read and write, so
 * callers never hold the stored array itself.
 */
using PelteMex.Application.WorkFlow.ReportService;
using System.Linq;

namespace PelteMex.Application.WorkFlow
{
    [System.Serializable]
    internal class CustomReportParameter
    {
        private ReportParameter[] reportParam;
        public CustomReportParameter()
        {


        }

        public ReportParameter[] ReportParam
        {
            // The field starts null, so reading before any assignment throws.
            get { return reportParam.ToArray(); }
            set
            {
                reportParam = new ReportParameter[value.Length];
                reportParam = value.ToArray();
            }
        }
    }
}
