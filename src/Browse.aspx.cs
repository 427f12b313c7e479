/*
 * Lists every row of the companydetailsview view in GridView1 for visitors carrying a uid cookie
 * and redirects everyone else to an error page. Page_Load binds the grid on every request,
 * postbacks included, and selecting a grid row copies that row's first cell text into rowid.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class Browse : System.Web.UI.Page
{
    private string strconnection = ConfigurationManager.ConnectionStrings["connstr"].ConnectionString;
    string rowid = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["uid"] == null)
        {
            Response.Redirect("http://www.portal.example/cms/user/errorpage.asp?id=0");
        }
        string cmd="SELECT * from companydetailsview";
        SqlConnection cnn1 = new SqlConnection();
        cnn1.ConnectionString = strconnection;
        cnn1.Open();
        SqlCommand SqlCmdobj = new SqlCommand();
        SqlCmdobj.Connection = cnn1;
        SqlCmdobj.CommandType = CommandType.Text;
        SqlCmdobj.CommandText = cmd;
        SqlDataReader dr = SqlCmdobj.ExecuteReader();
        // The grid reads straight from the open data reader, so the connection has to stay open
        // until DataBind finishes and is closed only afterwards.
        GridView1.DataSource = dr;
        GridView1.DataBind();
        cnn1.Close();
    }
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridViewRow row = GridView1.SelectedRow ;
        // rowid is an instance field of the page, so the value lasts only for the current request.
        rowid = row.Cells[0].Text;
    }
}
