-- TfsVersionControl: a database of the TFS 2008 data tier, as the SQL Server stand-in creates it (stubs/SqlServer).
-- SQL Server DDL; the stand-in keeps each column's declared type when it makes the SQLite file.
-- Tables and columns are those the tool's data layer (004 PelteMex.Data.CodeDB) reads and writes: column order of its
-- CreateDataTable (rows are loaded by position), keys of its GetByPrimaryKey, identity of its Insert.

CREATE TABLE [dbo].[tbl_Annotation] (
    [IdentityId] int NOT NULL,
    [ModifiedDate] datetime NOT NULL,
    [AnnotationName] nvarchar(128) NOT NULL,
    [AnnotationValue] nvarchar(max) NULL,
    [Comment] nvarchar(1024) NULL,
    [ResourceId] int NULL,
    [VersionFrom] int NULL
)
GO

CREATE TABLE [dbo].[tbl_ChangeSet] (
    [ChangeSetId] int NOT NULL,
    [OwnerId] int NOT NULL,
    [CreationDate] datetime NOT NULL,
    [Comment] nvarchar(max) NULL,
    [CheckInNoteId] int NULL,
    [CommitterId] int NOT NULL,
    CONSTRAINT [PK_tbl_ChangeSet] PRIMARY KEY ([ChangeSetId])
)
GO

CREATE TABLE [dbo].[tbl_Conflict] (
    [ConflictId] int IDENTITY(1,1) NOT NULL,
    [WorkspaceId] int NOT NULL,
    [ConflictType] int NOT NULL,
    [PendingChangeId] int NULL,
    [YourChangeType] int NULL,
    [YourServerItem] nvarchar(260) NULL,
    [YourEncoding] int NULL,
    [YourVersionFrom] int NULL,
    [YourItemId] int NULL,
    [YourDeletionId] int NULL,
    [YourBranchFromItemId] int NULL,
    [YourBranchFromVersion] int NULL,
    [YourLocalChangeType] int NULL,
    [YourLastMergedVersion] int NULL,
    [YourServerItemSource] nvarchar(260) NULL,
    [BaseItemId] int NULL,
    [BaseVersion] int NULL,
    [BaseChangeType] int NULL,
    [TheirItemId] int NULL,
    [TheirVersion] int NULL,
    [TheirRealVersion] int NULL,
    [TheirLastMergedVersion] int NULL,
    [Forced] bit NOT NULL,
    [IsBaseless] bit NOT NULL,
    [SourceLocalItem] nvarchar(260) NULL,
    [TargetLocalItem] nvarchar(260) NULL,
    [LockStatus] int NULL,
    [Reason] int NULL,
    [ConflictOptions] int NOT NULL,
    CONSTRAINT [PK_tbl_Conflict] PRIMARY KEY ([ConflictId])
)
GO

CREATE TABLE [dbo].[tbl_Content] (
    [CreationDate] datetime NOT NULL,
    [Content] varbinary(max) NOT NULL,
    [FileId] int NOT NULL,
    [OffsetFrom] bigint NOT NULL,
    [OffsetTo] bigint NOT NULL,
    CONSTRAINT [PK_tbl_Content] PRIMARY KEY ([FileId], [OffsetFrom])
)
GO

CREATE TABLE [dbo].[tbl_Counter] (
    [CounterValue] int NOT NULL,
    [CounterName] nvarchar(64) NOT NULL
)
GO

CREATE TABLE [dbo].[tbl_Extension] (
    [FileType] nvarchar(64) NOT NULL,
    [Extension] nvarchar(260) NOT NULL,
    CONSTRAINT [PK_tbl_Extension] PRIMARY KEY ([Extension])
)
GO

CREATE TABLE [dbo].[tbl_File] (
    [FileId] int NOT NULL,
    [ItemId] int NOT NULL,
    [VersionFrom] int NULL,
    [HashValue] varbinary(max) NOT NULL,
    [FileLength] bigint NOT NULL,
    [ContentType] tinyint NOT NULL,
    [CreationDate] datetime NOT NULL,
    [CompressedLength] bigint NOT NULL,
    [CompressionType] tinyint NOT NULL,
    CONSTRAINT [PK_tbl_File] PRIMARY KEY ([FileId])
)
GO

