-- TfsBuild: a database of the TFS 2008 data tier, as the SQL Server stand-in creates it (stubs/SqlServer).
-- SQL Server DDL; the stand-in keeps each column's declared type when it makes the SQLite file.
-- Tables and columns are those the tool's data layer (003 PelteMex.Data.BuildDB) reads and writes: column order of its
-- CreateDataTable (rows are loaded by position), keys of its GetByPrimaryKey, identity of its Insert.

CREATE TABLE [dbo].[BuildCoverage] (
    [AssemblySignature] uniqueidentifier NOT NULL,
    [BuildId] int NOT NULL,
    [BuildUri] nvarchar(max) NOT NULL,
    [AssemblyName] nvarchar(max) NOT NULL,
    [Created] datetime NOT NULL,
    [LinesCovered] int NOT NULL,
    [LinesPartiallyCovered] int NOT NULL,
    [LinesNotCovered] int NULL,
    [BlocksCovered] int NOT NULL,
    [BlocksNotCovered] int NOT NULL,
    [PlatformFlavorId] int NOT NULL,
    [WhUploadComplete] bit NOT NULL,
    CONSTRAINT [PK_BuildCoverage] PRIMARY KEY ([BuildId], [AssemblySignature], [PlatformFlavorId])
)
GO

CREATE TABLE [dbo].[Platforms_Flavors] (
    [PlatformFlavorID] int IDENTITY(1,1) NOT NULL,
    [PlatformName] nvarchar(max) NOT NULL,
    [FlavorName] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_Platforms_Flavors] PRIMARY KEY ([PlatformFlavorID])
)
GO

CREATE TABLE [dbo].[RunCoverage] (
    [AssemblySignature] uniqueidentifier NOT NULL,
    [RunId] uniqueidentifier NOT NULL,
    [AssemblyName] nvarchar(max) NOT NULL,
    [LinesCovered] int NOT NULL,
    [LinesPartiallyCovered] int NOT NULL,
    [LinesNotCovered] int NOT NULL,
    [BlocksCovered] int NOT NULL,
    [BlocksNotCovered] int NULL,
    [WhUploadComplete] bit NOT NULL,
    CONSTRAINT [PK_RunCoverage] PRIMARY KEY ([AssemblySignature], [RunId])
)
GO

CREATE TABLE [dbo].[RunState] (
    [RunId] uniqueidentifier NOT NULL,
    [CurrentState] int NOT NULL,
    [PreviousState] int NOT NULL,
    CONSTRAINT [PK_RunState] PRIMARY KEY ([RunId])
)
GO

CREATE TABLE [dbo].[RunUpdate] (
    [Sequence] int NOT NULL,
    [BuildUri] nvarchar(max) NOT NULL,
    [RunId] uniqueidentifier NOT NULL,
    [State] int NOT NULL,
    [PlatformFlavorId] int NOT NULL,
    CONSTRAINT [PK_RunUpdate] PRIMARY KEY ([Sequence])
)
GO

CREATE TABLE [dbo].[tbl_Build] (
    [BuildId] int NOT NULL,
    [DefinitionId] int NOT NULL,
    [BuildNumber] nvarchar(max) NOT NULL,
    [StartTime] datetime NOT NULL,
    [FinishTime] datetime NOT NULL,
    [AgentId] int NOT NULL,
    [ConfigurationFolderUri] nvarchar(max) NOT NULL,
    [SourceGetVersion] nvarchar(max) NULL,
    [DropLocation] nvarchar(255) NOT NULL,
    [LogLocation] nvarchar(max) NOT NULL,
    [QualityId] int NOT NULL,
    [BuildStatus] int NOT NULL,
    [CompilationStatus] int NOT NULL,
    [TestStatus] int NOT NULL,
    [RequestedFor] nvarchar(max) NULL,
    [RequestedBy] nvarchar(255) NOT NULL,
    [LastChangedOn] datetime NOT NULL,
    [LastChangedBy] nvarchar(max) NOT NULL,
    [LabelName] nvarchar(max) NOT NULL,
    [CommandLine] nvarchar(max) NOT NULL,
    [KeepForever] bit NOT NULL,
    [BuildUri] nvarchar(max) NULL,
    CONSTRAINT [PK_tbl_Build] PRIMARY KEY ([BuildId])
)
GO

CREATE TABLE [dbo].[tbl_BuildAgent] (
    [AgentId] int IDENTITY(1,1) NOT NULL,
    [GroupId] int NOT NULL,
    [AgentName] nvarchar(max) NOT NULL,
    [MachineName] nvarchar(max) NOT NULL,
    [Port] int NOT NULL,
    [RequireSecureChannel] bit NOT NULL,
    [MaxProcesses] int NOT NULL,
    [BuildDirectory] nvarchar(max) NOT NULL,
    [Status] int NOT NULL,
    [StatusMessage] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NOT NULL,
    [QueueCount] int NOT NULL,
    [InitializingStatus] int NOT NULL,
    [InitializingStatusMessage] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_tbl_BuildAgent] PRIMARY KEY ([GroupId], [MachineName], [Port])
)
GO

