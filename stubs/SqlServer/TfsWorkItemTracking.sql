-- TfsWorkItemTracking: a database of the TFS 2008 data tier, as the SQL Server stand-in creates it (stubs/SqlServer).
-- SQL Server DDL; the stand-in keeps each column's declared type when it makes the SQLite file.
-- Tables and columns are those the tool's data layer (007 PelteMex.Data.WorkItemDB, class TfsWorkItemTracking) reads and writes: column order of its
-- CreateDataTable (rows are loaded by position), keys of its GetByPrimaryKey, identity of its Insert.

CREATE TABLE [dbo].[Actions] (
    [ActionID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(255) NOT NULL,
    [WorkItemTypeID] int NOT NULL,
    [FromStateConstID] int NOT NULL,
    [ToStateConstID] int NOT NULL,
    [fDeleted] bit NOT NULL,
    [PhysicalCachestamp] varbinary(max) NOT NULL,
    [Cachestamp] varbinary(max) NULL,
    CONSTRAINT [PK_Actions] PRIMARY KEY ([ActionID])
)
GO

CREATE TABLE [dbo].[ADObjectMemberships] (
    [ObjectSID] nvarchar(256) NOT NULL,
    [MemberObjectSID] nvarchar(256) NOT NULL,
    CONSTRAINT [PK_ADObjectMemberships] PRIMARY KEY ([ObjectSID], [MemberObjectSID])
)
GO

CREATE TABLE [dbo].[ADObjects] (
    [DomainName] nvarchar(128) NOT NULL,
    [SamAccountName] nvarchar(256) NULL,
    [MailNickName] nvarchar(256) NULL,
    [Name] nvarchar(256) NULL,
    [ObjectCategory] tinyint NOT NULL,
    [ObjectSpecialType] tinyint NOT NULL,
    [LastSyncUTC] datetime NOT NULL,
    [fDeleted] bit NOT NULL,
    [ObjectSID] nvarchar(256) NOT NULL,
    [DisplayName] nvarchar(256) NULL,
    [SeqId] int NULL,
    [fProcess] bit NOT NULL,
    CONSTRAINT [PK_ADObjects] PRIMARY KEY ([ObjectSID])
)
GO

CREATE TABLE [dbo].[Backends] (
    [Depot] nvarchar(40) NOT NULL,
    [DepotGUID] nvarchar(50) NOT NULL,
    [Num] int IDENTITY(1,1) NOT NULL,
    [Salt] nvarchar(3000) NOT NULL,
    [Server] nvarchar(128) NOT NULL,
    [DB] nvarchar(128) NOT NULL,
    [LookedUp] datetime NOT NULL,
    [FailedConnect] datetime NOT NULL,
    [SkipMinutes] int NOT NULL,
    [PushRequestHighwater] varbinary(max) NOT NULL,
    [PushRescindHighwater] varbinary(max) NOT NULL,
    [PushChangeHighwater] varbinary(max) NOT NULL,
    [AddedRelatedEdgeHighwater] int NOT NULL,
    [RemovedRelatedHighwater] varbinary(max) NOT NULL,
    [PushParentChangeHighwater] varbinary(max) NOT NULL,
    [fRaidFlag] bit NOT NULL,
    [DeletedDate] datetime NOT NULL,
    [UniqueGUID] nvarchar(50) NOT NULL,
    [NextConnect] datetime NULL,
    CONSTRAINT [PK_Backends] PRIMARY KEY ([Depot])
)
GO

CREATE TABLE [dbo].[BuildUri] (
    [BuildUriID] int IDENTITY(1,1) NOT NULL,
    [Project] nvarchar(255) NOT NULL,
    [Build] nvarchar(255) NOT NULL,
    [URI] nvarchar(255) NOT NULL,
    CONSTRAINT [PK_BuildUri] PRIMARY KEY ([BuildUriID])
)
GO

CREATE TABLE [dbo].[ConfigurationSettings] (
    [ID] int NOT NULL,
    [Name] nvarchar(255) NOT NULL,
    [Value] nvarchar(255) NOT NULL,
    CONSTRAINT [PK_ConfigurationSettings] PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[Constants] (
    [ConstID] int IDENTITY(1,1) NOT NULL,
    [DomainPart] nvarchar(256) NOT NULL,
    [fInTrustedDomain] bit NOT NULL,
    [NamePart] nvarchar(256) NOT NULL,
    [DisplayPart] nvarchar(256) NOT NULL,
    [String] nvarchar(513) NOT NULL,
    [ChangerID] int NOT NULL,
    [AddedDate] datetime NOT NULL,
    [RemovedDate] datetime NOT NULL,
    [SID] nvarchar(256) NULL,
    [PhysicalCachestamp] varbinary(max) NOT NULL,
    [Cachestamp] varbinary(max) NULL,
    CONSTRAINT [PK_Constants] PRIMARY KEY ([ConstID])
)
GO

CREATE TABLE [dbo].[Fields] (
    [FldID] int IDENTITY(1,1) NOT NULL,
    [FldIDstr] varchar(10) NULL,
    [ParentFldID] int NOT NULL,
    [NewParentFldID] int NOT NULL,
    [ParentFldIDstr] varchar(10) NULL,
    [Name] nvarchar(128) NOT NULL,
    [NewName] nvarchar(128) NOT NULL,
    [fDeleted] bit NOT NULL,
    [ReferenceName] nvarchar(70) NOT NULL,
    [IntheboxName] nvarchar(128) NOT NULL,
    [ColName] nvarchar(128) NULL,
    [fEditable] bit NOT NULL,
    [fSemiEditable] bit NOT NULL,
    [Type] int NOT NULL,
    [NewType] int NOT NULL,
    [DataType] int NOT NULL,
    [DataSubType] int NOT NULL,
    [IsIgnored] bit NULL,
    [IsReadOnly] bit NULL,
    [ChangerID] int NOT NULL,
    [ChangeDate] datetime NOT NULL,
    [fUsedInPast] bit NOT NULL,
    [ReportingType] int NOT NULL,
    [ReportingFormula] int NOT NULL,
    [fReportingEnabled] bit NOT NULL,
    [LastWarehouseName] nvarchar(255) NOT NULL,
    [WarehouseDimensionName] nvarchar(255) NOT NULL,
    [PhysicalCachestamp] varbinary(max) NOT NULL,
    [Cachestamp] varbinary(max) NULL,
    CONSTRAINT [PK_Fields] PRIMARY KEY ([FldID])
)
GO

CREATE TABLE [dbo].[FieldsDataArchive] (
    [FldID] int NOT NULL,
    [ID] int NOT NULL,
    [Value] nvarchar(4000) NOT NULL
)
GO

CREATE TABLE [dbo].[FieldUsages] (
    [FldUsageID] int IDENTITY(1,1) NOT NULL,
    [ObjectID] int NOT NULL,
    [FldID] int NOT NULL,
    [DirectObjectID] int NOT NULL,
    [fOftenQueried] bit NOT NULL,
    [fOldOftenQueried] bit NOT NULL,
    [fCore] bit NOT NULL,
    [fDeleted] bit NOT NULL,
    [fOldDeleted] bit NOT NULL,
    [PhysicalCachestamp] varbinary(max) NOT NULL,
    [Cachestamp] varbinary(max) NULL,
    CONSTRAINT [PK_FieldUsages] PRIMARY KEY ([ObjectID], [FldID])
)
GO

CREATE TABLE [dbo].[LocalHighwaters] (
    [ExtID] int NOT NULL,
    [LocalEdgeHighwater] int NOT NULL,
    [CrossEdgeHighwater] varbinary(max) NOT NULL,
    [LocalChildHighwater] varbinary(max) NOT NULL,
    [CrossChildHighwater] varbinary(max) NOT NULL,
    CONSTRAINT [PK_LocalHighwaters] PRIMARY KEY ([ExtID])
)
GO

CREATE TABLE [dbo].[LocalRelatedEdges] (
    [LoID] int NOT NULL,
    [FromLo] bit NOT NULL,
    [FromHi] bit NOT NULL,
    [HiID] int NOT NULL,
    [AddedDate] datetime NOT NULL,
    [AdderID] int NOT NULL,
    [EdgeID] int IDENTITY(1,1) NOT NULL,
    [Comment] nvarchar(255) NULL,
    [RemovedDate] datetime NOT NULL,
    CONSTRAINT [PK_LocalRelatedEdges] PRIMARY KEY ([EdgeID])
)
GO

CREATE TABLE [dbo].[LocalRelatedPoints] (
    [RemovedDate] datetime NOT NULL,
    [AddedDate] datetime NOT NULL,
    [ID] int NOT NULL,
    [PushOrder] varbinary(max) NOT NULL,
    CONSTRAINT [PK_LocalRelatedPoints] PRIMARY KEY ([RemovedDate], [ID])
)
GO

CREATE TABLE [dbo].[Persons] (
    [ConstID] int NOT NULL,
    [ProjectID] int NOT NULL,
    [RebuildReadGlobal] int NOT NULL,
    [MasterRebuildReadLocal] int NOT NULL,
    [ReplicaRebuildReadLocal] int NOT NULL,
    [fRebuildRead] int NOT NULL,
    [fRebuildWrite] bit NOT NULL,
    [fRebuildAdmin] bit NOT NULL,
    [OptimisticLockToken] varbinary(max) NOT NULL,
    [LastADSynchUTC] datetime NOT NULL,
    [fUser] bit NOT NULL,
    [fGroup] bit NOT NULL,
    [fForeignPrincipal] bit NOT NULL,
    [fComputer] bit NOT NULL,
    [fEmailName] bit NOT NULL,
    [fSamName] bit NOT NULL,
    CONSTRAINT [PK_Persons] PRIMARY KEY ([ConstID], [ProjectID])
)
GO

CREATE TABLE [dbo].[Rules] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [fEditable] bit NOT NULL,
    [fSemiEditable] bit NOT NULL,
    [RootTreeID] int NOT NULL,
    [System.AreaId] int NOT NULL,
    [AreaIDstr] varchar(10) NULL,
    [ProjectID] int NOT NULL,
    [fFlowDownTree] bit NOT NULL,
    [fFlowAroundTree] bit NOT NULL,
    [PersonID] int NOT NULL,
    [fInversePersonID] bit NOT NULL,
    [Fld1ID] int NOT NULL,
    [Fld1IsConstID] int NOT NULL,
    [Fld1WasConstID] int NOT NULL,
    [Fld2ID] int NOT NULL,
    [Fld2IsConstID] int NOT NULL,
    [Fld2WasConstID] int NOT NULL,
    [Fld3ID] int NOT NULL,
    [Fld3IsConstID] int NOT NULL,
    [Fld3WasConstID] int NOT NULL,
    [Fld4ID] int NOT NULL,
    [Fld4IsConstID] int NOT NULL,
    [Fld4WasConstID] int NOT NULL,
    [ObjectTypeScopeID] int NOT NULL,
    [fUnless] bit NOT NULL,
    [fReverse] bit NOT NULL,
    [IfFldID] int NOT NULL,
    [IfFldIDstr] varchar(10) NULL,
    [fIfNot] bit NOT NULL,
    [IfConstID] int NOT NULL,
    [IfConstIDstr] varchar(10) NULL,
    [If2FldID] int NOT NULL,
    [If2FldIDstr] varchar(10) NULL,
    [fIf2Not] bit NOT NULL,
    [If2ConstID] int NOT NULL,
    [If2ConstIDstr] varchar(10) NULL,
    [ThenFldID] int NOT NULL,
    [ThenFldIDstr] varchar(10) NULL,
    [fThenNot] bit NOT NULL,
    [fThenImplicitEmpty] bit NOT NULL,
    [fThenImplicitUnchanged] bit NOT NULL,
    [fThenLike] bit NOT NULL,
    [fThenInterior] bit NOT NULL,
    [fThenLeaf] bit NOT NULL,
    [fThenOneLevel] bit NOT NULL,
    [fThenTwoPlus] bit NOT NULL,
    [ThenConstID] int NOT NULL,
    [ThenConstIDstr] varchar(10) NULL,
    [fThenConstLargeText] bit NOT NULL,
    [ChangerID] int NOT NULL,
    [ChangeDate] datetime NOT NULL,
    [fUsageChanged] bit NOT NULL,
    [fReadChanged] bit NOT NULL,
    [fWriteChanged] bit NOT NULL,
    [fAdminChanged] bit NOT NULL,
    [fPersonScopeChanged] bit NOT NULL,
    [fAcl] bit NOT NULL,
    [LastSyncUTC] datetime NULL,
    [SeqId] int NULL,
    CONSTRAINT [PK_Rules] PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[RuleUsages] (
    [RuleID] int NOT NULL,
    [fGrantRead] bit NOT NULL,
    [fDenyRead] bit NOT NULL,
    [fGrantWrite] bit NOT NULL,
    [fSuggestion] bit NOT NULL,
    [fDefault] bit NOT NULL,
    [fDenyWrite] bit NOT NULL,
    [fGrantAdmin] bit NOT NULL,
    [fDenyAdmin] bit NOT NULL,
    [fHelptext] bit NOT NULL,
    [fTrackScope] bit NOT NULL,
    [fGrantDeny] bit NOT NULL,
    [fPersonDeletedInAD] bit NOT NULL,
    [fDeleted] bit NOT NULL,
    [PhysicalCachestamp] varbinary(max) NOT NULL,
    [Cachestamp] varbinary(max) NULL,
    CONSTRAINT [PK_RuleUsages] PRIMARY KEY ([RuleID])
)
GO

CREATE TABLE [dbo].[Sets] (
    [RuleSetID] int IDENTITY(1,1) NOT NULL,
    [ParentID] int NOT NULL,
    [ConstID] int NOT NULL,
    [fDeletedInAD] bit NOT NULL,
    [fDeletedHere] bit NOT NULL,
    [fDeleted] bit NULL,
    [ChangerID] int NOT NULL,
    [ChangeDate] datetime NOT NULL,
    [PhysicalCachestamp] varbinary(max) NOT NULL,
    [Cachestamp] varbinary(max) NULL,
    CONSTRAINT [PK_Sets] PRIMARY KEY ([ParentID], [ConstID])
)
GO

CREATE TABLE [dbo].[StoredQueries] (
    [ID] uniqueidentifier NOT NULL,
    [ProjectID] int NOT NULL,
    [QueryName] nvarchar(255) NOT NULL,
    [fPublic] bit NOT NULL,
    [Owner] nvarchar(256) NULL,
    [QueryText] nvarchar(max) NOT NULL,
    [Description] nvarchar(255) NOT NULL,
    [CreateTime] datetime NOT NULL,
    [LastWriteTime] datetime NOT NULL,
    [PhysicalCachestamp] varbinary(max) NOT NULL,
    [Cachestamp] varbinary(max) NULL,
    [fDeleted] bit NOT NULL,
    CONSTRAINT [PK_StoredQueries] PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[TreeIDPairs] (
    [AboveID] int NOT NULL,
    [BelowID] int NOT NULL,
    CONSTRAINT [PK_TreeIDPairs] PRIMARY KEY ([AboveID], [BelowID])
)
GO

CREATE TABLE [dbo].[TreeNodes] (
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
    [Cachestamp] varbinary(max) NULL,
    [DeletedCachestamp] varbinary(max) NULL,
    [SPID] int NOT NULL,
    [LastSyncUTC] datetime NULL,
    [SeqId] int NULL,
    CONSTRAINT [PK_TreeNodes] PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[TreeProperties] (
    [PropID] int IDENTITY(1,1) NOT NULL,
    [AreaID] int NOT NULL,
    [Name] nvarchar(120) NOT NULL,
    [Value] nvarchar(max) NOT NULL,
    [fDeleted] bit NOT NULL,
    [Cachestamp] varbinary(max) NULL,
    CONSTRAINT [PK_TreeProperties] PRIMARY KEY ([PropID])
)
GO

CREATE TABLE [dbo].[UpwardCache] (
    [ParentID] int NOT NULL,
    [SPID] int NOT NULL,
    CONSTRAINT [PK_UpwardCache] PRIMARY KEY ([ParentID], [SPID])
)
GO

CREATE TABLE [dbo].[UserPermissions] (
    [UserID] nvarchar(256) NOT NULL,
    [AreaID] int NOT NULL,
    [SecurityMask] tinyint NOT NULL,
    [fDeny] bit NOT NULL,
    CONSTRAINT [PK_UserPermissions] PRIMARY KEY ([UserID], [AreaID], [SecurityMask], [fDeny])
)
GO

CREATE TABLE [dbo].[WorkItemDeletedFiles] (
    [FilePath] nvarchar(255) NOT NULL,
    [OriginalName] nvarchar(255) NOT NULL
)
GO

CREATE TABLE [dbo].[WorkItemFiles] (
    [RemovedDate] datetime NOT NULL,
    [AddedDate] datetime NOT NULL,
    [FldID] int NOT NULL,
    [ID] int NOT NULL,
    [FilePath] nvarchar(255) NOT NULL,
    [OriginalName] nvarchar(255) NOT NULL,
    [ExtID] int NOT NULL,
    [Comment] nvarchar(255) NULL,
    [CreationDate] datetime NOT NULL,
    [LastWriteDate] datetime NOT NULL,
    [Length] int NOT NULL,
    CONSTRAINT [PK_WorkItemFiles] PRIMARY KEY ([AddedDate], [FldID], [ID], [FilePath], [OriginalName])
)
GO

CREATE TABLE [dbo].[WorkItemLongTexts] (
    [AddedDate] datetime NOT NULL,
    [FldID] int NOT NULL,
    [ID] int NOT NULL,
    [Words] nvarchar(max) NOT NULL,
    [Changed Order] varbinary(max) NOT NULL,
    [Rev] int NOT NULL,
    CONSTRAINT [PK_WorkItemLongTexts] PRIMARY KEY ([AddedDate], [FldID], [ID])
)
GO

CREATE TABLE [dbo].[WorkItemsAre] (
    [Not A Field] int NOT NULL,
    [Changed Date] datetime NOT NULL,
    [PersonId] int NOT NULL,
    [AreaID] int NOT NULL,
    [Rev] int NOT NULL,
    [State] nvarchar(256) NULL,
    [Reason] nvarchar(256) NULL,
    [Assigned To] nvarchar(256) NULL,
    [Created By] nvarchar(256) NULL,
    [ID] int NOT NULL,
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
    CONSTRAINT [PK_WorkItemsAre] PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[WorkItemsLatest] (
    [Revised Date] datetime NOT NULL,
    [Not A Field] int NOT NULL,
    [Changed Date] datetime NOT NULL,
    [PersonId] int NOT NULL,
    [AreaID] int NOT NULL,
    [Rev] int NOT NULL,
    [State] nvarchar(256) NULL,
    [Reason] nvarchar(256) NULL,
    [Assigned To] nvarchar(256) NULL,
    [Created By] nvarchar(256) NULL,
    [ID] int NOT NULL,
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
    CONSTRAINT [PK_WorkItemsLatest] PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[WorkItemsWere] (
    [Revised Date] datetime NOT NULL,
    [Not A Field] int NOT NULL,
    [Changed Date] datetime NOT NULL,
    [PersonId] int NOT NULL,
    [AreaID] int NOT NULL,
    [Rev] int NOT NULL,
    [State] nvarchar(256) NULL,
    [Reason] nvarchar(256) NULL,
    [Assigned To] nvarchar(256) NULL,
    [Created By] nvarchar(256) NULL,
    [ID] int NOT NULL,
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
    CONSTRAINT [PK_WorkItemsWere] PRIMARY KEY ([Revised Date], [ID])
)
GO

CREATE TABLE [dbo].[WorkItemTypes] (
    [WorkItemTypeID] int IDENTITY(1,1) NOT NULL,
    [NameConstantID] int NOT NULL,
    [ProjectID] int NOT NULL,
    [DescriptionID] int NOT NULL,
    [fDeleted] bit NOT NULL,
    [Cachestamp] varbinary(max) NULL,
    CONSTRAINT [PK_WorkItemTypes] PRIMARY KEY ([WorkItemTypeID])
)
GO

CREATE TABLE [dbo].[WorkItemTypeUsages] (
    [WorkItemTypeUsageID] int IDENTITY(1,1) NOT NULL,
    [FieldID] int NOT NULL,
    [WorkItemTypeID] int NOT NULL,
    [fGreyOut] bit NOT NULL,
    [fDeleted] bit NOT NULL,
    [PhysicalCachestamp] varbinary(max) NOT NULL,
    [Cachestamp] varbinary(max) NULL,
    [ChangerID] int NOT NULL,
    [ChangeDate] datetime NOT NULL,
    CONSTRAINT [PK_WorkItemTypeUsages] PRIMARY KEY ([WorkItemTypeUsageID], [FieldID], [WorkItemTypeID])
)
GO

CREATE TABLE [dbo].[xxTree] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [ParentID] int NOT NULL,
    [Node Name] nvarchar(256) NULL,
    [Node Type] nvarchar(256) NULL,
    [InDeletedTreeFlag] bit NULL,
    [InAdminOnlyTreeFlag] bit NULL,
    [Team Project] nvarchar(256) NULL,
    [Area Level 1] nvarchar(256) NULL,
    [Area Level 2] nvarchar(256) NULL,
    [Area Level 3] nvarchar(256) NULL,
    [Area Level 4] nvarchar(256) NULL,
    [Area Level 5] nvarchar(256) NULL,
    [Area Level 6] nvarchar(256) NULL,
    [Area Level 7] nvarchar(256) NULL,
    [Iteration Level 1] nvarchar(256) NULL,
    [Iteration Level 2] nvarchar(256) NULL,
    [Iteration Level 3] nvarchar(256) NULL,
    [Iteration Level 4] nvarchar(256) NULL,
    [Iteration Level 5] nvarchar(256) NULL,
    [Iteration Level 6] nvarchar(256) NULL,
    [Iteration Level 7] nvarchar(256) NULL,
    [AreaPath] nvarchar(256) NULL,
    [Iteration Path] nvarchar(256) NULL,
    [Changed Date] datetime NULL,
    CONSTRAINT [PK_xxTree] PRIMARY KEY ([ID])
)
GO

