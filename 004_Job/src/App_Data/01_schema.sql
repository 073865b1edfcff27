-- Schema of database `job` for MariaDB 10.11 (utf8mb4, lower_case_table_names=1).
-- Every table and column that the SQL in 001-004 names. Types follow what the callers need:
-- ids are AUTO_INCREMENT keys; a column the code reads with int.Parse/Convert.To* is NOT NULL
-- or has a default; bit -> TINYINT(1); ntext/text -> MEDIUMTEXT/TEXT; uniqueidentifier ->
-- CHAR(36) DEFAULT (UUID()). Lookup ids default to 1, the "not set" row of 03_data.sql.
SET NAMES utf8mb4;

-- Accounts, companies, jobs -------------------------------------------------------------

CREATE TABLE zp_User (
  user_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  user_Email VARCHAR(100) NULL,
  user_Name VARCHAR(50) NULL,
  user_Pwd VARCHAR(50) NULL,
  user_Type INT NOT NULL DEFAULT 0,               -- 0 job seeker, 1 company, 2 hidden
  user_RegistTime DATETIME NULL,
  user_LastLoginTime DATETIME NULL,
  user_LoginNum INT NOT NULL DEFAULT 0,
  user_IsOpen INT NOT NULL DEFAULT 0,
  User_IsLock INT NOT NULL DEFAULT 0,
  User_Role INT NOT NULL DEFAULT 0,               -- zp_CompanyConfig.ID for companies
  User_BeginTim DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  User_EndTim DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  user_Sub VARCHAR(500) NULL DEFAULT '',
  user_HasSend TEXT NULL DEFAULT ''
);

CREATE TABLE zp_Company (
  com_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  user_ID INT NOT NULL DEFAULT 0,
  com_Name VARCHAR(200) NULL,
  com_Address VARCHAR(200) NULL,
  com_Phone VARCHAR(50) NULL,
  com_PhoneOther VARCHAR(50) NULL,
  com_People VARCHAR(50) NULL,
  com_URL VARCHAR(200) NULL,
  com_Bus VARCHAR(500) NULL,
  com_Info MEDIUMTEXT NULL,
  pro_ID INT NOT NULL DEFAULT 1,                  -- zp_CompanyPorperty
  size_ID INT NOT NULL DEFAULT 1,                 -- zp_CompanySize
  trade_ID INT NOT NULL DEFAULT 1,                -- zp_Trade
  city_Code INT NOT NULL DEFAULT 0,               -- zp_City.city_ID (3-level select)
  city_Code_Area INT NOT NULL DEFAULT 0,
  city_Code_Area1 INT NOT NULL DEFAULT 0,
  Status INT NOT NULL DEFAULT 0,                  -- 0 waiting for audit, 1 approved
  com_TJ INT NOT NULL DEFAULT 0,                  -- 1 recommended
  com_TJDate DATETIME NULL,
  com_Date DATETIME NULL,
  com_Count INT NOT NULL DEFAULT 0
);

