-- TfsIntegration: a database of the TFS 2008 data tier, as the SQL Server stand-in creates it (stubs/SqlServer).
-- SQL Server DDL; the stand-in keeps each column's declared type when it makes the SQLite file.
-- Tables and columns are those the tool's data layer (005 PelteMex.Data.IntegrationDB) reads and writes: column order of its
-- CreateDataTable (rows are loaded by position), keys of its GetByPrimaryKey, identity of its Insert.

CREATE TABLE [dbo].[tbl_client_event] (
    [id] int IDENTITY(1,1) NOT NULL,
    [event] nvarchar(max) NULL,
    [status] char(10) NULL,
    [clientHostName] char(100) NULL,
    [created_time] datetime NULL,
    CONSTRAINT [PK_tbl_client_event] PRIMARY KEY ([id])
)
GO

CREATE TABLE [dbo].[tbl_database] (
    [dbname] nvarchar(128) NOT NULL,
    [servername] nvarchar(128) NOT NULL
)
GO

CREATE TABLE [dbo].[tbl_event_type] (
    [fk_registry_entry_id] int NOT NULL,
    [name] nvarchar(128) NOT NULL,
    [event_type_schema] nvarchar(max) NULL,
    CONSTRAINT [PK_tbl_event_type] PRIMARY KEY ([fk_registry_entry_id], [name])
)
GO

CREATE TABLE [dbo].[tbl_gss_group_membership] (
    [parent_group_sid] nvarchar(128) NOT NULL,
    [member_sid] nvarchar(128) NOT NULL,
    [last_update] datetime NULL,
    CONSTRAINT [PK_tbl_gss_group_membership] PRIMARY KEY ([parent_group_sid], [member_sid])
)
GO

CREATE TABLE [dbo].[tbl_gss_groups] (
    [sid] nvarchar(128) NOT NULL,
    [special_type] int NOT NULL,
    [display_name] nvarchar(256) NOT NULL,
    [description] nvarchar(1024) NULL,
    [last_update] datetime NULL,
    [pid] int NOT NULL,
    CONSTRAINT [PK_tbl_gss_groups] PRIMARY KEY ([sid])
)
GO

CREATE TABLE [dbo].[tbl_link] (
    [fk_source_registry_entry_id] int NOT NULL,
    [source_artifact_type_name] nvarchar(128) NOT NULL,
    [link_name] nvarchar(128) NOT NULL,
    [sink_registry_entry_type] nvarchar(20) NOT NULL,
    [sink_artifact_type_name] nvarchar(128) NOT NULL,
    CONSTRAINT [PK_tbl_link] PRIMARY KEY ([fk_source_registry_entry_id], [source_artifact_type_name], [link_name], [sink_registry_entry_type], [sink_artifact_type_name])
)
GO

CREATE TABLE [dbo].[tbl_node_ancestors] (
    [id] uniqueidentifier NOT NULL,
    [ancestor] uniqueidentifier NOT NULL,
    [level] int NOT NULL
)
GO

CREATE TABLE [dbo].[tbl_nodes] (
    [id] uniqueidentifier NOT NULL,
    [name] nvarchar(256) NOT NULL,
    [parent_id] uniqueidentifier NULL,
    [project_id] uniqueidentifier NOT NULL,
    [structure_type] nvarchar(64) NOT NULL,
    [order_number] int NOT NULL,
    [sequence_id] int NULL,
    [last_update] datetime NULL,
    [level] int NOT NULL,
    [path] nvarchar(4000) NULL,
    CONSTRAINT [PK_tbl_nodes] PRIMARY KEY ([id])
)
GO

CREATE TABLE [dbo].[tbl_nodes_tombstone] (
    [node_id] uniqueidentifier NOT NULL,
    [project_id] uniqueidentifier NOT NULL,
    [reclassify_id] uniqueidentifier NOT NULL,
    [deleted_user] nvarchar(256) NOT NULL,
    [deleted_time] datetime NOT NULL,
    [sequence_id] int NULL,
    CONSTRAINT [PK_tbl_nodes_tombstone] PRIMARY KEY ([node_id])
)
GO

