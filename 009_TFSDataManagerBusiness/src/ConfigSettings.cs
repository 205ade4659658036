namespace TFSDataManager.Business
{
    //this class provides the methods to read configuration settings
    //present as key/value pairs in the .config file (i.e. AppName.exe.config)
    public class ConfigSettings
    {
        //method to read the config setting selected
        public static string ReadSetting(string Key)
        {
            // AppSettingsReader throws if the key is missing, so this never returns null for an
            // absent key.
            string strKey = null;
            //get the xml manager from the configuration class
            System.Configuration.AppSettingsReader aReader;
            aReader = new System.Configuration.AppSettingsReader();

            //get the value from the key specified
            strKey = (string)aReader.GetValue(Key, typeof(string));

            //return the settings value
            return strKey;
        }
    }
}
