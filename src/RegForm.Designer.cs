namespace Registeration
{
    partial class RegForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegForm));
            this.txt_MailAccount = new System.Windows.Forms.TextBox();
            this.txt_NickName = new System.Windows.Forms.TextBox();
            this.txt_HandPhone = new System.Windows.Forms.TextBox();
            this.txt_Password = new System.Windows.Forms.TextBox();
            this.txt_ConfirmPwd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btn_Confirm = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_UserName = new System.Windows.Forms.TextBox();
            this.lbl_RegMsg = new System.Windows.Forms.Label();
            this.btn_GotoLogin = new System.Windows.Forms.Button();
            this.skinUI = new DotNetSkin.SkinUI();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // txt_MailAccount
            // 
            this.txt_MailAccount.Location = new System.Drawing.Point(94, 48);
            this.txt_MailAccount.Name = "txt_MailAccount";
            this.txt_MailAccount.Size = new System.Drawing.Size(291, 21);
            this.txt_MailAccount.TabIndex = 1;
            // 
            // txt_NickName
            // 
            this.txt_NickName.Location = new System.Drawing.Point(94, 75);
            this.txt_NickName.Name = "txt_NickName";
            this.txt_NickName.Size = new System.Drawing.Size(291, 21);
            this.txt_NickName.TabIndex = 2;
            // 
            // txt_HandPhone
            // 
            this.txt_HandPhone.Location = new System.Drawing.Point(94, 102);
            this.txt_HandPhone.Name = "txt_HandPhone";
            this.txt_HandPhone.Size = new System.Drawing.Size(291, 21);
            this.txt_HandPhone.TabIndex = 3;
            // 
            // txt_Password
            // 
            this.txt_Password.Location = new System.Drawing.Point(94, 129);
            this.txt_Password.Name = "txt_Password";
            this.txt_Password.Size = new System.Drawing.Size(291, 21);
            this.txt_Password.TabIndex = 4;
            this.txt_Password.UseSystemPasswordChar = true;
            // 
            // txt_ConfirmPwd
            // 
            this.txt_ConfirmPwd.Location = new System.Drawing.Point(94, 156);
            this.txt_ConfirmPwd.Name = "txt_ConfirmPwd";
            this.txt_ConfirmPwd.Size = new System.Drawing.Size(291, 21);
            this.txt_ConfirmPwd.TabIndex = 5;
            this.txt_ConfirmPwd.UseSystemPasswordChar = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "账号邮箱";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "昵称";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "手机号码";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 129);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "密码";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 156);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "确认密码";
            // 
            // btn_Confirm
            // 
            this.btn_Confirm.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Confirm.Location = new System.Drawing.Point(116, 214);
            this.btn_Confirm.Name = "btn_Confirm";
            this.btn_Confirm.Size = new System.Drawing.Size(75, 23);
            this.btn_Confirm.TabIndex = 11;
            this.btn_Confirm.Text = "确认";
            this.toolTip.SetToolTip(this.btn_Confirm, "输入完整的注册信息，点击此按钮完成注册操作。");
            this.btn_Confirm.UseVisualStyleBackColor = true;
            this.btn_Confirm.Click += new System.EventHandler(this.btn_Confirm_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "用户名";
            // 
            // txt_UserName
            // 
            this.txt_UserName.Location = new System.Drawing.Point(93, 21);
            this.txt_UserName.Name = "txt_UserName";
            this.txt_UserName.Size = new System.Drawing.Size(291, 21);
            this.txt_UserName.TabIndex = 0;
            // 
            // lbl_RegMsg
            // 
            this.lbl_RegMsg.AutoSize = true;
            this.lbl_RegMsg.ForeColor = System.Drawing.Color.DarkRed;
            this.lbl_RegMsg.Location = new System.Drawing.Point(93, 190);
            this.lbl_RegMsg.Name = "lbl_RegMsg";
            this.lbl_RegMsg.Size = new System.Drawing.Size(0, 12);
            this.lbl_RegMsg.TabIndex = 14;
            // 
            // btn_GotoLogin
            // 
            this.btn_GotoLogin.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_GotoLogin.Location = new System.Drawing.Point(215, 214);
            this.btn_GotoLogin.Name = "btn_GotoLogin";
            this.btn_GotoLogin.Size = new System.Drawing.Size(75, 23);
            this.btn_GotoLogin.TabIndex = 15;
            this.btn_GotoLogin.Text = "登录";
            this.toolTip.SetToolTip(this.btn_GotoLogin, "点击此按钮，跳转到用户登录界面。");
            this.btn_GotoLogin.UseVisualStyleBackColor = true;
            this.btn_GotoLogin.Click += new System.EventHandler(this.btn_GotoLogin_Click);
            // 
            // skinUI
            // 
            this.skinUI.Active = true;
            this.skinUI.Button = true;
            this.skinUI.Caption = true;
            this.skinUI.CheckBox = true;
            this.skinUI.ComboBox = true;
            this.skinUI.ContextMenu = true;
            this.skinUI.DisableTag = 999;
            this.skinUI.Edit = true;
            this.skinUI.GroupBox = true;
            this.skinUI.ImageList = null;
            this.skinUI.MaiMenu = true;
            this.skinUI.Panel = true;
            this.skinUI.Progress = true;
            this.skinUI.RadioButton = true;
            this.skinUI.ScrollBar = true;
            this.skinUI.SkinFile = "BlackMesa-NORMAL.skn";
            this.skinUI.SkinSteam = null;
            this.skinUI.Spin = true;
            this.skinUI.StatusBar = true;
            this.skinUI.SystemMenu = true;
            this.skinUI.TabControl = true;
            this.skinUI.Text = "Mycontrol1=edit\r\nMycontrol2=edit\r\n";
            this.skinUI.ToolBar = true;
            this.skinUI.TrackBar = true;
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            this.toolTip.ToolTipTitle = "系统提示";
            // 
            // RegForm
            // 
            this.AcceptButton = this.btn_Confirm;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 262);
            this.Controls.Add(this.btn_GotoLogin);
            this.Controls.Add(this.lbl_RegMsg);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txt_UserName);
            this.Controls.Add(this.btn_Confirm);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_ConfirmPwd);
            this.Controls.Add(this.txt_Password);
            this.Controls.Add(this.txt_HandPhone);
            this.Controls.Add(this.txt_NickName);
            this.Controls.Add(this.txt_MailAccount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "RegForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "注册";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txt_MailAccount;
        private System.Windows.Forms.TextBox txt_NickName;
        private System.Windows.Forms.TextBox txt_HandPhone;
        private System.Windows.Forms.TextBox txt_Password;
        private System.Windows.Forms.TextBox txt_ConfirmPwd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btn_Confirm;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txt_UserName;
        private System.Windows.Forms.Label lbl_RegMsg;
        private System.Windows.Forms.Button btn_GotoLogin;
        private DotNetSkin.SkinUI skinUI;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
