-- TfsWorkItemTrackingAttachments: a database of the TFS 2008 data tier, as the SQL Server stand-in creates it (stubs/SqlServer).
-- SQL Server DDL; the stand-in keeps each column's declared type when it makes the SQLite file.
-- Tables and columns are those the tool's data layer (007 PelteMex.Data.WorkItemDB, class TfsWorkItemTrackingAttachment) reads and writes: column order of its
-- CreateDataTable (rows are loaded by position), keys of its GetByPrimaryKey, identity of its Insert.

CREATE TABLE [dbo].[Attachments] (
    [FileId] int IDENTITY(1,1) NOT NULL,
    [FileGuid] nvarchar(255) NOT NULL,
    [FileContent] varbinary(max) NOT NULL,
    [IdentityName] nvarchar(255) NOT NULL,
    [CreationDate] datetime NOT NULL,
    [ProjectUri] nvarchar(255) NOT NULL,
    CONSTRAINT [PK_Attachments] PRIMARY KEY ([FileId])
)
GO

