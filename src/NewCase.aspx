<%@ Page Language="C#" CodeFile="NewCase.aspx.cs" Inherits="NewCase" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<asp:Panel ID="Panel1" runat="server" OnLoad="Panel1_Load">
  Namn: <asp:TextBox ID="txtCaseName" runat="server" />
  Beskrivning: <asp:TextBox ID="txtCaseDescription" runat="server" TextMode="MultiLine" />
  Bifoga fil: <asp:FileUpload ID="FileUpload1" runat="server" />
  <asp:Button ID="btnSaveCase" runat="server" Text="Spara" OnClick="btnSaveCase_Click" />
  <asp:Button ID="btnCancel" runat="server" Text="Avbryt" OnClick="btnCancel_Click" />
</asp:Panel>
<asp:SqlDataSource ID="sqlCase" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>" ProviderName="MySqlConnector"
  InsertCommand="InsertCase" InsertCommandType="StoredProcedure" OnInserted="sqlCase_Inserted">
  <InsertParameters>
    <asp:SessionParameter Name="c_uid" SessionField="NewCaseUid" /><asp:ControlParameter Name="c_name" ControlID="txtCaseName" />
    <asp:ControlParameter Name="c_description" ControlID="txtCaseDescription" /><asp:SessionParameter Name="c_created" SessionField="CurrentUniversalTime" />
    <asp:Parameter Name="c_id" Type="Int32" Direction="Output" />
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
<asp:SqlDataSource ID="sqlGetCaseEvents" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>" ProviderName="MySqlConnector"
  InsertCommand="INSERT INTO CaseEvents (CaseId, EventTime, LoginName, EventText) VALUES (@CaseId, @EventTime, @LoginName, @EventText)">
  <InsertParameters>
    <asp:SessionParameter Name="CaseId" SessionField="NewCreatedCaseId" /><asp:SessionParameter Name="EventTime" SessionField="UniversalTime" />
    <asp:SessionParameter Name="LoginName" SessionField="UserLoginName" /><asp:SessionParameter Name="EventText" SessionField="NewCaseEventText" />
  </InsertParameters>
</asp:SqlDataSource>
</asp:Content>
