using System;
using System.Drawing;
using System.Windows.Forms;
using LANTEBEX.GManager.Properties;

namespace LANTEBEX.GManager
{
    /// <summary>
    /// About box opened by a click on the logo: header, icon with the program's name and version,
    /// copyright and a bottom strip over the body image. A click anywhere or losing the focus hides it; the main
    /// window keeps the one instance and shows it again.
    /// </summary>
    public class AboutWindow : Form
    {
        private PictureBox PicBox_Header;
        private PictureBox PicBox_Icon;
        private PictureBox PicBox_Seperate;
        private PictureBox PicBox_Bottom;
        private Label Label_Title;
        private Label Label_Version;
        private Label Label_CopyRight;

        public AboutWindow()
        {
            InitializeComponent();

            Text = Lang.Strings.About_Title;
            Label_Title.Text = Lang.Strings.Txt_GManager;
            Label_Version.Text = Application.ProductVersion;
            Label_CopyRight.Text = Lang.Strings.Txt_CopyRight;

            foreach (Control c in Controls)
            {
                c.Click += new EventHandler(AboutWindow_Click);
            }
        }

        private void AboutWindow_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void AboutWindow_Deactivate(object sender, EventArgs e)
        {
            Hide();
        }

        private void InitializeComponent()
        {
            this.PicBox_Header = new System.Windows.Forms.PictureBox();
            this.PicBox_Icon = new System.Windows.Forms.PictureBox();
            this.PicBox_Seperate = new System.Windows.Forms.PictureBox();
            this.PicBox_Bottom = new System.Windows.Forms.PictureBox();
            this.Label_Title = new System.Windows.Forms.Label();
            this.Label_Version = new System.Windows.Forms.Label();
            this.Label_CopyRight = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Header)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Seperate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Bottom)).BeginInit();
            this.SuspendLayout();
            // 
            // PicBox_Header
            // 
            this.PicBox_Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.PicBox_Header.Image = global::LANTEBEX.GManager.Properties.Resources.About_Header;
            this.PicBox_Header.Location = new System.Drawing.Point(0, 0);
            this.PicBox_Header.Name = "PicBox_Header";
            this.PicBox_Header.Size = new System.Drawing.Size(400, 60);
            this.PicBox_Header.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Header.TabIndex = 0;
            this.PicBox_Header.TabStop = false;
            // 
            // PicBox_Icon
            // 
            this.PicBox_Icon.Image = global::LANTEBEX.GManager.Properties.Resources.About_Icon;
            this.PicBox_Icon.Location = new System.Drawing.Point(20, 75);
            this.PicBox_Icon.Name = "PicBox_Icon";
            this.PicBox_Icon.Size = new System.Drawing.Size(64, 64);
            this.PicBox_Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Icon.TabIndex = 1;
            this.PicBox_Icon.TabStop = false;
            // 
            // Label_Title
            // 
            this.Label_Title.AutoSize = true;
            this.Label_Title.BackColor = System.Drawing.Color.Transparent;
            this.Label_Title.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Title.Location = new System.Drawing.Point(100, 80);
            this.Label_Title.Name = "Label_Title";
            this.Label_Title.Size = new System.Drawing.Size(110, 22);
            this.Label_Title.TabIndex = 2;
            this.Label_Title.Text = "G-Manager";
            // 
            // Label_Version
            // 
            this.Label_Version.AutoSize = true;
            this.Label_Version.BackColor = System.Drawing.Color.Transparent;
            this.Label_Version.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Version.Location = new System.Drawing.Point(102, 112);
            this.Label_Version.Name = "Label_Version";
            this.Label_Version.Size = new System.Drawing.Size(40, 15);
            this.Label_Version.TabIndex = 3;
            this.Label_Version.Text = "1.0.0.0";
            // 
            // PicBox_Seperate
            // 
            this.PicBox_Seperate.Image = global::LANTEBEX.GManager.Properties.Resources.About_Seperate;
            this.PicBox_Seperate.Location = new System.Drawing.Point(20, 150);
            this.PicBox_Seperate.Name = "PicBox_Seperate";
            this.PicBox_Seperate.Size = new System.Drawing.Size(360, 2);
            this.PicBox_Seperate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Seperate.TabIndex = 4;
            this.PicBox_Seperate.TabStop = false;
            // 
            // Label_CopyRight
            // 
            this.Label_CopyRight.BackColor = System.Drawing.Color.Transparent;
            this.Label_CopyRight.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_CopyRight.Location = new System.Drawing.Point(20, 160);
            this.Label_CopyRight.Name = "Label_CopyRight";
            this.Label_CopyRight.Size = new System.Drawing.Size(360, 40);
            this.Label_CopyRight.TabIndex = 5;
            this.Label_CopyRight.Text = "Copyright";
            // 
            // PicBox_Bottom
            // 
            this.PicBox_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PicBox_Bottom.Image = global::LANTEBEX.GManager.Properties.Resources.About_Bottom;
            this.PicBox_Bottom.Location = new System.Drawing.Point(0, 210);
            this.PicBox_Bottom.Name = "PicBox_Bottom";
            this.PicBox_Bottom.Size = new System.Drawing.Size(400, 30);
            this.PicBox_Bottom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Bottom.TabIndex = 6;
            this.PicBox_Bottom.TabStop = false;
            // 
            // AboutWindow
            // 
            this.BackgroundImage = global::LANTEBEX.GManager.Properties.Resources.About_Body;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(400, 240);
            this.Controls.Add(this.Label_CopyRight);
            this.Controls.Add(this.PicBox_Seperate);
            this.Controls.Add(this.Label_Version);
            this.Controls.Add(this.Label_Title);
            this.Controls.Add(this.PicBox_Icon);
            this.Controls.Add(this.PicBox_Bottom);
            this.Controls.Add(this.PicBox_Header);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AboutWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.AboutWindow_Deactivate);
            this.Click += new System.EventHandler(this.AboutWindow_Click);
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Header)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Seperate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Bottom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
