-- Base rows that the forms and lists need and that no page of the site creates.
-- No sample jobs, companies, resumes or news: those are made through the site itself.
SET NAMES utf8mb4;

-- Lookup tables. Id 1 "请选择" is the "not set" row where the code treats 1 that way
-- (trade_ID!=1, sort_ID>1, "请选择" names in Recruit_List, ...); where 1 means "any" as a
-- requirement it reads "不限".

INSERT INTO zp_Trade (trade_ID, trade_Name, ParentID, IsTop, sort) VALUES
(1, '请选择', 0, 0, 0),
(2, '计算机/互联网', 0, 1, 1),
(3, '计算机软件', 2, 0, 2),
(4, '互联网/电子商务', 2, 0, 3),
(5, '金融/银行/保险', 0, 1, 4),
(6, '房地产/建筑', 0, 1, 5),
(7, '制造业', 0, 1, 6),
(8, '机械/设备', 7, 0, 7),
(9, '贸易/批发/零售', 0, 0, 8),
(10, '教育/培训', 0, 0, 9),
(11, '医疗/医药', 0, 0, 10),
(12, '餐饮/酒店/旅游', 0, 0, 11);

INSERT INTO zp_Job (job_ID, job_Name) VALUES
(1, '请选择'), (2, '计算机/互联网'), (3, '销售/市场'), (4, '财务/会计'),
(5, '行政/人事'), (6, '生产/技工'), (7, '餐饮/服务');

INSERT INTO zp_JobSort (sort_ID, sort_Name, job_ID) VALUES
(1, '请选择', 1),
(2, '软件工程师', 2), (3, '网页设计师', 2), (4, '网络管理员', 2),
(5, '销售代表', 3), (6, '市场专员', 3),
(7, '会计', 4), (8, '出纳', 4),
(9, '行政文员', 5), (10, '人事专员', 5),
(11, '普工', 6), (12, '技术员', 6),
(13, '服务员', 7), (14, '厨师', 7);

INSERT INTO zp_JobLevel (jl_ID, jl_Name) VALUES
(1, '请选择'), (2, '普通员工'), (3, '主管'), (4, '部门经理'), (5, '总监'), (6, '总经理');

INSERT INTO zp_WorkTime (wt_ID, wt_Name) VALUES
(1, '请选择'), (2, '应届毕业生'), (3, '1年以下'), (4, '1-3年'), (5, '3-5年'), (6, '5-10年'), (7, '10年以上');

-- 7 is the job nature that the advanced search selects by default (AdvanceSearch.aspx.cs).
INSERT INTO zp_JobNature (jn_ID, jn_Name) VALUES
(1, '不限'), (2, '兼职'), (3, '实习'), (4, '临时'), (5, '小时工'), (6, '劳务派遣'), (7, '全职');

INSERT INTO zp_JobMoney (money_ID, money_Name) VALUES
(1, '请选择'), (2, '1000元以下'), (3, '1000-2000元'), (4, '2000-3000元'), (5, '3000-5000元'),
(6, '5000-8000元'), (7, '8000元以上'), (8, '面议');

INSERT INTO zp_JobExperience (exp_ID, exp_Name) VALUES
(1, '不限'), (2, '应届毕业生'), (3, '1年以上'), (4, '2年以上'), (5, '3年以上'), (6, '5年以上'), (7, '10年以上');

INSERT INTO zp_Qualification (qua_ID, qua_Name) VALUES
(1, '请选择'), (2, '初中'), (3, '高中'), (4, '中专/技校'), (5, '大专'), (6, '本科'), (7, '硕士'), (8, '博士');

INSERT INTO zp_Professional (pro_ID, pro_Name) VALUES
(1, '请选择'), (2, '计算机类'), (3, '电子信息类'), (4, '机械类'), (5, '经济管理类'), (6, '财会类'),
(7, '市场营销类'), (8, '中文类'), (9, '外语类'), (10, '法学类'), (11, '医学类'), (12, '其他');

INSERT INTO zp_Language (lan_ID, lan_Name) VALUES
(1, '不限'), (2, '英语'), (3, '日语'), (4, '韩语'), (5, '法语'), (6, '德语'), (7, '俄语');

