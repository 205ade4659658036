-- TFSManagement: the tool's own database (PelteMex.Data.ManagementDB, class TFSDB), on the TFS data tier.
-- Tables and columns as the 006 collections define them (CreateDataTable column order, GetByPrimaryKey keys,
-- the identity the Insert procedures return). The procedures dbo._<Table>_<Op> follow from these tables.

CREATE TABLE [dbo].[Databases] (
    [fk_registry_entry_id] int NOT NULL,
    [name] nvarchar(64) NOT NULL,
    [dbname] nvarchar(128) NOT NULL,
    [servername] nvarchar(128) NOT NULL,
    [connection] nvarchar(1028) NOT NULL,
    [excludebackup] bit NOT NULL,
    [TranasactionID] int NOT NULL,
    CONSTRAINT [PK_Databases] PRIMARY KEY ([fk_registry_entry_id], [name], [TranasactionID])
)
GO

CREATE TABLE [dbo].[Event_Type] (
    [fk_registry_entry_id] int NOT NULL,
    [name] nvarchar(128) NOT NULL,
    [event_type_schema] nvarchar(max) NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_Event_Type] PRIMARY KEY ([fk_registry_entry_id], [name], [TransactionID])
)
GO

CREATE TABLE [dbo].[Extended_Attributes] (
    [fk_registration_entry_id] int NOT NULL,
    [name] nvarchar(64) NOT NULL,
    [value] nvarchar(1028) NOT NULL,
    [TransactionID] int NOT NULL
)
GO

CREATE TABLE [dbo].[Links] (
    [fk_source_registry_entry_id] int NOT NULL,
    [source_artifact_type_name] nvarchar(128) NOT NULL,
    [link_name] nvarchar(128) NOT NULL,
    [sink_registry_entry_type] nvarchar(20) NOT NULL,
    [sink_artifact_type_name] nvarchar(128) NOT NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_Links] PRIMARY KEY ([fk_source_registry_entry_id], [source_artifact_type_name], [link_name], [sink_registry_entry_type], [sink_artifact_type_name], [TransactionID])
)
GO

CREATE TABLE [dbo].[Node_Relationship] (
    [id] uniqueidentifier NOT NULL,
    [ancestor] uniqueidentifier NOT NULL,
    [NodeLevel] int NOT NULL,
    [TransactionID] int NOT NULL
)
GO

CREATE TABLE [dbo].[Nodes] (
    [id] uniqueidentifier NOT NULL,
    [name] nvarchar(256) NOT NULL,
    [parent_id] uniqueidentifier NULL,
    [project_context] uniqueidentifier NOT NULL,
    [structure_type] nvarchar(64) NOT NULL,
    [order_number] int NOT NULL,
    [sequence_id] int NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_Nodes] PRIMARY KEY ([id], [TransactionID])
)
GO

CREATE TABLE [dbo].[Objects_Security] (
    [oid] int NOT NULL,
    [object_id] nvarchar(1024) NOT NULL,
    [oid_hash] int NULL,
    [class_id] varchar(64) NOT NULL,
    [pid] int NOT NULL,
    [inherits] int NULL,
    [TransactionId] int NOT NULL,
    CONSTRAINT [PK_Objects_Security] PRIMARY KEY ([oid], [TransactionId])
)
GO

CREATE TABLE [dbo].[Permissions] (
    [aceid] int NOT NULL,
    [oid] int NOT NULL,
    [action_id] varchar(64) NOT NULL,
    [sid] varchar(256) NOT NULL,
    [deny] bit NOT NULL,
    [sequence_id] int NOT NULL,
    [deleted] bit NOT NULL,
    [TransactionId] int NOT NULL,
    CONSTRAINT [PK_Permissions] PRIMARY KEY ([aceid], [TransactionId])
)
GO

CREATE TABLE [dbo].[Project_Properties] (
    [project_id] uniqueidentifier NOT NULL,
    [name] nvarchar(256) NOT NULL,
    [value] nvarchar(max) NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_Project_Properties] PRIMARY KEY ([project_id], [name], [TransactionID])
)
GO

CREATE TABLE [dbo].[Projects] (
    [project_id] uniqueidentifier NOT NULL,
    [project_name] nvarchar(256) NOT NULL,
    [template_id] int NULL,
    [state] nvarchar(64) NOT NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_Projects] PRIMARY KEY ([project_id], [TransactionID])
)
GO

