<%@ Page Inherits="Citrus.Data.Core.Demo._Default" %>
<form id="form1" runat="server">
    <asp:GridView ID="ContactsView" runat="server" />
    <asp:GridView ID="AddressesView" runat="server" />
</form>
