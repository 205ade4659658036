// Stand-in for Microsoft.SharePoint.dll (Windows SharePoint Services 3.0, v12): only the members called by
// ServiceProvider.ListDocuments and WssSupport. The state is files, one folder per emulated machine:
//   site URL http://NAME[:port]/<path>  ->  folder $STANDIN_ROOT/NAME/sharepoint/<path>
//   (NAME upper-cased; path segments unescaped and matched case-insensitively against existing folders).
// In a web's folder, a subfolder holding a ".library" file is a list (the file's first word is its template:
// DocumentLibrary (also when empty), XMLForm or GenericList; a second word "catalog" marks a catalog);
// every other subfolder is a sub-web. In a list's folder a file is a document, a subfolder a folder.
// SPSiteCollection.Backup/Restore (Administration) write and read a site as a zip file of its folder.
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;

namespace Microsoft.SharePoint
{
    internal static class SPStore
    {
        internal const string ListMarker = ".library";

        /// <summary>$STANDIN_ROOT/NAME/sharepoint for the host of a URL; the machine folder must exist.</summary>
        internal static string WebApplicationFolder(Uri url)
        {
            string root = Environment.GetEnvironmentVariable("STANDIN_ROOT");
            if (String.IsNullOrEmpty(root))
                throw new InvalidOperationException("STANDIN_ROOT is not set.");
            string machine = Path.Combine(root, url.Host.ToUpperInvariant());
            if (!Directory.Exists(machine))
                throw new FileNotFoundException("The Web application at " + url + " could not be found.");
            return Path.Combine(machine, "sharepoint");
        }

        /// <summary>The folder of the URL's path under a web application folder.</summary>
        internal static string SiteFolder(string webApplicationFolder, Uri url)
        {
            string folder = webApplicationFolder;
            foreach (string segment in Uri.UnescapeDataString(url.AbsolutePath).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                folder = Child(folder, segment);
            return folder;
        }

        internal static string Child(string folder, string name)
        {
            if (Directory.Exists(folder))
                foreach (string dir in Directory.GetDirectories(folder))
                    if (String.Equals(Path.GetFileName(dir), name, StringComparison.OrdinalIgnoreCase))
                        return dir;
            return Path.Combine(folder, name);
        }

        internal static string[] Sorted(string[] entries)
        {
            Array.Sort(entries, StringComparer.OrdinalIgnoreCase);
            return entries;
        }
    }

    public enum SPBaseType { GenericList = 0, DocumentLibrary = 1 }

    public enum SPListTemplateType { GenericList = 100, DocumentLibrary = 101, XMLForm = 115 }

    public abstract class SPBaseCollection : IEnumerable
    {
        internal readonly ArrayList Items = new ArrayList();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    /// <summary>A site collection: the folder of its URL.</summary>
    public class SPSite : IDisposable
    {
        private readonly string _folder;

        public SPSite(string requestUrl)
        {
            Uri url = new Uri(requestUrl);
            // The site here is the folder of the whole URL, so a sub-web's URL opens a site whose
            // RootWeb is that sub-web, unlike SharePoint, where new SPSite gives the site
            // collection that contains the URL and RootWeb is its top web.
            _folder = SPStore.SiteFolder(SPStore.WebApplicationFolder(url), url);
            if (!Directory.Exists(_folder))
                throw new FileNotFoundException("The site " + requestUrl + " could not be found.");
        }

        public SPWeb RootWeb { get { return new SPWeb(_folder); } }

        /// <summary>The root web and all its sub-webs, depth first.</summary>
        public SPWebCollection AllWebs
        {
            get
            {
                SPWebCollection webs = new SPWebCollection();
                AddWebs(_folder, webs);
                return webs;
            }
        }

        private static void AddWebs(string folder, SPWebCollection webs)
        {
            webs.Items.Add(new SPWeb(folder));
            foreach (string dir in SPStore.Sorted(Directory.GetDirectories(folder)))
                if (!File.Exists(Path.Combine(dir, SPStore.ListMarker)))
                    AddWebs(dir, webs);
        }

