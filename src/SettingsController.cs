/*
 * Keeps the module's settings as XML files under App_Data, named from the kind and ID, for example
 * LanraVexNewsPortal0.xml for portal 0. Reading a missing file gives fresh defaults instead of
 * failing. GetPortalSettings records which portal it read for, and that record, not PortalID,
 * decides which file InsertUpdateNewsPortalSettings writes. So portal settings must come from
 * GetPortalSettings before they are saved.
 */
using System.IO;
using System.Web.Hosting;
using System.Xml.Serialization;
using DotNetNuke.Common.Utilities;

namespace EvriRen.Modules.LanraVexNews
{
    /// <summary>The module's settings, one XML file per portal and per module under App_Data.</summary>
    public class SettingsController
    {
        public class NewsPortalSettings
        {
            /// <summary>
            /// This field is internal, so XmlSerializer skips it; it lives only in memory between
            /// reading and saving.
            /// </summary>
            internal int StoredPortalID;

            public int PortalID = Null.NullInteger;
            public string TwitterConsumerKey;
            public string TwitterConsumerSecret;
            public string FacebookAppID;
            public string FacebookAppSecret;
            public string LinkedInClientID;
            public string LinkedInClientSecret;
            public string GoogleRecaptchaSiteKey;
            public string GoogleRecaptchaSecretKey;
            public string AddThisProfileId;
            public bool UseAdminNoSkinUrl;

            /// <summary>Inserts or updates the row of the portal these settings were read for.</summary>
            public void InsertUpdateNewsPortalSettings(NewsPortalSettings settings)
            {
                // Example: defaults read for portal 0 carry PortalID -1; this sets it to 0, so the
                // file name and the stored PortalID agree.
                settings.PortalID = settings.StoredPortalID;
                string file = FileName("Portal", settings.PortalID);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                // File.Create truncates the file, so each save rewrites the whole row.
                using (FileStream stream = File.Create(file))
                {
                    new XmlSerializer(typeof(NewsPortalSettings)).Serialize(stream, settings);
                }
            }
        }

        public class NewsModuleSettings
        {
            public string CustomResxFolder = string.Empty;
        }

        /// <summary>The portal's stored row, or a new one whose PortalID is -1.</summary>
        public NewsPortalSettings GetPortalSettings(int portalId)
        {
            NewsPortalSettings settings = Read<NewsPortalSettings>(FileName("Portal", portalId));
            settings.StoredPortalID = portalId;
            return settings;
        }

        public NewsModuleSettings GetModuleSettings(NewsPortalSettings portalSettings, int moduleId)
        {
            return Read<NewsModuleSettings>(FileName("Module", moduleId));
        }

        private static string FileName(string kind, int id)
        {
            return HostingEnvironment.MapPath("~/App_Data/LanraVexNews" + kind + id + ".xml");
        }

        private static T Read<T>(string file) where T : new()
        {
            if (!File.Exists(file))
                return new T();
            using (FileStream stream = File.OpenRead(file))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
