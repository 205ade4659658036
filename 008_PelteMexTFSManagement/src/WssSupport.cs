using System;
using System.IO;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace PelteMex.TFS.Management
{
    /// <summary>
    /// Backs up and restores the Windows SharePoint Services 3.0 site of a team project and the
    /// documents of its document libraries, through the WSS object model. The object model only
    /// reaches the farm of the machine it runs on, so callers run it on the WSS server itself.
    /// </summary>
    public class WssSupport
    {
        // Name of the site backup file written inside the WssSite folder of a backup set.
        private const string SITE_BACKUP_FILE = "WssSite.bak";

        // Library folder that holds the list's forms and views, not documents.
        private const string FORMS_FOLDER = "Forms";

        private string _server;

        /// <summary>
        /// Works against the SharePoint farm of this machine.
        /// </summary>
        public WssSupport()
            : this(Environment.MachineName)
        {
        }

        /// <summary>
        /// Works against the SharePoint farm of the named server.
        /// </summary>
        /// <param name="server">WSS server name</param>
        public WssSupport(string server)
        {
            _server = server;
        }

        /// <summary>
        /// Backs up the documents of every document library of a site, each library into
        /// backupDir\&lt;library title&gt;.
        /// </summary>
        /// <param name="siteUrl">WSS Site Address</param>
        /// <param name="backupDir">Documents folder of the backup set</param>
        /// <returns>Success of operation</returns>
        public bool BackupDocuments(string siteUrl, string backupDir)
        {
            bool success = false;

            try
            {
                using (SPSite site = new SPSite(siteUrl))
                {
                    foreach (SPWeb web in site.AllWebs)
                    {
                        foreach (SPList list in web.Lists)
                        {
                            if (IsDocumentLibrary(list))
                                BackupFolder(list.RootFolder, Path.Combine(backupDir, list.Title), true);
                        }
                    }
                }
                success = true;
            }
            catch (Exception e)
            {
                Utility.LogToApplication(null, e);
            }

            return success;
        }

        /// <summary>
        /// Backs up the documents of one document library into backupDir\&lt;library title&gt;.
        /// </summary>
        /// <param name="siteUrl">WSS Site Address</param>
        /// <param name="documentLibrary">Title of the document library</param>
        /// <param name="backupDir">Documents folder of the backup set</param>
        /// <returns>Success of operation; false also when the site has no such library</returns>
        public bool BackupDocumentLib(string siteUrl, string documentLibrary, string backupDir)
        {
            bool success = false;

            try
            {
                using (SPSite site = new SPSite(siteUrl))
                {
                    SPList list = FindDocumentLibrary(site, documentLibrary);
                    if (list == null)
                        throw new ArgumentException(String.Format("Document library {0} does not exist on {1}", documentLibrary, siteUrl));

                    BackupFolder(list.RootFolder, Path.Combine(backupDir, list.Title), true);
                }
                success = true;
            }
            catch (Exception e)
            {
                Utility.LogToApplication(null, e);
            }

            return success;
        }

        /// <summary>
        /// Backs up a whole site collection (webs, lists and documents) into backupDir\WssSite.bak.
        /// </summary>
        /// <param name="siteUrl">WSS Site Address</param>
        /// <param name="backupDir">WssSite folder of the backup set</param>
        /// <param name="overwrite">Whether an existing backup file is replaced</param>
        /// <returns>Success of operation</returns>
        public bool BackupSite(string siteUrl, string backupDir, bool overwrite)
        {
            bool success = false;

            try
            {
                Directory.CreateDirectory(backupDir);
                SPWebApplication webApp = SPWebApplication.Lookup(new Uri("http://" + _server));
                webApp.Sites.Backup(siteUrl, Path.Combine(backupDir, SITE_BACKUP_FILE), overwrite);
                success = true;
            }
            catch (Exception e)
            {
                Utility.LogToApplication(null, e);
            }

            return success;
        }

        /// <summary>
        /// Restores a site collection from backupDir\WssSite.bak to siteUrl. Errors are thrown to the
        /// caller, which reports the failure (MigrateWSS).
        /// </summary>
        /// <param name="siteUrl">WSS Site Address to restore to</param>
        /// <param name="backupDir">WssSite folder of the backup set</param>
        /// <param name="overwrite">Whether an existing site at siteUrl is replaced</param>
        public void RestoreSite(string siteUrl, string backupDir, bool overwrite)
        {
            SPWebApplication webApp = SPWebApplication.Lookup(new Uri("http://" + _server));
            webApp.Sites.Restore(siteUrl, Path.Combine(backupDir, SITE_BACKUP_FILE), overwrite);
        }

        /// <summary>
        /// Puts backed-up documents into a document library of a site, creating the library on the
        /// top-level web when the site has none of that title. Existing documents are overwritten.
        /// </summary>
        /// <param name="siteUrl">WSS Site Address</param>
        /// <param name="documentLibrary">Title of the target document library</param>
        /// <param name="sourceDir">Folder holding the backed-up documents of one library</param>
        /// <param name="fileName">null for every document and folder; otherwise only the top-level
        /// documents whose names start with it</param>
        /// <returns>Success of operation</returns>
        public bool RestoreDocuments(string siteUrl, string documentLibrary, string sourceDir, string fileName)
        {
            bool success = false;

            try
            {
                using (SPSite site = new SPSite(siteUrl))
                {
                    SPList list = FindDocumentLibrary(site, documentLibrary);
                    if (list == null)
                    {
                        site.RootWeb.Lists.Add(documentLibrary, String.Empty, SPListTemplateType.DocumentLibrary);
                        list = FindDocumentLibrary(site, documentLibrary);
                    }

                    if (fileName == null)
                    {
                        RestoreFolder(sourceDir, list.RootFolder);
                    }
                    else
                    {
                        foreach (string file in Directory.GetFiles(sourceDir, fileName + "*"))
                            list.RootFolder.Files.Add(Path.GetFileName(file), File.ReadAllBytes(file), true);
                    }
                }
                success = true;
            }
            catch (Exception e)
            {
                Utility.LogToApplication(null, e);
            }

            return success;
        }

        /// <summary>
        /// The libraries ServiceProvider.ListDocuments offers: document libraries that are neither
        /// catalogs nor form libraries.
        /// </summary>
        private static bool IsDocumentLibrary(SPList list)
        {
            return list.BaseType == SPBaseType.DocumentLibrary
                && !((SPDocumentLibrary)list).IsCatalog
                && list.BaseTemplate != SPListTemplateType.XMLForm;
        }

        /// <summary>
        /// The first document library of that title (case-insensitive) in any web of the site, or null.
        /// </summary>
        private static SPList FindDocumentLibrary(SPSite site, string title)
        {
            foreach (SPWeb web in site.AllWebs)
            {
                foreach (SPList list in web.Lists)
                {
                    if (IsDocumentLibrary(list) && String.Compare(list.Title, title, true) == 0)
                        return list;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the documents of a folder, and of its sub folders, to a directory. The Forms
        /// folder at the root of a library is skipped.
        /// </summary>
        private static void BackupFolder(SPFolder folder, string directory, bool libraryRoot)
        {
            Directory.CreateDirectory(directory);

            foreach (SPFile file in folder.Files)
                File.WriteAllBytes(Path.Combine(directory, file.Name), file.OpenBinary());

            foreach (SPFolder subFolder in folder.SubFolders)
            {
                if (!libraryRoot || subFolder.Name != FORMS_FOLDER)
                    BackupFolder(subFolder, Path.Combine(directory, subFolder.Name), false);
            }
        }

        /// <summary>
        /// Adds the files of a directory, and of its sub directories, to a library folder.
        /// </summary>
        private static void RestoreFolder(string directory, SPFolder folder)
        {
            foreach (string file in Directory.GetFiles(directory))
                folder.Files.Add(Path.GetFileName(file), File.ReadAllBytes(file), true);

            foreach (string subDirectory in Directory.GetDirectories(directory))
                RestoreFolder(subDirectory, folder.SubFolders.Add(Path.GetFileName(subDirectory)));
        }
    }
}
