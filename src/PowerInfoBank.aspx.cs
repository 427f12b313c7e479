using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;

public partial class PowerInfoBank : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect ends the response, so without the uid cookie none of the loading below
        // runs.
        if (Request.Cookies["uid"] == null)
        {
            Response.Redirect("http://www.portal.example/cms/user/errorpage.asp?id=0");
        }
       

        if (!this.Page.IsPostBack)
        {
            SetInitialRow();
        }

        // Both lists are fetched on every request but bound only on the first, so a postback keeps
        // the user's selection.
        DataTable dtcategories = DALCategory.fillcategoryddl();
        DataTable dtstates = DALCategory.fillstates();
        if (!IsPostBack)
        {

            ddlcategory.DataSource = dtcategories;
            ddlcategory.DataTextField = "CategoryName";
            ddlcategory.DataValueField = "CategoryID";
            ddlcategory.DataBind();
            ddlstate.DataSource = dtstates;
            ddlstate.DataTextField = "statename";
            ddlstate.DataValueField = "stateid";
            ddlstate.DataBind();
        }

    }


    /// <summary>
    /// Table row 0 is a placeholder that is never copied into a textbox or saved; grid row k is
    /// held in table row k+1. Assigning 0 to the string Stdcode column stores "0".
    /// </summary>
    private void SetInitialRow()
    {
        DataTable dt = new DataTable();
        DataRow dr = null;
        dt.Columns.Add(new DataColumn("Executiveid", typeof(int)));
        dt.Columns.Add(new DataColumn("Executivename", typeof(string)));
        dt.Columns.Add(new DataColumn("Designation", typeof(string)));
        dt.Columns.Add(new DataColumn("Stdcode", typeof(string)));
        dt.Columns.Add(new DataColumn("Boardline", typeof(string)));
        dt.Columns.Add(new DataColumn("Directline", typeof(string)));
        dt.Columns.Add(new DataColumn("Fax", typeof(string)));
        dt.Columns.Add(new DataColumn("Email", typeof(string)));
        dr = dt.NewRow();
        dr["Executiveid"] = 1;
        dr["Executivename"] = string.Empty;
        dr["Designation"] = string.Empty;
        dr["Stdcode"] = 0;
        dr["Boardline"] = string.Empty;
        dr["Directline"] = string.Empty;
        dr["Fax"] = string.Empty;
        dr["Email"] = string.Empty;
        dt.Rows.Add(dr);
        //Store the DataTable in ViewState
        ViewState["CurrentTable"] = dt;
        GridView1.DataSource = dt;
        GridView1.DataBind();
    }

    /// <summary>
    /// Copies each grid row's textboxes into the table one position down, with grid row 0 going
    /// into table row 1. The last one goes into a new row, so a table of n rows becomes n+1 and the
    /// grid gains a row.
    /// </summary>
    private void AddNewRowToGrid()
    {
        int rowIndex = 0;
       
        if (ViewState["CurrentTable"] != null)
        {
            DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
            DataRow drCurrentRow = null;
            if (dtCurrentTable.Rows.Count > 0)
            {
                for (int i = 1; i <= dtCurrentTable.Rows.Count; i++)
                {
                    // Cell indices and control IDs must match the template columns of GridView1.
                    TextBox txtexecname = (TextBox)GridView1.Rows[rowIndex].Cells[1].FindControl("txtexecname");
                    TextBox txtexecdesignation = (TextBox)GridView1.Rows[rowIndex].Cells[2].FindControl("txtexecdesignation");

                    TextBox stdcode = (TextBox)GridView1.Rows[rowIndex].Cells[3].FindControl("txtstdcode");
                    TextBox boardline = (TextBox)GridView1.Rows[rowIndex].Cells[4].FindControl("txtboardline");
                    TextBox directline = (TextBox)GridView1.Rows[rowIndex].Cells[5].FindControl("txtdirectline");
                    TextBox fax = (TextBox)GridView1.Rows[rowIndex].Cells[6].FindControl("txtfax");
                    TextBox email = (TextBox)GridView1.Rows[rowIndex].Cells[7].FindControl("txtemail");
                    //refill the row, or create new row in grid for the last
                    drCurrentRow = i < dtCurrentTable.Rows.Count ? dtCurrentTable.Rows[i] : dtCurrentTable.NewRow();
                    // Ids are renumbered from 2 on each call; the placeholder keeps 1.
                    drCurrentRow["Executiveid"] = i +1;
                    drCurrentRow["Executivename"] = txtexecname.Text;
                    drCurrentRow["Designation"] = txtexecdesignation.Text;
                    drCurrentRow["Stdcode"] = stdcode.Text;
                    drCurrentRow["Boardline"] = boardline.Text;
                    drCurrentRow["Directline"] = directline.Text;
                    drCurrentRow["Fax"] = fax.Text;
                    drCurrentRow["Email"] = email.Text;
                    rowIndex++;
                }
                dtCurrentTable.Rows.Add(drCurrentRow);
                ViewState["CurrentTable"] = dtCurrentTable;
                GridView1.DataSource = dtCurrentTable;
                GridView1.DataBind();
            
            }
        }
        else
        {
            Response.Write("ViewState is null");
        
        }
        SetPreviousData();


    }
    /// <summary>
    /// Writes table rows 1..n-1 back into grid rows 0..n-2, undoing the one-row offset after a
    /// rebind; the last grid row is not filled here.
    /// </summary>
    private void SetPreviousData()
    {
    
        int rowIndex = 0;

        if (ViewState["CurrentTable"] != null)
        {
            DataTable dt = (DataTable)ViewState["CurrentTable"];
            if (dt.Rows.Count > 0)
            {
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    TextBox txtexecname = (TextBox)GridView1.Rows[rowIndex].Cells[1].FindControl("txtexecname");
                    TextBox txtexecdesignation = (TextBox)GridView1.Rows[rowIndex].Cells[2].FindControl("txtexecdesignation");

                    TextBox stdcode = (TextBox)GridView1.Rows[rowIndex].Cells[3].FindControl("txtstdcode");
                    TextBox boardline = (TextBox)GridView1.Rows[rowIndex].Cells[4].FindControl("txtboardline");
                    TextBox directline = (TextBox)GridView1.Rows[rowIndex].Cells[5].FindControl("txtdirectline");
                    TextBox fax = (TextBox)GridView1.Rows[rowIndex].Cells[6].FindControl("txtfax");
                    TextBox email = (TextBox)GridView1.Rows[rowIndex].Cells[7].FindControl("txtemail");
                  
                    txtexecname.Text = dt.Rows[i]["Executivename"].ToString();
                    txtexecdesignation.Text = dt.Rows[i]["Designation"].ToString();
                    stdcode.Text = dt.Rows[i]["Stdcode"].ToString();
                    boardline.Text = dt.Rows[i]["Boardline"].ToString();
                    directline.Text = dt.Rows[i]["Directline"].ToString();
                    fax.Text = dt.Rows[i]["Fax"].ToString();
                    email.Text = dt.Rows[i]["Email"].ToString();
                  
                    rowIndex++;
                }
           
            }

        }
    }

    


    


    protected void btnsave_Click(object sender, EventArgs e)
    {
        // Runs first so the values typed into the grid reach the ViewState table before it is read
        // below; it also appends a row.
        AddNewRowToGrid();
        CompanyEntity ce = new CompanyEntity();
        // ddlcategory.Text is the selected CategoryID value.
        ce._CategoryID = Convert.ToInt32(ddlcategory.Text);
        ce._Name = txtcompanyname.Text;
        ce._Profile =txtprofile.Text;
        ce._Address1 =txtaddressline1.Text;
        ce._Address2 = txtaddressline2.Text;
        ce._Area = txtarea.Text;
        ce._CityDist = txtcitydist.Text;
        ce._State = ddlstate.Text;
        ce._Country = txtcountry.Text;
        // Convert.ToInt32 throws FormatException on an empty or non-numeric pincode; only the STD
        // code falls back to 0.
        ce._PinCode =Convert.ToInt32( txtpincode.Text);
        ce._StdCode = txtstdcode.Text == "" ? 0 : Convert.ToInt32(txtstdcode.Text);
        ce._TelNo1 =txttelno1.Text;
        ce._TelNo2 = txttelno2.Text;
        ce._Fax =txtfaxno.Text;
        ce._EmailID =txtEmailID.Text;
        ce._Website =txtwebsite.Text;
        ce._Keywords = txtkeyword.Text;

       
        DALCategory dc = new DALCategory();
        int r = dc.insertcompanydetails(ce);
        
        // After AddNewRowToGrid, table rows 1..n hold grid rows 0..n-1; row 0 is the placeholder
        // and is skipped.
        DataTable dt = (DataTable)ViewState["CurrentTable"];
        int count = 1;
        foreach (DataRow dr in dt.Rows)
        {

            if (count == 1)
            {
                count++;
            }
            else
            {
                string executivename = dr["Executivename"].ToString();
                string designation = dr["Designation"].ToString();
                // An empty STD code becomes 0; a non-numeric one throws.
                int stdcode = dr["Stdcode"].ToString() == "" ? 0 : Convert.ToInt32(dr["Stdcode"].ToString());

                string boardline = dr["Boardline"].ToString();
                string directline = dr["Directline"].ToString();
                string fax = dr["Fax"].ToString();
                string email = dr["Email"].ToString();
                Executives ex = new Executives();

                // r from insertcompanydetails ties each executive to the new company.
                ex._CompanyID = r;

                ex._ExecutiveName = executivename;
                ex._Designation = designation;

                ex._StdCode = stdcode;

                ex._BoardLine = boardline;
                ex._DirectLine = directline;
                ex._Fax = fax;
                ex._Email = email;
                dc.insertexecutive(ex);
            }


        }

        // The message depends only on r; the executive inserts above run for any r.
        if (r != 0)
        {
            lblmessage.Text = "Successfully Submitted";
        }
        else
        {
            lblmessage.Text = "Check for the Errors";
        }

    }

    protected void ImageButton1_Click(object sender, EventArgs e)
    {
        ImageButton lb = (ImageButton)sender;
        GridViewRow row = (GridViewRow)lb.NamingContainer;
        // Grid row k lives in table row k+1, hence t.
        int t = row.RowIndex + 1;
        if (ViewState["CurrentTable"] != null)
        {

            DataTable dt = (DataTable)ViewState["CurrentTable"];
            if (dt.Rows.Count > 1)
            {
                // Keeps t inside the table, since the last grid row has no table row of its own;
                // the placeholder is never removed.
                if (row.RowIndex < dt.Rows.Count - 1)
                {
                    dt.Rows.Remove(dt.Rows[t]);
                }
            }

            ViewState["CurrentTable"] = dt;
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }

        SetPreviousData();
    }
    /// <summary>
    /// Hides the delete button on the last grid row, matching the bounds check in
    /// ImageButton1_Click, and on the only row when just the placeholder exists. The table must
    /// already be in ViewState.
    /// </summary>
    protected void Gridview1_RowCreated(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataTable dt = (DataTable)ViewState["CurrentTable"];
            ImageButton lnk = (ImageButton)e.Row.FindControl("ImageButton1");

            if (lnk != null)
            {
                if (dt.Rows.Count > 1)
                {
                    if (e.Row.RowIndex == dt.Rows.Count - 1)
                    {
                        lnk.Visible = false;
                    }
                }
                else
                {
                    lnk.Visible = false;
                }
            }
        }
    }



    protected void BTNADD_Click(object sender, EventArgs e)
    {
        AddNewRowToGrid();
        
    }

    protected void btnreset_Click(object sender, EventArgs e)
    {
        // A fresh GET makes IsPostBack false, so the grid and both lists start over.
        Response.Redirect("PowerInfoBank.aspx");
    }
}
