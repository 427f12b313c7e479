<%@ Page Language="C#" AutoEventWireup="true" CodeFile="MenuPage2.aspx.cs" Inherits="MenuPage2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Categories</title></head>
<body>
    <form id="form1" runat="server">
        <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">Add Category</asp:LinkButton><br />
        <asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">Edit Categories</asp:LinkButton><br />
        <asp:LinkButton ID="LinkButton3" runat="server" OnClick="LinkButton3_Click">Delete Categories</asp:LinkButton>
    </form>
</body>
</html>
