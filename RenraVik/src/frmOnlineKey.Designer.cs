using System.Windows.Forms;

namespace JaldeDor
{
    public partial class frmOnlineKey : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lstKey = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lstKey
            // 
            this.lstKey.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstKey.FormattingEnabled = true;
            this.lstKey.ItemHeight = 12;
            this.lstKey.Location = new System.Drawing.Point(0, 0);           
            this.lstKey.Name = "lstKey";
            this.lstKey.Size = new System.Drawing.Size(98, 108);
            this.lstKey.TabIndex = 6;
            this.lstKey.DoubleClick += new System.EventHandler(this.lstKey_DoubleClick);
            this.lstKey.Enter += new System.EventHandler(this.lstKey_Enter);

            // 
            // frmOnlineKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(98, 109);
            this.ControlBox = false;
            this.Controls.Add(this.lstKey);            
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(-200, -200);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOnlineKey";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Enter += new System.EventHandler(this.frmOnlineKey_Enter);
            this.Load += new System.EventHandler(this.frmOnlineKey_Load);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.ListBox lstKey;
       

        #endregion
    }
}
