public class BALCategory
{
    // a blank name inserts nothing and returns 0
    public static int insert(string categname)
    {
        if (string.IsNullOrWhiteSpace(categname))
            return 0;
        // Otherwise passes on the affected-row count of the insert, normally 1.
        return DALCategory.insertcategory(categname);
    }
}