INSERT INTO zp_LanguageQualification (lq_ID, lq_Name) VALUES
(1, '不限'), (2, '一般'), (3, '良好'), (4, '熟练'), (5, '精通');

INSERT INTO zp_CompanyPorperty (pro_ID, pro_Name) VALUES
(1, '请选择'), (2, '国有企业'), (3, '民营企业'), (4, '外资企业'), (5, '合资企业'), (6, '股份制企业'),
(7, '事业单位'), (8, '政府机关'), (9, '其他');

INSERT INTO zp_CompanySize (size_ID, size_Name) VALUES
(1, '请选择'), (2, '20人以下'), (3, '20-99人'), (4, '100-499人'), (5, '500-999人'), (6, '1000人以上');

INSERT INTO zp_DaoGang (dg_ID, dg_DaoGang) VALUES
(1, '请选择'), (2, '随时到岗'), (3, '一周以内'), (4, '一个月以内'), (5, '三个月以内'), (6, '另议');

-- Regions. zp_City is one tree (ParentID -1 = province, then city, then district) for the
-- cascading selects; city_Code equals city_ID and province_Code names the zp_Province row, so
-- the lookups by city_Code / province_Code of the older pages find the same places.
-- 100000 is the "请选择" province; city_ID 1 is the "请选择" city with city_Code 0 (a seeker's
-- "no city"), outside the tree, so the lookups by city_Code 0 find a row.
-- 1014 (内江市) is the city that Admin/User/Recruit_List.aspx.cs treats as "no limit".
INSERT INTO zp_Province (province_Code, province_Name) VALUES
(100000, '请选择'), (1000, '四川省'), (1100, '重庆市'), (1200, '北京市'), (1300, '广东省');

INSERT INTO zp_City (city_ID, city_Code, city_Name, province_Code, ParentID, IsDefault) VALUES
(1, 0, '请选择', 100000, 0, 0),
(1000, 1000, '四川省', 1000, -1, 1),
(1001, 1001, '成都市', 1000, 1000, 0),
(1002, 1002, '锦江区', 1000, 1001, 0),
(1003, 1003, '武侯区', 1000, 1001, 0),
(1014, 1014, '内江市', 1000, 1000, 1),
(1015, 1015, '市中区', 1000, 1014, 0),
(1016, 1016, '东兴区', 1000, 1014, 0),
(1017, 1017, '威远县', 1000, 1014, 0),
(1018, 1018, '资中县', 1000, 1014, 0),
(1019, 1019, '隆昌市', 1000, 1014, 0),
(1100, 1100, '重庆市', 1100, -1, 0),
(1101, 1101, '重庆市', 1100, 1100, 0),
(1102, 1102, '渝中区', 1100, 1101, 0),
(1103, 1103, '江北区', 1100, 1101, 0),
(1200, 1200, '北京市', 1200, -1, 0),
(1201, 1201, '北京市', 1200, 1200, 0),
(1202, 1202, '东城区', 1200, 1201, 0),
(1203, 1203, '海淀区', 1200, 1201, 0),
(1300, 1300, '广东省', 1300, -1, 0),
(1301, 1301, '广州市', 1300, 1300, 0),
(1302, 1302, '天河区', 1300, 1301, 0),
(1303, 1303, '越秀区', 1300, 1301, 0),
(1304, 1304, '深圳市', 1300, 1300, 0),
(1305, 1305, '南山区', 1300, 1304, 0),
(1306, 1306, '福田区', 1300, 1304, 0);

INSERT INTO zp_EmailType (et_ID, et_Name) VALUES
(1, '请选择'), (2, '职位推荐'), (3, '网站通知');

-- 0..3 are the values that EditResumeSave, ExportResume and ResumeDetail name.
INSERT INTO zp_MarryState (id, MarryState) VALUES
(0, '保密'), (1, '已婚'), (2, '未婚'), (3, '离异');

INSERT INTO zp_MinZu (mz_ID, mz_Name) VALUES
(1, '汉族'), (2, '回族'), (3, '满族'), (4, '壮族'), (5, '藏族'), (6, '彝族'), (7, '苗族'), (8, '土家族'), (9, '其他');

