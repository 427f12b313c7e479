<%@ Page Language="C#" AutoEventWireup="true" CodeFile="NewUpdateCategory.aspx.cs" Inherits="UpdateCategory" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Edit Categories</title>
    <style>.highlight { background-color: #ffffc0; }</style>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="CategoryID" DataSourceID="SqlDataSource1"
            AutoGenerateEditButton="true" OnRowUpdated="GridView1_RowUpdated" OnRowCreated="GridView1_RowCreated">
            <Columns>
                <asp:BoundField DataField="CategoryID" HeaderText="Category ID" ReadOnly="true" />
                <asp:BoundField DataField="CategoryName" HeaderText="Category Name" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:connstr %>"
            SelectCommand="SELECT CategoryID, CategoryName FROM Category"
            UpdateCommand="UPDATE Category SET CategoryName = @CategoryName WHERE CategoryID = @CategoryID">
            <UpdateParameters>
                <asp:Parameter Name="CategoryName" Type="String" />
                <asp:Parameter Name="CategoryID" Type="Int32" />
            </UpdateParameters>
        </asp:SqlDataSource>
        <asp:Label ID="Label1" runat="server" />
    </form>
</body>
</html>
