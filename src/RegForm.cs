/*
 * Registers a user, or edits an existing one, tied to this machine through the code that
 * Utilities.GetMacAddress returns, which is stored as MachineCode. The constructor checks the
 * local SQLite store and a flag file to choose between register and modify wording. On Confirm,
 * the form builds a SQL Server entity from the inputs and validates the fields. It then queries
 * SQL Server for rows with the same machine code, and those queries may end the flow through
 * dialogs. Only when every check passes does it upsert the local SQLite row, copy mail server
 * settings by email domain, and insert the SQL Server row.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Configuration;
using DMCommon4SqlServer;
using System.Data.OleDb;
using DMCommon4SqlLite;
using DocumentManagerCommon;
using System.Text.RegularExpressions;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;

namespace Registeration
{
    public partial class RegForm : Form
    {
        /// <summary>
        /// InitializeComponent must run first because loadLocalUser changes btn_Confirm.Text and
        /// btn_GotoLogin.Enabled, and those controls exist only after it.
        /// </summary>
        public RegForm()
        {
            InitializeComponent();

            loadLocalUser();
        }
        /// <summary>
        /// REG_DEFAULT_BUTTON serves twice: it restores the button text, and it is the caption of
        /// the question boxes in verifyUserInfo and noExistedUser.
        /// </summary>
        const string REG_SUCCESS = "注册成功,请登录";
        const string REG_NOT_EQUAL_PASSWORD = "两次输入的密码不一致";
        const string REG_EXISTED_USER = "用户已经存在!";
        const string REG_EMAIL_WRONG_FORMAT = "错误的邮箱格式";
        const string REG_NOT_NULL_INPUT = "不能为空";
        const string REG_SENDING_BUTTON = "提交中...";
        const string REG_DEFAULT_BUTTON = "确认";
        const string REG_REPLACE_EMAIL = "已经修改邮箱,请重新登录";


        /// <summary>
        /// Puts the form in modify mode when a local SQLite user has this machine's code, or when
        /// no such user exists but checkLoginStatus finds the flag file. Otherwise it disables the
        /// go-to-login button. Any exception is shown in a message box and the form still opens in
        /// its default state.
        /// </summary>
        private void loadLocalUser()
        {
            using (var datacontext = new DMBaseEntities4SqlLite())
            {
                try
                {
                    //验证账户
                    var macAddress = DocumentManagerCommon.Utilities.GetMacAddress();
                    DMCommon4SqlLite.UserInfo userInfo = (from p in datacontext.UserInfo
                                         where p.MachineCode == macAddress
                                         select p).FirstOrDefault();
                    if (userInfo != null)
                    {
                        btn_Confirm.Text = "修改";
                        this.Text = "用户信息修改";
                    }
                    else
                    {
                        if (checkLoginStatus())
                        {
                            btn_Confirm.Text = "修改";
                            this.Text = "用户信息修改";
                        }
                        else
                        {
                            btn_GotoLogin.Enabled = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("系统错误：" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Only the presence of a file named loginTag in the application base directory counts; its
        /// contents are never read.
        /// </summary>
        private bool checkLoginStatus()
        {
            string fullFlagFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "loginTag");
            return System.IO.File.Exists(fullFlagFile);
        }

        /// <summary>
        /// The button is disabled with the sending text while the checks run, and both branches
        /// re-enable it with the default text at the end. setValue runs before verification, so the
        /// entity is built even when verification fails. A false result can mean invalid input, a
        /// password-recovery choice or an overwrite that noExistedUser already saved; each case
        /// enables the go-to-login button.
        /// </summary>
        private void btn_Confirm_Click(object sender, EventArgs e)
        {
            DocumentManagerCommon.UIDelegateMethods.SetButtonStatus(btn_Confirm, REG_SENDING_BUTTON, false, true);
            DMCommon4SqlServer.UserInfo userInfo = setValue();
            if (verifyUserInfo(userInfo))
            {
                // Each of these three steps can throw, and nothing here catches the exception, so
                // a failure leaves the remaining steps undone.
                setLocalValue();
                setMailServerConfig(userInfo);
                saveUserInfo(userInfo);
                DocumentManagerCommon.UIDelegateMethods.SetTextValue(lbl_RegMsg, "注册成功,请登录.注：一台机器只能注册一个用户", Color.Green);
                this.Close();
            }
            else
            {
                btn_GotoLogin.Enabled = true;
            }
            DocumentManagerCommon.UIDelegateMethods.SetButtonStatus(btn_Confirm, REG_DEFAULT_BUTTON, true, true);
        }

        private void setMailServerConfig(DMCommon4SqlServer.UserInfo userInfo)
        {
            string[] mailInfo = txt_MailAccount.Text.Split('@');
            string domain = mailInfo[1];

            using (DMBaseEntities4SqlLite datacontext = new DMBaseEntities4SqlLite())
            {

                var mappingInfo = (from c in datacontext.MailServerMapping
                                   where c.Domain == domain
                                   select c).FirstOrDefault();
                if (mappingInfo != null)
                {
                    userInfo.MailServer = mappingInfo.SMTP;
                    userInfo.PopMailServer = mappingInfo.POP3;
                    userInfo.MailServerPort = mappingInfo.SMTPPort.ToString();
                    userInfo.PopMailServerPort = mappingInfo.POP3Port.ToString();
                }
            }
        }

        /// <summary>
        /// Fields are checked in screen order. Once flag is false, every later test is skipped, so
        /// only the first problem is reported and that field gets focus.
        /// </summary>
        private bool verifyUserInput()
        {
            bool flag = true;
            if (string.IsNullOrWhiteSpace(txt_UserName.Text))
            {
                flag = false;
                lbl_RegMsg.Text = "用户名不能为空";
                txt_UserName.Focus();
            }
            if (flag && string.IsNullOrWhiteSpace(txt_MailAccount.Text))
            {
                flag = false;
                lbl_RegMsg.Text = "邮箱不能为空";
                txt_MailAccount.Focus();
            }
            if (flag && !Regex.IsMatch(txt_MailAccount.Text.Trim(), @"[a-zA-Z0-9]+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*[a-zA-Z0-9]"))
            {
                flag = false;
                lbl_RegMsg.Text = REG_EMAIL_WRONG_FORMAT;
                txt_MailAccount.Focus();
            }
            if (flag && string.IsNullOrWhiteSpace(txt_NickName.Text))
            {
                flag = false;
                lbl_RegMsg.Text = "昵称不能为空";
                txt_NickName.Focus();
            }
            if (flag && string.IsNullOrWhiteSpace(txt_HandPhone.Text))
            {
                flag = false;
                lbl_RegMsg.Text = "手机号不能为空";
                txt_HandPhone.Focus();
            }
            if (flag && string.IsNullOrWhiteSpace(txt_Password.Text))
            {
                flag = false;
                lbl_RegMsg.Text = "密码不能为空";
                txt_Password.Focus();
            }
            if (flag && string.IsNullOrWhiteSpace(txt_ConfirmPwd.Text))
            {
                flag = false;
                lbl_RegMsg.Text = "确认密码不能为空";
                txt_ConfirmPwd.Focus();
            }
            // Both values are trimmed before comparison, and setValue stores the trimmed password,
            // so surrounding spaces never count.
            if (flag && !txt_Password.Text.Trim().Equals(txt_ConfirmPwd.Text.Trim()))
            {
                flag = false;
                lbl_RegMsg.Text = REG_NOT_EQUAL_PASSWORD;
                txt_ConfirmPwd.Focus();
            }
            return flag;
        }


        /// <summary>
        /// Inserts a new SQL Server row. The method returns true whenever SaveChanges does not
        /// throw.
        /// </summary>
        private bool saveUserInfo(DMCommon4SqlServer.UserInfo userInfo)
        {
            using (var datacontext = new DMBaseEntities4SqlServer())
            {
                datacontext.AddToUserInfo(userInfo);
                datacontext.SaveChanges();
            }
            return true;
        }



        /// <summary>
        /// Every text value is trimmed. The mail server fields stay unset here and are filled later
        /// by setMailServerConfig.
        /// </summary>
        private DMCommon4SqlServer.UserInfo setValue()
        {
            DMCommon4SqlServer.UserInfo userInfo = new DMCommon4SqlServer.UserInfo()
            {
                UserName = txt_UserName.Text.Trim(),
                EMail = txt_MailAccount.Text.Trim(),
                HandPhone = txt_HandPhone.Text.Trim(),
                NickName = txt_NickName.Text.Trim(),
                Password = txt_Password.Text.Trim(),
                MachineCode = DocumentManagerCommon.Utilities.GetMacAddress()
            };
            return userInfo;
        }

        /// <summary>
        /// Upserts the local SQLite row keyed by machine code: it updates the existing row, or it
        /// adds a new one when none exists. The domain mapping is applied in both cases, and a
        /// single SaveChanges commits the change.
        /// </summary>
        private void setLocalValue()
        {
            var macaddress = DocumentManagerCommon.Utilities.GetMacAddress();
            DMCommon4SqlLite.UserInfo userInfo = new DMCommon4SqlLite.UserInfo();

            using (DMBaseEntities4SqlLite datacontext = new DMBaseEntities4SqlLite())
            {
                string[] mailInfo = txt_MailAccount.Text.Split('@');
                string domain = mailInfo[1];

                var user = (from p in datacontext.UserInfo
                            where p.MachineCode == macaddress
                            select p).FirstOrDefault();
                var mappingInfo = (from c in datacontext.MailServerMapping
                                   where c.Domain == domain
                                   select c).FirstOrDefault();

                if (user == null)
                {
                    userInfo.MachineCode = macaddress;
                    userInfo.UserName = txt_UserName.Text.Trim();
                    userInfo.EMail = txt_MailAccount.Text.Trim();
                    userInfo.HandPhone = txt_HandPhone.Text.Trim();
                    userInfo.NickName = txt_NickName.Text.Trim();
                    userInfo.Password = txt_Password.Text.Trim();
                    if (mappingInfo != null)
                    {
                        userInfo.MailServer = mappingInfo.SMTP;
                        userInfo.PopMailServer = mappingInfo.POP3;
                        userInfo.MailServerPort = mappingInfo.SMTPPort.ToString();
                        userInfo.PopMailServerPort = mappingInfo.POP3Port.ToString();
                    }
                    datacontext.AddToUserInfo(userInfo);

                }
                else
                {
                    user.MachineCode = macaddress;
                    user.UserName = txt_UserName.Text.Trim();
                    user.EMail = txt_MailAccount.Text.Trim();
                    user.HandPhone = txt_HandPhone.Text.Trim();
                    user.NickName = txt_NickName.Text.Trim();
                    user.Password = txt_Password.Text.Trim();
                    if (mappingInfo != null)
                    {
                        user.MailServer = mappingInfo.SMTP;
                        user.PopMailServer = mappingInfo.POP3;
                        user.MailServerPort = mappingInfo.SMTPPort.ToString();
                        user.PopMailServerPort = mappingInfo.POP3Port.ToString();
                    }
                }
                datacontext.SaveChanges();

            }

        }


        /// <summary>
        /// The first lookup matches both the machine and the email. Answering Yes opens the
        /// forgotPassword app setting and disposes the form. No or Cancel leaves flag true, so the
        /// machine-only check below still runs and then finds that same row.
        /// </summary>
        private bool verifyUserInfo(DMCommon4SqlServer.UserInfo userInfo)
        {
            bool flag = verifyUserInput();
            if (flag && getExistedUser(txt_MailAccount.Text.Trim()) != null)
            {
                lbl_RegMsg.Text = REG_EXISTED_USER;
                if (MessageBox.Show("已经存在邮箱'" + txt_MailAccount.Text.Trim() + "',需要找回密码吗?", REG_DEFAULT_BUTTON, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Process.Start(System.Configuration.ConfigurationManager.AppSettings["forgotPassword"]);
                    this.Dispose();
                    flag = false;
                }
            }

            if (flag && !noExistedUser(txt_MailAccount.Text.Trim()))
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns null when no SQL Server row matches both the machine code and the exact trimmed
        /// email.
        /// </summary>
        private DMCommon4SqlServer.UserInfo getExistedUser(string eMail)
        {
            DMCommon4SqlServer.UserInfo existedUserInfo = null;
            var macAddress = DocumentManagerCommon.Utilities.GetMacAddress();
            using (var datacontext = new DMBaseEntities4SqlServer())
            {
                existedUserInfo = (from c in datacontext.UserInfo
                                   where c.MachineCode == macAddress && c.EMail == eMail
                                   select c).FirstOrDefault();

            }
            return existedUserInfo;
        }

        /// <summary>
        /// Returns true only when SQL Server has no row for this machine. If a row exists and the
        /// user answers Yes, its email, name, password, nickname and phone are overwritten and
        /// saved, but its mail server fields are not. The method then returns false so the caller
        /// skips the insert. Any other answer also returns false. The context is disposed by hand
        /// on both return paths.
        /// </summary>
        private bool noExistedUser(string email)
        {
            var localMacAddress = DocumentManagerCommon.Utilities.GetMacAddress();
            bool noExisted = false;
            var datacontext = new DMBaseEntities4SqlServer();
            DMCommon4SqlServer.UserInfo existedUserInfo = (from c in datacontext.UserInfo
                                        where c.MachineCode == localMacAddress
                                        select c).FirstOrDefault();
            if (existedUserInfo != null)
            {
                if (MessageBox.Show("你之前已注册过邮箱'" + existedUserInfo.EMail + "',需要用'" + email + "'覆盖它吗?", REG_DEFAULT_BUTTON, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    existedUserInfo.EMail = email;
                    existedUserInfo.UserName = txt_UserName.Text.Trim();
                    existedUserInfo.Password = txt_Password.Text.Trim();
                    existedUserInfo.NickName = txt_NickName.Text.Trim();
                    existedUserInfo.HandPhone = txt_HandPhone.Text.Trim();
                    datacontext.SaveChanges();
                    lbl_RegMsg.Text = REG_REPLACE_EMAIL;
                    btn_GotoLogin.Enabled = true;
                    datacontext.Dispose();
                    return false;

                }
            }


            if (existedUserInfo == null)
            {
                noExisted = true;
            }

            datacontext.Dispose();
            return noExisted;
        }

        /// <summary>
        /// Starts whatever the loginFolder app setting names, then disposes this form.
        /// </summary>
        private void btn_GotoLogin_Click(object sender, EventArgs e)
        {
            Process.Start(System.Configuration.ConfigurationManager.AppSettings["loginFolder"]);
            this.Dispose();
        }



    }
}
