/*
 * Tests RegForm end to end against real database files. Before each test, the constructor removes
 * loginTag and rebuilds Local.db and Server.db from their schema scripts. A test fills the form's
 * private text boxes through reflection, clicks its buttons, then reads the message label or
 * queries the databases through the same connection entries the contexts use. A timer answers
 * message boxes, and scripts on PATH stand in for the programs the form opens; tests run one at a
 * time because they share these files and PATH.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DMCommon4SqlServer;
using DocumentManagerCommon;
using Registeration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Registeration.Tests
{
    public class RegFormTests
    {
        /// <summary>
        /// Holds the database files, the schema scripts, loginTag and the fake-bin folder.
        /// </summary>
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Rows for this machine are inserted and looked up under this value.
        /// </summary>
        static readonly string Mac = Utilities.GetMacAddress();

        public RegFormTests()
        {
            // File.Delete ignores a missing file, so only a test that writes loginTag itself
            // starts with one.
            File.Delete(Path.Combine(Dir, "loginTag"));
            Create("DMBaseEntities4SqlLite", "Local.db", "DMCommon4SqlLite/Local.sql");
            Create("DMBaseEntities4SqlServer", "Server.db", "DMCommon4SqlServer/Server.sql");
        }

        static void Create(string context, string file, string schema)
        {
            File.Delete(Path.Combine(Dir, file));
            Sql(context, File.ReadAllText(Path.Combine(Dir, schema)));
        }

        static object Sql(string context, string sql, params object[] values)
        {
            var setting = ConfigurationManager.ConnectionStrings[context];
            using (var connection = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection())
            using (var command = connection.CreateCommand())
            {
                connection.ConnectionString = setting.ConnectionString;
                connection.Open();
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                return command.ExecuteScalar();
            }
        }

        static T Get<T>(Form form, string name)
        {
            // Reads a private field of RegForm by name; with a wrong name GetField returns null
            // and the call throws.
            return (T)typeof(RegForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        static RegForm Fill(string userName, string mail)
        {
            var form = new RegForm();
            form.Show();
            Get<TextBox>(form, "txt_UserName").Text = userName;
            Get<TextBox>(form, "txt_MailAccount").Text = mail;
            Get<TextBox>(form, "txt_NickName").Text = "nick";
            Get<TextBox>(form, "txt_HandPhone").Text = "13800000000";
            Get<TextBox>(form, "txt_Password").Text = "secret";
            // Both password boxes get the same value, so only a test that changes one sees a
            // mismatch.
            Get<TextBox>(form, "txt_ConfirmPwd").Text = "secret";
            return form;
        }

        // Presses the button with the given result on each message box that opens until disposed
        // (Mono's message box names its buttons after the result, not always by DialogResult).
        static IDisposable Answer(DialogResult result)
        {
            // A Windows Forms timer ticks on the UI thread, which it can do while a modal message
            // box runs its own loop inside the click.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.GetType().Name != "MessageBoxForm") continue;
                    foreach (Control control in open.Controls)
                    {
                        var button = control as Button;
                        // Compares with the enum's name, so DialogResult.Yes matches a button
                        // labelled Yes.
                        if (button != null && button.Text == result.ToString())
                        {
                            button.PerformClick();
                            return;
                        }
                    }
                }
            };
            timer.Start();
            // Disposing the timer stops it, so answering ends when the using block closes.
            return timer;
        }

        // Mono's shell execute runs the name it is given when PATH holds it, so a fake opener
        // stands on PATH under the setting's value and records that it was asked for.
        static string Opener(string setting)
        {
            var bin = Path.Combine(Dir, "fake-bin");
            var record = Path.Combine(Dir, "opened");
            Directory.CreateDirectory(bin);
            File.Delete(record);
            // The script is named after the setting's value and, when run, writes that name to
            // record; the tests expect forgot-password and login-folder back.
            var opener = Path.Combine(bin, ConfigurationManager.AppSettings[setting]);
            File.WriteAllText(opener, "#!/bin/sh\nbasename \"$0\" > '" + record + "'\n");
            Process.Start("chmod", "+x " + opener).WaitForExit();
            // Prepended so this folder wins over any real program of that name; PATH is
            // process-wide and keeps the folder for later tests.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            return record;
        }

        static string Opened(string record)
        {
            // Waits up to 50 × 100 ms, five seconds, for the script to run; if it never does,
            // ReadAllText throws and the test fails.
            for (int i = 0; i < 50 && !File.Exists(record); i++) Thread.Sleep(100);
            return File.ReadAllText(record).Trim();
        }

        static string Message(Form form)
        {
            return Get<Label>(form, "lbl_RegMsg").Text;
        }

        [Fact]
        public void Opening_DisablesLoginWithoutUser_AndOffersChangeForLocalUser()
        {
            // A fresh local database holds no user, so the login button is expected to be
            // disabled.
            Assert.False(Get<Button>(new RegForm(), "btn_GotoLogin").Enabled);

            // With a local row for this machine, the form is expected to open in change mode, with
            // a changed confirm button and title.
            Sql("DMBaseEntities4SqlLite", "INSERT INTO UserInfo (MachineCode, EMail) VALUES (@p0, 'a@qq.com')", Mac);
            var form = new RegForm();
            Assert.Equal("修改", Get<Button>(form, "btn_Confirm").Text);
            Assert.Equal("用户信息修改", form.Text);
        }

        [Fact]
        public void Registering_SavesUserLocallyAndOnServerWithDomainMailServers()
        {
            var form = Fill("tom", "tom@qq.com");
            Get<Button>(form, "btn_Confirm").PerformClick();

            Assert.Equal(Color.Green, Get<Label>(form, "lbl_RegMsg").ForeColor);
            Assert.StartsWith("注册成功", Message(form));
            // The local row is expected to carry the domain's SMTP host, and the server row its
            // POP3 host.
            Assert.Equal("smtp.qq.com", Sql("DMBaseEntities4SqlLite", "SELECT MailServer FROM UserInfo WHERE MachineCode = @p0 AND UserName = 'tom'", Mac));
            Assert.Equal("pop.qq.com", Sql("DMBaseEntities4SqlServer", "SELECT PopMailServer FROM UserInfo WHERE MachineCode = @p0 AND EMail = 'tom@qq.com'", Mac));
        }

        [Fact]
        public void Registering_WithDifferentPasswords_SavesNothing()
        {
            var form = Fill("tom", "tom@qq.com");
            // A differing confirmation must stop the form before either database is written.
            Get<TextBox>(form, "txt_ConfirmPwd").Text = "other";
            Get<Button>(form, "btn_Confirm").PerformClick();

            Assert.Equal("两次输入的密码不一致", Message(form));
            Assert.False(form.IsDisposed);
            Assert.Equal(0L, Sql("DMBaseEntities4SqlLite", "SELECT COUNT(*) FROM UserInfo"));
            Assert.Equal(0L, Sql("DMBaseEntities4SqlServer", "SELECT COUNT(*) FROM UserInfo"));
        }

        [Fact]
        public void Registering_WithMalformedMail_IsRefused()
        {
            // The domain part has no dot.
            var form = Fill("tom", "tom@qq");
            Get<Button>(form, "btn_Confirm").PerformClick();

            Assert.Equal("错误的邮箱格式", Message(form));
            Assert.Equal(0L, Sql("DMBaseEntities4SqlServer", "SELECT COUNT(*) FROM UserInfo"));
        }

        [Fact]
        public void RegisteringAgain_WithAnotherMail_OverwritesServerMailWhenAnsweredYes()
        {
            // The server already has this machine with another mail, and answering Yes is expected
            // to replace that mail in the same row rather than add a row.
            Sql("DMBaseEntities4SqlServer", "INSERT INTO UserInfo (MachineCode, EMail) VALUES (@p0, 'old@qq.com')", Mac);
            var form = Fill("tom", "new@163.com");
            using (Answer(DialogResult.Yes)) Get<Button>(form, "btn_Confirm").PerformClick();

            Assert.Equal("已经修改邮箱,请重新登录", Message(form));
            Assert.Equal("new@163.com", Sql("DMBaseEntities4SqlServer", "SELECT EMail FROM UserInfo WHERE MachineCode = @p0", Mac));
            Assert.Equal(1L, Sql("DMBaseEntities4SqlServer", "SELECT COUNT(*) FROM UserInfo"));
        }

        [Fact]
        public void RegisteringAgain_WithSameMail_OpensForgotPasswordAndChangesNothing()
        {
            // The server already has this machine with the same mail, and answering Yes is
            // expected to open the forgot-password program, close the form and leave the server
            // row alone.
            Sql("DMBaseEntities4SqlServer", "INSERT INTO UserInfo (MachineCode, EMail, UserName) VALUES (@p0, 'tom@qq.com', 'old')", Mac);
            var record = Opener("forgotPassword");
            var form = Fill("tom", "tom@qq.com");
            using (Answer(DialogResult.Yes)) Get<Button>(form, "btn_Confirm").PerformClick();

            Assert.Equal("forgot-password", Opened(record));
            Assert.True(form.IsDisposed);
            Assert.Equal("old", Sql("DMBaseEntities4SqlServer", "SELECT UserName FROM UserInfo WHERE MachineCode = @p0", Mac));
        }

        [Fact]
        public void GoingToLogin_OpensLoginFolder()
        {
            var record = Opener("loginFolder");
            // Created before the form is built, so the form sees it from the start.
            File.WriteAllText(Path.Combine(Dir, "loginTag"), "");

            var form = new RegForm();
            form.Show();
            Get<Button>(form, "btn_GotoLogin").PerformClick();

            Assert.Equal("login-folder", Opened(record));
        }

        [Fact]
        public void SaveChanges_WritesBackChangedRowUnderItsOriginalKey()
        {
            Sql("DMBaseEntities4SqlServer", "INSERT INTO UserInfo (MachineCode, EMail) VALUES ('old-mac', 'a@qq.com')");
            using (var context = new DMBaseEntities4SqlServer())
            {
                // Enumerating runs a SELECT and snapshots each row, so the change below is
                // detected.
                foreach (var user in context.UserInfo)
                {
                    // Changes the key column itself, so SaveChanges must find the row by its
                    // snapshot value old-mac; group_concat then shows one row holding new-mac, not
                    // a second row.
                    user.MachineCode = "new-mac";
                }
                context.SaveChanges();
            }
            Assert.Equal("new-mac", Sql("DMBaseEntities4SqlServer", "SELECT group_concat(MachineCode) FROM UserInfo"));
        }
    }
}
