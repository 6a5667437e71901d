<%@ Page Language="C#" CodeFile="Cases.aspx.cs" Inherits="Cases" EnableEventValidation="false" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<asp:DropDownList ID="cmbShowCases" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbShowCases_SelectedIndexChanged">
  <asp:ListItem Value="0" Text="Ej avslutade" /><asp:ListItem Value="1" Text="Avslutade" />
  <asp:ListItem Value="2,3" Text="Beslutade" /><asp:ListItem Value="0,1,2,3" Text="Alla" />
</asp:DropDownList>
<asp:GridView ID="GridView1" runat="server" DataSourceID="sqlCases" DataKeyNames="CaseId" SelectedIndex="0" AutoGenerateColumns="false"
  OnRowCommand="GridView1_RowCommand" OnRowDataBound="GridView1_RowDataBound" OnDataBound="GridView1_DataBound"
  OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
  <Columns>
    <asp:TemplateField HeaderText="Roll"><ItemTemplate><asp:Label ID="lblRoles" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="CaseName" HeaderText="Ärende" /><asp:BoundField DataField="CaseStatus" HeaderText="Status" />
    <asp:BoundField DataField="CaseCreated" HeaderText="Skapat" />
  </Columns>
</asp:GridView>
<asp:Button ID="btnShowCase" runat="server" Text="Visa ärende" OnClick="ShowCase" />
<asp:Button ID="btnNewCase" runat="server" Text="Nytt ärende" OnClick="NewCase" />
<%-- OnLoad: Mono keeps no FilterExpression between postbacks --%>
<asp:SqlDataSource ID="sqlCases" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>" ProviderName="MySqlConnector"
  DataSourceMode="DataSet" OnSelecting="sqlCases_Selecting" OnLoad="cmbShowCases_SelectedIndexChanged"
  SelectCommand="SELECT CaseId, CaseName, CaseStatus, CaseCreated FROM Cases ORDER BY CaseId DESC" />
<asp:SqlDataSource ID="sqlCaseRoles" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>" ProviderName="MySqlConnector"
  SelectCommand="SELECT c.ContactRole FROM CaseContacts c JOIN Users u ON u.UserId = c.UserId
    WHERE c.CaseId = @CaseId AND u.LoginName = @LoginName ORDER BY c.ContactRole">
  <SelectParameters><asp:SessionParameter Name="CaseId" SessionField="CaseRowId" /><asp:SessionParameter Name="LoginName" SessionField="UserLoginName" /></SelectParameters>
</asp:SqlDataSource>
</asp:Content>
