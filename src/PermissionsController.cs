/*
 * Decides what a user may do in the module. Superusers and members of the portal's administrator
 * role get both category editing and comment approval, and everyone else gets neither, whatever
 * the module settings hold.
 */
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Users;

namespace EvriRen.Modules.LanraVexNews
{
    public class PermissionsController
    {
        public class Permissions
        {
            public bool AddEditCategories;
            public bool ApproveComments;
        }

        public Permissions GetPermissions(PortalSettings portalSettings, UserInfo userInfo, SettingsController.NewsModuleSettings moduleSettings)
        {
            bool admin = IsAdministrator(portalSettings, userInfo);
            return new Permissions { AddEditCategories = admin, ApproveComments = admin };
        }

        /// <summary>A superuser or a member of the portal's administrator role.</summary>
        internal static bool IsAdministrator(PortalSettings portalSettings, UserInfo userInfo)
        {
            // A superuser passes even without the administrator role.
            return userInfo.IsSuperUser || userInfo.IsInRole(portalSettings.AdministratorRoleName);
        }
    }
}
