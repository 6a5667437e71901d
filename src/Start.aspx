<%@ Page Language="C#" CodeFile="Start.aspx.cs" Inherits="Start" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
  <p>Välkommen, <asp:LoginName runat="server" />!</p>
</asp:Content>