CREATE TABLE zp_ComOpen (
  Com_ID INT NOT NULL PRIMARY KEY,
  IsOpenEmail TINYINT(1) NOT NULL DEFAULT 0,
  IsOpenLinkPerson TINYINT(1) NOT NULL DEFAULT 0,
  IsOpenLinkPhone TINYINT(1) NOT NULL DEFAULT 0,
  BasicStatus TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE zp_CompanyConfig (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserType VARCHAR(200) NULL,
  UserPay VARCHAR(100) NULL,
  ReleaseJobs INT NOT NULL DEFAULT 0,
  ResumeBrowse INT NOT NULL DEFAULT 0,
  TalentPool INT NOT NULL DEFAULT 0,
  Interview INT NOT NULL DEFAULT 0,
  ResumeDown INT NOT NULL DEFAULT 0
);

CREATE TABLE zp_RoleIsCount (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  user_ID INT NOT NULL DEFAULT 0,
  ResumeBrowse INT NOT NULL DEFAULT 0,
  ResumeDown INT NOT NULL DEFAULT 0
);

CREATE TABLE zp_ReleaseJob (
  rel_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  rel_Name VARCHAR(100) NULL,
  user_ID INT NOT NULL DEFAULT 0,
  com_ID INT NOT NULL DEFAULT 0,
  rel_CreateTime DATETIME NULL,
  rel_EditTime DATETIME NULL,
  rel_EndTime DATETIME NULL,
  job_ID INT NOT NULL DEFAULT 1,
  sort_ID INT NOT NULL DEFAULT 1,
  jn_ID INT NOT NULL DEFAULT 1,
  money_ID INT NOT NULL DEFAULT 1,
  exp_ID INT NOT NULL DEFAULT 1,
  qua_ID INT NOT NULL DEFAULT 1,
  lan_ID INT NOT NULL DEFAULT 1,
  lq_ID INT NOT NULL DEFAULT 1,
  rel_Number VARCHAR(50) NULL,
  rel_Description MEDIUMTEXT NULL,
  rel_Deal MEDIUMTEXT NULL,
  rel_Rest MEDIUMTEXT NULL,
  rel_Count INT NOT NULL DEFAULT 0,
  IsLock INT NOT NULL DEFAULT 0,                  -- 0 normal, 1 offline, 2 paused
  ct_Code INT NOT NULL DEFAULT 0,                 -- zp_City.city_ID, 0 = not set
  ct_Code_Are INT NOT NULL DEFAULT 0,
  ct_Code_Are1 INT NOT NULL DEFAULT 0,
  sex INT NOT NULL DEFAULT 0,
  age VARCHAR(20) NULL
);

CREATE TABLE zp_CompanyResume (
  cr_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  user_ID INT NOT NULL DEFAULT 0,                 -- company user
  com_ID INT NOT NULL DEFAULT 0,
  rel_ID INT NOT NULL DEFAULT 0,
  res_ID INT NOT NULL DEFAULT 0,
  puser_ID INT NOT NULL DEFAULT 0,                -- job seeker user
  cr_Time DATETIME NULL,
  cr_Stow INT NOT NULL DEFAULT 0,                 -- 0 received, 1 talent pool
  jl_ID INT NOT NULL DEFAULT 0                    -- zp_JobLetter, 0 = none
);

CREATE TABLE zp_JobApply (
  ja_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  user_ID INT NOT NULL DEFAULT 0,
  cuser_ID INT NOT NULL DEFAULT 0,
  rel_ID INT NOT NULL DEFAULT 0,
  ja_ApplyTime DATETIME NULL
);

CREATE TABLE zp_JobStow (
  js_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  user_ID INT NOT NULL DEFAULT 0,
  cuser_ID INT NOT NULL DEFAULT 0,
  rel_ID INT NOT NULL DEFAULT 0,
  js_StowTime DATETIME NULL
);

CREATE TABLE zp_Interview (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Company_ID INT NOT NULL DEFAULT 0,              -- company user_ID
  Person_ID INT NOT NULL DEFAULT 0,               -- job seeker user_ID
  send_Date DATETIME NULL,
  EndDate DATETIME NULL,
  Contents TEXT NULL,
  InType INT NOT NULL DEFAULT 0,                  -- 0 person's copy, 1 company's copy
  res_ID INT NOT NULL DEFAULT 0,
  rel_ID INT NOT NULL DEFAULT 0
);

-- Resume data ----------------------------------------------------------------------------

CREATE TABLE zp_UserBasicInfo (
  ub_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  user_ID INT NOT NULL DEFAULT 0,
  ub_Name VARCHAR(50) NULL,
  ub_Sex INT NOT NULL DEFAULT 0,
  ub_MarryState INT NOT NULL DEFAULT 0,           -- zp_MarryState.id
  ub_Birthday DATETIME NOT NULL,
  ub_Hight VARCHAR(20) NULL,
  ub_Country VARCHAR(50) NULL,
  mz_ID INT NOT NULL DEFAULT 1,
  city_CodeJZ INT NOT NULL DEFAULT 0,             -- zp_City.city_Code
  city_CodeHK INT NOT NULL DEFAULT 0,
  cer_ID INT NOT NULL DEFAULT 1,
  ub_Certificate VARCHAR(50) NULL,
  qua_ID INT NOT NULL DEFAULT 1,
  ub_GraduationTime VARCHAR(20) NULL,
  pol_ID INT NOT NULL DEFAULT 1,
  con1_ID INT NOT NULL DEFAULT 1,
  ub_ContactNumber1 VARCHAR(50) NULL,
  con2_ID1 INT NOT NULL DEFAULT 2,
  ub_ContactNumber2 VARCHAR(50) NULL,
  con2_ID2 INT NOT NULL DEFAULT 0,
  ub_ContactNumber3 VARCHAR(50) NULL,
  ub_Address VARCHAR(200) NULL,
  ub_Postcode VARCHAR(20) NULL,
  ub_HomePage VARCHAR(200) NULL
);

CREATE TABLE zp_Resume (
  res_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  res_Name VARCHAR(100) NULL,
  user_ID INT NOT NULL DEFAULT 0,
  res_State INT NOT NULL DEFAULT 0,
  res_CreartTime DATETIME NULL,
  res_EditTime DATETIME NULL,
  Trade_ID INT NOT NULL DEFAULT 1,                -- 1 = job intention not filled in
  Sort_ID INT NOT NULL DEFAULT 1,
  Jl_ID INT NOT NULL DEFAULT 1,                   -- zp_JobLevel
  WorkTime_ID INT NOT NULL DEFAULT 1,
  Jn_ID INT NOT NULL DEFAULT 1,
  Jw_DaoGang INT NOT NULL DEFAULT 1,              -- zp_DaoGang
  Jw_ForeignWork INT NOT NULL DEFAULT 0,
  Jw_CurrentMoney FLOAT NOT NULL DEFAULT 0,
  Jw_WillMoney FLOAT NOT NULL DEFAULT 0,
  Jw_Trade VARCHAR(1000) NULL,
  Jw_JobSort VARCHAR(1000) NULL,
  Jw_CityName VARCHAR(1000) NULL,
  Jw_Remark VARCHAR(1000) NULL,
  Res_GoalScore MEDIUMTEXT NULL,
  Res_GoalName MEDIUMTEXT NULL,
  res_Skill MEDIUMTEXT NULL,
  res_Count INT NOT NULL DEFAULT 0,
  res_TJ INT NOT NULL DEFAULT 0,
  res_TJDate DATETIME NULL
);

CREATE TABLE zp_ResumeId (
  rid VARCHAR(20) NOT NULL PRIMARY KEY,           -- res_ID as text
  WishTradeId VARCHAR(500) NULL,
  WishJobSortId VARCHAR(500) NULL,
  WishAddressId VARCHAR(500) NULL
);

CREATE TABLE zp_Education (
  edu_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  user_ID INT NOT NULL DEFAULT 0,
  res_ID INT NOT NULL DEFAULT 0,
  edu_BeginTime VARCHAR(30) NULL,
  edu_EndTime VARCHAR(30) NULL,
  edu_School VARCHAR(100) NULL,
  edu_SchoolAddress VARCHAR(200) NULL,
  pro_ID INT NOT NULL DEFAULT 1,                  -- zp_Professional
  edu_ProName VARCHAR(100) NULL,
  qua_ID INT NOT NULL DEFAULT 1,
  edu_ProRemark MEDIUMTEXT NULL
);

CREATE TABLE zp_ResumeJobExperience (
  exp_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  user_ID INT NOT NULL DEFAULT 0,
  res_ID INT NOT NULL DEFAULT 0,
  exp_BeginTime VARCHAR(30) NULL,
  exp_EndTime VARCHAR(30) NULL,
  exp_CompanyName VARCHAR(100) NULL,
  trade_ID INT NOT NULL DEFAULT 1,
  pro_ID INT NOT NULL DEFAULT 1,                  -- zp_CompanyPorperty
  size_ID INT NOT NULL DEFAULT 1,
  exp_CompanyAddress VARCHAR(200) NULL,
  exp_Part VARCHAR(100) NULL,
  exp_Job VARCHAR(100) NULL,
  exp_Des MEDIUMTEXT NULL,
  exp_Reason MEDIUMTEXT NULL
);

CREATE TABLE zp_ResumeLanguage (
  rl_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  user_ID INT NOT NULL DEFAULT 0,
  res_ID INT NOT NULL DEFAULT 0,
  lan_ID INT NOT NULL DEFAULT 1,
  qua_ID INT NOT NULL DEFAULT 1                   -- zp_LanguageQualification.lq_ID
);

CREATE TABLE zp_JobLetter (
  jl_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  user_ID INT NOT NULL DEFAULT 0,
  jl_Title VARCHAR(100) NULL,
  jl_Content MEDIUMTEXT NULL,
  jl_Time DATETIME NULL
);

CREATE TABLE zp_Photo (
  p_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  user_ID INT NOT NULL DEFAULT 0,
  p_UserPhotoPath VARCHAR(200) NULL,
  p_IsOpen INT NOT NULL DEFAULT 0
);

-- Site content and back office -----------------------------------------------------------

CREATE TABLE zp_Config (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  WebTitle VARCHAR(500) NULL,
  WebHttp VARCHAR(500) NULL,
  WebLogo VARCHAR(500) NULL,
  WebKeys VARCHAR(500) NULL,
  WebDescription VARCHAR(500) NULL,
  WebContent TEXT NULL,
  WebNComzp INT NOT NULL DEFAULT 0,
  WebTopCom INT NOT NULL DEFAULT 0,
  WebNoRegName VARCHAR(1000) NULL,
  WebIsRegClose INT NOT NULL DEFAULT 0,
  WebCompanyUserRole INT NOT NULL DEFAULT 1,
  WebIsLogin INT NOT NULL DEFAULT 0,
  WebCompanyDay INT NOT NULL DEFAULT 0,
  WebName VARCHAR(100) NULL,
  WebTIsTop INT NOT NULL DEFAULT 0,
  WebQQ VARCHAR(100) NULL,
  WebPhone VARCHAR(100) NULL,
  WebHYView INT NOT NULL DEFAULT 0,
  WebHotKeys VARCHAR(200) NULL
);

CREATE TABLE zp_EmailConfig (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  WebEmailServer VARCHAR(200) NULL,
  WebEmailName VARCHAR(200) NULL,
  WebEmailPass VARCHAR(200) NULL,
  RegPersonalContent TEXT NULL,
  RegCompanyContent TEXT NULL,
  GetPassContent TEXT NULL,
  AppInterviewContent TEXT NULL
);

CREATE TABLE zp_Email (
  e_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  e_FEmail VARCHAR(100) NULL,
  e_Title VARCHAR(200) NULL,
  e_Content MEDIUMTEXT NULL,
  e_Smtp VARCHAR(100) NULL,
  e_Login VARCHAR(100) NULL,
  e_Pwd VARCHAR(100) NULL,
  e_FuJian VARCHAR(200) NULL,
  e_Type INT NOT NULL DEFAULT 1,                  -- zp_EmailType.et_ID
  e_Date DATETIME NULL
);

CREATE TABLE zp_Admin (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AdminName VARCHAR(500) NULL,
  AdminPass VARCHAR(500) NULL,                    -- upper-case hex MD5 (SoftClass.MD5)
  AdminLogin VARCHAR(500) NULL,
  RoleId INT NOT NULL DEFAULT 0,
  AdminDate DATETIME NULL,
  AdminCount INT NOT NULL DEFAULT 0,
  AdminIp VARCHAR(50) NULL
);

CREATE TABLE zp_Role (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  RoleName VARCHAR(100) NULL,
  RoleMenu VARCHAR(2000) NULL                     -- comma list of zp_Menu.ID
);

CREATE TABLE zp_Menu (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  MenuName VARCHAR(50) NULL,
  MenuUrl VARCHAR(200) NULL,
  ParentId INT NOT NULL DEFAULT 0,                -- 0 = group heading
  Sort INT NOT NULL DEFAULT 0
);

CREATE TABLE zp_Log (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LogName VARCHAR(500) NULL,
  LogDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  LogContent VARCHAR(500) NULL,
  LogIp VARCHAR(100) NULL
);

CREATE TABLE zp_Kinds (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  KindName VARCHAR(100) NULL,
  FatherId INT NOT NULL DEFAULT 0,
  TypeName VARCHAR(255) NULL,                     -- 'News', 'Recruitment', 'Content'
  IdDesc INT NOT NULL DEFAULT 0
);

CREATE TABLE zp_Info (
  GuID CHAR(36) NOT NULL DEFAULT (UUID()) PRIMARY KEY,
  Info_Title VARCHAR(1000) NULL,
  Info_Body MEDIUMTEXT NULL,
  Info_Type VARCHAR(500) NULL,                    -- zp_Kinds.ID as text
  Info_People VARCHAR(500) NULL,
  Info_CreateDate DATETIME NULL,
  Info_Get VARCHAR(1000) NULL,
  Info_Count INT NOT NULL DEFAULT 0,
  Img_Url TEXT NULL
);

CREATE TABLE zp_Content (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Con_Content MEDIUMTEXT NULL,
  Con_Type INT NOT NULL DEFAULT 0                 -- zp_Kinds.ID ('Content')
);

CREATE TABLE zp_ZhaoPinHui (
  G_ID CHAR(36) NOT NULL DEFAULT (UUID()) PRIMARY KEY,
  Title VARCHAR(300) NULL,
  z_Date DATETIME NULL,
  z_Address VARCHAR(500) NULL,
  z_Bus VARCHAR(1000) NULL,
  z_Content MEDIUMTEXT NULL,
  z_Img VARCHAR(200) NULL,
  z_IsTop INT NOT NULL DEFAULT 0,
  z_Count INT NOT NULL DEFAULT 0,
  zp_Type INT NOT NULL DEFAULT 0,                 -- zp_Kinds.ID ('Recruitment')
  Zp_IsFlash INT NOT NULL DEFAULT 0
);

CREATE TABLE zp_Link (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  L_Name VARCHAR(200) NULL,
  L_Http VARCHAR(300) NULL,
  ImgUrl VARCHAR(200) NULL,
  IsIndex INT NOT NULL DEFAULT 0,
  Sort INT NOT NULL DEFAULT 0
);

CREATE TABLE zp_AdManage (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AdName VARCHAR(200) NULL,
  CustName VARCHAR(200) NULL,
  CustPhone VARCHAR(500) NULL,
  AdHttp VARCHAR(200) NULL,
  AdImgUrl VARCHAR(200) NULL,
  AdDate DATETIME NULL,                           -- shown while >= today
  AdStatus INT NOT NULL DEFAULT 0,                -- 1 live
  AdType INT NOT NULL DEFAULT 0,                  -- zp_AdType.ID
  Adremark VARCHAR(1000) NULL
);

CREATE TABLE zp_AdType (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AdTypeName VARCHAR(100) NULL,
  AdAlign VARCHAR(100) NULL,
  AdFormat VARCHAR(100) NULL,
  AdPay VARCHAR(500) NULL,
  AdContent VARCHAR(800) NULL
);

CREATE TABLE zp_Message (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Title VARCHAR(100) NULL,
  Content TEXT NULL,
  UName VARCHAR(50) NULL,
  UPhone VARCHAR(50) NULL,
  UEmail VARCHAR(100) NULL,
  Type VARCHAR(50) NULL
);

-- Lookup tables (rows in 03_data.sql) ----------------------------------------------------

CREATE TABLE zp_Trade (
  trade_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  trade_Name VARCHAR(100) NULL,
  ParentID INT NOT NULL DEFAULT 0,                -- 0 = top level
  IsTop INT NOT NULL DEFAULT 0,                   -- 1 = tab on the home page
  sort INT NOT NULL DEFAULT 0,
  trade_Count INT NOT NULL DEFAULT 0
);

CREATE TABLE zp_Job (
  job_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  job_Name VARCHAR(100) NULL
);

CREATE TABLE zp_JobSort (
  sort_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  sort_Name VARCHAR(100) NULL,
  job_ID INT NOT NULL DEFAULT 1
);

CREATE TABLE zp_JobLevel (
  jl_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  jl_Name VARCHAR(50) NULL
);

CREATE TABLE zp_WorkTime (
  wt_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  wt_Name VARCHAR(50) NULL
);

CREATE TABLE zp_JobNature (
  jn_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  jn_Name VARCHAR(50) NULL
);

CREATE TABLE zp_JobMoney (
  money_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  money_Name VARCHAR(50) NULL
);

CREATE TABLE zp_JobExperience (
  exp_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  exp_Name VARCHAR(50) NULL
);

CREATE TABLE zp_Qualification (
  qua_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  qua_Name VARCHAR(50) NULL
);

CREATE TABLE zp_Professional (
  pro_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pro_Name VARCHAR(50) NULL
);

CREATE TABLE zp_Language (
  lan_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  lan_Name VARCHAR(50) NULL
);

CREATE TABLE zp_LanguageQualification (
  lq_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  lq_Name VARCHAR(50) NULL
);

CREATE TABLE zp_CompanyPorperty (
  pro_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pro_Name VARCHAR(50) NULL
);

CREATE TABLE zp_CompanySize (
  size_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  size_Name VARCHAR(50) NULL
);

CREATE TABLE zp_DaoGang (
  dg_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  dg_DaoGang VARCHAR(50) NULL
);

CREATE TABLE zp_Province (
  province_Code INT NOT NULL PRIMARY KEY,         -- 100000 = "请选择"
  province_Name VARCHAR(50) NULL
);

CREATE TABLE zp_City (
  city_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  city_Code INT NOT NULL DEFAULT 0,
  city_Name VARCHAR(50) NULL,
  province_Code INT NOT NULL DEFAULT 0,           -- zp_Province.province_Code
  ParentID INT NOT NULL DEFAULT -1,               -- -1 = province (top level)
  IsDefault INT NOT NULL DEFAULT 0                -- listed first when 1
);

CREATE TABLE zp_EmailType (
  et_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  et_Name VARCHAR(50) NULL
);

CREATE TABLE zp_MarryState (
  id INT NOT NULL PRIMARY KEY,                    -- 0..3 are named in the pages
  MarryState VARCHAR(50) NULL
);

CREATE TABLE zp_MinZu (
  mz_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  mz_Name VARCHAR(50) NULL
);

CREATE TABLE zp_Certificate (
  cer_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cer_Name VARCHAR(50) NULL
);

CREATE TABLE zp_Political (
  pol_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pol_Name VARCHAR(50) NULL
);

CREATE TABLE zp_Contact1 (
  con1_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  con1_Number VARCHAR(50) NULL
);

CREATE TABLE zp_Contact2 (
  con2_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  con2_Number VARCHAR(50) NULL
);
