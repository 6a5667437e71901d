<%@ Control Language="C#" CodeFile="SearchResultGrid.ascx.cs" Inherits="SearchResultGrid" %>
<asp:Repeater ID="rptResult" runat="server" DataSourceID="sqlSearch" EnableViewState="false">
  <ItemTemplate>
    <p><a href='<%# Eval("ItemKind") + ".aspx?infoid=" + Eval("ItemId") + "&ref=" +
      Server.UrlEncode(AsReferrer + "?SearchStr=" + Session["SearchString"].ToString().Replace("%", "")) %>'><%# Eval("ItemTitle") %></a></p>
  </ItemTemplate>
</asp:Repeater>
<asp:SqlDataSource ID="sqlSearch" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>"
  ProviderName="MySqlConnector"
  SelectCommand="SELECT ItemId, ItemKind, ItemTitle FROM InfoItems WHERE ItemTitle LIKE @Search OR ItemText LIKE @Search">
  <SelectParameters><asp:SessionParameter Name="Search" SessionField="SearchString" /></SelectParameters>
</asp:SqlDataSource>
