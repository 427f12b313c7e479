<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Search.aspx.cs" Inherits="SearchRecord" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Search Companies</title>
    <style>.highlight { background-color: #ffffc0; }</style>
</head>
<body>
    <form id="form1" runat="server">
        Company Name: <asp:TextBox ID="txtSearch" runat="server" AutoPostBack="true" OnTextChanged="txtSearch_TextChanged" />
        <asp:GridView ID="grdSearch" runat="server" AutoGenerateColumns="false" OnRowCreated="GridView1_RowCreated">
            <Columns>
                <asp:TemplateField HeaderText="Company"><ItemTemplate><%# Highlight(Eval("Nme").ToString()) %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="CityDist" HeaderText="City / District" />
                <asp:BoundField DataField="Telno1" HeaderText="Tel No" />
                <asp:BoundField DataField="Website" HeaderText="Website" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
