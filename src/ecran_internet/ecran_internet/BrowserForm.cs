/*
 * A download window. The typed address is fetched with WebClient into the Downloads folder under
 * the user profile, and the label shows the saved path or the exception's message.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace ecraninternet
{
    public class BrowserForm : Form
    {
        private TextBox addressBox;
        private Button downloadButton;
        private Label resultLabel;

        public BrowserForm()
        {
            InitializeComponent();
        }
        private void downloadButton_Click(object s, EventArgs e)
        {
            // An empty address does nothing.
            if (addressBox.Text == "")
                return;
            try
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
                Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, Path.GetFileName(new Uri(addressBox.Text).LocalPath));
                using (WebClient client = new WebClient())
                    client.DownloadFile(addressBox.Text, path);
                resultLabel.Text = path;
            }
            catch (Exception ex)
            {
                resultLabel.Text = ex.Message;
            }
        }
        private void InitializeComponent()
        {
            this.addressBox = new System.Windows.Forms.TextBox();
            this.downloadButton = new System.Windows.Forms.Button();
            this.resultLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // addressBox
            // 
            this.addressBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.addressBox.Font = new System.Drawing.Font("Calibri", 12F);
            this.addressBox.Name = "addressBox";
            this.addressBox.TabIndex = 0;
            // 
            // downloadButton
            // 
            this.downloadButton.BackColor = System.Drawing.Color.White;
            this.downloadButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.downloadButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.downloadButton.Font = new System.Drawing.Font("Calibri", 12F);
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.Size = new System.Drawing.Size(400, 30);
            this.downloadButton.TabIndex = 1;
            this.downloadButton.Text = "Download";
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
            // 
            // resultLabel
            // 
            this.resultLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultLabel.Font = new System.Drawing.Font("Calibri", 12F);
            this.resultLabel.Name = "resultLabel";
            // 
            // BrowserForm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 140);
            this.Controls.Add(this.resultLabel);
            this.Controls.Add(this.downloadButton);
            this.Controls.Add(this.addressBox);
            this.Name = "BrowserForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Download";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
