using System;
using PelteMex.TFS.Management;
using static PelteMex.TFS.Management.Utility;

namespace TFSDataManager.Business
{
    /// <summary>
    /// This class deals with common methods of server management.
    /// </summary>
    public class RestoreServer
    {
        ServiceProvider _sp;

        public RestoreServer()
        {
            _sp = new ServiceProvider();
        }

        /// <summary>
        /// This method used to restore the tfs server.
        /// </summary>
        /// <param name="server">Server name on which the tfs needs to be restored.</param>
        /// <param name="backuplocation">Backup source file.</param>
        /// <param name="Remark">Remark for the transaction.</param>
        /// <param name="TransactionId">Transaction to restore.</param>
        /// <returns>TRUE if success.</returns>
        public bool RestoreTFSServer(string server, string backuplocation, string Remark, int TransactionId)
        {
            bool result = false;
            try
            {
                // Names are compared without case here, unlike most other local checks in this
                // layer.
                if (server.ToUpper() == System.Environment.MachineName.ToUpper())
                {
                    result = _sp.RestoreServer(server, backuplocation, Remark);
                }
                else
                {
                    result = _sp.RestoreServerOnRemote(backuplocation, server, Remark, TransactionId);
                }
            }
            catch (Exception err)
            {
                // Failures are logged and reported as false, never thrown.
                _sp.LogApplicationErrorOnServer(null, err);
                result = false;
            }
            return result;
        }
    }
}
