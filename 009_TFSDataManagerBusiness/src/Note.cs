/*
 * Plain data holder for one entry: an ID, a backup set name, a remark and a creation date, plus a
 * name, a URI and a context menu header. Each property reads and writes its own backing field with
 * no checks, so any value, including null, is stored and returned exactly as set.
 */
using System;
namespace TFSDataManager.Business
{
    public class Note
    {
        private string id;
        private string backupsetName;
        private string remark;
        private DateTime dateCreated;
        private string _name;
        private string _uri;
        private string _ContextMenuHeader;
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string BackupsetName
        {
            get { return backupsetName; }
            set { backupsetName = value; }
        }

        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// Left unset, this is DateTime.MinValue, while the string properties are null.
        /// </summary>
        public DateTime DateCreated
        {
            get { return dateCreated; }
            set { dateCreated = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string URI
        {
            get { return _uri; }
            set { _uri = value; }
        }
        public string ContextMenuHeader
        {
            get { return _ContextMenuHeader; }
            set { _ContextMenuHeader = value; }
        }
    
       
      
    }
}
