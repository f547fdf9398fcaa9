namespace QQZoneApplicantion
{
    partial class Login
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this._txtQQNumber = new System.Windows.Forms.TextBox();
            this.Confirm = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.Reset = new System.Windows.Forms.Button();
            this.radQZone = new System.Windows.Forms.RadioButton();
            this.radOtherBlog = new System.Windows.Forms.RadioButton();
            this._txtBlogPages = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // _txtQQNumber
            // 
            this._txtQQNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtQQNumber.Location = new System.Drawing.Point(53, 55);
            this._txtQQNumber.Name = "_txtQQNumber";
            this._txtQQNumber.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtQQNumber.Size = new System.Drawing.Size(237, 21);
            this._txtQQNumber.TabIndex = 1;
            this._txtQQNumber.Text = "在此输入您要抓取的QQ号码";
            // 
            // Confirm
            // 
            this.Confirm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Confirm.Location = new System.Drawing.Point(53, 113);
            this.Confirm.Name = "Confirm";
            this.Confirm.Size = new System.Drawing.Size(75, 23);
            this.Confirm.TabIndex = 2;
            this.Confirm.Text = "进入空间";
            this.Confirm.UseVisualStyleBackColor = true;
            this.Confirm.Click += new System.EventHandler(this.Confirm_Click);
            // 
            // Cancel
            // 
            this.Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cancel.Location = new System.Drawing.Point(215, 113);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 3;
            this.Cancel.Text = "取消";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F);
            this.label1.Location = new System.Drawing.Point(58, 156);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(232, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Powered By Sample_Maker @ 2011";
            // 
            // Reset
            // 
            this.Reset.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Reset.Location = new System.Drawing.Point(134, 113);
            this.Reset.Name = "Reset";
            this.Reset.Size = new System.Drawing.Size(75, 23);
            this.Reset.TabIndex = 5;
            this.Reset.Text = "重填";
            this.Reset.UseVisualStyleBackColor = true;
            this.Reset.Click += new System.EventHandler(this.Reset_Click);
            // 
            // radQZone
            // 
            this.radQZone.AutoSize = true;
            this.radQZone.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.radQZone.Location = new System.Drawing.Point(53, 17);
            this.radQZone.Name = "radQZone";
            this.radQZone.Size = new System.Drawing.Size(58, 16);
            this.radQZone.TabIndex = 6;
            this.radQZone.TabStop = true;
            this.radQZone.Text = "QQ空间";
            this.radQZone.UseVisualStyleBackColor = true;
            // 
            // radOtherBlog
            // 
            this.radOtherBlog.AutoSize = true;
            this.radOtherBlog.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.radOtherBlog.Location = new System.Drawing.Point(183, 17);
            this.radOtherBlog.Name = "radOtherBlog";
            this.radOtherBlog.Size = new System.Drawing.Size(106, 16);
            this.radOtherBlog.TabIndex = 7;
            this.radOtherBlog.TabStop = true;
            this.radOtherBlog.Text = "其他空间，博客";
            this.radOtherBlog.UseVisualStyleBackColor = true;
            // 
            // _txtBlogPages
            // 
            this._txtBlogPages.Location = new System.Drawing.Point(53, 84);
            this._txtBlogPages.Name = "_txtBlogPages";
            this._txtBlogPages.Size = new System.Drawing.Size(236, 21);
            this._txtBlogPages.TabIndex = 8;
            this._txtBlogPages.Text = "在此输入您的日志页数";
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 204);
            this.Controls.Add(this._txtBlogPages);
            this.Controls.Add(this.radOtherBlog);
            this.Controls.Add(this.radQZone);
            this.Controls.Add(this.Reset);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Confirm);
            this.Controls.Add(this._txtQQNumber);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "渔歌";
            this.Load += new System.EventHandler(this.Login_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox _txtQQNumber;
        private System.Windows.Forms.Button Confirm;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button Reset;
        private System.Windows.Forms.RadioButton radQZone;
        private System.Windows.Forms.RadioButton radOtherBlog;
        private System.Windows.Forms.TextBox _txtBlogPages;
    }
}
