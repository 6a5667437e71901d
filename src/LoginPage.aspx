<%@ Page Language="C#" CodeFile="LoginPage.aspx.cs" Inherits="LoginPage" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<asp:Login ID="Login1" runat="server" OnAuthenticate="Login1_Authenticate" OnLoad="Login1_Load" TitleText="" DisplayRememberMe="false"
  UserNameLabelText="Användarnamn:" PasswordLabelText="Lösenord:" LoginButtonText="Logga in" FailureText="Inloggningen misslyckades." />
<asp:SqlDataSource ID="sqlGetUserAuthType" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>" ProviderName="MySqlConnector"
  SelectCommand="SELECT AuthType FROM Users WHERE LoginName = @LoginName">
  <SelectParameters><asp:SessionParameter Name="LoginName" SessionField="UserLoginName" /></SelectParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlGetUserId" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>" ProviderName="MySqlConnector"
  SelectCommand="SELECT UserId FROM Users WHERE LoginName = @LoginName AND UserPassword = @Password">
  <SelectParameters><asp:SessionParameter Name="LoginName" SessionField="UserLoginName" /><asp:SessionParameter Name="Password" SessionField="UserPassword" /></SelectParameters>
</asp:SqlDataSource>
</asp:Content>
