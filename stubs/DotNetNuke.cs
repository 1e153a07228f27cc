// Stand-in for the DotNetNuke platform, which can't be had here: only the types and members that
// the module calls, plus CDefault, the host page that signs a user in and loads the module.
using System;
using System.Web;
using System.Web.UI;
using System.Xml;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Users;

namespace DotNetNuke.Common
{
    public static class Globals
    {
        public static string AddHTTP(string url)
        {
            return url.Contains("://") ? url : "http://" + url;
        }
    }
}

namespace DotNetNuke.Common.Utilities
{
    public static class Null
    {
        public const int NullInteger = -1;
    }
}

namespace DotNetNuke.Services.Localization
{
    public static class Localization
    {
        /// <summary>The value of key in the .resx file of resourceFile, or null.</summary>
        public static string GetString(string key, string resourceFile)
        {
            XmlDocument resx = new XmlDocument();
            resx.Load(HttpContext.Current.Server.MapPath(resourceFile + ".resx"));
            XmlNode value = resx.SelectSingleNode("/root/data[@name='" + key + "']/value");
            return value == null ? null : value.InnerText;
        }
    }
}

namespace DotNetNuke.Entities.Portals
{
    public class PortalSettings
    {
        public int PortalId { get; set; }
        public string AdministratorRoleName { get; set; }
    }
}

namespace DotNetNuke.Entities.Users
{
    public class UserInfo
    {
        public int UserID { get; set; }
        public bool IsSuperUser { get; set; }
        public string[] Roles { get; set; }

        /// <summary>
        /// This only searches Roles, so a superuser missing from the list is outside the role;
        /// DotNetNuke's UserInfo.IsInRole answers true for any superuser.
        /// </summary>
        public bool IsInRole(string role)
        {
            return Array.IndexOf(Roles, role) >= 0;
        }
    }
}

namespace DotNetNuke.Entities.Modules
{
    public class ModuleInfo
    {
        public int PortalID { get; set; }
        public int TabID { get; set; }
        public int ModuleID { get; set; }
    }

    public class PortalModuleBase : UserControl
    {
        private string localResourceFile;

        public ModuleInfo ModuleConfiguration { get; set; }
        public int PortalId { get { return ModuleConfiguration.PortalID; } }
        public int TabId { get { return ModuleConfiguration.TabID; } }
        public int ModuleId { get { return ModuleConfiguration.ModuleID; } }
        public UserInfo UserInfo { get { return (UserInfo)Context.Items["UserInfo"]; } }
        /// <summary>
        /// This always reads the ID of the UserInfo in the request items; DotNetNuke's
        /// PortalModuleBase gives -1 to a request that is not signed in.
        /// </summary>
        public int UserId { get { return UserInfo.UserID; } }
        public PortalSettings PortalSettings { get { return (PortalSettings)Context.Items["PortalSettings"]; } }
        public string ControlPath { get { return TemplateSourceDirectory + "/"; } }

        public string LocalResourceFile
        {
            get { return localResourceFile ?? ControlPath + "App_LocalResources/" + VirtualPathUtility.GetFileName(AppRelativeVirtualPath); }
            set { localResourceFile = value; }
        }
    }
}

namespace DotNetNuke.Framework
{
    /// <summary>
    /// The host page. Sign-in stand-in: the user named by ?user= is kept in a cookie; "host" is a
    /// superuser, "admin" is in the portal's Administrators role, anyone else a registered user.
    /// </summary>
    public class CDefault : Page
    {
        public const string ModuleControl = "~/DesktopModules/LanraVexNews/ApiConnection.ascx";

        protected override void OnInit(EventArgs e)
        {
            string user = Request.QueryString["user"];
            if (user != null)
                Response.Cookies.Add(new HttpCookie("user", user));
            else
                user = Request.Cookies["user"] == null ? "" : Request.Cookies["user"].Value;

            Context.Items["PortalSettings"] = new PortalSettings { PortalId = 0, AdministratorRoleName = "Administrators" };
            Context.Items["UserInfo"] = new UserInfo
            {
                UserID = user == "host" ? 1 : user == "admin" ? 2 : 3,
                IsSuperUser = user == "host",
                Roles = user == "admin" ? new[] { "Administrators", "Registered Users" } : new[] { "Registered Users" }
            };

            PortalModuleBase module = (PortalModuleBase)LoadControl(ModuleControl);
            module.ModuleConfiguration = new ModuleInfo { PortalID = 0, TabID = 1, ModuleID = 1 };
            Form.Controls.Add(module);
            base.OnInit(e);
        }
    }
}
