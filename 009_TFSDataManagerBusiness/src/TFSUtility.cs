using System;
using PelteMex.TFS.Management;
using System.Windows.Media.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows;

namespace TFSDataManager.Business
{
    public static class TFSUtility
    {
        
       /// <summary>
       /// Icons are loaded from an Image folder beside the assembly, not from embedded resources.
       /// </summary>
       static string WRK_FLDR = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + @"\Image\";
        /// <summary>
        /// Function to change Server icon while the mouse over.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ServerMouseMoveImageChange(object sender, MouseEventArgs e)
        {
            // Each hover event decodes a new bitmap from disk; a missing file throws when EndInit
            // runs.
            BitmapImage _bitmap = new BitmapImage();
            _bitmap.BeginInit();
            _bitmap.UriSource = new Uri(WRK_FLDR + "tfsserver_sel.png");
            _bitmap.EndInit();
            (sender as Image).Stretch = System.Windows.Media.Stretch.Fill;
            (sender as Image).Source = _bitmap;
        }
        /// <summary>
        /// Function to change Server item icon on mouse leave.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ServerMouseLeaveImageChange(object sender, MouseEventArgs e)
        {
            BitmapImage _bitmap = new BitmapImage();
            _bitmap.BeginInit();
            _bitmap.UriSource = new Uri(WRK_FLDR + "tfsserver_notsel.png");
            _bitmap.EndInit();
            (sender as Image).Stretch = System.Windows.Media.Stretch.Fill;
            (sender as Image).Source = _bitmap;
        }
        /// <summary>
        /// Function to change Backup set item icon on mouse over.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void BackupSetMouseMoveImageChange(object sender, MouseEventArgs e)
        {
            BitmapImage _bitmap = new BitmapImage();
            _bitmap.BeginInit();
            _bitmap.UriSource = new Uri(WRK_FLDR + "backupset_sel.png");
            _bitmap.EndInit();
            (sender as Image).Stretch = System.Windows.Media.Stretch.Fill;
            (sender as Image).Source = _bitmap;
        }
        /// <summary>
        /// Function to change Backup set item icon on mouse leave.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void BackupSetMouseLeaveImageChange(object sender, MouseEventArgs e)
        {
            BitmapImage _bitmap = new BitmapImage();
            _bitmap.BeginInit();
            _bitmap.UriSource = new Uri(WRK_FLDR + "backupset_notsel.png");
            _bitmap.EndInit();
            (sender as Image).Stretch = System.Windows.Media.Stretch.Fill;
            (sender as Image).Source = _bitmap;
        }
        /// <summary>
        /// Function to change backup tfs button icon on mouse over.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ButtonMouseMoveImageChange(object sender, MouseEventArgs e)
        {
            BitmapImage _bitmap = new BitmapImage();
            _bitmap.BeginInit();
            _bitmap.UriSource = new Uri(WRK_FLDR + "backuptfs_sel.png");
            _bitmap.EndInit();
            (sender as Image).Stretch = System.Windows.Media.Stretch.Fill;
            (sender as Image).Source = _bitmap;
        }
        /// <summary>
        /// Function to change backup tfs button icon on mouse leave.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ButtonMouseLeaveImageChange(object sender, MouseEventArgs e)
        {
            BitmapImage _bitmap = new BitmapImage();
            _bitmap.BeginInit();
            _bitmap.UriSource = new Uri(WRK_FLDR + "backuptfs_notsel.png");
            _bitmap.EndInit();
            (sender as Image).Stretch = System.Windows.Media.Stretch.Fill;
            (sender as Image).Source = _bitmap;
        }
    }
}