CREATE TABLE [dbo].[tbl_FileType] (
    [FileType] nvarchar(64) NOT NULL,
    [AllowMultipleCheckout] bit NOT NULL,
    [FileTypeId] int NOT NULL,
    CONSTRAINT [PK_tbl_FileType] PRIMARY KEY ([FileType])
)
GO

CREATE TABLE [dbo].[tbl_Identity] (
    [IdentityId] int IDENTITY(1,1) NOT NULL,
    [AuthenticationKey] varbinary(max) NOT NULL,
    [AuthenticationType] tinyint NOT NULL,
    [DisplayName] nvarchar(256) NOT NULL,
    [IsGroupIdentity] bit NOT NULL,
    [CreationDate] datetime NOT NULL,
    [UniqueUserId] int NULL,
    CONSTRAINT [PK_tbl_Identity] PRIMARY KEY ([IdentityId])
)
GO

CREATE TABLE [dbo].[tbl_Label] (
    [LabelId] int NOT NULL,
    [LabelName] nvarchar(64) NOT NULL,
    [ItemId] int NOT NULL,
    [OwnerId] int NOT NULL,
    [Comment] nvarchar(2048) NOT NULL,
    [LastModified] datetime NOT NULL,
    CONSTRAINT [PK_tbl_Label] PRIMARY KEY ([LabelId])
)
GO

CREATE TABLE [dbo].[tbl_LabelEntry] (
    [LabelId] int NOT NULL,
    [ItemId] int NOT NULL,
    [Recursive] bit NOT NULL,
    [VersionFrom] int NOT NULL,
    CONSTRAINT [PK_tbl_LabelEntry] PRIMARY KEY ([LabelId], [ItemId], [Recursive])
)
GO

CREATE TABLE [dbo].[tbl_LocalVersion] (
    [WorkspaceId] int NOT NULL,
    [ItemId] int NOT NULL,
    [VersionFrom] int NOT NULL,
    [LocalParentPath] nvarchar(max) NOT NULL,
    [LocalChildItem] nvarchar(max) NOT NULL,
    [LocalItem] nvarchar(260) NOT NULL,
    CONSTRAINT [PK_tbl_LocalVersion] PRIMARY KEY ([WorkspaceId], [ItemId])
)
GO

CREATE TABLE [dbo].[tbl_Lock] (
    [FullPath] nvarchar(260) NOT NULL,
    [WorkspaceId] int NOT NULL,
    [LockStatus] tinyint NOT NULL,
    [LockType] tinyint NOT NULL,
    [PendingChangeId] int NOT NULL,
    CONSTRAINT [PK_tbl_Lock] PRIMARY KEY ([FullPath])
)
GO

CREATE TABLE [dbo].[tbl_MergeHistory] (
    [SourceItemId] int NOT NULL,
    [SourceVersionFrom] int NOT NULL,
    [SourceVersionTo] int NOT NULL,
    [TargetItemId] int NOT NULL,
    [VersionLastMerged] int NOT NULL,
    [IgnoreMerge] bit NOT NULL,
    CONSTRAINT [PK_tbl_MergeHistory] PRIMARY KEY ([SourceItemId], [SourceVersionFrom], [SourceVersionTo], [TargetItemId], [VersionLastMerged])
)
GO

CREATE TABLE [dbo].[tbl_Namespace] (
    [FullPath] nvarchar(260) NOT NULL,
    [ItemId] int NOT NULL,
    [VersionFrom] int NOT NULL,
    [VersionTo] int NOT NULL,
    [IsLatest] bit NOT NULL,
    CONSTRAINT [PK_tbl_Namespace] PRIMARY KEY ([FullPath], [VersionFrom])
)
GO

CREATE TABLE [dbo].[tbl_PendingChange] (
    [PendingChangeId] int IDENTITY(1,1) NOT NULL,
    [WorkspaceId] int NOT NULL,
    [TargetParentPath] nvarchar(260) NOT NULL,
    [TargetChildItem] nvarchar(260) NOT NULL,
    [TargetServerItem] nvarchar(520) NOT NULL,
    [ItemId] int NOT NULL,
    [VersionFrom] int NOT NULL,
    [PendingCommand] int NOT NULL,
    [CreationDate] datetime NOT NULL,
    [ItemType] tinyint NOT NULL,
    [Encoding] int NOT NULL,
    [LockStatus] tinyint NULL,
    [FileId] int NULL,
    [BranchFromId] int NULL,
    [BranchFromVersion] int NULL,
    [TempFileId] int NULL,
    [CommittedServerItem] nvarchar(260) NULL,
    [IsPushed] bit NOT NULL,
    CONSTRAINT [PK_tbl_PendingChange] PRIMARY KEY ([WorkspaceId], [TargetParentPath], [TargetChildItem])
)
GO

