/*
 * Maps the local database's UserInfo and MailServerMapping tables to objects through
 * EntityContext. Each get of a table property runs a fresh SELECT and tracks the rows it returns.
 * AddToUserInfo only queues a row, which reaches the table on the next SaveChanges. Property names
 * of the row classes must match the column names.
 */
using System.Collections.Generic;
using DocumentManagerCommon;

namespace DMCommon4SqlLite
{
    /// <summary>
    /// The local database: the user of this machine and the mail servers of known mail domains.
    /// </summary>
    public class DMBaseEntities4SqlLite : EntityContext
    {
        public IEnumerable<UserInfo> UserInfo
        {
            get { return Rows<UserInfo>(); }
        }

        public IEnumerable<MailServerMapping> MailServerMapping
        {
            get { return Rows<MailServerMapping>(); }
        }

        public void AddToUserInfo(UserInfo userInfo)
        {
            Add(userInfo);
        }
    }

    public class UserInfo
    {
        public string UserName { get; set; }
        public string EMail { get; set; }
        public string HandPhone { get; set; }
        public string NickName { get; set; }
        public string Password { get; set; }
        public string MachineCode { get; set; }
        public string MailServer { get; set; }
        public string PopMailServer { get; set; }
        public string MailServerPort { get; set; }
        public string PopMailServerPort { get; set; }
    }

    /// <summary>
    /// Has no MachineCode property, so SaveChanges can insert rows of this type but throws once a
    /// row of it that was read has changed.
    /// </summary>
    public class MailServerMapping
    {
        public string Domain { get; set; }
        public string SMTP { get; set; }
        public string POP3 { get; set; }
        public int SMTPPort { get; set; }
        public int POP3Port { get; set; }
    }
}
