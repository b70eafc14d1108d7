/*
 * An info window whose label shows the program name and, on a second line,
 * Application.ProductVersion.
 */
using System;
using System.Windows.Forms;

namespace ecraninternet
{
    public class MainForm : Form
    {
        private Label infoLabel;

        public MainForm()
        {
            InitializeComponent();
            infoLabel.Text = "ecran internet" + Environment.NewLine + "Version " + Application.ProductVersion;
        }
        private void InitializeComponent()
        {
            this.infoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // infoLabel
            // 
            this.infoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoLabel.Font = new System.Drawing.Font("Calibri", 12F);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MainForm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(300, 120);
            this.Controls.Add(this.infoLabel);
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Info";
            this.ResumeLayout(false);
        }
    }
}
