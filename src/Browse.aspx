<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Browse.aspx.cs" Inherits="Browse" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Browse Companies</title></head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="GridView1_SelectedIndexChanged"
            SelectedRowStyle-BackColor="#FFFFC0">
            <Columns>
                <asp:BoundField DataField="CompanyID" HeaderText="ID" />
                <asp:HyperLinkField DataTextField="Nme" DataNavigateUrlFields="CompanyID" DataNavigateUrlFormatString="BrowseCompanyDetails.aspx?CompanyID={0}" HeaderText="Company" />
                <asp:BoundField DataField="CategoryName" HeaderText="Category" />
                <asp:BoundField DataField="CityDist" HeaderText="City / District" />
                <asp:BoundField DataField="statename" HeaderText="State" />
                <asp:BoundField DataField="Telno1" HeaderText="Tel No" />
                <asp:BoundField DataField="Website" HeaderText="Website" />
                <asp:CommandField ShowSelectButton="true" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
