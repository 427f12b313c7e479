/*
 * Adds a category. Page_Load shows the next ID as one more than DALCategory.GetCategoryID, and the
 * save button passes the typed name to BALCategory.insert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Data.SqlClient;


public partial class AddCategory : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["uid"] == null)
        {
            Response.Redirect("http://www.portal.example/cms/user/errorpage.asp?id=0");
        }
        int i = DALCategory.GetCategoryID();
        txtcategoryid.Text = Convert.ToString(i+1);
    }
    protected void btnsave_Click(object sender, EventArgs e)
    {
        string categname = txtcategoryname.Text;

        int ret = BALCategory.insert(categname);
        // A return of 0 counts as a rejected insert, but the fields below are reset either way.
        if (ret == 0)
        {
            lblmessage.Text = "Please Enter a valid Record";
        }
        txtcategoryname.Text = " ";
        // Page_Load has already set this box during the postback, so the shown ID ends one above
        // that value, for example 8 becomes 9.
        txtcategoryid.Text = Convert.ToString((Convert.ToInt32(txtcategoryid.Text) + 1));
    }
}