CREATE TABLE [dbo].[tbl_notification] (
    [id] int IDENTITY(1,1) NOT NULL,
    [bis_event] int NOT NULL,
    [subscription] int NOT NULL,
    [status] char(15) NULL,
    [phase] int NOT NULL,
    [retry_count] int NOT NULL,
    CONSTRAINT [PK_tbl_notification] PRIMARY KEY ([id])
)
GO

CREATE TABLE [dbo].[tbl_project_properties] (
    [project_id] uniqueidentifier NOT NULL,
    [name] nvarchar(256) NOT NULL,
    [value] nvarchar(max) NULL,
    CONSTRAINT [PK_tbl_project_properties] PRIMARY KEY ([project_id], [name])
)
GO

CREATE TABLE [dbo].[tbl_projects] (
    [project_id] uniqueidentifier NOT NULL,
    [project_name] nvarchar(256) NOT NULL,
    [state] nvarchar(64) NOT NULL,
    [last_update] datetime NULL,
    CONSTRAINT [PK_tbl_projects] PRIMARY KEY ([project_id])
)
GO

CREATE TABLE [dbo].[tbl_projects_tombstone] (
    [project_id] uniqueidentifier NOT NULL,
    [deleted_user] nvarchar(256) NOT NULL,
    [deleted_time] datetime NOT NULL,
    CONSTRAINT [PK_tbl_projects_tombstone] PRIMARY KEY ([project_id])
)
GO

CREATE TABLE [dbo].[tbl_registration_extended_attributes] (
    [fk_registration_entry_id] int NOT NULL,
    [name] nvarchar(64) NOT NULL,
    [value] nvarchar(1028) NOT NULL
)
GO

CREATE TABLE [dbo].[tbl_registry_entry] (
    [id] int IDENTITY(1,1) NOT NULL,
    [type] nvarchar(20) NOT NULL,
    CONSTRAINT [PK_tbl_registry_entry] PRIMARY KEY ([id])
)
GO

CREATE TABLE [dbo].[tbl_security_acls] (
    [aceid] int IDENTITY(1,1) NOT NULL,
    [oid] int NOT NULL,
    [action_id] varchar(64) NOT NULL,
    [sid] varchar(256) NOT NULL,
    [deny] bit NOT NULL,
    [sequence_id] int NOT NULL,
    [deleted] bit NOT NULL,
    CONSTRAINT [PK_tbl_security_acls] PRIMARY KEY ([aceid])
)
GO

CREATE TABLE [dbo].[tbl_security_actions] (
    [class_id] varchar(64) NOT NULL,
    [action_id] varchar(64) NOT NULL,
    [order_no] tinyint NOT NULL,
    [display_action] bit NOT NULL,
    CONSTRAINT [PK_tbl_security_actions] PRIMARY KEY ([class_id], [action_id])
)
GO

CREATE TABLE [dbo].[tbl_security_identity_cache] (
    [sid] varchar(256) NOT NULL,
    [type] tinyint NOT NULL,
    [display_name] nvarchar(256) NOT NULL,
    [description] nvarchar(1024) NOT NULL,
    [domain] nvarchar(256) NULL,
    [account_name] nvarchar(256) NOT NULL,
    [distinguished_name] nvarchar(1024) NOT NULL,
    [mail_address] nvarchar(256) NOT NULL,
    [special_type] tinyint NOT NULL,
    [last_update] datetime NULL,
    [hash_distinguished_name] int NULL,
    [hash_domain] int NULL,
    [sequence_id] int NOT NULL,
    [deleted] bit NOT NULL,
    CONSTRAINT [PK_tbl_security_identity_cache] PRIMARY KEY ([sid])
)
GO

CREATE TABLE [dbo].[tbl_security_ismember_cache] (
    [member] varchar(256) NOT NULL,
    [group] varchar(256) NOT NULL,
    CONSTRAINT [PK_tbl_security_ismember_cache] PRIMARY KEY ([member], [group])
)
GO

CREATE TABLE [dbo].[tbl_security_membership_cache] (
    [container] varchar(256) NOT NULL,
    [member] varchar(256) NOT NULL,
    CONSTRAINT [PK_tbl_security_membership_cache] PRIMARY KEY ([container], [member])
)
GO

