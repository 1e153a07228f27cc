/*
 * Lets portal superusers and administrators enter, check, store and clear the keys the news module
 * uses for Twitter, Facebook, LinkedIn, Google reCAPTCHA and AddThis. Page_Init loads the module's
 * portal settings, module settings and permissions into properties that every later handler reads
 * and writes. Page_Load then checks the user's role, localizes the text, and on the first request
 * decodes any stored keys into the textboxes. Each save button encodes the typed values with the
 * shared encryption constants and writes the whole settings object back; Twitter and Facebook
 * first test the keys against the live service. Each delete button blanks its stored values and
 * textboxes.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Web.UI;

using System.Data;
using System.Collections;
using System.Net;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DotNetNuke.Common.Utilities;



using System.Web.Profile;

using DotNetNuke.Services.Localization;

using EvriRen.Modules.LanraVexNews.Common.View;

using DotNetNuke.Framework;
using DotNetNuke;

using Facebook;

using TweetSharp;

namespace EvriRen.Modules.LanraVexNews.Administration
{
    /// <summary>
    /// Code-behind for the admin control; its fields are bound to controls of the same ID declared
    /// in the markup.
    /// </summary>
    public class ApiConnection : EvriRen.Modules.LanraVexnews.Library.AdminModuleBase
    {
        #region controls

        protected Literal liAdminNavigation;
        protected Label lblInstructions;
        protected HyperLink hlVisitDetailInstrictionsTwitter;
        protected Label lblDetailInstructions;
        protected Label lblGoToURL;
        protected HyperLink hlTwitterDevURL;
        protected Label lblConsumerKey;
        protected TextBox tbConsumerKey;
        protected RequiredFieldValidator rfvTwitterKey;
        protected Label lblConsumerSecret;
        protected TextBox tbConsumerSecret;
        protected RequiredFieldValidator rfvTwitterSecret;
        protected Label lblSaveMessage;
        protected Button btnSaveTwitter;
        protected Button btnDeleteExistingTwiter;
        protected Label lblFacebookInstructions;
        protected HyperLink hlVisitDetailInstrictionsFacebook;
        protected Label lblFaceBookDetailInstructions;
        protected Label lblFacebookVisitLink;
        protected HyperLink hlFacebookCreateApp;
        protected Label lblAppFacebookidapiKey;
        protected TextBox tbxFacebookApiKey;
        protected RequiredFieldValidator rfvFacebookApiKey;
        protected Label lblFacebookAppSecret;
        protected TextBox tbxFacebookAppSecret;
        protected RequiredFieldValidator rfvFacebookAppSecret;
        protected Label lblSaveInfo;
        protected Label lblFaceBookError;
        protected Button btnSaveFacebook;
        protected Button btnDeleteExistingFacebook;
        protected Label lblLinkedInInstructions;
        protected HyperLink hlVisitDetailInstrictionsLinkedIn;
        protected Label lblLinkedIDetailInstructions;
        protected Label lblLinkedInVisitLink;
        protected HyperLink hlLinkedInCreateApp;
        protected Label lblLinkedInClientID;
        protected TextBox tbxLinkedInClientID;
        protected RequiredFieldValidator rfvLinkedInApiKey;
        protected Label lblLinkedInClientSecret;
        protected TextBox tbxLinkedInClientSecret;
        protected RequiredFieldValidator rfvLinkedInClientSecret;
        protected Label lblLinkedInSaveInfo;
        protected Button btnSaveLinkedIn;
        protected Button btnDeleteExistingLinkedIn;
        protected Label lblGoogleRecaptchaInstructions;
        protected HyperLink hlVisitDetailInstrictionsGoogleRecaptcha;
        protected Label lblGoogleRecaptchaDetailInstructions;
        protected Label lblGoogleRecaptchaVisitLink;
        protected HyperLink hlGoogleRecaptchaCreateApp;
        protected Label lblGoogleRecaptchaSiteKey;
        protected TextBox tbxGoogleRecaptchaSiteKey;
        protected RequiredFieldValidator rfvGoogleRecaptchaApiKey;
        protected Label lblGoogleRecaptchaSecretKey;
        protected TextBox tbxGoogleRecaptchaSecretKey;
        protected RequiredFieldValidator rfvGoogleRecaptchaClientSecret;
        protected Label lblGoogleRecaptchaSaveInfo;
        protected Button btnSaveGoogleRecaptcha;
        protected Button btnDeleteExistingGoogleRecaptcha;
        protected Label lblAddThisInstructions;
        protected HyperLink hlVisitDetailInstrictionsAddThis;
        protected Label lblAddthisDetailInstructions;
        protected Label lblAddthisVisitLink;
        protected HyperLink hlAddThis;
        protected Label lblAddThisProfileId;
        protected TextBox tbxAddThisProfileId;
        protected RequiredFieldValidator rfvAddThisProfileId;
        protected Label lblAddThisRecaptchaSaveInfo;
        protected Button btnSaveAddThis;
        protected Button btnDeleteExistingAddThis;
        protected Panel pnlMain;

        #endregion

        #region properties
        /// <summary>
        /// Module-level settings for this ModuleId. Page_Load and OnPreRender read CustomResxFolder
        /// from it, and the permissions lookup depends on it.
        /// </summary>
        private SettingsController.NewsModuleSettings Settings { get; set; }
        /// <summary>
        /// Hides the inherited DNN PortalSettings. Unqualified uses mean the module's own record,
        /// which holds the encoded keys; base.PortalSettings is used wherever DNN's portal object
        /// is needed, such as the administrator role name and logging.
        /// </summary>
        private SettingsController.NewsPortalSettings PortalSettings { get; set; }
        /// <summary>
        /// Decides which buttons the admin navigation bar shows in OnPreRender.
        /// </summary>
        private PermissionsController.Permissions Permissions { get; set; }

        #endregion

        #region fields

        // encryption settings for stored credentials
        private const string EncryptionPassPhrase = "YOUR_PASS_PHRASE";
        /// <summary>
        /// All encode and decode calls below pass this same set of six values. If any of them
        /// changes, values already stored are decoded with the new parameters rather than the ones
        /// used to write them.
        /// </summary>
        private const string EncryptionSaltValue = "YOUR_SALT_VALUE";
        private const string EncryptionHashAlgorithm = "SHA1";
        private const int EncryptionPasswordIterations = 2;
        private const string EncryptionInitVector = "YOUR_INIT_VECTOR";
        private const int EncryptionKeySize = 128;

        /// <summary>
        /// Starts empty in the constructor, is filled from the request in Page_Init and is passed
        /// into the navigation HTML so the admin links carry it along.
        /// </summary>
        private string _socialQueryString;
        public string TopTitle;
        // headings
        public string APIconnections;
        /// <summary>
        /// Tab headings filled from the resource file in Page_Load. They stay null when the user
        /// fails the role check, because that branch never sets them.
        /// </summary>
        public string TwitterAPIConnection;
        public string FacebookAPIConnection;
        public string LinkedInAPIConnection;
        public string GoogleRecaptcha;

        #endregion

        #region constructors

        /// <summary>
        /// Gives the query string a non-null value in case OnPreRender runs without Page_Init
        /// having set it.
        /// </summary>
        public ApiConnection()
        {
            _socialQueryString = string.Empty;
        }

        #endregion

        #region page setup

        /// <summary>
        /// Runs before Page_Load and before any button's click handler in the page lifecycle. The
        /// handlers depend on that order, since they all read and save the PortalSettings property
        /// loaded here.
        /// </summary>
        protected void Page_Init()
        {
            SettingsController settings = new SettingsController();
            PortalSettings = settings.GetPortalSettings(this.PortalId);
            Settings = settings.GetModuleSettings(PortalSettings, this.ModuleId);
            // Built from DNN's portal object and the current user together with the module
            // settings loaded just above, so it must come after them.
            Permissions = new PermissionsController().GetPermissions(base.PortalSettings, this.UserInfo, Settings);

            _socialQueryString = CommonView.GetSocialQueryString(this.Request);
        }

        protected void Page_Load(Object sender, EventArgs e)
        {
            // Put user code to initialize the page here
            try
            {
                // Only superusers and members of the portal's administrator role get the form.
                // Everyone else gets the else branch, which hides the whole panel.
                if (this.UserInfo.IsSuperUser || (this.UserInfo.IsInRole(base.PortalSettings.AdministratorRoleName)))
                {
                    // Swaps in the custom resource folder before any GetString call, so every
                    // localized string below comes from the overridden file when one is
                    // configured.
                    this.LocalResourceFile = EvriRen.Modules.LanraVexNews.FrameworkHelpers.LocalizationHelper.GetResxFile(this.LocalResourceFile, Settings.CustomResxFolder);

                    // gettext
                    this.lblLinkedIDetailInstructions.Text = string.Format(Localization.GetString("lblLinkedIDetailInstructions.Text", this.LocalResourceFile), DotNetNuke.Common.Globals.AddHTTP(Request.Url.Host + "/DesktopModules/LanraVexNews/SharingHandler.ashx?ud="));

                    // tab headings
                    this.APIconnections = Localization.GetString("APIconnections", this.LocalResourceFile);
                    this.TwitterAPIConnection = Localization.GetString("TwitterAPIConnection", this.LocalResourceFile);
                    this.FacebookAPIConnection = Localization.GetString("FacebookAPIConnection", this.LocalResourceFile);
                    this.LinkedInAPIConnection = Localization.GetString("LinkedInAPIConnection", this.LocalResourceFile);
                    this.GoogleRecaptcha = Localization.GetString("GoogleRecaptcha", this.LocalResourceFile);

                    // Filling the boxes only on the first request keeps values the admin typed and
                    // posted back from being overwritten by the stored ones before a click handler
                    // reads them.
                    if (!Page.IsPostBack)
                    {
                        // A NullInteger PortalID means no settings record exists for this portal
                        // yet, so there is nothing to decode.
                        if (PortalSettings.PortalID != Null.NullInteger)
                        {
                            // A pair is decoded only when both halves are stored; if either is
                            // empty both boxes stay blank. The delete handlers rely on this by
                            // storing empty strings.
                            if (!String.IsNullOrEmpty(PortalSettings.TwitterConsumerKey) &&
                                !String.IsNullOrEmpty(PortalSettings.TwitterConsumerSecret))
                            {
                                tbConsumerKey.Text = DataAccess.DecodeData(PortalSettings.TwitterConsumerKey, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
                                tbConsumerSecret.Text = DataAccess.DecodeData(PortalSettings.TwitterConsumerSecret, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
                            }

                            if (!String.IsNullOrEmpty(PortalSettings.FacebookAppID) &&
                               !String.IsNullOrEmpty(PortalSettings.FacebookAppSecret))
                            {
                                tbxFacebookApiKey.Text = DataAccess.DecodeData(PortalSettings.FacebookAppID, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
                                tbxFacebookAppSecret.Text = DataAccess.DecodeData(PortalSettings.FacebookAppSecret, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
                            }

                            if (!String.IsNullOrEmpty(PortalSettings.LinkedInClientID) &&
                               !String.IsNullOrEmpty(PortalSettings.LinkedInClientSecret))
                            {
                                tbxLinkedInClientID.Text = DataAccess.DecodeData(PortalSettings.LinkedInClientID, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
                                tbxLinkedInClientSecret.Text = DataAccess.DecodeData(PortalSettings.LinkedInClientSecret, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
                            }

                            if (!String.IsNullOrEmpty(PortalSettings.GoogleRecaptchaSecretKey) &&
                               !String.IsNullOrEmpty(PortalSettings.GoogleRecaptchaSiteKey))
                            {
                                tbxGoogleRecaptchaSiteKey.Text = DataAccess.DecodeData(PortalSettings.GoogleRecaptchaSiteKey, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
                                tbxGoogleRecaptchaSecretKey.Text = DataAccess.DecodeData(PortalSettings.GoogleRecaptchaSecretKey, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
                            }

                            // AddThis has a single value, so it needs no pair check.
                            if (!String.IsNullOrEmpty(PortalSettings.AddThisProfileId))
                            {
                                tbxAddThisProfileId.Text = DataAccess.DecodeData(PortalSettings.AddThisProfileId, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
                            }
                        }
                    }
                }
                else
                {
                    pnlMain.Visible = false;
                }
            }
            catch (Exception exc)  //Module failed to load
            {
                // Any failure is logged with the current user and portal and then swallowed. The
                // page still renders, possibly with some boxes left unfilled.
                DataAccess.LogException(exc, "ApiConnection.ascx.cs > Page_Load", this.UserId, base.PortalSettings);
            }
        }

        /// <summary>
        /// Runs for every visitor, including those whose panel was hidden, so the stylesheet and
        /// navigation bar are always emitted.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            ResourceManager resources = new ResourceManager(this.Page);

            resources.RegisterStyleSheet("~/DesktopModules/LanraVexNews_Support/PortalModule/styles.css");

            // Permissions and Settings come from Page_Init. Passing false for the third permission
            // flag leaves that button out for this screen.
            this.liAdminNavigation.Text = AdminTopButtons.GenerateHTML(base.PortalSettings, this.ModuleId, this.TabId, this.UserInfo, Permissions.AddEditCategories, Permissions.ApproveComments, false, _socialQueryString, this._ControlPath, PortalSettings.UseAdminNoSkinUrl, Settings.CustomResxFolder);
        }

        #endregion

        #region events

        protected void btnSaveTwitter_Click(object sender, EventArgs e)
        {
            // Clears any message from an earlier postback so a stale result is never shown next to
            // a new attempt.
            lblSaveMessage.Text = "";

            // Sets the protocols on the static ServicePointManager, which applies to every later
            // outgoing connection in the application domain, not just this request.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            TweetSharp.TwitterService service = new TweetSharp.TwitterService(tbConsumerKey.Text, tbConsumerSecret.Text);
            // Asking for an OAuth request token is how the consumer key and secret are tested; no
            // user authorization follows.
            OAuthRequestToken requestToken = service.GetRequestToken();

            // A token shorter than three characters counts as a failed login. The token and the
            // response text are logged and nothing is saved.
            if (requestToken.Token.Length < 3)
            {
                DataAccess.LogMessage("oAuth error: " + requestToken.Token + ", " + requestToken.ToString(), "API Connection - Twitter", this.UserId, this.ModuleId, base.PortalSettings);
                lblSaveMessage.CssClass = "NormalRed";
                lblSaveMessage.Text = "Authentication Failed.";
            }
            else
            {
                lblSaveMessage.CssClass = "NormalBold";
                lblSaveMessage.Text = "Authentication Successful. Saving.";

                // Only the two Twitter fields change, but the whole settings object is written
                // back, including values loaded in Page_Init that this postback did not touch.
                PortalSettings.TwitterConsumerKey = DataAccess.EncodeData(tbConsumerKey.Text, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
                PortalSettings.TwitterConsumerSecret = DataAccess.EncodeData(tbConsumerSecret.Text, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
                PortalSettings.InsertUpdateNewsPortalSettings(PortalSettings);

                // The label already reads "Authentication Successful. Saving."; appending marks
                // that the write returned without throwing.
                lblSaveMessage.Text = lblSaveMessage.Text + " Done.";
            }
        }

        protected void btnSaveFacebook_Click(object sender, EventArgs e)
        {
            this.lblFaceBookError.Text = "";
            this.lblFaceBookError.Visible = false;

            // Set to false only in the catch block, so the keys are saved exactly when the token
            // request completes without an exception.
            bool success = true;

            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            try
            {
                Facebook.FacebookClient facebookClient = new Facebook.FacebookClient();

                // Requests an app access token with the client_credentials grant. A valid app ID
                // and secret yield a dictionary with an access_token entry; bad keys make the call
                // throw.
                IDictionary<string, object> tokens = facebookClient.Get("https://graph.facebook.com/oauth/access_token", new
                {
                    client_id = tbxFacebookApiKey.Text,
                    client_secret = tbxFacebookAppSecret.Text,
                    grant_type = "client_credentials"
                }) as IDictionary<string, object>;

                // Indexing access_token throws when the response is not a dictionary (tokens is
                // then null) or lacks that key. Either way control reaches the catch and the keys
                // are treated as invalid.
                Facebook.FacebookClient app = new Facebook.FacebookClient(tokens["access_token"].ToString());

                lblSaveInfo.Text = "The facebook credentials are correct.";
                lblSaveInfo.CssClass = "NormalBold";
            }
            catch (Exception exc)
            {
                lblSaveInfo.CssClass = "NormalRed";
                this.lblFaceBookError.CssClass = "NormalRed";
                success = false;
                lblSaveInfo.Text = "The facebook credentials are not Valid.";
                this.lblFaceBookError.Visible = true;
                // The exception message is added after a line break so the admin sees the reason
                // the service gave.
                this.lblFaceBookError.Text = "The credentials are not Valid or missing permissions.<br>" + exc.Message;
            }

            if (success)
            {
                lblSaveInfo.CssClass = "NormalBold";
                // Same encode-and-save path as Twitter. The success message is extended rather
                // than replaced, so both sentences appear.
                PortalSettings.FacebookAppID = DataAccess.EncodeData(tbxFacebookApiKey.Text, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
                PortalSettings.FacebookAppSecret = DataAccess.EncodeData(tbxFacebookAppSecret.Text, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
                PortalSettings.InsertUpdateNewsPortalSettings(PortalSettings);

                lblSaveInfo.Text = lblSaveInfo.Text + " The credentials have been Saved.";
            }
        }

        /// <summary>
        /// Stores empty strings rather than removing the fields, so Page_Load's IsNullOrEmpty
        /// checks skip decoding on the next visit.
        /// </summary>
        protected void btnDeleteExistingTwiter_Click(object sender, EventArgs e)
        {
            PortalSettings.TwitterConsumerKey = string.Empty;
            PortalSettings.TwitterConsumerSecret = string.Empty;
            PortalSettings.InsertUpdateNewsPortalSettings(PortalSettings);

            // The textboxes would otherwise keep the posted values, since Page_Load does not
            // refill them on postback.
            tbConsumerKey.Text = string.Empty;
            tbConsumerSecret.Text = string.Empty;
        }

        protected void btnDeleteExistingFacebook_Click(object sender, EventArgs e)
        {
            PortalSettings.FacebookAppID = string.Empty;
            PortalSettings.FacebookAppSecret = string.Empty;
            PortalSettings.InsertUpdateNewsPortalSettings(PortalSettings);

            tbxFacebookApiKey.Text = string.Empty;
            tbxFacebookAppSecret.Text = string.Empty;
        }

        /// <summary>
        /// Unlike Twitter and Facebook, the values are not tested against the service; whatever is
        /// in the boxes is encoded and stored.
        /// </summary>
        protected void btnSaveLinkedIn_Click(object sender, EventArgs e)
        {
            PortalSettings.LinkedInClientID = DataAccess.EncodeData(tbxLinkedInClientID.Text, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
            PortalSettings.LinkedInClientSecret = DataAccess.EncodeData(tbxLinkedInClientSecret.Text, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
            PortalSettings.InsertUpdateNewsPortalSettings(PortalSettings);

            // Success text comes from the resource file, while the Twitter and Facebook messages
            // are fixed strings.
            this.lblLinkedInSaveInfo.Text = Localization.GetString("lblLinkedInSaveInfo.Text", this.LocalResourceFile);
            lblLinkedInSaveInfo.CssClass = "NormalBold";
        }

        protected void btnDeleteExistingLinkedIn_Click(object sender, EventArgs e)
        {
            PortalSettings.LinkedInClientID = string.Empty;
            PortalSettings.LinkedInClientSecret = string.Empty;
            PortalSettings.InsertUpdateNewsPortalSettings(PortalSettings);

            tbxLinkedInClientID.Text = string.Empty;
            tbxLinkedInClientSecret.Text = string.Empty;
        }

        /// <summary>
        /// Stored as typed, with no check against Google. Site key and secret key are encoded with
        /// the same parameters as the other services.
        /// </summary>
        protected void btnSaveGoogleRecaptcha_Click(object sender, EventArgs e)
        {
            PortalSettings.GoogleRecaptchaSiteKey = DataAccess.EncodeData(tbxGoogleRecaptchaSiteKey.Text, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
            PortalSettings.GoogleRecaptchaSecretKey = DataAccess.EncodeData(tbxGoogleRecaptchaSecretKey.Text, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
            PortalSettings.InsertUpdateNewsPortalSettings(PortalSettings);

            this.lblGoogleRecaptchaSaveInfo.Text = Localization.GetString("lblGoogleRecaptchaSaveInfo.Text", this.LocalResourceFile);
            lblGoogleRecaptchaSaveInfo.CssClass = "NormalBold";
        }

        /// <summary>
        /// Blanks both keys so Page_Load's pair check finds nothing to decode.
        /// </summary>
        protected void btnDeleteExistingGoogleRecaptcha_Click(object sender, EventArgs e)
        {
            PortalSettings.GoogleRecaptchaSiteKey = string.Empty;
            PortalSettings.GoogleRecaptchaSecretKey = string.Empty;
            PortalSettings.InsertUpdateNewsPortalSettings(PortalSettings);

            tbxGoogleRecaptchaSiteKey.Text = string.Empty;
            tbxGoogleRecaptchaSecretKey.Text = string.Empty;
        }

        protected void btnSaveAddThis_Click(object sender, EventArgs e)
        {
            // The only check is a case-insensitive prefix. For example "RA-5a1b" and "ra-5a1b"
            // pass, while "5a1b" shows the localized error and stores nothing.
            if (!tbxAddThisProfileId.Text.ToLowerInvariant().StartsWith("ra-"))
            {
                this.lblAddThisRecaptchaSaveInfo.Text = Localization.GetString("lblAddThisRecaptchaSaveInfoError.Text", this.LocalResourceFile);
                lblAddThisRecaptchaSaveInfo.CssClass = "NormalRed";
                
                return;
            }
            
            // The profile ID is encoded with the same constants as the real secrets, so Page_Load
            // can decode it in the same way.
            PortalSettings.AddThisProfileId = DataAccess.EncodeData(tbxAddThisProfileId.Text, EncryptionPassPhrase, EncryptionSaltValue, EncryptionHashAlgorithm, EncryptionPasswordIterations, EncryptionInitVector, EncryptionKeySize);
            PortalSettings.InsertUpdateNewsPortalSettings(PortalSettings);

            this.lblAddThisRecaptchaSaveInfo.Text = Localization.GetString("lblAddThisRecaptchaSaveInfo.Text", this.LocalResourceFile);
            lblAddThisRecaptchaSaveInfo.CssClass = "NormalBold";
        }

        /// <summary>
        /// Clears the single stored value and its textbox. No confirmation step exists; the write
        /// happens as soon as the button posts back.
        /// </summary>
        protected void btnDeleteExistingAddThis_Click(object sender, EventArgs e)
        {
            PortalSettings.AddThisProfileId = string.Empty;
            PortalSettings.InsertUpdateNewsPortalSettings(PortalSettings);

            tbxAddThisProfileId.Text = string.Empty;
        }
        #endregion

    }

}
