/*
 * Lets users edit categories in GridView1 after checking for a uid cookie. The page reports each
 * update's outcome in Label1 and gives data rows a highlight class on mouse-over.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class UpdateCategory : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["uid"] == null)
        {
            Response.Redirect("http://www.portal.example/cms/user/errorpage.asp?id=0");
        }
    }
    protected void GridView1_RowUpdated(object sender, GridViewUpdatedEventArgs e)
    {
        if (e.Exception != null)
            {
                Label1.Text = "An error occurred while attempting to update a row.";
                // Setting ExceptionHandled keeps a failed update from surfacing as an error, so
                // the message is shown instead.
                e.ExceptionHandled = true;
            }
        else
            Label1.Text = "Row Updated successfully.";
    }
    protected void GridView1_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Header, footer and pager rows are skipped, so only data rows switch between the
            // highlight and normal classes.
            e.Row.Attributes.Add("onmouseover", "this.className='highlight'");
            e.Row.Attributes.Add("onmouseout", "this.className='normal'");
        }
    }
}
