namespace PelteMex.TFS.WebMethods
{
    /// <summary>
    /// Transaction types recorded by MigrateManager; the values are those of
    /// PelteMex.TFS.Management.Utility.TransactionType, so stored TypeIDs mean the same everywhere.
    /// </summary>
    public enum TransactionTypeEnum
    {
        RestoreServer = (int)PelteMex.TFS.Management.Utility.TransactionType.RestoreServer,
        MigrateReport = (int)PelteMex.TFS.Management.Utility.TransactionType.MigrateReports,
        MigrateWorkItem = (int)PelteMex.TFS.Management.Utility.TransactionType.MigrateWorkItems
    }

    /// <summary>
    /// Transaction status; a new transaction starts with 0, as Utility.GetTransactionId writes it.
    /// </summary>
    public enum TransactionStatusEnum
    {
        NotYetStarted = 0
    }
}