CREATE TABLE [dbo].[Projects_Security] (
    [pid] int IDENTITY(1,1) NOT NULL,
    [uri] nvarchar(256) NOT NULL,
    [uri_hash] int NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_Projects_Security] PRIMARY KEY ([pid], [TransactionID])
)
GO

CREATE TABLE [dbo].[Registry_Entry] (
    [id] int IDENTITY(1,1) NOT NULL,
    [type] nvarchar(20) NOT NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_Registry_Entry] PRIMARY KEY ([id], [TransactionID])
)
GO

CREATE TABLE [dbo].[Server_Status] (
    [data_type] nvarchar(256) NOT NULL,
    [last_updated] datetime NOT NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_Server_Status] PRIMARY KEY ([data_type], [TransactionID])
)
GO

CREATE TABLE [dbo].[Service_Interfaces] (
    [fk_registry_entry_id] int NOT NULL,
    [name] nvarchar(30) NOT NULL,
    [url] nvarchar(120) NOT NULL,
    [TransactionID] int NOT NULL
)
GO

CREATE TABLE [dbo].[Subscription] (
    [id] int IDENTITY(1,1) NOT NULL,
    [event_type] nchar(100) NOT NULL,
    [expression] nvarchar(max) NULL,
    [subscriber] nchar(100) NOT NULL,
    [schedule] int NOT NULL,
    [delivery_type] int NOT NULL,
    [address] nvarchar(255) NULL,
    [classification] nchar(100) NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_Subscription] PRIMARY KEY ([id], [TransactionID])
)
GO

CREATE TABLE [dbo].[Templates] (
    [TemplateId] int NOT NULL,
    [TemplateName] nvarchar(256) NOT NULL,
    [TemplateData] varbinary(max) NULL,
    [State] nvarchar(64) NOT NULL,
    [Rank] int NOT NULL,
    [Description] nvarchar(max) NOT NULL,
    [Metadata] nvarchar(max) NOT NULL,
    [TransactionID] int NOT NULL
)
GO

CREATE TABLE [dbo].[Transactions] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] varchar(150) NOT NULL,
    [DateCreated] datetime NOT NULL,
    [TypeID] smallint NOT NULL,
    [Status] smallint NULL,
    [StatusMessage] varchar(max) NULL,
    [Server] varchar(max) NULL,
    [ProjectDetails] varchar(max) NULL,
    [WorkItemDetails] varchar(max) NULL,
    [BackupsetName] varchar(max) NULL,
    [Remark] varchar(500) NULL,
    CONSTRAINT [PK_Transactions] PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[WorkItem] (
    [Not A Field] int NOT NULL,
    [Changed Date] datetime NOT NULL,
    [PersonId] int NOT NULL,
    [AreaID] int NOT NULL,
    [Rev] int NOT NULL,
    [State] nvarchar(256) NULL,
    [Reason] nvarchar(256) NULL,
    [Assigned To] nvarchar(256) NULL,
    [Created By] nvarchar(256) NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Changed Order] varbinary(max) NOT NULL,
    [Created Date] datetime NULL,
    [IterationID] int NULL,
    [Title] nvarchar(256) NULL,
    [Changed By] nvarchar(256) NULL,
    [Work Item Type] nvarchar(256) NULL,
    [Fld10002] datetime NULL,
    [Fld10003] datetime NULL,
    [Fld10005] datetime NULL,
    [Fld10008] datetime NULL,
    [Fld10010] int NULL,
    [Fld10011] nvarchar(256) NULL,
    [Fld10012] nvarchar(256) NULL,
    [Fld10013] nvarchar(256) NULL,
    [Fld10014] nvarchar(256) NULL,
    [Fld10015] nvarchar(256) NULL,
    [Fld10016] nvarchar(256) NULL,
    [Fld10017] nvarchar(256) NULL,
    [Fld10009] nvarchar(256) NULL,
    [Fld10001] nvarchar(256) NULL,
    [Fld10006] nvarchar(256) NULL,
    [Fld10007] nvarchar(256) NULL,
    [Fld10004] nvarchar(256) NULL,
    [Fld10020] float NULL,
    [Fld10021] float NULL,
    [Fld10022] float NULL,
    [Fld10023] datetime NULL,
    [Fld10024] datetime NULL,
    [Fld10025] nvarchar(256) NULL,
    [Fld10018] nvarchar(256) NULL,
    [Fld10019] nvarchar(256) NULL,
    [Fld10027] int NULL,
    [Fld10026] nvarchar(256) NULL,
    [Fld10028] nvarchar(256) NULL,
    [TransactionID] int NOT NULL,
    [HistoryType] smallint NOT NULL,
    CONSTRAINT [PK_WorkItem] PRIMARY KEY ([ID], [TransactionID])
)
GO

