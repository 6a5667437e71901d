<%@ Control Language="C#" ClassName="InfoItem" %>
<asp:FormView ID="FormView1" runat="server" DataSourceID="sqlItem">
  <ItemTemplate>
    <h2><%# Eval("ItemTitle") %></h2>
    <p><%# Eval("ItemDate", "{0:yyyy-MM-dd}") %></p>
    <p><%# Eval("ItemText") %></p>
    <a href='<%# Server.HtmlEncode(Request.QueryString["ref"] ?? Request.Path) %>'>Tillbaka</a>
  </ItemTemplate>
</asp:FormView>
<asp:SqlDataSource ID="sqlItem" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>"
  ProviderName="MySqlConnector"
  SelectCommand="SELECT ItemTitle, ItemText, ItemDate FROM InfoItems WHERE ItemId = @ItemId">
  <SelectParameters><asp:QueryStringParameter Name="ItemId" QueryStringField="infoid" /></SelectParameters>
</asp:SqlDataSource>
