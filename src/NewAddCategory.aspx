<%@ Page Language="C#" AutoEventWireup="true" CodeFile="NewAddCategory.aspx.cs" Inherits="AddCategory" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Add Category</title></head>
<body>
    <form id="form1" runat="server">
        Category ID: <asp:TextBox ID="txtcategoryid" runat="server" ReadOnly="true" /><br />
        Category Name: <asp:TextBox ID="txtcategoryname" runat="server" /><br />
        <asp:Button ID="btnsave" runat="server" Text="Save" OnClick="btnsave_Click" />
        <asp:Label ID="lblmessage" runat="server" />
    </form>
</body>
</html>
