<%@ Control Language="C#" CodeFile="InfoList.ascx.cs" Inherits="InfoList" %>
<asp:Repeater ID="rptItems" runat="server" DataSourceID="sqlItems" EnableViewState="false">
  <ItemTemplate>
    <p><a href='<%# AsReferrer + "?infoid=" + Eval("ItemId") %>'><%# Eval("ItemTitle") %></a></p>
  </ItemTemplate>
</asp:Repeater>
<asp:SqlDataSource ID="sqlItems" runat="server" ConnectionString="<%$ ConnectionStrings:CaseDb %>"
  ProviderName="MySqlConnector"
  SelectCommand="SELECT ItemId, ItemTitle FROM InfoItems WHERE ItemKind = @Kind ORDER BY ItemDate DESC, ItemId DESC">
  <SelectParameters><asp:Parameter Name="Kind" /></SelectParameters>
</asp:SqlDataSource>
