<%@ Page Language="C#" AutoEventWireup="true" CodeFile="PowerInfoBank.aspx.cs" Inherits="PowerInfoBank" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>PowerInfoBank</title></head>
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
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCreated="Gridview1_RowCreated">
            <Columns>
                <asp:BoundField DataField="Executiveid" HeaderText="S.No" />
                <asp:TemplateField HeaderText="Executive Name"><ItemTemplate><asp:TextBox ID="txtexecname" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Designation"><ItemTemplate><asp:TextBox ID="txtexecdesignation" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="STD Code"><ItemTemplate><asp:TextBox ID="txtstdcode" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Board Line"><ItemTemplate><asp:TextBox ID="txtboardline" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Direct Line"><ItemTemplate><asp:TextBox ID="txtdirectline" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Fax"><ItemTemplate><asp:TextBox ID="txtfax" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Email"><ItemTemplate><asp:TextBox ID="txtemail" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Remove" OnClick="ImageButton1_Click" /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:Button ID="BTNADD" runat="server" Text="Add" OnClick="BTNADD_Click" />
        <asp:Button ID="btnsave" runat="server" Text="Save" OnClick="btnsave_Click" />
        <asp:Button ID="btnreset" runat="server" Text="Reset" OnClick="btnreset_Click" />
        <asp:Label ID="lblmessage" runat="server" />
    </form>
</body>
</html>
