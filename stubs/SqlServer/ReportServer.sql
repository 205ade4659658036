-- ReportServer: the Reporting Services catalog database of the TFS 2008 data tier, as the SQL Server
-- stand-in creates it. SQL Server DDL; declared types are kept in the SQLite file.
-- The tool reads [Catalog] (BackupManager: Name by Path) and [Keys] (MigrateManager: InstallationID by
-- MachineName, delete by InstallationID); columns as in SQL Server 2005 Reporting Services.

CREATE TABLE [dbo].[Catalog] (
    [ItemID] uniqueidentifier NOT NULL,
    [Path] nvarchar(425) NOT NULL,
    [Name] nvarchar(425) NOT NULL,
    [ParentID] uniqueidentifier NULL,
    [Type] int NOT NULL,
    [Content] image NULL,
    [Intermediate] uniqueidentifier NULL,
    [SnapshotDataID] uniqueidentifier NULL,
    [LinkSourceID] uniqueidentifier NULL,
    [Property] ntext NULL,
    [Description] nvarchar(512) NULL,
    [Hidden] bit NULL,
    [CreatedByID] uniqueidentifier NOT NULL,
    [CreationDate] datetime NOT NULL,
    [ModifiedByID] uniqueidentifier NOT NULL,
    [ModifiedDate] datetime NOT NULL,
    [MimeType] nvarchar(260) NULL,
    [SnapshotLimit] int NULL,
    [Parameter] ntext NULL,
    [PolicyID] uniqueidentifier NOT NULL,
    [PolicyRoot] bit NOT NULL,
    [ExecutionFlag] int NOT NULL,
    [ExecutionTime] datetime NULL,
    CONSTRAINT [PK_Catalog] PRIMARY KEY ([ItemID])
)
GO

CREATE TABLE [dbo].[Keys] (
    [MachineName] nvarchar(256) NULL,
    [InstallationID] uniqueidentifier NOT NULL,
    [InstanceName] nvarchar(32) NULL,
    [Client] int NOT NULL,
    [PublicKey] image NULL,
    [SymmetricKey] image NULL,
    CONSTRAINT [PK_Keys] PRIMARY KEY ([InstallationID], [Client])
)
GO
