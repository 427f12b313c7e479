/*
 * Runs the site's SQL Server work through ADO.NET: static methods fill DataTables for the category
 * and state dropdowns, read the highest category ID and insert a category, while instance methods
 * insert a company and an executive. Each call opens its own connection from the "connstr"
 * connection string, so no connection is shared between calls. insertcompanydetails returns the
 * new CompanyID that an executive row's _CompanyID links to, so a company is inserted before its
 * executives.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

public class DALCategory
{
    /// <summary>
    /// Read once, when the class is first used; if no "connstr" entry exists the indexer gives
    /// null, so reading ConnectionString throws and the type's initialisation fails for every later
    /// call.
    /// </summary>
    private static string strconnection = ConfigurationManager.ConnectionStrings["connstr"].ConnectionString;

    public static DataTable fillcategoryddl()
    {
        return filltable("Select CategoryID,CategoryName from Category");
    }

    public static DataTable fillstates()
    {
        return filltable("Select stateid,statename from States");
    }

    /// <summary>
    /// Given a connection string, the adapter opens and closes its own connection; Fill adds one
    /// row per result row to the new table, which stays empty when the query returns none.
    /// </summary>
    private static DataTable filltable(string query)
    {
        SqlDataAdapter da = new SqlDataAdapter(query, strconnection);
        DataTable dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    // the highest CategoryID so far, 0 when there is none
    public static int GetCategoryID()
    {
        SqlConnection cnn = new SqlConnection(strconnection);
        cnn.Open();
        SqlCommand cmd = new SqlCommand("Select max(CategoryID) from Category", cnn);
        // MAX over an empty table still yields one row holding NULL, which ExecuteScalar returns
        // as DBNull.Value; with IDs 3 and 7 stored the result is 7.
        object id = cmd.ExecuteScalar();
        cnn.Close();
        return id == DBNull.Value ? 0 : Convert.ToInt32(id);
    }

    /// <summary>
    /// The insert leaves CategoryID to the database, so a later GetCategoryID sees the new row; the
    /// returned count is 1 for the single inserted row.
    /// </summary>
    public static int insertcategory(string categname)
    {
        SqlConnection cnn = new SqlConnection(strconnection);
        cnn.Open();
        SqlCommand cmd = new SqlCommand("Insert into Category(CategoryName) values(@CategoryName)", cnn);
        cmd.Parameters.AddWithValue("@CategoryName", categname);
        int r = cmd.ExecuteNonQuery();
        cnn.Close();
        return r;
    }

    // returns the new CompanyID
    public int insertcompanydetails(CompanyEntity ce)
    {
        SqlConnection cnn = new SqlConnection(strconnection);
        cnn.Open();
        // Both statements run in one batch on one command, so SCOPE_IDENTITY() reports the
        // identity made by this insert; the INSERT yields no result set, so ExecuteScalar reads
        // the SELECT's value, a decimal that Convert.ToInt32 narrows.
        SqlCommand cmd = new SqlCommand("Insert into PowerInfoBankCompany(CategoryID,Nme,prof,Address1,Address2,Area,CityDist,Stat,country,pin,StdCode,Telno1,Telno2,fax,EmailID,Website,Keywords) values(@CategoryID,@Nme,@prof,@Address1,@Address2,@Area,@CityDist,@Stat,@country,@pin,@StdCode,@Telno1,@Telno2,@fax,@EmailID,@Website,@Keywords); Select SCOPE_IDENTITY()", cnn);
        cmd.Parameters.AddWithValue("@CategoryID", ce._CategoryID);
        // Some columns differ from the field names: _Name goes to Nme, _Profile to prof and _State
        // to Stat; every other parameter shares its column's name.
        cmd.Parameters.AddWithValue("@Nme", ce._Name);
        cmd.Parameters.AddWithValue("@prof", ce._Profile);
        cmd.Parameters.AddWithValue("@Address1", ce._Address1);
        cmd.Parameters.AddWithValue("@Address2", ce._Address2);
        cmd.Parameters.AddWithValue("@Area", ce._Area);
        cmd.Parameters.AddWithValue("@CityDist", ce._CityDist);
        cmd.Parameters.AddWithValue("@Stat", ce._State);
        cmd.Parameters.AddWithValue("@country", ce._Country);
        cmd.Parameters.AddWithValue("@pin", ce._PinCode);
        cmd.Parameters.AddWithValue("@StdCode", ce._StdCode);
        cmd.Parameters.AddWithValue("@Telno1", ce._TelNo1);
        cmd.Parameters.AddWithValue("@Telno2", ce._TelNo2);
        cmd.Parameters.AddWithValue("@fax", ce._Fax);
        cmd.Parameters.AddWithValue("@EmailID", ce._EmailID);
        cmd.Parameters.AddWithValue("@Website", ce._Website);
        cmd.Parameters.AddWithValue("@Keywords", ce._Keywords);
        int companyid = Convert.ToInt32(cmd.ExecuteScalar());
        cnn.Close();
        return companyid;
    }

    public void insertexecutive(Executives ex)
    {
        SqlConnection cnn = new SqlConnection(strconnection);
        cnn.Open();
        // _CompanyID alone ties the row to a company; nothing is returned, so the caller cannot
        // see how many rows were written.
        SqlCommand cmd = new SqlCommand("Insert into ExecutiveDetails(CompanyID,ExecutiveName,Designation,StdCode,BoardLine,DirectLine,Fax,Email) values(@CompanyID,@ExecutiveName,@Designation,@StdCode,@BoardLine,@DirectLine,@Fax,@Email)", cnn);
        cmd.Parameters.AddWithValue("@CompanyID", ex._CompanyID);
        cmd.Parameters.AddWithValue("@ExecutiveName", ex._ExecutiveName);
        cmd.Parameters.AddWithValue("@Designation", ex._Designation);
        cmd.Parameters.AddWithValue("@StdCode", ex._StdCode);
        cmd.Parameters.AddWithValue("@BoardLine", ex._BoardLine);
        cmd.Parameters.AddWithValue("@DirectLine", ex._DirectLine);
        cmd.Parameters.AddWithValue("@Fax", ex._Fax);
        cmd.Parameters.AddWithValue("@Email", ex._Email);
        cmd.ExecuteNonQuery();
        cnn.Close();
    }
}
