-- 报表数据库（每个账户一个文件，AccountRpt 与 D_* 键共用），首次打开时执行；一种报表一张表，RDate 为 yyyy-MM-dd，Device 1 计算机 2 移动
CREATE TABLE IF NOT EXISTS RptAccount (RDate TEXT, Device INTEGER, AccountID INTEGER, Views INTEGER, Clicks INTEGER, Cost REAL);
CREATE TABLE IF NOT EXISTS RptPlan (RDate TEXT, Device INTEGER, CampaignID INTEGER, CampaignName TEXT, Views INTEGER, Clicks INTEGER, Cost REAL);
CREATE TABLE IF NOT EXISTS RptGroup (RDate TEXT, Device INTEGER, GroupID INTEGER, GroupName TEXT, Views INTEGER, Clicks INTEGER, Cost REAL);
CREATE TABLE IF NOT EXISTS RptKeyword (RDate TEXT, Device INTEGER, KeywordID INTEGER, Keyword TEXT, Views INTEGER, Clicks INTEGER, Cost REAL);
CREATE TABLE IF NOT EXISTS RptCreative (RDate TEXT, Device INTEGER, CreativeID INTEGER, Title TEXT, Views INTEGER, Clicks INTEGER, Cost REAL);
CREATE TABLE IF NOT EXISTS RptSublink (RDate TEXT, Device INTEGER, SublinkID INTEGER, SublinkName TEXT, Views INTEGER, Clicks INTEGER, Cost REAL);
CREATE TABLE IF NOT EXISTS RptFengwu (RDate TEXT, Device INTEGER, FengwuID INTEGER, FengwuName TEXT, Views INTEGER, Clicks INTEGER, Cost REAL);
CREATE TABLE IF NOT EXISTS RptQueryword (RDate TEXT, Device INTEGER, KeywordID INTEGER, Queryword TEXT, Views INTEGER, Clicks INTEGER, Cost REAL);
CREATE TABLE IF NOT EXISTS RptInvalidClick (RDate TEXT, Device INTEGER, CampaignID INTEGER, CampaignName TEXT, InvalidClicks INTEGER, Views INTEGER, Clicks INTEGER, Cost REAL);
CREATE TABLE IF NOT EXISTS RptRegion (RDate TEXT, Device INTEGER, RegionID INTEGER, RegionName TEXT, Views INTEGER, Clicks INTEGER, Cost REAL);
CREATE TABLE IF NOT EXISTS RptCity (RDate TEXT, Device INTEGER, CityID INTEGER, CityName TEXT, Views INTEGER, Clicks INTEGER, Cost REAL);
