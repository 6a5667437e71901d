<%@ Page Language="C#" CodeFile="Case.aspx.cs" Inherits="Case" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<asp:FormView ID="FormView1" runat="server" DataSourceID="sqlGetCase" OnLoad="FormView1_Load"><ItemTemplate>
  <h2><%# Eval("CaseName") %></h2> Status: <%# Eval("CaseStatus") %>, skapat <%# Eval("CaseCreated") %>
</ItemTemplate></asp:FormView>
<asp:FormView ID="FormView2" runat="server" DataSourceID="sqlGetCase"><ItemTemplate>
  Beskrivning: <asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Text='<%# Eval("CaseDescription") %>' />
  Lösning: <asp:TextBox ID="txtSolution" runat="server" TextMode="MultiLine" Text='<%# Eval("CaseSolution") %>' />
</ItemTemplate></asp:FormView>
<asp:Button ID="btnSave" runat="server" Text="Spara" OnClick="btnSave_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Ångra" OnClick="btnCancel_Click" />
<asp:Button ID="btnFinishCase" runat="server" Text="Avsluta ärende" OnClick="btnFinishCase_click" />
<asp:Button ID="btnNotFinished" runat="server" Text="Ej avslutat" OnClick="btnNotFinished_click" />
<asp:Button ID="btnApproved" runat="server" Text="Godkänn" OnClick="btnApproved_click" />
<asp:Button ID="btnDisApproved" runat="server" Text="Underkänn" OnClick="btnNotApproved_Click" />
<asp:Button ID="btnGoBack" runat="server" Text="Tillbaka" OnClick="btnGoBack_Click" /><br />
Händelse: <asp:TextBox ID="txtCaseEventText" runat="server" />
<asp:Button ID="btnAddCaseEvent" runat="server" Text="Lägg till" OnClick="btnAddCaseEvent_Click" />
<asp:FileUpload ID="FileUpload1" runat="server" /><asp:Button ID="btnUpload" runat="server" Text="Bifoga fil" OnClick="btnUpload_Click" />
<asp:GridView ID="GridView1" runat="server" DataSourceID="sqlGetCaseEvents" />
<asp:SqlDataSource ID="sqlIsCaseContact" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>" ProviderName="MySqlConnector"
  SelectCommand="SELECT IF(SUM(c.ContactRole = 0), 'True', 'False') AS CaseHandler, IF(SUM(c.ContactRole = 1), 'True', 'False') AS CaseDecisionMaker
    FROM Users u LEFT JOIN CaseContacts c ON c.UserId = u.UserId AND c.CaseId = @CaseId WHERE u.LoginName = @LoginName">
  <SelectParameters><asp:QueryStringParameter Name="CaseId" QueryStringField="id" /><asp:SessionParameter Name="LoginName" SessionField="UserLoginName" /></SelectParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlGetCase" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>" ProviderName="MySqlConnector"
  SelectCommand="SELECT * FROM Cases WHERE CaseId = @CaseId" UpdateCommand="UPDATE Cases SET CaseDescription = COALESCE(@Description, CaseDescription),
    CaseSolution = COALESCE(@Solution, CaseSolution), CaseStatus = @Status WHERE CaseId = @CaseId">
  <SelectParameters><asp:QueryStringParameter Name="CaseId" QueryStringField="id" /></SelectParameters>
  <UpdateParameters>
    <asp:SessionParameter Name="Description" SessionField="UpdateCaseDescription" /><asp:SessionParameter Name="Solution" SessionField="UpdateCaseSolution" />
    <asp:SessionParameter Name="Status" SessionField="UpdateCaseStatus" Type="Int32" /><asp:QueryStringParameter Name="CaseId" QueryStringField="id" />
  </UpdateParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlGetCaseEvents" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>" ProviderName="MySqlConnector"
  SelectCommand="SELECT EventTime AS Tid, LoginName AS Användare, EventText AS Händelse FROM CaseEvents WHERE CaseId = @CaseId ORDER BY EventId DESC"
  InsertCommand="INSERT INTO CaseEvents (CaseId, EventTime, LoginName, EventText) VALUES (@CaseId, @EventTime, @LoginName, @EventText)">
  <SelectParameters><asp:QueryStringParameter Name="CaseId" QueryStringField="id" /></SelectParameters>
  <InsertParameters>
    <asp:QueryStringParameter Name="CaseId" QueryStringField="id" /><asp:SessionParameter Name="EventTime" SessionField="UniversalTime" />
    <asp:SessionParameter Name="LoginName" SessionField="UserLoginName" /><asp:ControlParameter Name="EventText" ControlID="txtCaseEventText" />
  </InsertParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlDocuments" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>" ProviderName="MySqlConnector"
  InsertCommand="INSERT INTO Documents VALUES (@Id, @Name, @Path)">
  <InsertParameters><asp:SessionParameter Name="Id" SessionField="NewDocumentId" /><asp:SessionParameter Name="Name" SessionField="NewDocumentName" />
    <asp:SessionParameter Name="Path" SessionField="NewDocumentPath" /></InsertParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlDocLinks" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>" ProviderName="MySqlConnector"
  InsertCommand="INSERT INTO DocLinks VALUES (@Id, @Type, @LinkId)">
  <InsertParameters><asp:SessionParameter Name="Id" SessionField="DocLinkDocumentId" /><asp:SessionParameter Name="Type" SessionField="DocLinkLinkType" />
    <asp:SessionParameter Name="LinkId" SessionField="DocLinkLinkId" /></InsertParameters>
</asp:SqlDataSource>
</asp:Content>
