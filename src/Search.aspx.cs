/*
 * Searches company rows by name when the text in txtSearch changes and binds the matches to
 * grdSearch. txtSearch_TextChanged calls SearchText, which loads the rows whose nme contains the
 * trimmed text through a parameterized LIKE query and then applies a second name filter through a
 * DataView. Highlight wraps each search word found in a string in a highlight span.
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
using System.Text.RegularExpressions;
using System.Data.SqlClient;

public partial class SearchRecord : System.Web.UI.Page
{
    private string strConnection = ConfigurationManager.ConnectionStrings["connstr"].ConnectionString;
    /// <summary>
    /// Each search replaces this table, so the Clear call empties only the previous result.
    /// </summary>
    private DataTable dt = new DataTable();
    
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["uid"] == null)
        {
            Response.Redirect("http://www.portal.example/cms/user/errorpage.asp?id=0");
        }
    }
    private DataTable GetRecords()
    {
        SqlConnection con = new SqlConnection(strConnection);
        con.Open();
        SqlCommand cmd = new SqlCommand();
        cmd.Connection = con;
        cmd.CommandType = CommandType.Text;
        cmd.CommandText = "Select * from PowerInfoBankCompany where nme like @search";
        // The wildcards are added to the parameter value, for example steel becomes %steel%, which
        // matches any name containing it.
        cmd.Parameters.AddWithValue("@search", "%" + txtSearch.Text.Trim() + "%");

        SqlDataAdapter da = new SqlDataAdapter();
        da.SelectCommand = cmd;
        DataSet ds = new DataSet();
        da.Fill(ds);
        con.Close();
        return ds.Tables[0];
    }

    private void SearchText()
    {
        dt.Clear();
        dt = GetRecords();
        DataView dv = new DataView(dt);
        string filter = null;
        if (!string.IsNullOrEmpty(txtSearch.Text))
        {
            // Single quotes are doubled and each [ or * is wrapped in brackets, for example a*b
            // becomes a[*]b, so these characters match literally inside the RowFilter expression.
            // The grid's SortExpression is placed in front of the pattern.
            filter = string.Format("{0} '%{1}%'", grdSearch.SortExpression, Regex.Replace(txtSearch.Text.Replace("'", "''"), @"[\[*]", "[$0]"));
            dv.RowFilter = "Nme like" + filter;
        }
        grdSearch.DataSource = dv;
        grdSearch.DataBind();
    }
    public string Highlight(string InputTxt)
    {
        // Regex.Escape turns each space into an escaped space, which then becomes an alternation,
        // so red steel gives the pattern red|steel, matched without regard to case.
        string Search_Str = txtSearch.Text.ToString();
        // Setup the regular expression and add the Or operator.
        Regex RegExp = new Regex(Regex.Escape(Search_Str).Replace("\\ ", "|").Trim(), RegexOptions.IgnoreCase);
        // Highlight keywords by calling the 
        //delegate each time a keyword is found.
        return RegExp.Replace(InputTxt, new MatchEvaluator(ReplaceKeyWords));
    }

    public string ReplaceKeyWords(Match m)
    {
        // m.Value keeps the matched text in its original case inside the span.
        return "<span class=highlight>" + m.Value + "</span>";
    }
    protected void txtSearch_TextChanged(object sender, EventArgs e)
    {
        SearchText();
    }
    protected void GridView1_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("onmouseover", "this.className='highlight'");
            e.Row.Attributes.Add("onmouseout", "this.className='normal'");
        }
    }
}