CREATE TABLE [dbo].[WorkItemFilesUsed] (
    [RemovedDate] datetime NOT NULL,
    [AddedDate] datetime NOT NULL,
    [FldID] int NOT NULL,
    [ID] int NOT NULL,
    [FilePath] nvarchar(255) NOT NULL,
    [OriginalName] nvarchar(255) NOT NULL,
    [ExtID] int IDENTITY(1,1) NOT NULL,
    [Comment] nvarchar(255) NULL,
    [CreationDate] datetime NOT NULL,
    [LastWriteDate] datetime NOT NULL,
    [Length] int NOT NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_WorkItemFilesUsed] PRIMARY KEY ([AddedDate], [FldID], [ID], [FilePath], [TransactionID])
)
GO

CREATE TABLE [dbo].[WorkItemLayout] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [TypeID] int NOT NULL,
    [Name] nvarchar(255) NOT NULL,
    [ParentID] int NOT NULL,
    [fAdminOnly] bit NOT NULL,
    [fDeleted] bit NOT NULL,
    [NewParentID] int NOT NULL,
    [OldParentID] int NULL,
    [NewName] nvarchar(255) NOT NULL,
    [NewTypeID] int NOT NULL,
    [CSSNodeId] nvarchar(255) NOT NULL,
    [StructureType] int NOT NULL,
    [fNewAdminOnly] bit NOT NULL,
    [fNewDeleted] bit NOT NULL,
    [ChangerID] int NOT NULL,
    [ChangeDate] datetime NOT NULL,
    [PhysicalCachestamp] varbinary(max) NOT NULL,
    [SPID] int NOT NULL,
    [LastSyncUTC] datetime NULL,
    [SeqId] int NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_WorkItemLayout] PRIMARY KEY ([ID], [TransactionID])
)
GO

CREATE TABLE [dbo].[WorkItemLayoutPairs] (
    [AboveID] int NOT NULL,
    [BelowID] int NOT NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_WorkItemLayoutPairs] PRIMARY KEY ([AboveID], [BelowID], [TransactionID])
)
GO

CREATE TABLE [dbo].[WorkItemLayoutProperties] (
    [PropID] int IDENTITY(1,1) NOT NULL,
    [AreaID] int NOT NULL,
    [Name] nvarchar(120) NOT NULL,
    [Value] nvarchar(max) NOT NULL,
    [fDeleted] bit NOT NULL,
    [PhysicalCachestamp] varbinary(max) NOT NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_WorkItemLayoutProperties] PRIMARY KEY ([PropID], [TransactionID])
)
GO

CREATE TABLE [dbo].[WorkItemTextDefinitions] (
    [AddedDate] datetime NOT NULL,
    [FldID] int NOT NULL,
    [ID] int NOT NULL,
    [Words] nvarchar(max) NOT NULL,
    [Changed Order] varbinary(max) NOT NULL,
    [Rev] int NOT NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_WorkItemTextDefinitions] PRIMARY KEY ([AddedDate], [FldID], [ID], [TransactionID])
)
GO

CREATE TABLE [dbo].[WorkItemTextDefintions] (
    [AddedDate] datetime NOT NULL,
    [FldID] int NOT NULL,
    [ID] int NOT NULL,
    [Words] nvarchar(max) NOT NULL,
    [Changed Order] varbinary(max) NOT NULL,
    [Rev] int NOT NULL,
    [TransactionID] int NOT NULL,
    CONSTRAINT [PK_WorkItemTextDefintions] PRIMARY KEY ([AddedDate], [FldID], [ID], [TransactionID])
)
GO

