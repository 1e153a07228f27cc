<%@ Control Language="C#" AutoEventWireup="true" Inherits="EvriRen.Modules.LanraVexNews.Administration.ApiConnection" %>
<asp:Literal ID="liAdminNavigation" runat="server" />
<asp:Panel ID="pnlMain" runat="server">
<h2><%= APIconnections %></h2>

<h3><%= TwitterAPIConnection %></h3>
<p><asp:Label ID="lblInstructions" runat="server" Text="Create a Twitter app and enter its consumer key and secret." />
<asp:HyperLink ID="hlVisitDetailInstrictionsTwitter" runat="server" NavigateUrl="https://developer.twitter.com/en/docs/authentication" Text="Detailed instructions" /></p>
<p><asp:Label ID="lblDetailInstructions" runat="server" Text="The key and secret are checked with Twitter before they are saved." />
<asp:Label ID="lblGoToURL" runat="server" Text="Go to:" />
<asp:HyperLink ID="hlTwitterDevURL" runat="server" NavigateUrl="https://developer.twitter.com/apps" Text="developer.twitter.com/apps" /></p>
<p><asp:Label ID="lblConsumerKey" runat="server" Text="Consumer key" />
<asp:TextBox ID="tbConsumerKey" runat="server" />
<asp:RequiredFieldValidator ID="rfvTwitterKey" runat="server" ControlToValidate="tbConsumerKey" ValidationGroup="Twitter" Text="*" /></p>
<p><asp:Label ID="lblConsumerSecret" runat="server" Text="Consumer secret" />
<asp:TextBox ID="tbConsumerSecret" runat="server" />
<asp:RequiredFieldValidator ID="rfvTwitterSecret" runat="server" ControlToValidate="tbConsumerSecret" ValidationGroup="Twitter" Text="*" /></p>
<p><asp:Label ID="lblSaveMessage" runat="server" /></p>
<asp:Button ID="btnSaveTwitter" runat="server" Text="Save" ValidationGroup="Twitter" OnClick="btnSaveTwitter_Click" />
<asp:Button ID="btnDeleteExistingTwiter" runat="server" Text="Delete" CausesValidation="false" OnClick="btnDeleteExistingTwiter_Click" />

<h3><%= FacebookAPIConnection %></h3>
<p><asp:Label ID="lblFacebookInstructions" runat="server" Text="Create a Facebook app and enter its app ID and secret." />
<asp:HyperLink ID="hlVisitDetailInstrictionsFacebook" runat="server" NavigateUrl="https://developers.facebook.com/docs/development/create-an-app" Text="Detailed instructions" /></p>
<p><asp:Label ID="lblFaceBookDetailInstructions" runat="server" Text="The app ID and secret are checked with Facebook before they are saved." />
<asp:Label ID="lblFacebookVisitLink" runat="server" Text="Go to:" />
<asp:HyperLink ID="hlFacebookCreateApp" runat="server" NavigateUrl="https://developers.facebook.com/apps" Text="developers.facebook.com/apps" /></p>
<p><asp:Label ID="lblAppFacebookidapiKey" runat="server" Text="App ID" />
<asp:TextBox ID="tbxFacebookApiKey" runat="server" />
<asp:RequiredFieldValidator ID="rfvFacebookApiKey" runat="server" ControlToValidate="tbxFacebookApiKey" ValidationGroup="Facebook" Text="*" /></p>
<p><asp:Label ID="lblFacebookAppSecret" runat="server" Text="App secret" />
<asp:TextBox ID="tbxFacebookAppSecret" runat="server" />
<asp:RequiredFieldValidator ID="rfvFacebookAppSecret" runat="server" ControlToValidate="tbxFacebookAppSecret" ValidationGroup="Facebook" Text="*" /></p>
<p><asp:Label ID="lblSaveInfo" runat="server" /> <asp:Label ID="lblFaceBookError" runat="server" Visible="false" /></p>
<asp:Button ID="btnSaveFacebook" runat="server" Text="Save" ValidationGroup="Facebook" OnClick="btnSaveFacebook_Click" />
<asp:Button ID="btnDeleteExistingFacebook" runat="server" Text="Delete" CausesValidation="false" OnClick="btnDeleteExistingFacebook_Click" />

