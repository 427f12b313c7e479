/// <summary>
/// Carries one company's fields to DALCategory.insertcompanydetails, which binds each field to one
/// parameter of the PowerInfoBankCompany insert; PIN and STD code are ints.
/// </summary>
public class CompanyEntity
{
    public int _CategoryID;
    public string _Name;
    public string _Profile;
    public string _Address1;
    public string _Address2;
    public string _Area;
    public string _CityDist;
    public string _State;
    public string _Country;
    public int _PinCode;
    public int _StdCode;
    public string _TelNo1;
    public string _TelNo2;
    public string _Fax;
    public string _EmailID;
    public string _Website;
    public string _Keywords;
}