        /// <summary>
        /// Dispose does nothing in this stub, since no handle is held, unlike SharePoint's SPSite,
        /// which frees unmanaged resources here.
        /// </summary>
        public void Dispose() { }
    }

    public class SPWebCollection : SPBaseCollection { }

    /// <summary>
    /// SPWeb is not IDisposable in this stub, unlike SharePoint's SPWeb, so code that disposes webs
    /// it opens will not compile against it.
    /// </summary>
    public class SPWeb
    {
        private readonly string _folder;

        internal SPWeb(string folder) { _folder = folder; }

        public SPListCollection Lists
        {
            get
            {
                SPListCollection lists = new SPListCollection(_folder);
                foreach (string dir in SPStore.Sorted(Directory.GetDirectories(_folder)))
                    if (File.Exists(Path.Combine(dir, SPStore.ListMarker)))
                        lists.Items.Add(SPList.Open(dir));
                return lists;
            }
        }
    }

    public class SPListCollection : SPBaseCollection
    {
        private readonly string _webFolder;

        internal SPListCollection(string webFolder) { _webFolder = webFolder; }

        /// <summary>Creates a list: a folder named after its title holding the ".library" marker.</summary>
        public Guid Add(string title, string description, SPListTemplateType templateType)
        {
            string folder = SPStore.Child(_webFolder, title);
            if (Directory.Exists(folder))
                throw new ArgumentException("A list, survey, discussion board, or document library with the specified title already exists in this Web site.");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, SPStore.ListMarker), templateType.ToString());
            Items.Add(SPList.Open(folder));
            // The returned Guid is fresh and random and is not kept with the list, unlike
            // SharePoint, where Add returns the new list's ID, which can then open that list.
            return Guid.NewGuid();
        }
    }

    public class SPList
    {
        private readonly string _folder;
        private readonly SPListTemplateType _template;

        internal SPList(string folder, SPListTemplateType template)
        {
            _folder = folder;
            _template = template;
        }

        /// <summary>Reads the ".library" marker of a list folder.</summary>
        internal static SPList Open(string folder)
        {
            string[] words = File.ReadAllText(Path.Combine(folder, SPStore.ListMarker)).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            SPListTemplateType template = words.Length > 0
                ? (SPListTemplateType)Enum.Parse(typeof(SPListTemplateType), words[0], true)
                : SPListTemplateType.DocumentLibrary;
            if (template == SPListTemplateType.GenericList)
                return new SPList(folder, template);
            return new SPDocumentLibrary(folder, template, words.Length > 1 && String.Equals(words[1], "catalog", StringComparison.OrdinalIgnoreCase));
        }

        public string Title { get { return Path.GetFileName(_folder); } }
        public SPListTemplateType BaseTemplate { get { return _template; } }
        public SPBaseType BaseType { get { return _template == SPListTemplateType.GenericList ? SPBaseType.GenericList : SPBaseType.DocumentLibrary; } }
        public SPFolder RootFolder { get { return new SPFolder(_folder); } }
    }

    public class SPDocumentLibrary : SPList
    {
        private readonly bool _isCatalog;

        internal SPDocumentLibrary(string folder, SPListTemplateType template, bool isCatalog) : base(folder, template)
        {
            _isCatalog = isCatalog;
        }

        public bool IsCatalog { get { return _isCatalog; } }
    }

    public class SPFolder
    {
        private readonly string _folder;

        internal SPFolder(string folder) { _folder = folder; }

        public string Name { get { return Path.GetFileName(_folder); } }

        public SPFileCollection Files
        {
            get
            {
                SPFileCollection files = new SPFileCollection(_folder);
                foreach (string file in SPStore.Sorted(Directory.GetFiles(_folder)))
                    if (Path.GetFileName(file) != SPStore.ListMarker)
                        files.Items.Add(new SPFile(file));
                return files;
            }
        }