INSERT INTO zp_Certificate (cer_ID, cer_Name) VALUES
(1, '身份证'), (2, '护照'), (3, '军官证'), (4, '港澳台通行证'), (5, '其他');

INSERT INTO zp_Political (pol_ID, pol_Name) VALUES
(1, '群众'), (2, '共青团员'), (3, '中共党员'), (4, '民主党派'), (5, '其他');

-- Contact labels: the resume forms store con1_ID=1 and con2_ID1=2 (labels read from
-- zp_Contact1); Admin PersonEdit preselects zp_Contact2 ids 2 and 3.
INSERT INTO zp_Contact1 (con1_ID, con1_Number) VALUES
(1, '手机'), (2, '固定电话'), (3, 'QQ');

INSERT INTO zp_Contact2 (con2_ID, con2_Number) VALUES
(1, '手机'), (2, '固定电话'), (3, 'QQ');

-- Site settings (the single row that Dzp_Config reads) and mail settings.

INSERT INTO zp_Config (ID, WebTitle, WebHttp, WebLogo, WebKeys, WebDescription, WebContent,
  WebNComzp, WebTopCom, WebNoRegName, WebIsRegClose, WebCompanyUserRole, WebIsLogin, WebCompanyDay,
  WebName, WebTIsTop, WebQQ, WebPhone, WebHYView, WebHotKeys) VALUES
(1, '人才招聘网 - 找工作、招聘、求职', '127.0.0.1:8080', '', '招聘,求职,找工作,人才网',
 '人才招聘网为求职者和企业提供职位发布、简历投递和人才搜索服务。', '人才招聘网 版权所有',
 10, 9, 'admin,administrator,webmaster,管理员,站长', 0, 1, 1, 365,
 '人才招聘网', 0, '', '', 0, '会计,销售,文员,软件工程师,司机');

INSERT INTO zp_EmailConfig (Id, WebEmailServer, WebEmailName, WebEmailPass, RegPersonalContent,
  RegCompanyContent, GetPassContent, AppInterviewContent) VALUES
(1, '127.0.0.1', 'webmaster@localhost', '',
 '尊敬的{$LoginName$}：<br />欢迎您注册成为本站个人会员。您的用户名是：{$LoginName$}，密码是：{$UserPass$}，请妥善保管。',
 '尊敬的{$LoginName$}：<br />欢迎您注册成为本站企业会员。您的用户名是：{$LoginName$}，密码是：{$UserPass$}。企业资料审核通过后即可发布职位。',
 '尊敬的{$LoginName$}：<br />您的密码已经重置，新密码是：{$UserPass$}。请登录后及时修改密码。',
 '<br />请准时参加面试。如有疑问，请与招聘单位联系。');

