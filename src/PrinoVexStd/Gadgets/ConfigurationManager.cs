/*
 * Copies eight appSettings values from the program's config file into public static fields, so
 * other code reads them as plain fields. Every field stays null until ReadConfigFile has run.
 */
namespace PrinoVexStd.Gadgets
{
    /// <summary>
    /// The program's settings, read from the appSettings of its config file.
    /// </summary>
    public static class ConfigurationManager
    {
        public static string Title;
        public static string Brand;
        public static string AppVersion;
        public static string CompanyName;
        public static string Website;
        public static string HelpFile;
        public static string BuyOnlineSite;
        public static string OnlineSupportSite;

        public static void ReadConfigFile()
        {
            // A key missing from appSettings gives null, so its field becomes null; calling again
            // assigns all eight fields anew.
            System.Collections.Specialized.NameValueCollection settings =
                System.Configuration.ConfigurationManager.AppSettings;
            Title = settings["Title"];
            Brand = settings["Brand"];
            AppVersion = settings["AppVersion"];
            CompanyName = settings["CompanyName"];
            Website = settings["Website"];
            HelpFile = settings["HelpFile"];
            BuyOnlineSite = settings["BuyOnlineSite"];
            OnlineSupportSite = settings["OnlineSupportSite"];
        }
    }
}
