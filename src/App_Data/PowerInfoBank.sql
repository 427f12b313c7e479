-- PowerInfoBank's database, T-SQL as for SQL Server (the SQL Server stand-in of stubs/ makes it on its first start)
CREATE TABLE Category (
    CategoryID INT IDENTITY(1,1) PRIMARY KEY,
    CategoryName NVARCHAR(100) NOT NULL
);
CREATE TABLE States (
    stateid INT IDENTITY(1,1) PRIMARY KEY,
    statename NVARCHAR(50) NOT NULL
);
INSERT INTO States (statename) VALUES ('Andhra Pradesh'), ('Delhi'), ('Karnataka'), ('Kerala'), ('Maharashtra'), ('Tamil Nadu');
CREATE TABLE PowerInfoBankCompany (
    CompanyID INT IDENTITY(1,1) PRIMARY KEY,
    CategoryID INT NOT NULL REFERENCES Category (CategoryID),
    Nme NVARCHAR(200) NOT NULL,
    prof NVARCHAR(1000),
    Address1 NVARCHAR(200),
    Address2 NVARCHAR(200),
    Area NVARCHAR(100),
    CityDist NVARCHAR(100),
    Stat INT REFERENCES States (stateid),
    country NVARCHAR(100),
    pin INT,
    StdCode INT,
    Telno1 NVARCHAR(50),
    Telno2 NVARCHAR(50),
    fax NVARCHAR(50),
    EmailID NVARCHAR(100),
    Website NVARCHAR(200),
    Keywords NVARCHAR(500)
);
CREATE TABLE ExecutiveDetails (
    ExecutiveID INT IDENTITY(1,1) PRIMARY KEY,
    CompanyID INT NOT NULL REFERENCES PowerInfoBankCompany (CompanyID),
    ExecutiveName NVARCHAR(100),
    Designation NVARCHAR(100),
    StdCode INT,
    BoardLine NVARCHAR(50),
    DirectLine NVARCHAR(50),
    Fax NVARCHAR(50),
    Email NVARCHAR(100)
);
GO
CREATE VIEW companydetailsview AS
SELECT c.CompanyID, c.Nme, g.CategoryName, c.CityDist, s.statename, c.Telno1, c.Website
FROM PowerInfoBankCompany c
JOIN Category g ON g.CategoryID = c.CategoryID
LEFT JOIN States s ON s.stateid = c.Stat;
GO
