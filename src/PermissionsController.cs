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

        /// <summary>Superusers and members of the portal's administrator role may do both.</summary>
        public Permissions GetPermissions(PortalSettings portalSettings, UserInfo userInfo, SettingsController.NewsModuleSettings moduleSettings)
        {
            bool admin = userInfo.IsSuperUser || userInfo.IsInRole(portalSettings.AdministratorRoleName);
            return new Permissions { AddEditCategories = admin, ApproveComments = admin };
        }
    }
}