        public SPFolderCollection SubFolders
        {
            get
            {
                SPFolderCollection folders = new SPFolderCollection(_folder);
                foreach (string dir in SPStore.Sorted(Directory.GetDirectories(_folder)))
                    folders.Items.Add(new SPFolder(dir));
                return folders;
            }
        }
    }

    public class SPFolderCollection : SPBaseCollection
    {
        private readonly string _parent;

        internal SPFolderCollection(string parent) { _parent = parent; }

        /// <summary>Creates (or opens) the sub-folder named by the last segment of url.</summary>
        public SPFolder Add(string url)
        {
            string folder = SPStore.Child(_parent, LastSegment(url));
            Directory.CreateDirectory(folder);
            SPFolder added = new SPFolder(folder);
            Items.Add(added);
            return added;
        }

        internal static string LastSegment(string url)
        {
            string[] segments = url.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            return segments[segments.Length - 1];
        }
    }

    public class SPFileCollection : SPBaseCollection
    {
        private readonly string _folder;

        internal SPFileCollection(string folder) { _folder = folder; }

        /// <summary>Writes a document named by the last segment of urlOfFile.</summary>
        public SPFile Add(string urlOfFile, byte[] file, bool overwrite)
        {
            // Only the last segment of urlOfFile is used, so the file always lands in this
            // collection's folder whatever path the URL names, unlike SharePoint, which places the
            // file at the location the URL gives.
            string path = Path.Combine(_folder, SPFolderCollection.LastSegment(urlOfFile));
            if (File.Exists(path) && !overwrite)
                throw new IOException("A file with the name " + urlOfFile + " already exists.");
            File.WriteAllBytes(path, file);
            SPFile added = new SPFile(path);
            Items.Add(added);
            return added;
        }
    }

    public class SPFile
    {
        private readonly string _path;

        internal SPFile(string path) { _path = path; }

        public string Name { get { return Path.GetFileName(_path); } }

        public byte[] OpenBinary() { return File.ReadAllBytes(_path); }
    }
}

namespace Microsoft.SharePoint.Administration
{
    /// <summary>The web application of a machine: $STANDIN_ROOT/NAME/sharepoint.</summary>
    public class SPWebApplication
    {
        private readonly string _folder;

        private SPWebApplication(string folder) { _folder = folder; }

        public static SPWebApplication Lookup(Uri requestUri)
        {
            return new SPWebApplication(SPStore.WebApplicationFolder(requestUri));
        }

        public SPSiteCollection Sites { get { return new SPSiteCollection(_folder); } }
    }

    public class SPSiteCollection
    {
        private readonly string _folder;

        internal SPSiteCollection(string folder) { _folder = folder; }

        /// <summary>Writes the site's folder (its webs, lists and documents) to one file.</summary>
        public void Backup(string strSiteUrl, string strFilename, bool bOverwrite)
        {
            string site = SPStore.SiteFolder(_folder, new Uri(strSiteUrl));
            if (!Directory.Exists(site))
                throw new FileNotFoundException("The site " + strSiteUrl + " could not be found.");
            if (File.Exists(strFilename))
            {
                if (!bOverwrite)
                    throw new IOException("The file " + strFilename + " already exists.");
                File.Delete(strFilename);
            }
            ZipFile.CreateFromDirectory(site, strFilename);
        }

        /// <summary>Replaces (or creates) the site at strSiteUrl with the one in a backup file.</summary>
        public void Restore(string strSiteUrl, string strFilename, bool bOverwrite)
        {
            string site = SPStore.SiteFolder(_folder, new Uri(strSiteUrl));
            if (!File.Exists(strFilename))
                throw new FileNotFoundException("The backup file " + strFilename + " could not be found.");
            if (Directory.Exists(site))
            {
                if (!bOverwrite)
                    throw new IOException("Another site already exists at " + strSiteUrl + ".");
                Directory.Delete(site, true);
            }
            ZipFile.ExtractToDirectory(strFilename, site);
        }
    }
}
