<%@ Page Language="C#" AutoEventWireup="true" CodeFile="CompanyExecutiveDetails.aspx.cs" Inherits="CompanyExecutiveDetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Company Executives</title></head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:connstr %>"
            SelectCommand="SELECT c.Nme AS Company, e.ExecutiveName, e.Designation, e.StdCode, e.BoardLine, e.DirectLine, e.Fax, e.Email FROM ExecutiveDetails e JOIN PowerInfoBankCompany c ON c.CompanyID = e.CompanyID" />
    </form>
</body>
</html>
