/*
 * Builds the admin link bar as one HTML string. It collects control names from the caller's flags,
 * and adds the API connection control for superusers and portal administrators. It then turns each
 * name into an attribute-encoded link whose text comes from the control's resource file, which may
 * sit in a custom folder.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Localization;
using EvriRen.Modules.LanraVexNews.FrameworkHelpers;

namespace EvriRen.Modules.LanraVexNews
{
    public static class AdminTopButtons
    {
        /// <summary>
        /// The module's admin navigation: a link to each admin control the flags allow, and to the
        /// API connections for superusers and portal admins.
        /// </summary>
        public static string GenerateHTML(PortalSettings portalSettings, int moduleId, int tabId, UserInfo userInfo, bool addEditCategories, bool approveComments, bool approveArticles, string socialQueryString, string controlPath, bool useAdminNoSkinUrl, string customResxFolder)
        {
            List<string> controls = new List<string>();
            if (addEditCategories)
                controls.Add("Categories");
            if (approveComments)
                controls.Add("ApproveComments");
            if (approveArticles)
                controls.Add("ApproveArticles");
            // This link depends on the user rather than on a flag, so a caller cannot leave it out
            // for an administrator.
            if (PermissionsController.IsAdministrator(portalSettings, userInfo))
                controls.Add("ApiConnection");

            string resourceFile = LocalizationHelper.GetResxFile(controlPath + "App_LocalResources/AdminTopButtons", customResxFolder);
            StringBuilder html = new StringBuilder();
            foreach (string control in controls)
            {
                // Example: tabId 1, moduleId 1, control Categories, an empty social query and
                // no-skin off give Default.aspx?tabid=1&mid=1&ctl=Categories.
                string url = "Default.aspx?tabid=" + tabId + "&mid=" + moduleId + "&ctl=" + control + socialQueryString + (useAdminNoSkinUrl ? "&SkinSrc=[G]Skins/_default/No+Skin" : "");
                html.Append("<a class=\"CommandButton\" href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\">" + Localization.GetString(control, resourceFile) + "</a> ");
            }
            return html.ToString();
        }
    }
}
