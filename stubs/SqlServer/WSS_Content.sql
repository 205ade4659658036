-- WSS_Content: the Windows SharePoint Services 3.0 content database of the TFS 2008 data tier, as the SQL
-- Server stand-in creates it. SQL Server DDL; declared types are kept in the SQLite file.
-- The tool reads [webs] (BackupManager: Select * from webs where Fullurl like '%' + @projectName).

CREATE TABLE [dbo].[Webs] (
    [Id] uniqueidentifier NOT NULL,
    [SiteId] uniqueidentifier NOT NULL,
    [FullUrl] nvarchar(256) NOT NULL,
    [ParentWebId] uniqueidentifier NULL,
    [Title] nvarchar(255) NULL,
    [Description] ntext NULL,
    [TimeCreated] datetime NOT NULL,
    [LastMetadataChange] datetime NOT NULL,
    [WebTemplate] int NOT NULL,
    [Language] int NOT NULL,
    [Author] int NULL,
    CONSTRAINT [PK_Webs] PRIMARY KEY ([Id])
)
GO
