<%@ Page Language="C#" CodeFile="FAQ.aspx.cs" Inherits="FAQ" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
  <uc:InfoList ID="FAQList1" runat="server" Kind="faq" />
  <uc:InfoItem ID="InfoItem1" runat="server" />
</asp:Content>