CREATE TABLE [dbo].[tbl_PendingDelta] (
    [ItemId] int NOT NULL,
    [VersionOld] int NOT NULL,
    [VersionNew] int NOT NULL,
    [CreationDate] datetime NOT NULL,
    [TempFileId] int NULL,
    [Retries] int NULL,
    CONSTRAINT [PK_tbl_PendingDelta] PRIMARY KEY ([ItemId], [VersionOld])
)
GO

CREATE TABLE [dbo].[tbl_PendingMerge] (
    [WorkspaceId] int NOT NULL,
    [ParentItemId] int NOT NULL,
    [TargetItemId] int NOT NULL,
    [SourceItemId] int NOT NULL,
    [SourceVersionFrom] int NOT NULL,
    [SourceVersionTo] int NOT NULL,
    [HowMerged] int NOT NULL,
    [TargetDeltaCommand] int NOT NULL,
    CONSTRAINT [PK_tbl_PendingMerge] PRIMARY KEY ([WorkspaceId], [ParentItemId], [TargetItemId])
)
GO

CREATE TABLE [dbo].[tbl_Permission] (
    [ResourceType] tinyint NOT NULL,
    [ResourceName] nvarchar(260) NOT NULL,
    [IdentityId] int NOT NULL,
    [AllowPermission] int NOT NULL,
    [DenyPermission] int NOT NULL,
    CONSTRAINT [PK_tbl_Permission] PRIMARY KEY ([ResourceType], [ResourceName], [IdentityId])
)
GO

CREATE TABLE [dbo].[tbl_PermissionNoInherit] (
    [ResourceType] tinyint NOT NULL,
    [ResourceName] nvarchar(260) NOT NULL
)
GO

CREATE TABLE [dbo].[tbl_PolicyFailure] (
    [ChangeSetId] int NOT NULL,
    [PolicyName] nvarchar(256) NOT NULL,
    [Message] nvarchar(2048) NOT NULL
)
GO

CREATE TABLE [dbo].[tbl_ReleaseNote] (
    [ReleaseNoteId] int NOT NULL,
    [DateCreated] datetime NOT NULL
)
GO

CREATE TABLE [dbo].[tbl_ReleaseNoteDefinition] (
    [AssociatedItem] nvarchar(260) NOT NULL,
    [FieldName] nvarchar(64) NOT NULL,
    [Required] bit NOT NULL,
    [DisplayOrder] int NULL,
    CONSTRAINT [PK_tbl_ReleaseNoteDefinition] PRIMARY KEY ([AssociatedItem], [FieldName])
)
GO

CREATE TABLE [dbo].[tbl_ReleaseNoteDetails] (
    [ReleaseNoteId] int NOT NULL,
    [FieldName] nvarchar(64) NOT NULL,
    [BaseValue] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_tbl_ReleaseNoteDetails] PRIMARY KEY ([ReleaseNoteId], [FieldName])
)
GO

CREATE TABLE [dbo].[tbl_Repository] (
    [RootItemId] int NOT NULL,
    [RepositoryName] nvarchar(128) NOT NULL,
    [CreationDate] datetime NOT NULL,
    [LastSecurityUpdate] datetime NOT NULL,
    [DownloadKey] varbinary(max) NULL
)
GO

CREATE TABLE [dbo].[tbl_RevertTo] (
    [WorkspaceId] int NOT NULL,
    [ParentId] int NOT NULL,
    [ItemId] int NOT NULL,
    [VersionRevertTo] int NOT NULL,
    CONSTRAINT [PK_tbl_RevertTo] PRIMARY KEY ([WorkspaceId], [ParentId], [ItemId])
)
GO

CREATE TABLE [dbo].[tbl_SeparatorIndex] (
    [PathIndex] int NOT NULL,
    CONSTRAINT [PK_tbl_SeparatorIndex] PRIMARY KEY ([PathIndex])
)
GO