-- Categories. 'News' 41 is the first news kind (the home page's news column), 42-45 the
-- home page's tabs and 46 the kind that Index.aspx.cs reads by its id ("46").
INSERT INTO zp_Kinds (ID, KindName, FatherId, TypeName, IdDesc) VALUES
(1, '关于我们', 0, 'Content', 1),
(2, '联系我们', 0, 'Content', 2),
(3, '服务条款', 0, 'Content', 3),
(4, '广告服务', 0, 'Content', 4),
(5, '综合招聘会', 0, 'Recruitment', 1),
(6, '专场招聘会', 0, 'Recruitment', 2),
(7, '校园招聘会', 0, 'Recruitment', 3),
(41, '新闻资讯', 0, 'News', 1),
(42, '职场指南', 0, 'News', 2),
(43, '面试技巧', 0, 'News', 3),
(44, '简历指导', 0, 'News', 4),
(45, '劳动法规', 0, 'News', 5),
(46, '求职宝典', 0, 'News', 6);

-- The text of the 'Content' pages (Services/Index.aspx); no page edits zp_Content.
INSERT INTO zp_Content (ID, Con_Content, Con_Type) VALUES
(1, '<p>人才招聘网为求职者和企业提供职位发布、简历投递、人才搜索和招聘会信息服务。</p>', 1),
(2, '<p>如有问题或建议，请通过本站的留言板与我们联系。</p>', 2),
(3, '<p>用户在本站发布的信息须真实、合法，不得发布虚假招聘信息。本站有权删除违反规定的信息。</p>', 3),
(4, '<p>本站首页及各频道设有广告位，欢迎通过留言板咨询广告投放事宜。</p>', 4);

-- Advertisement positions that the pages ask for: 1 (page head, head.ascx/WebTop.ascx),
-- 2-5 (Index.aspx), 8 (Personal_JobAgent, Personal_Letter).
INSERT INTO zp_AdType (ID, AdTypeName, AdAlign, AdFormat, AdPay, AdContent) VALUES
(1, '页头广告', '页头', '241×61', '', '每个页面顶部'),
(2, '首页焦点图', '首页', '501×300', '', '首页焦点图'),
(3, '首页通栏', '首页', '960×80', '', '首页通栏'),
(4, '首页中部广告', '首页', '315×76', '', '首页中部'),
(5, '首页小图广告', '首页', '185×70', '', '首页小图'),
(8, '个人中心广告', '个人中心', '478×80', '', '个人会员中心');

-- Membership levels. 1 is the level a new company gets (zp_Config.WebCompanyUserRole).
INSERT INTO zp_CompanyConfig (ID, UserType, UserPay, ReleaseJobs, ResumeBrowse, TalentPool, Interview, ResumeDown) VALUES
(1, '普通会员', '免费', 5, 50, 50, 10, 10),
(2, 'VIP会员', '1000元/年', 50, 1000, 500, 200, 200);

-- Back office: the menu (ParentId 0 = group), one role with the whole menu, and the admin
-- account admin / admin888 (AdminPass = upper-case hex MD5, as SoftClass.MD5 makes it).
INSERT INTO zp_Menu (ID, MenuName, MenuUrl, ParentId, Sort) VALUES
(1, '系统管理', '', 0, 1),
(2, '管理员列表', '/Admin/Sys/AdminManage.aspx', 1, 1),
(3, '添加管理员', '/Admin/Sys/AddAdmin.aspx', 1, 2),
(4, '角色管理', '/Admin/Sys/RoleManage.aspx', 1, 3),
(5, '添加角色', '/Admin/Sys/RoleEdit.aspx', 1, 4),
(6, '行业管理', '/Admin/Sys/Trade.aspx', 1, 5),
(7, '留言管理', '/Admin/Sys/Message.aspx', 1, 6),
(8, '更新缓存', '/Admin/Caches.aspx', 1, 7),
(9, '会员管理', '', 0, 2),
(10, '企业会员', '/Admin/User/CompanyUser.aspx', 9, 1),
(11, '企业审核', '/Admin/User/CompanyAudit.aspx', 9, 2),
(12, '个人会员', '/Admin/User/Person_List.aspx', 9, 3),
(13, '招聘信息', '/Admin/User/Recruit_List.aspx', 9, 4),
(14, '会员等级设置', '/Admin/User/MemberConfig.aspx', 9, 5),
(15, '广告管理', '', 0, 3),
(16, '广告列表', '/Admin/Ad/AdManage.aspx', 15, 1),
(17, '添加广告', '/Admin/Ad/AdEdit.aspx', 15, 2),
(18, '资讯管理', '', 0, 4),
(19, '资讯列表', '/Admin/Info/InfoManage.aspx', 18, 1),
(20, '添加资讯', '/Admin/Info/EditInfo.aspx', 18, 2),
(21, '资讯分类', '/Admin/Info/InfoType.aspx', 18, 3),
(22, '招聘会管理', '', 0, 5),
(23, '招聘会列表', '/Admin/Recruitment/ZpManage.aspx', 22, 1),
(24, '添加招聘会', '/Admin/Recruitment/ZpEdit.aspx', 22, 2),
(25, '招聘会分类', '/Admin/Recruitment/ZpType.aspx', 22, 3),
(26, '友情链接', '', 0, 6),
(27, '友情链接管理', '/Admin/Link/LinkManage.aspx', 26, 1);

INSERT INTO zp_Role (ID, RoleName, RoleMenu) VALUES
(1, '超级管理员', '1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27');

INSERT INTO zp_Admin (ID, AdminName, AdminPass, AdminLogin, RoleId, AdminCount) VALUES
(1, '管理员', '7FEF6171469E80D32C0559F88B377245', 'admin', 1, 0);
