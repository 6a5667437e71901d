<%@ Page Language="C#" CodeFile="FinishCase.aspx.cs" Inherits="FinishCase" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
  <asp:FormView ID="FormView1" runat="server" DataSourceID="sqlCase" DataKeyNames="CaseId" DefaultMode="Edit">
    <EditItemTemplate>
      <h2>Avsluta ärende: <%# Eval("CaseName") %></h2>
      Lösning:<br /><asp:TextBox ID="txtSolution" runat="server" TextMode="MultiLine" Text='<%# Bind("CaseSolution") %>' /><br />
      <asp:Button ID="btnFinish" runat="server" CommandName="Update" Text="Avsluta ärende" />
      <asp:HyperLink runat="server" NavigateUrl='<%# Request.QueryString["ref"] %>' Text="Tillbaka" />
    </EditItemTemplate>
  </asp:FormView>
  <asp:SqlDataSource ID="sqlCase" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>"
    ProviderName="MySqlConnector"
    SelectCommand="SELECT CaseId, CaseName, CaseSolution FROM Cases WHERE CaseId = @CaseId"
    UpdateCommand="UPDATE Cases SET CaseSolution = @CaseSolution, CaseStatus = 1 WHERE CaseId = @CaseId">
    <SelectParameters><asp:QueryStringParameter Name="CaseId" QueryStringField="CaseId" /></SelectParameters>
  </asp:SqlDataSource>
</asp:Content>
