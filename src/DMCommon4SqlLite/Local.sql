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

CREATE TABLE IF NOT EXISTS MailServerMapping (
    Domain TEXT PRIMARY KEY,
    SMTP TEXT,
    POP3 TEXT,
    SMTPPort INTEGER,
    POP3Port INTEGER
);

INSERT OR IGNORE INTO MailServerMapping (Domain, SMTP, POP3, SMTPPort, POP3Port) VALUES
    ('qq.com', 'smtp.qq.com', 'pop.qq.com', 465, 995),
    ('163.com', 'smtp.163.com', 'pop.163.com', 465, 995),
    ('126.com', 'smtp.126.com', 'pop.126.com', 465, 995),
    ('sina.com', 'smtp.sina.com', 'pop.sina.com', 465, 995),
    ('gmail.com', 'smtp.gmail.com', 'pop.gmail.com', 465, 995);
