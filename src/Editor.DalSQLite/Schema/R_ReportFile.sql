-- 账户已生成的报告文件列表（每个账户一个文件），首次打开时执行
CREATE TABLE IF NOT EXISTS ReportFile (
    FileUuid TEXT PRIMARY KEY,
    FileName TEXT,
    FileExtension TEXT,
    FileStatus INTEGER,
    Remark TEXT,
    AccountID INTEGER,
    AccountName TEXT,
    StartDate DATETIME,
    EndDate DATETIME,
    DeviceType INTEGER,
    ReportType INTEGER,
    CreateTime DATETIME
);
