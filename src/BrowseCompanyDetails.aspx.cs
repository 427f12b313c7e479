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
        string a = Request.QueryString["CompanyID"];
        SqlConnection cnn1 = new SqlConnection();
        cnn1.ConnectionString = StrConnection;
        cnn1.Open();
        string query1 = "Select * from PowerInfoBankCompany where CompanyID=" + Convert.ToInt32(a) + "";
        string query2 = "Select ExecutiveName,Designation,StdCode,BoardLine,DirectLine,Fax,Email from ExecutiveDetails where CompanyID=" + Convert.ToInt32(a) + "";

        SqlCommand updcmd1 = new SqlCommand(query2, cnn1);
        SqlCommand updcmd = new SqlCommand(query1, cnn1);
        SqlDataReader dr1 = updcmd1.ExecuteReader();
        GridView1.DataSource = dr1;
        GridView1.DataBind();
        dr1.Close();
        SqlDataReader dr = updcmd.ExecuteReader();
        while (dr.Read())
        {
            int cat1 = Convert.ToInt32(dr["CategoryID"].ToString());
            ddlcategory.SelectedValue = cat1.ToString();
            string cmpnyname = dr["Nme"].ToString();
            txtcompanyname.Text =cmpnyname;
            string prfl = dr["prof"].ToString();
            txtprofile.Text = prfl;
            string addln1 = dr["Address1"].ToString();
            txtaddressline1.Text = addln1;
            string addln2 = dr["Address2"].ToString();
            txtaddressline2.Text = addln2;
            string area = dr["Area"].ToString();
            txtarea.Text = area;
            string citydist = dr["CityDist"].ToString();
            txtcitydist.Text = citydist;
            int stat1 = Convert.ToInt32(dr["Stat"].ToString());
            ddlstate.SelectedValue = stat1.ToString();
            string ctry = dr["country"].ToString();
            txtcountry.Text = ctry;
            string pincd = dr["pin"].ToString();
            txtpincode.Text = pincd;
            string stdcd = dr["StdCode"].ToString();
            txtstdcode.Text = stdcd;
            string tel1 = dr["Telno1"].ToString();
            txttelno1.Text = tel1;
            string tel2 = dr["Telno2"].ToString();
            txttelno2.Text = tel2;
            string fax = dr["fax"].ToString();
            txtfaxno.Text = fax;
            string email = dr["EmailID"].ToString();
            txtEmailID.Text = email;
            string website = dr["Website"].ToString();
            txtwebsite.Text = website;
            string keyword = dr["Keywords"].ToString();
            txtkeyword.Text = keyword;
        }
        dr.Close();
        cnn1.Close();
    }
}