CREATE TABLE [dbo].[tbl_BuildDefinition] (
    [DefinitionId] int NOT NULL,
    [GroupId] int NOT NULL,
    [DefinitionName] nvarchar(max) NOT NULL,
    [DefaultBuildAgent] int NOT NULL,
    [DropLocation] nvarchar(max) NOT NULL,
    [ConfigurationFolderUri] nvarchar(max) NOT NULL,
    [MaxTimeout] int NOT NULL,
    [ContinuousIntegrationType] int NOT NULL,
    [ContinuousIntegrationQuietPeriod] int NOT NULL,
    [LastBuildUri] nvarchar(max) NOT NULL,
    [LastGoodBuildUri] nvarchar(max) NOT NULL,
    [LastGoodBuildLabel] nvarchar(max) NOT NULL,
    [Enabled] bit NOT NULL,
    [Description] nvarchar(max) NOT NULL,
    [LastSystemQueueId] int NOT NULL,
    [LastSystemBuildStartTime] datetime NULL,
    CONSTRAINT [PK_tbl_BuildDefinition] PRIMARY KEY ([GroupId], [DefinitionName])
)
GO

CREATE TABLE [dbo].[tbl_BuildGroup] (
    [GroupId] int IDENTITY(1,1) NOT NULL,
    [TeamProject] nvarchar(max) NOT NULL,
    [GroupPath] nvarchar(max) NOT NULL,
    [GroupName] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_tbl_BuildGroup] PRIMARY KEY ([TeamProject], [GroupPath], [GroupName])
)
GO

CREATE TABLE [dbo].[tbl_BuildInformation] (
    [BuildId] int NOT NULL,
    [NodeId] int NOT NULL,
    [ParentId] int NOT NULL,
    [NodeType] int NOT NULL,
    [LastModifiedDate] datetime NOT NULL,
    [LastModifiedBy] nvarchar(max) NOT NULL,
    [TempId] int NOT NULL,
    [Required] bit NULL,
    CONSTRAINT [PK_tbl_BuildInformation] PRIMARY KEY ([NodeId])
)
GO

CREATE TABLE [dbo].[tbl_BuildInformationField] (
    [NodeId] int NOT NULL,
    [FieldName] nvarchar(max) NOT NULL,
    [FieldValue] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_tbl_BuildInformationField] PRIMARY KEY ([NodeId], [FieldName])
)
GO

CREATE TABLE [dbo].[tbl_BuildInformationType] (
    [NodeType] int NOT NULL,
    [TypeName] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_tbl_BuildInformationType] PRIMARY KEY ([TypeName])
)
GO

CREATE TABLE [dbo].[tbl_BuildQuality] (
    [QualityId] int NOT NULL,
    [TeamProject] nvarchar(max) NOT NULL,
    [Quality] nvarchar(max) NOT NULL,
    [Deleted] bit NOT NULL,
    [Verified] bit NOT NULL,
    CONSTRAINT [PK_tbl_BuildQuality] PRIMARY KEY ([TeamProject], [Quality])
)
GO

CREATE TABLE [dbo].[tbl_BuildQueue] (
    [QueueId] int NOT NULL,
    [AgentId] int NOT NULL,
    [DefinitionId] int NOT NULL,
    [QueueTime] datetime NOT NULL,
    [Priority] int NOT NULL,
    [Status] int NOT NULL,
    [GetOption] int NOT NULL,
    [CustomGetVersion] nvarchar(max) NOT NULL,
    [DropLocation] nvarchar(max) NOT NULL,
    [RequestedFor] nvarchar(max) NOT NULL,
    [RequestedBy] nvarchar(max) NOT NULL,
    [CommandLine] nvarchar(max) NOT NULL,
    [BuildId] int NOT NULL,
    CONSTRAINT [PK_tbl_BuildQueue] PRIMARY KEY ([QueueId], [AgentId], [QueueTime], [Priority], [Status])
)
GO

CREATE TABLE [dbo].[tbl_PendingChangeset] (
    [DefinitionId] int NOT NULL,
    [ChangesetId] int NOT NULL,
    [ChangesetVersion] nvarchar(max) NOT NULL,
    [ChangesetOwner] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_tbl_PendingChangeset] PRIMARY KEY ([DefinitionId], [ChangesetId])
)
GO

CREATE TABLE [dbo].[tbl_RetentionPolicy] (
    [DefinitionId] int NOT NULL,
    [BuildStatus] int NOT NULL,
    [NumberToKeep] int NOT NULL,
    CONSTRAINT [PK_tbl_RetentionPolicy] PRIMARY KEY ([DefinitionId], [BuildStatus])
)
GO

