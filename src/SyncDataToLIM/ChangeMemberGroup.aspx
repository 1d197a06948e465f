<%@ Page Language="C#" Inherits="SyncDataToLIM_ChangeMemberGroup" %>
<html>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" /><br />
        <asp:Label ID="Label2" runat="server" />: <asp:Label ID="lbCode" runat="server" /><br />
        <asp:Label ID="Label3" runat="server" />: <asp:Label ID="lbName" runat="server" /><br />
        <asp:Label ID="Label4" runat="server" Text="Email" />: <asp:Label ID="lbEmail" runat="server" /><br />
        <asp:Label ID="lbMemberGroup" runat="server" />: <asp:DropDownList ID="ddlMemberGroup" runat="server" /><br />
        <asp:Button ID="Button1" runat="server" Text="OK" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="Cancel" OnClick="Button2_Click" />
    </form>
</body>
</html>
