/*
 * End-to-end xUnit tests that drive the web pages through the shared Site fixture, posting forms
 * as a browser's postbacks do and checking the HTML, status and redirect that come back. Each test
 * makes its own categories and companies through the pages, using AddCategory and SaveCompany. The
 * class fixture keeps one site and database for all tests in the class, so tests find rows by name
 * or ID instead of assuming empty tables. Helpers pull generated control names, row indexes and
 * IDs out of the rendered HTML with regular expressions, so they depend on the exact markup the
 * grids emit.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

public class PageTests(Site site) : IClassFixture<Site>
{
    [Fact]
    public void PagesWithoutTheSignInCookieRedirectToThePortalsErrorPage()
    {
        // Each page is requested without the uid cookie and must redirect to the portal's error
        // page; only the Location is compared, not the status.
        string[] pages = ["MenuPage2", "NewAddCategory", "NewUpdateCategory", "NewDelCategory", "PowerInfoBank", "Browse",
            "BrowseCompanyDetails", "Search", "CompanyExecutiveDetails"];
        foreach (var path in pages)
            Assert.Equal("http://www.portal.example/cms/user/errorpage.asp?id=0", site.Get(path + ".aspx", signedIn: false).Location);
    }

    [Fact]
    public void MenuLinksLeadToTheCategoryPages()
    {
        var menu = site.Get("MenuPage2.aspx");
        var links = new[] { ("LinkButton1", "NewAddCategory.aspx"), ("LinkButton2", "NewUpdateCategory.aspx"), ("LinkButton3", "NewDelCategory.aspx") };
        foreach (var (link, target) in links)
        {
            // Posting a LinkButton's name as __EVENTTARGET is how a link click reaches the server;
            // the page answers 302 Found with a site-relative Location, which is then fetched with
            // a plain GET.
            var page = site.Post(menu, ("__EVENTTARGET", link));
            Assert.Equal(HttpStatusCode.Found, page.Status);
            Assert.Equal("/" + target, page.Location);
            Assert.Equal(HttpStatusCode.OK, site.Get(target).Status);
        }
    }

    [Fact]
    public void AddCategoryShowsTheNextIdAndRefusesABlankName()
    {
        var page = site.Get("NewAddCategory.aspx");
        int next = NextCategoryId(page);
        // If the page showed 12 before, it must show 13 after Steel is saved and 14 after Cement.
        page = site.Post(page, ("txtcategoryname", "Steel"), ("btnsave", "Save"));
        Assert.Equal(next + 1, NextCategoryId(page));
        page = site.Post(page, ("txtcategoryname", "Cement"), ("btnsave", "Save"));
        Assert.Equal(next + 2, NextCategoryId(page));
        Assert.DoesNotContain("Please Enter a valid Record", page.Html);
        Assert.Contains("<td>Steel</td>", site.Get("NewUpdateCategory.aspx").Html);
        // A single space counts as blank, matching BALCategory.insert's whitespace check, so the
        // error text appears and the next ID stays at next + 2.
        page = site.Post(page, ("txtcategoryname", " "), ("btnsave", "Save"));
        Assert.Contains("Please Enter a valid Record", page.Html);
        Assert.Equal(next + 2, NextCategoryId(site.Get("NewAddCategory.aspx")));
    }

    [Fact]
    public void UpdateCategoryRenamesIt()
    {
        int id = AddCategory("Oil");
        var page = site.Get("NewUpdateCategory.aspx");
        // The Edit link carries the grid row index, not the category ID, so the index is taken
        // from the link in the same row as the ID cell, e.g. Edit$3 beside <td>42</td>; &#39; is
        // the encoded quote inside __doPostBack.
        var row = Regex.Match(page.Html, $@"Edit\$(\d+)&#39;\)"">Edit</a></td><td>{id}</td>").Groups[1].Value;
        page = site.Post(page, ("__EVENTTARGET", "GridView1"), ("__EVENTARGUMENT", "Edit$" + row));
        // In edit mode the text box and the Update link have generated names, read back from this
        // page: the input whose value is Oil, and the Update link's postback target.
        var box = Regex.Match(page.Html, @"value=""Oil"" name=""([^""]+)""").Groups[1].Value;
        var update = Regex.Match(page.Html, @"__doPostBack\(&#39;([^&]+)&#39;,&#39;&#39;\)"">Update").Groups[1].Value;
        page = site.Post(page, ("__EVENTTARGET", update), (box, "Oil Mills"));
        Assert.Contains("Row Updated successfully.", page.Html);
        Assert.Contains($"<td>{id}</td><td>Oil Mills</td>", site.Get("NewUpdateCategory.aspx").Html);
    }

    [Fact]
    public void DeleteCategoryRemovesTickedRowsAndTheLinkedRowButNotOneInUse()
    {
        // Wind gets a company saved under it; Glass and Rubber are removed by ticking checkboxes
        // and pressing Delete, Paper by its row's Delete link, and Wind must stay because it is in
        // use.
        int first = AddCategory("Glass"), second = AddCategory("Paper"), third = AddCategory("Rubber"), used = AddCategory("Wind");
        SaveCompany("Breeze Energy", used);
        var page = site.Get("NewDelCategory.aspx");
        page = site.Post(page, (CheckBox(page, first), "on"), (CheckBox(page, third), "on"), ("btndelete", "Delete"));
        Assert.DoesNotContain("<td>Glass</td>", page.Html);
        Assert.DoesNotContain("<td>Rubber</td>", page.Html);
        // The row index is read again from the current page, since earlier deletes shift the
        // indexes.
        page = site.Post(page, ("__EVENTTARGET", "GridView1"), ("__EVENTARGUMENT", "Delete$" + DeleteRow(page, second)));
        Assert.Contains("Row deleted successfully.", page.Html);
        Assert.DoesNotContain("<td>Paper</td>", page.Html);
        page = site.Post(page, ("__EVENTTARGET", "GridView1"), ("__EVENTARGUMENT", "Delete$" + DeleteRow(page, used)));
        Assert.Contains("An error occurred while attempting to delete the row.", page.Html);
        Assert.Contains("<td>Wind</td>", page.Html);
    }

    [Fact]
    public void CompanyIsSavedWithItsExecutives()
    {
        var page = SaveCompany("Acme Turbines", AddCategory("Turbines"));
        Assert.Contains("Successfully Submitted", page.Html);
        // Reset must redirect back to the empty company form.
        Assert.Equal("/PowerInfoBank.aspx", site.Post(page, ("btnreset", "Reset")).Location);
    }

    [Fact]
    public void BrowseListsCompaniesWithTheirDetailsLinks()
    {
        SaveCompany("Delta Boilers", AddCategory("Boilers"));
        var page = site.Get("Browse.aspx");
        // The \1 backreference makes the link's CompanyID equal the ID in the first cell; Pune and
        // Maharashtra come from SaveCompany's city and state 5.
        var id = Regex.Match(page.Html, @"<td>(\d+)</td><td><a href=""BrowseCompanyDetails.aspx\?CompanyID=\1"">Delta Boilers</a></td><td>Boilers</td><td>Pune</td><td>Maharashtra</td>").Groups[1].Value;
        Assert.NotEqual("", id);
        // Select$ takes the zero-based position among the data rows, found by listing each row's
        // leading ID cell in page order.
        var row = Regex.Matches(page.Html, @"<tr>\s*<td>(\d+)</td>").Select(m => m.Groups[1].Value).ToList().IndexOf(id);
        page = site.Post(page, ("__EVENTTARGET", "GridView1"), ("__EVENTARGUMENT", "Select$" + row));
        // The selected row is recognised by its highlight background colour.
        Assert.Matches($@"<tr style=""background-color:#FFFFC0;"">\s*<td>{id}</td>", page.Html);
    }

    [Fact]
    public void DetailsShowTheCompanysFieldsAndExecutives()
    {
        int category = AddCategory("Cables");
        SaveCompany("Zenith Cables", category);
        var id = Regex.Match(site.Get("Browse.aspx").Html, @"CompanyID=(\d+)"">Zenith Cables").Groups[1].Value;
        var html = site.Get("BrowseCompanyDetails.aspx?CompanyID=" + id).Html;
        // The category and state dropdowns must come back selected to the saved values, and Sita's
        // STD code shows as 0 because SaveCompany posts it blank while Ravi keeps 20.
        Assert.Contains($@"selected=""selected"" value=""{category}"">Cables", html);
        Assert.Contains(@"selected=""selected"" value=""5"">Maharashtra", html);
        Assert.Contains(@"value=""Zenith Cables"" name=""txtcompanyname""", html);
        Assert.Contains(@"value=""411001"" name=""txtpincode""", html);
        Assert.Contains("<td>Ravi</td><td>Director</td><td>20</td>", html);
        Assert.Contains("<td>Sita</td><td>Director</td><td>0</td>", html);
    }

    [Fact]
    public void SearchListsMatchingCompaniesWithTheTextHighlighted()
    {
        int category = AddCategory("Pumps");
        SaveCompany("E*Trade (Pumps)", category);
        SaveCompany("Kirloskar Pumps", category);
        var page = site.Get("Search.aspx");
        // Posting txtSearch as __EVENTTARGET imitates the box's automatic postback; LOSK must find
        // Kirloskar, so matching ignores case while the highlight keeps the stored casing.
        page = site.Post(page, ("__EVENTTARGET", "txtSearch"), ("txtSearch", "LOSK"));
        Assert.Contains("<td>Kir<span class=highlight>losk</span>ar Pumps</td>", page.Html);
        Assert.DoesNotContain("Trade", page.Html);
        // The search text holds regex metacharacters; the expected markup highlights each
        // space-separated word on its own and as literal text, including the lone parenthesis.
        page = site.Post(page, ("__EVENTTARGET", "txtSearch"), ("txtSearch", "E*Trade ("));
        Assert.Contains("<td><span class=highlight>E*Trade</span> <span class=highlight>(</span>Pumps)</td>", page.Html);
    }

    [Fact]
    public void ExecutivesPageListsTheExecutivesWithTheirCompany()
    {
        SaveCompany("Nova Meters", AddCategory("Meters"));
        var html = site.Get("CompanyExecutiveDetails.aspx").Html;
        Assert.Contains("<td>Nova Meters</td><td>Ravi</td><td>Director</td>", html);
        Assert.Contains("<td>Nova Meters</td><td>Sita</td><td>Director</td>", html);
    }

    /// <summary>
    /// The next ID sits in a read-only box named txtcategoryid; int.Parse throws when the box is
    /// missing, failing the test.
    /// </summary>
    static int NextCategoryId(Page page) =>
        int.Parse(Regex.Match(page.Html, @"value=""(\d+)"" readonly=""ReadOnly"" name=""txtcategoryid""").Groups[1].Value);

    /// <summary>
    /// The checkbox's generated name comes just before the ID cell of the same row.
    /// </summary>
    static string CheckBox(Page page, int id) =>
        Regex.Match(page.Html, $@"name=""([^""]+)"" /></td><td>{id}</td>").Groups[1].Value;

    static string DeleteRow(Page page, int id) =>
        Regex.Match(page.Html, $@"Delete\$(\d+)&#39;\)"">Delete</a></td><td><input [^>]+></td><td>{id}</td>").Groups[1].Value;

    /// <summary>
    /// Finds the new ID on the update page by its name, so each test uses a different category
    /// name; with repeated names the first match would be taken.
    /// </summary>
    int AddCategory(string name)
    {
        site.Post(site.Get("NewAddCategory.aspx"), ("txtcategoryname", name), ("btnsave", "Save"));
        return int.Parse(Regex.Match(site.Get("NewUpdateCategory.aspx").Html, $@"<td>(\d+)</td><td>{name}</td>").Groups[1].Value);
    }

    // an executive added with Add and corrected at Save, another added and removed, the last typed into the blank row
    // before Save; no STD code for the company or the last executive
    Page SaveCompany(string name, int category)
    {
        (string, string)[] company = [("ddlcategory", category.ToString()), ("ddlstate", "5"), ("txtcompanyname", name),
            ("txtprofile", "Makers"), ("txtaddressline1", "1 Main Road"), ("txtaddressline2", ""), ("txtarea", "Camp"),
            ("txtcitydist", "Pune"), ("txtcountry", "India"), ("txtpincode", "411001"), ("txtstdcode", ""),
            ("txttelno1", "2600100"), ("txttelno2", ""), ("txtfaxno", ""), ("txtEmailID", "info@example.com"),
            ("txtwebsite", name.Split(' ')[0].ToLowerInvariant() + ".example"), ("txtkeyword", "makers")];
        var page = site.Get("PowerInfoBank.aspx");
        // Every post resends the whole company form and each executive row on screen, since only
        // posted values survive a postback; ctl02 is the first executive row and ctl03 the second.
        page = site.Post(page, [.. company, .. Executive(2, "Rav"), ("BTNADD", "Add")]);
        page = site.Post(page, [.. company, .. Executive(2, "Rav"), .. Executive(3, "Temp"), ("BTNADD", "Add")]);
        Assert.Contains(@"value=""Temp"" name=""GridView1$ctl03$txtexecname""", page.Html);
        // An image button click is posted as its .x and .y click coordinates, which is how row 3's
        // remove button is pressed.
        page = site.Post(page, [.. company, .. Executive(2, "Rav"), .. Executive(3, "Temp"), ("GridView1$ctl03$ImageButton1.x", "1"), ("GridView1$ctl03$ImageButton1.y", "1")]);
        Assert.DoesNotContain("Temp", page.Html);
        // Later tuples overwrite earlier ones in Post, so the blank STD code replaces the 20 that
        // Executive(3, "Sita") put there.
        return site.Post(page, [.. company, .. Executive(2, "Ravi"), .. Executive(3, "Sita"), ("GridView1$ctl03$txtstdcode", ""), ("btnsave", "Save")]);
    }

    /// <summary>
    /// Prefixes each field with the grid row's naming container, e.g. row 2 gives
    /// GridView1$ctl02$txtexecname; the single ctl0 digit covers rows up to 9 only.
    /// </summary>
    static (string, string)[] Executive(int row, string name) =>
        [.. new[] { ("txtexecname", name), ("txtexecdesignation", "Director"), ("txtstdcode", "20"), ("txtboardline", "2600101"),
            ("txtdirectline", "2600102"), ("txtfax", "2600103"), ("txtemail", "exec@example.com") }
            .Select(f => ($"GridView1$ctl0{row}${f.Item1}", f.Item2))];
}