CREATE TABLE [dbo].[tbl_Schedule] (
    [DefinitionId] int NOT NULL,
    [ScheduleTime] int NOT NULL,
    [Weekday1] bit NOT NULL,
    [Weekday2] bit NOT NULL,
    [Weekday3] bit NOT NULL,
    [Weekday4] bit NOT NULL,
    [Weekday5] bit NOT NULL,
    [Weekday6] bit NULL,
    [Weekday7] bit NULL,
    CONSTRAINT [PK_tbl_Schedule] PRIMARY KEY ([DefinitionId])
)
GO

CREATE TABLE [dbo].[tbl_ServerStatus] (
    [LastBuildUploaded] int NOT NULL,
    [LastBuildProcessed] int NOT NULL
)
GO

CREATE TABLE [dbo].[tbl_WorkspaceMapping] (
    [WorkspaceId] int NOT NULL,
    [ServerItem] nvarchar(max) NOT NULL,
    [LocalItem] nvarchar(max) NOT NULL,
    [MappingType] int NOT NULL,
    [Depth] int NOT NULL,
    CONSTRAINT [PK_tbl_WorkspaceMapping] PRIMARY KEY ([WorkspaceId], [ServerItem])
)
GO

CREATE TABLE [dbo].[tbl_WorkspaceMappingCache] (
    [WorkspaceId] int NOT NULL,
    [ParentStart] nvarchar(max) NOT NULL,
    [ChildStart] nvarchar(max) NOT NULL,
    [ParentEnd] nvarchar(max) NOT NULL,
    [ChildEnd] nvarchar(max) NOT NULL,
    [ServerItem] nvarchar(max) NOT NULL,
    [LocalItem] nvarchar(max) NOT NULL,
    [Type] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_tbl_WorkspaceMappingCache] PRIMARY KEY ([WorkspaceId], [ParentEnd], [ChildEnd], [Type])
)
GO

CREATE TABLE [dbo].[tbl_WorkspaceTemplate] (
    [WorkspaceId] int NOT NULL,
    [DefinitionId] int NOT NULL,
    [LastModifiedDate] datetime NOT NULL,
    [LastModifiedBy] nvarchar(max) NOT NULL,
    [Dirty] bit NOT NULL,
    CONSTRAINT [PK_tbl_WorkspaceTemplate] PRIMARY KEY ([WorkspaceId])
)
GO

CREATE TABLE [dbo].[TestResult] (
    [RunId] uniqueidentifier NOT NULL,
    [ExecId] uniqueidentifier NOT NULL,
    [TestId] uniqueidentifier NOT NULL,
    [TestType] nvarchar(max) NOT NULL,
    [TestName] nvarchar(max) NOT NULL,
    [TestOutcome] nvarchar(max) NOT NULL,
    [IsRunnable] bit NOT NULL,
    [Owner] nvarchar(max) NOT NULL,
    [CategoryFullName] nvarchar(max) NOT NULL,
    [CategoryId] uniqueidentifier NOT NULL,
    [StartTime] datetime NOT NULL,
    [EndTime] datetime NOT NULL,
    [SubTestCount] int NOT NULL,
    [SubTestPass] int NOT NULL,
    [WhUploadComplete] bit NOT NULL,
    CONSTRAINT [PK_TestResult] PRIMARY KEY ([ExecId])
)
GO

CREATE TABLE [dbo].[TestRun] (
    [RunId] uniqueidentifier NOT NULL,
    [Name] nvarchar(max) NOT NULL,
    [FileStorage] nvarchar(max) NOT NULL,
    [TestsTotal] int NOT NULL,
    [TestsExecuted] int NOT NULL,
    [TestsPassed] int NOT NULL,
    [TestsCompleted] int NOT NULL,
    [TestsFailed] int NOT NULL,
    [TestsNotRun] int NOT NULL,
    [TestsInconclusive] int NOT NULL,
    [TestsAborted] int NOT NULL,
    [RunUser] nvarchar(max) NOT NULL,
    [PublishUser] nvarchar(max) NOT NULL,
    [DateCreated] datetime NOT NULL,
    [DateQueued] datetime NOT NULL,
    [DateStarted] datetime NOT NULL,
    [DateFinished] datetime NOT NULL,
    [DatePublished] datetime NOT NULL,
    [RunHasCoverage] bit NOT NULL,
    [RunPassed] bit NOT NULL,
    [WhUploadComplete] bit NOT NULL,
    [BuildId] int NOT NULL,
    [BuildUri] nvarchar(max) NOT NULL,
    [TeamProject] nvarchar(max) NOT NULL,
    [PlatformFlavorId] int NULL,
    CONSTRAINT [PK_TestRun] PRIMARY KEY ([RunId])
)
GO