<h3><%= LinkedInAPIConnection %></h3>
<p><asp:Label ID="lblLinkedInInstructions" runat="server" Text="Create a LinkedIn app and enter its client ID and secret." />
<asp:HyperLink ID="hlVisitDetailInstrictionsLinkedIn" runat="server" NavigateUrl="https://learn.microsoft.com/linkedin/shared/authentication/authentication" Text="Detailed instructions" /></p>
<p><asp:Label ID="lblLinkedIDetailInstructions" runat="server" />
<asp:Label ID="lblLinkedInVisitLink" runat="server" Text="Go to:" />
<asp:HyperLink ID="hlLinkedInCreateApp" runat="server" NavigateUrl="https://www.linkedin.com/developers/apps" Text="linkedin.com/developers/apps" /></p>
<p><asp:Label ID="lblLinkedInClientID" runat="server" Text="Client ID" />
<asp:TextBox ID="tbxLinkedInClientID" runat="server" />
<asp:RequiredFieldValidator ID="rfvLinkedInApiKey" runat="server" ControlToValidate="tbxLinkedInClientID" ValidationGroup="LinkedIn" Text="*" /></p>
<p><asp:Label ID="lblLinkedInClientSecret" runat="server" Text="Client secret" />
<asp:TextBox ID="tbxLinkedInClientSecret" runat="server" />
<asp:RequiredFieldValidator ID="rfvLinkedInClientSecret" runat="server" ControlToValidate="tbxLinkedInClientSecret" ValidationGroup="LinkedIn" Text="*" /></p>
<p><asp:Label ID="lblLinkedInSaveInfo" runat="server" /></p>
<asp:Button ID="btnSaveLinkedIn" runat="server" Text="Save" ValidationGroup="LinkedIn" OnClick="btnSaveLinkedIn_Click" />
<asp:Button ID="btnDeleteExistingLinkedIn" runat="server" Text="Delete" CausesValidation="false" OnClick="btnDeleteExistingLinkedIn_Click" />

<h3><%= GoogleRecaptcha %></h3>
<p><asp:Label ID="lblGoogleRecaptchaInstructions" runat="server" Text="Register the site for reCAPTCHA and enter its site key and secret key." />
<asp:HyperLink ID="hlVisitDetailInstrictionsGoogleRecaptcha" runat="server" NavigateUrl="https://developers.google.com/recaptcha/intro" Text="Detailed instructions" /></p>
<p><asp:Label ID="lblGoogleRecaptchaDetailInstructions" runat="server" Text="The keys are saved as entered." />
<asp:Label ID="lblGoogleRecaptchaVisitLink" runat="server" Text="Go to:" />
<asp:HyperLink ID="hlGoogleRecaptchaCreateApp" runat="server" NavigateUrl="https://www.google.com/recaptcha/admin" Text="google.com/recaptcha/admin" /></p>
<p><asp:Label ID="lblGoogleRecaptchaSiteKey" runat="server" Text="Site key" />
<asp:TextBox ID="tbxGoogleRecaptchaSiteKey" runat="server" />
<asp:RequiredFieldValidator ID="rfvGoogleRecaptchaApiKey" runat="server" ControlToValidate="tbxGoogleRecaptchaSiteKey" ValidationGroup="GoogleRecaptcha" Text="*" /></p>
<p><asp:Label ID="lblGoogleRecaptchaSecretKey" runat="server" Text="Secret key" />
<asp:TextBox ID="tbxGoogleRecaptchaSecretKey" runat="server" />
<asp:RequiredFieldValidator ID="rfvGoogleRecaptchaClientSecret" runat="server" ControlToValidate="tbxGoogleRecaptchaSecretKey" ValidationGroup="GoogleRecaptcha" Text="*" /></p>
<p><asp:Label ID="lblGoogleRecaptchaSaveInfo" runat="server" /></p>
<asp:Button ID="btnSaveGoogleRecaptcha" runat="server" Text="Save" ValidationGroup="GoogleRecaptcha" OnClick="btnSaveGoogleRecaptcha_Click" />
<asp:Button ID="btnDeleteExistingGoogleRecaptcha" runat="server" Text="Delete" CausesValidation="false" OnClick="btnDeleteExistingGoogleRecaptcha_Click" />

<h3>AddThis</h3>
<p><asp:Label ID="lblAddThisInstructions" runat="server" Text="Enter the profile ID of your AddThis account." />
<asp:HyperLink ID="hlVisitDetailInstrictionsAddThis" runat="server" NavigateUrl="https://www.addthis.com/academy/" Text="Detailed instructions" /></p>
<p><asp:Label ID="lblAddthisDetailInstructions" runat="server" Text="The profile ID starts with ra-." />
<asp:Label ID="lblAddthisVisitLink" runat="server" Text="Go to:" />
<asp:HyperLink ID="hlAddThis" runat="server" NavigateUrl="https://www.addthis.com/dashboard" Text="addthis.com/dashboard" /></p>
<p><asp:Label ID="lblAddThisProfileId" runat="server" Text="Profile ID" />
<asp:TextBox ID="tbxAddThisProfileId" runat="server" />
<asp:RequiredFieldValidator ID="rfvAddThisProfileId" runat="server" ControlToValidate="tbxAddThisProfileId" ValidationGroup="AddThis" Text="*" /></p>
<p><asp:Label ID="lblAddThisRecaptchaSaveInfo" runat="server" /></p>
<asp:Button ID="btnSaveAddThis" runat="server" Text="Save" ValidationGroup="AddThis" OnClick="btnSaveAddThis_Click" />
<asp:Button ID="btnDeleteExistingAddThis" runat="server" Text="Delete" CausesValidation="false" OnClick="btnDeleteExistingAddThis_Click" />
</asp:Panel>