CREATE TABLE [dbo].[tbl_security_objects] (
    [oid] int IDENTITY(1,1) NOT NULL,
    [object_id] nvarchar(1024) NOT NULL,
    [oid_hash] int NULL,
    [class_id] varchar(64) NOT NULL,
    [pid] int NOT NULL,
    [inherits] int NULL,
    CONSTRAINT [PK_tbl_security_objects] PRIMARY KEY ([oid])
)
GO

CREATE TABLE [dbo].[tbl_security_permission_cache] (
    [object_id] nvarchar(1024) NOT NULL,
    [oid_hash] int NOT NULL,
    [action_id] varchar(64) NOT NULL,
    [sid] varchar(256) NOT NULL,
    [granted] bit NOT NULL
)
GO

CREATE TABLE [dbo].[tbl_security_projects] (
    [pid] int IDENTITY(1,1) NOT NULL,
    [uri] nvarchar(256) NOT NULL,
    [uri_hash] int NULL,
    CONSTRAINT [PK_tbl_security_projects] PRIMARY KEY ([pid])
)
GO

CREATE TABLE [dbo].[tbl_security_updatelock] (
    [level] int NOT NULL,
    [lastupdate] datetime NULL,
    CONSTRAINT [PK_tbl_security_updatelock] PRIMARY KEY ([level])
)
GO

CREATE TABLE [dbo].[tbl_sequence_ids] (
    [name] nvarchar(32) NOT NULL,
    [next_id] int NULL,
    CONSTRAINT [PK_tbl_sequence_ids] PRIMARY KEY ([name])
)
GO

CREATE TABLE [dbo].[tbl_server_status] (
    [data_type] nvarchar(256) NOT NULL,
    [last_updated] datetime NOT NULL,
    CONSTRAINT [PK_tbl_server_status] PRIMARY KEY ([data_type])
)
GO

CREATE TABLE [dbo].[tbl_service_interface] (
    [fk_registry_entry_id] int NOT NULL,
    [name] nvarchar(30) NOT NULL,
    [url] nvarchar(1024) NOT NULL
)
GO

CREATE TABLE [dbo].[tbl_subscription] (
    [id] int IDENTITY(1,1) NOT NULL,
    [event_type] nchar(100) NOT NULL,
    [expression] nvarchar(max) NULL,
    [subscriber] nchar(100) NOT NULL,
    [schedule] int NOT NULL,
    [delivery_type] int NOT NULL,
    [address] nvarchar(1024) NULL,
    [classification] nchar(100) NULL,
    CONSTRAINT [PK_tbl_subscription] PRIMARY KEY ([id])
)
GO

CREATE TABLE [dbo].[tbl_tmp_get_nodes] (
    [id] uniqueidentifier NOT NULL,
    [path] nvarchar(4000) NOT NULL,
    [level] int NOT NULL,
    [spid] smallint NULL
)
GO

CREATE TABLE [dbo].[tbl_tmp_security_acls] (
    [SpId] int NOT NULL,
    [action_id] varchar(64) NOT NULL,
    [sid] varchar(256) NOT NULL,
    [deny] bit NOT NULL,
    [change] int NULL,
    CONSTRAINT [PK_tbl_tmp_security_acls] PRIMARY KEY ([SpId], [action_id], [sid], [deny])
)
GO

CREATE TABLE [dbo].[tbl_tmp_security_deleted_identities] (
    [SpId] int NOT NULL,
    [sid] varchar(256) NOT NULL,
    [used] bit NULL,
    CONSTRAINT [PK_tbl_tmp_security_deleted_identities] PRIMARY KEY ([SpId], [sid])
)
GO

CREATE TABLE [dbo].[tbl_tmp_security_identities] (
    [SpId] int NOT NULL,
    [sid] varchar(256) NOT NULL,
    [type] tinyint NULL,
    [display_name] nvarchar(256) NULL,
    [description] nvarchar(1024) NULL,
    [domain] nvarchar(256) NULL,
    [account_name] nvarchar(256) NULL,
    [distinguished_name] nvarchar(1024) NULL,
    [mail_address] nvarchar(256) NULL,
    [special_type] tinyint NULL,
    CONSTRAINT [PK_tbl_tmp_security_identities] PRIMARY KEY ([SpId], [sid])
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
    [deleted] bit NOT NULL
)
GO

