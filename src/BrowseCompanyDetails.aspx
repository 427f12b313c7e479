<%@ Page Language="C#" AutoEventWireup="true" CodeFile="BrowseCompanyDetails.aspx.cs" Inherits="BrowseDetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Company Details</title></head>
<body>
    <form id="form1" runat="server">
        Category <asp:DropDownList ID="ddlcategory" runat="server" /><br />
        Company Name <asp:TextBox ID="txtcompanyname" runat="server" /><br />
        Profile <asp:TextBox ID="txtprofile" runat="server" TextMode="MultiLine" /><br />
        Address Line 1 <asp:TextBox ID="txtaddressline1" runat="server" /><br />
        Address Line 2 <asp:TextBox ID="txtaddressline2" runat="server" /><br />
        Area <asp:TextBox ID="txtarea" runat="server" /><br />
        City / District <asp:TextBox ID="txtcitydist" runat="server" /><br />
        State <asp:DropDownList ID="ddlstate" runat="server" /><br />
        Country <asp:TextBox ID="txtcountry" runat="server" /><br />
        Pin Code <asp:TextBox ID="txtpincode" runat="server" /><br />
        STD Code <asp:TextBox ID="txtstdcode" runat="server" /><br />
        Tel No 1 <asp:TextBox ID="txttelno1" runat="server" /><br />
        Tel No 2 <asp:TextBox ID="txttelno2" runat="server" /><br />
        Fax No <asp:TextBox ID="txtfaxno" runat="server" /><br />
        Email ID <asp:TextBox ID="txtEmailID" runat="server" /><br />
        Website <asp:TextBox ID="txtwebsite" runat="server" /><br />
        Keywords <asp:TextBox ID="txtkeyword" runat="server" /><br />
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="ExecutiveName" HeaderText="Executive Name" />
                <asp:BoundField DataField="Designation" HeaderText="Designation" />
                <asp:BoundField DataField="StdCode" HeaderText="STD Code" />
                <asp:BoundField DataField="BoardLine" HeaderText="Board Line" />
                <asp:BoundField DataField="DirectLine" HeaderText="Direct Line" />
                <asp:BoundField DataField="Fax" HeaderText="Fax" />
                <asp:BoundField DataField="Email" HeaderText="Email" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
