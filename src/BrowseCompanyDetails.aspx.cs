/*
 * Shows one company, chosen by the CompanyID query string value, to users holding a uid cookie. On
 * the first load only, Page_Load fills the category and state drop-down lists from DALCategory. On
 * every request it binds the company's executives to GridView1 and copies the company row's
 * columns into the text boxes and list selections. Both queries share one open connection, so the
 * executive reader is closed before the company reader is opened.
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
using System.Data.OleDb;

public partial class BrowseDetails : System.Web.UI.Page
{
    private string StrConnection =ConfigurationManager.ConnectionStrings["connstr"].ConnectionString;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["uid"] == null)
        {
            Response.Redirect("http://www.portal.example/cms/user/errorpage.asp?id=0");
        }
        // Both tables are fetched on every request, although they are bound only when the request
        // is not a postback.
        DataTable dt = DALCategory.fillcategoryddl();
        DataTable st = DALCategory.fillstates();

        if (!IsPostBack)
        {
            ddlcategory.DataSource = dt;
            ddlcategory.DataTextField = "CategoryName";
            ddlcategory.DataValueField = "CategoryID";
            ddlcategory.DataBind();

            ddlstate.DataSource = st;
            ddlstate.DataTextField = "statename";
            ddlstate.DataValueField = "stateid";
            ddlstate.DataBind();
        }
        // Convert.ToInt32 turns a missing CompanyID into 0 and throws FormatException on
        // non-numeric text, so such a request fails while the queries below are being built.
        string companyid = Request.QueryString["CompanyID"];
        SqlConnection cnn1 = new SqlConnection();
        cnn1.ConnectionString = StrConnection;
        cnn1.Open();
        string query1 = "Select * from PowerInfoBankCompany where CompanyID=" + Convert.ToInt32(companyid) + "";
        string query2 = "Select ExecutiveName,Designation,StdCode,BoardLine,DirectLine,Fax,Email from ExecutiveDetails where CompanyID=" + Convert.ToInt32(companyid) + "";

        SqlCommand updcmd1 = new SqlCommand(query2, cnn1);
        SqlCommand updcmd = new SqlCommand(query1, cnn1);
        SqlDataReader dr1 = updcmd1.ExecuteReader();
        GridView1.DataSource = dr1;
        GridView1.DataBind();
        // Closing this reader frees the shared connection for the second reader, because without
        // multiple active result sets a connection serves one open reader at a time.
        dr1.Close();
        SqlDataReader dr = updcmd.ExecuteReader();
        // If several rows match, the last row's values stay in the fields; if none match, the
        // fields keep whatever they already held.
        while (dr.Read())
        {
            // The value must match an item bound on the first load, because the drop-down list
            // throws on a value it does not contain.
            ddlcategory.SelectedValue = dr["CategoryID"].ToString();
            txtcompanyname.Text = dr["Nme"].ToString();
            txtprofile.Text = dr["prof"].ToString();
            txtaddressline1.Text = dr["Address1"].ToString();
            txtaddressline2.Text = dr["Address2"].ToString();
            txtarea.Text = dr["Area"].ToString();
            txtcitydist.Text = dr["CityDist"].ToString();
            ddlstate.SelectedValue = dr["Stat"].ToString();
            txtcountry.Text = dr["country"].ToString();
            txtpincode.Text = dr["pin"].ToString();
            txtstdcode.Text = dr["StdCode"].ToString();
            txttelno1.Text = dr["Telno1"].ToString();
            txttelno2.Text = dr["Telno2"].ToString();
            txtfaxno.Text = dr["fax"].ToString();
            txtEmailID.Text = dr["EmailID"].ToString();
            txtwebsite.Text = dr["Website"].ToString();
            txtkeyword.Text = dr["Keywords"].ToString();
        }
        dr.Close();
        cnn1.Close();
    }
}