CREATE TABLE [dbo].[tbl_tmpBranch] (
    [SpId] int NOT NULL,
    [SourceItemId] int NOT NULL,
    [TargetItemId] int NULL,
    [SourceVersionFrom] int NOT NULL,
    [SourceServerItem] nvarchar(260) NOT NULL,
    [TargetServerItem] nvarchar(520) NOT NULL,
    [LockStatus] tinyint NULL,
    [Extension] nvarchar(260) NULL,
    CONSTRAINT [PK_tbl_tmpBranch] PRIMARY KEY ([SpId], [SourceItemId], [SourceVersionFrom])
)
GO

CREATE TABLE [dbo].[tbl_tmpLobParameter] (
    [ParameterId] int NOT NULL,
    [ParameterValue] nvarchar(max) NOT NULL,
    [DateUpdated] datetime NOT NULL
)
GO

CREATE TABLE [dbo].[tbl_tmpMerge] (
    [SpId] int NOT NULL,
    [SourceItemId] int NOT NULL,
    [SourceVersionBase] int NULL,
    [SourceVersionFrom] int NULL,
    [SourceVersionTo] int NULL,
    [SourceVersionToOriginal] int NULL,
    [SourceVersionLastMerged] int NULL,
    [SourceDeletionId] int NULL,
    [SourceEncoding] int NULL,
    [SourceVFServerItem] nvarchar(260) NULL,
    [SourceVTServerItem] nvarchar(260) NULL,
    [SourceDeltaCommand] int NULL,
    [TargetItemId] int NOT NULL,
    [TargetVersionTo] int NULL,
    [TargetVersionLastMerged] int NULL,
    [TargetDeletionId] int NULL,
    [TargetEncoding] int NULL,
    [TargetVFServerItem] nvarchar(260) NULL,
    [TargetVTParent] nvarchar(520) NULL,
    [TargetVTChild] nvarchar(520) NULL,
    [TargetDeltaCommand] int NULL,
    [TargetFileId] int NULL,
    [TargetVersionToEnd] int NULL,
    [PendingParent] nvarchar(520) NULL,
    [PendingChild] nvarchar(520) NULL,
    [PendingCommand] int NULL,
    [HaveLocalItem] nvarchar(260) NULL,
    [LockStatus] int NULL,
    [IsBaseless] bit NOT NULL,
    CONSTRAINT [PK_tbl_tmpMerge] PRIMARY KEY ([SpId], [SourceItemId], [TargetItemId])
)
GO

CREATE TABLE [dbo].[tbl_tmpPendingMerge] (
    [SpId] int NOT NULL,
    [MappingId] int NOT NULL,
    [SourcePath] nvarchar(260) NULL,
    [SourceItemId] int NULL,
    [SourcePendingChangeId] int NULL,
    [TargetItemId] int NULL,
    [SourceBasePath] nvarchar(260) NULL,
    [SourceMergeFromVersion] int NULL,
    [SourceMergeToVersion] int NULL,
    [SourceRealMergeToVersion] int NULL,
    [SourceLastMergedVersion] int NULL,
    [TargetLastMergedVersion] int NULL,
    [VersionPended] int NULL,
    [TargetVersionTo] int NULL,
    [TargetDeletionId] int NULL,
    [SourceDeletionId] int NULL,
    [PendingCommand] int NULL,
    [TargetChanges] int NULL,
    [LocalTargetChanges] int NOT NULL,
    [RenameParentMappingId] int NULL,
    [TargetServerItem] nvarchar(520) NULL,
    [TargetSourceServerItem] nvarchar(520) NULL,
    [TargetLocalItem] nvarchar(520) NULL,
    [TargetSourceLocalItem] nvarchar(520) NULL,
    [TargetRenameSourcePath] nvarchar(520) NULL,
    [LimboPath] nvarchar(520) NULL,
    [LockStatus] tinyint NULL,
    [WasForced] bit NOT NULL,
    [IsResolved] bit NOT NULL,
    [IsUndeleteError] bit NOT NULL,
    [IsBaseless] bit NOT NULL,
    [IsUnmappedBranch] bit NOT NULL,
    [IsLabelToEmpty] bit NOT NULL,
    [IsRenameCalcWarning] bit NOT NULL,
    [IsConflict] bit NOT NULL,
    [DeletionRootItemId] int NULL,
    [ConflictId] int NULL,
    [SourceItemType] tinyint NULL,
    [SourceEncoding] int NULL,
    [SourceFileId] int NULL,
    [SourceFileLength] bigint NULL,
    [SourceHashValue] varbinary(max) NULL,
    [TargetItemType] tinyint NULL,
    [TargetEncoding] int NULL,
    [TargetFileId] int NULL,
    [TargetFileLength] bigint NULL,
    [TargetHashValue] varbinary(max) NULL,
    [TargetTipServerItem] nvarchar(260) NULL,
    [Extension] nvarchar(260) NULL,
    [RootStateItemId] int NULL,
    [RootRenameItemId] int NULL,
    CONSTRAINT [PK_tbl_tmpPendingMerge] PRIMARY KEY ([SpId], [MappingId])
)
GO

