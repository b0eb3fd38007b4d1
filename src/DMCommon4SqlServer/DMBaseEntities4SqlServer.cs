/*
 * Maps the server database's UserInfo table through EntityContext, with its own UserInfo class. A
 * row read here whose properties change is written back on SaveChanges, matched by the MachineCode
 * it had when read.
 */
using System.Collections.Generic;
using DocumentManagerCommon;

namespace DMCommon4SqlServer
{
    /// <summary>
    /// The server database, where every machine registers its user.
    /// </summary>
    public class DMBaseEntities4SqlServer : EntityContext
    {
        public IEnumerable<UserInfo> UserInfo
        {
            get { return Rows<UserInfo>(); }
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
}
