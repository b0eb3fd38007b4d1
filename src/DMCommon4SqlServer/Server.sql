CREATE TABLE IF NOT EXISTS UserInfo (
    MachineCode TEXT PRIMARY KEY,
    UserName TEXT,
    EMail TEXT,
    HandPhone TEXT,
    NickName TEXT,
    Password TEXT,
    MailServer TEXT,
    PopMailServer TEXT,
    MailServerPort TEXT,
    PopMailServerPort TEXT
);