CREATE TABLE [dbo].[tbl_VersionedItem] (
    [ItemId] int NOT NULL,
    [FamilyId] int NULL,
    [ItemType] tinyint NOT NULL,
    [BranchedFromItemId] int NULL,
    [BranchedFromVersion] int NULL,
    [InitialVersionFrom] int NULL,
    [TempCorrelationId] int NULL,
    CONSTRAINT [PK_tbl_VersionedItem] PRIMARY KEY ([ItemId])
)
GO

CREATE TABLE [dbo].[tbl_WorkingFolder] (
    [WorkspaceId] int NOT NULL,
    [ServerItem] nvarchar(260) NOT NULL,
    [LocalItem] nvarchar(260) NULL,
    [MappingType] bit NOT NULL,
    [CreationDate] datetime NOT NULL,
    [Depth] tinyint NOT NULL,
    CONSTRAINT [PK_tbl_WorkingFolder] PRIMARY KEY ([WorkspaceId], [ServerItem])
)
GO

CREATE TABLE [dbo].[tbl_Workspace] (
    [WorkspaceId] int IDENTITY(1,1) NOT NULL,
    [OwnerId] int NOT NULL,
    [WorkspaceName] nvarchar(64) NOT NULL,
    [Type] tinyint NOT NULL,
    [Comment] nvarchar(2048) NULL,
    [CreationDate] datetime NOT NULL,
    [Computer] nvarchar(31) NULL,
    [PolicyOverrideComment] nvarchar(2048) NULL,
    [LastAccessDate] datetime NOT NULL,
    [CheckInNoteId] int NULL,
    [HasRenames] bit NOT NULL,
    CONSTRAINT [PK_tbl_Workspace] PRIMARY KEY ([WorkspaceId])
)
GO

CREATE TABLE [dbo].[tbl_WorkspaceLink] (
    [WorkspaceId] int NOT NULL,
    [LinkType] int NOT NULL,
    [Url] varchar(2048) NOT NULL
)
GO

CREATE TABLE [dbo].[tbl_WorkspaceMapping] (
    [WorkspaceId] int NOT NULL,
    [ParentStart] nvarchar(260) NOT NULL,
    [ChildStart] nvarchar(260) NOT NULL,
    [ParentEnd] nvarchar(260) NOT NULL,
    [ChildEnd] nvarchar(260) NULL,
    [SourceServerItem] nvarchar(260) NOT NULL,
    [LocalItem] nvarchar(260) NULL,
    [Type] char(1) NOT NULL,
    [Depth] tinyint NOT NULL,
    CONSTRAINT [PK_tbl_WorkspaceMapping] PRIMARY KEY ([WorkspaceId], [ParentStart], [ChildStart], [Type])
)
GO

-- tbl_Version has no collection class in 004 (only tbl_VersionRow_Base); its columns follow that row.
CREATE TABLE [dbo].[tbl_Version] (
    [VersionFrom] int NOT NULL,
    [VersionTo] int NOT NULL,
    [ItemId] int NOT NULL,
    [Command] smallint NOT NULL,
    [ParentPath] nvarchar(260) NOT NULL,
    [ChildItem] nvarchar(260) NOT NULL,
    [Encoding] int NOT NULL,
    [DeletionId] int NOT NULL,
    [FileId] int NULL,
    [FullPath] nvarchar(260) NOT NULL,
    CONSTRAINT [PK_tbl_Version] PRIMARY KEY ([ItemId], [VersionFrom])
)
GO
