/*
 * Deletes categories through SqlDataSource1. The delete button walks GridView1's rows and, for
 * each row whose chkRows box is ticked, sets the CategoryID delete parameter to that row's data
 * key and calls Delete. RowDeleted reports the outcome of deletes the grid performs, and
 * RowCreated adds hover class changes to data rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class DeleteCategory : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["uid"] == null)
        {
            Response.Redirect("http://www.portal.example/cms/user/errorpage.asp?id=0");
        }
    }
    protected void GridView1_RowDeleted(object sender, GridViewDeletedEventArgs e)
    {
        if (e.Exception != null)
        {
            Label1.Text = "An error occurred while attempting to delete the row.";
            // Marking the exception as handled stops it from propagating, so the page shows the
            // message instead of an error.
            e.ExceptionHandled = true;
        }
        else
            Label1.Text = "Row deleted successfully.";
    }
    protected void btndelete_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow gvr in GridView1.Rows)
        {
            CheckBox chck =(CheckBox )gvr.FindControl("chkRows");
            if (chck.Checked == true)
            { 
                // DataKeys is indexed by the row's position on the current grid page, which
                // matches the row's index in GridView1.Rows.
                int id = Convert.ToInt32(GridView1.DataKeys[gvr.RowIndex].Value);
                // Each pass overwrites DefaultValue, so every Delete call uses only the current
                // row's ID.
                SqlDataSource1.DeleteParameters["CategoryID"].DefaultValue = id.ToString();
                SqlDataSource1.Delete();
            }


        }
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
