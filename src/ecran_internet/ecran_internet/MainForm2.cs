/*
 * A tabbed web browser window built on GeckoWebBrowser controls, where each tab page holds exactly
 * one browser as its first child control and CurrentBrowser reads it back from the selected tab.
 * Load sizes the window and tabs by screen DPI, builds the first tab and then reveals the content
 * panel. Four hidden menu items in actionsMenu serve as shared routines that buttons, shortcut
 * keys and browser events invoke through PerformClick. The window hides its caption through DWM
 * and theme calls and is dragged by its tab strip or panel with a simulated title-bar click. The
 * nextTab counter must move in step with every tab added or closed, because new tabs are selected
 * by it.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Diagnostics;
using Gecko;

namespace ecraninternet
{
    public class MainForm2 : Form
    {
        private Panel toolbarPanel;
        private Button forwardButton;
        private Button backButton;
        private Button newTabButton;
        private Button closeTabButton;
        private Panel contentPanel;
        private Button searchButton;
        private ContextMenuStrip mainMenu;
        private ToolStripMenuItem fullScreenMenuItem;
        private ToolStripMenuItem infoMenuItem;
        private Button goButton;
        private System.ComponentModel.IContainer components;
        private TabControl tabs;
        private ToolStripMenuItem downloadMenuItem;
        private ToolStripMenuItem newWindowMenuItem;
        private Button menuButton;
        private ToolStripMenuItem websitesMenuItem;
        private ContextMenuStrip websitesMenu;
        private ToolStripMenuItem youTubeMenuItem;
        private ToolStripMenuItem facebookMenuItem;
        private ToolStripMenuItem twitterMenuItem;
        private ToolStripMenuItem wikipediaMenuItem;
        private ToolStripMenuItem googleMenuItem;
        /// <summary>
        /// Holds the aero, title, new-tab and resize items; it is attached to no control and never
        /// shown, so its items run only through PerformClick.
        /// </summary>
        private ContextMenuStrip actionsMenu;
        private ToolStripMenuItem resizeTabsMenuItem;
        private ToolStripMenuItem aeroMenuItem;
        private ToolStripMenuItem newTabMenuItem;
        private ToolStripMenuItem titleMenuItem;
        private ContextMenuStrip addressMenu;
        private ToolStripMenuItem homeMenuItem;
        private TextBox addressBox;

        public MainForm2()
        {
            InitializeComponent();   
        }
        /// <summary>
        /// Layout matches the DWM MARGINS structure and is used only with the user32/dwmapi import
        /// declared below, from aeroMenuItem_Click.
        /// </summary>
        public struct MARGINS
        {
            public int Left;
            public int Right;
            public int Top;
            public int Bottom;
        }
        /// <summary>
        /// Used after ReleaseCapture with WM_NCLBUTTONDOWN and HT_CAPTION, so Windows treats the
        /// click as a press on the title bar and moves the window with the mouse.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr h, int M, int w, int l);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();		
        /// <summary>
        /// Returns the HRESULT as an int that callers ignore, unlike the DwmInterop version, whose
        /// PreserveSig = false turns a failing HRESULT into an exception.
        /// </summary>
        [DllImport("dwmapi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr h, ref MARGINS p);

		public const int WM_NCLBUTTONDOWN = 0xA1, HT_CAPTION = 0x2;
        public DwmInterop.MARGINS Margins;
        /// <summary>
        /// Runs before base.OnLoad, so the caption and icon are suppressed before the Load event
        /// reaches MainForm2_Load. Both interop calls throw on failure and nothing here catches
        /// them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Created with new, so all four margins are zero.
            Margins = new DwmInterop.MARGINS();
            DwmInterop.DwmExtendFrameIntoClientArea(this.Handle, ref Margins);
            DwmInterop.WTA_OPTIONS options = new DwmInterop.WTA_OPTIONS();
            // Flags gives the values to apply and Mask selects which theme bits the call may
            // change, so only the caption and icon bits are affected.
            options.Flags = DwmInterop.WTNCA_NODRAWCAPTION | DwmInterop.WTNCA_NODRAWICON;
            options.Mask = DwmInterop.WTNCA_NODRAWCAPTION | DwmInterop.WTNCA_NODRAWICON;
            DwmInterop.SetWindowThemeAttribute(this.Handle, DwmInterop.WindowThemeAttributeType.WTA_NONCLIENT, ref options, (uint)Marshal.SizeOf(typeof(DwmInterop.WTA_OPTIONS)));
            base.OnLoad(e);
        }
        public class DwmInterop
        {
            [DllImport("dwmapi.dll", PreserveSig = false)]
            public static extern void DwmExtendFrameIntoClientArea(IntPtr h, ref MARGINS M);
            [DllImport("dwmapi.dll", PreserveSig = false)]
            public static extern bool DwmIsCompositionEnabled();
            [DllImport("UxTheme.dll")]
            public static extern int SetWindowThemeAttribute(IntPtr h, WindowThemeAttributeType w, ref WTA_OPTIONS a, uint s);
            public enum WindowThemeAttributeType
            {
                WTA_NONCLIENT = 1
            }
            public static uint WTNCA_NODRAWCAPTION = 0x00000001;
            public static uint WTNCA_NODRAWICON = 0x00000002;
            public static uint WTNCA_NOSYSMENU = 0x00000004;
            public static uint WTNCA_NOMIRRORHELP = 0x00000008;
            public struct MARGINS
            {
                public int Left;
                public int Right;
                public int Top;
                public int Bottom;
            }
            public struct WTA_OPTIONS
            {
                public uint Flags;
                public uint Mask;
            }
        }
        /// <summary>
        /// Starts at 1 with no tabs and is incremented on each add and decremented on each close,
        /// so it stays at TabPages.Count + 1 and nextTab - 1 is the index of the page just added.
        /// Example: at load, Add gives 1 page, SelectTab(0), nextTab 2; a second add gives
        /// SelectTab(1), nextTab 3.
        /// </summary>
        int nextTab = 1;
        /// <summary>
        /// Point.Empty means no drag is pending; it is set only when more than one tab exists.
        /// </summary>
        Point DragStartPosition = Point.Empty;
        TabPage CurrentTab
        {
            get
            {
                return tabs.SelectedTab;
            }
        }

        /// <summary>
        /// Throws if no tab is selected or the selected page has no control yet, which happens
        /// briefly while a new tab is being built.
        /// </summary>
        GeckoWebBrowser CurrentBrowser
        {
            get
            {
                return (GeckoWebBrowser)CurrentTab.Controls[0];
            }
        }
        /// <summary>
        /// DPI bands are under 120, 120 to 143, exactly 144, and everything else, so 150 or 192 DPI
        /// both take the largest sizes. Example: at 144 DPI the window is 1470x945 and each tab
        /// 368x33.
        /// </summary>
        void MainForm2_Load(object s, EventArgs e)
        {
            Graphics g = CreateGraphics();
            if (g.DpiX < 120)
            {
                this.Size = new Size(984, 634);
                this.MinimumSize = new Size(664, 454);
                tabs.ItemSize = new Size(245, 22);
                addressBox.Font = new Font("Calibri", 13.75f);
            }
            else if (g.DpiX >= 120 && g.DpiX < 144)
            {
                this.Size = new Size(1226, 788);
                this.MinimumSize = new Size(826, 563);
                tabs.ItemSize = new Size(329, 28);
                addressBox.Font = new Font("Calibri", 13.75f);
            }
            else if (g.DpiX == 144)
            {
                this.Size = new Size(1470, 945);
                this.MinimumSize = new Size(990, 675);
                tabs.ItemSize = new Size(368, 33);
                addressBox.Font = new Font("Calibri", 14.5f);
            }
            else
            {
                this.Size = new Size(1954, 1251);
                this.MinimumSize = new Size(1314, 891);
                tabs.ItemSize = new Size(494, 44);
                addressBox.Font = new Font("Calibri", 14.5f);
            }
            GeckoWebBrowser w = new GeckoWebBrowser();
            // The page must be added before SelectTab, because index nextTab - 1 (0 here) does not
            // exist until then.
            tabs.TabPages.Add("New Tab");
            tabs.SelectTab(nextTab - 1);
            tabs.SelectedTab.BackColor = Color.White;
            w.Dock = DockStyle.Fill;
            CurrentTab.Controls.Add(w);
            nextTab++;
            try
            {
                w.DocumentCompleted += Browser_DocumentCompleted;
                // Sets the Gecko preference on the shared default set; any failure is swallowed so
                // loading continues.
                GeckoPreferences.Default["extensions.blocklist.enabled"] = true;
            }
            catch { }

            // The designer starts contentPanel hidden, so the UI appears only after the first tab
            // exists.
            contentPanel.Show();
            // RotateFlip changes the image in place, so the back button shows it turned 180
            // degrees and the menu button 90 degrees, while the forward button keeps it unrotated.
            backButton.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            menuButton.BackgroundImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
            // Applies the transparency key and frame extension that fullScreenMenuItem_Click later
            // undoes.
            aeroMenuItem.PerformClick();
            this.WindowState = FormWindowState.Maximized;
			this.Cursor = Cursors.Default;
            addressBox.Select();
        }
        public WebBrowserDocumentCompletedEventHandler DocumentCompleted
        {
            get;
            set;
        }
        /// <summary>
        /// Handles completion from any tab's browser but reads CurrentBrowser, not the sender, so
        /// the address box and tab text always reflect the selected tab. Pages with an empty title
        /// leave both as they were.
        /// </summary>
        private void Browser_DocumentCompleted(object s, EventArgs e)
        {
			if (CurrentBrowser.DocumentTitle != "")
				titleMenuItem.PerformClick();
		}
        /// <summary>
        /// Adding a tab selects its page before the browser is added, so CurrentBrowser throws
        /// here; the catch absorbs that, and the resize step still runs.
        /// </summary>
        private void tabs_SelectedIndexChanged(object s, EventArgs e)
        {
            try
            {
                if (CurrentBrowser.DocumentTitle != "")
                {
                    titleMenuItem.PerformClick();
                }
                else
                {
                    addressBox.Clear();
                }
            }
            catch { }
            resizeTabsMenuItem.PerformClick();
        }
        /// <summary>
        /// Acts on mouse down with any button; empty text skips navigation, but focus still moves
        /// to the browser.
        /// </summary>
        private void goButton_MouseDown(object s, MouseEventArgs e)
        {
            if (addressBox.Text != "")
            {
                try
                {
                    CurrentBrowser.Navigate(addressBox.Text);
                }
                catch { }
            }
            CurrentBrowser.Select();
        }
        private void addressBox_KeyDown(object s, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (addressBox.Text != "")
                {
                    try
                    {
                        CurrentBrowser.Navigate(addressBox.Text);
                        CurrentBrowser.Select();
                    }
                    catch { }
                }
                // Only Enter is handled, and it is suppressed so the TextBox does not process it
                // further.
                e.SuppressKeyPress = true;
            }
        }
        /// <summary>
        /// Moves back in the selected tab's history, then returns keyboard focus to the page.
        /// </summary>
        private void backButton_MouseDown(object s, MouseEventArgs e)
        {
			CurrentBrowser.GoBack();
            CurrentBrowser.Select();
        }
        private void forwardButton_MouseDown(object s, MouseEventArgs e)
        {
			CurrentBrowser.GoForward();
            CurrentBrowser.Select();
		}
        private void newTabButton_MouseDown(object s, MouseEventArgs e)
        {
            newTabMenuItem.PerformClick();
        }
        /// <summary>
        /// Disposing the page removes it from the TabControl; the last remaining tab is then
        /// selected, not the neighbour. Example: 3 tabs, close the middle one, leaving 2 tabs with
        /// index 1 selected and nextTab going from 4 to 3.
        /// </summary>
        private void closeTabButton_MouseDown(object s, MouseEventArgs e)
        {
            if (tabs.TabPages.Count > 1)
            {
                tabs.SelectedTab.Dispose();
                tabs.SelectTab(tabs.TabPages.Count - 1);
                nextTab--;
                CurrentBrowser.Select();
            }
            // With one tab left the button hides, so the single last tab cannot be closed;
            // newTabMenuItem_Click shows it again.
            if (tabs.TabPages.Count == 1)
                closeTabButton.Hide();
        }
        /// <summary>
        /// Same steps as the first tab in MainForm2_Load; SelectTab fires SelectedIndexChanged
        /// while the page is still empty, which tabs_SelectedIndexChanged tolerates.
        /// </summary>
        private void newTabMenuItem_Click(object s, EventArgs e)
        {
            GeckoWebBrowser w = new GeckoWebBrowser();
            tabs.TabPages.Add("New Tab");
            tabs.SelectTab(nextTab - 1);
            tabs.SelectedTab.BackColor = Color.White;
            w.Dock = DockStyle.Fill;
            CurrentTab.Controls.Add(w);
            nextTab++;
            w.DocumentCompleted += Browser_DocumentCompleted;
            try
            {
                GeckoPreferences.Default["extensions.blocklist.enabled"] = true;
            }
            catch { }
            closeTabButton.Show();
			addressBox.Clear();
            addressBox.Select();
        }
        private void titleMenuItem_Click(object s, EventArgs e)
		{
            addressBox.Text = CurrentBrowser.Url.ToString();
            if (addressBox.Text.StartsWith("http://www."))
            {
                addressBox.Text = addressBox.Text.Replace("http://www.", "");
                if (addressBox.Text.EndsWith("/"))
                {
                    addressBox.Text = addressBox.Text.Substring(0, addressBox.Text.Length - 1);
                }
            }
            if (addressBox.Text.StartsWith("http://"))
            {
                addressBox.Text = addressBox.Text.Replace("http://", "");
                if (addressBox.Text.EndsWith("/"))
                {
                    addressBox.Text = addressBox.Text.Substring(0, addressBox.Text.Length - 1);
                }
            }
            tabs.SelectedTab.Text = CurrentBrowser.DocumentTitle;
            resizeTabsMenuItem.PerformClick();
            CurrentBrowser.Select();
        }
        /// <summary>
        /// Reapplies the same DPI table as MainForm2_Load; with SizeMode Fixed, every tab keeps
        /// this one width whatever its title length.
        /// </summary>
        private void resizeTabsMenuItem_Click(object s, EventArgs e)
        {
            Graphics g = CreateGraphics();
            if (g.DpiX < 120)
            {
                tabs.ItemSize = new Size(245, 22);
            }
            else if (g.DpiX >= 120 && g.DpiX < 144)
            {
                tabs.ItemSize = new Size(329, 28);
            }
            else if (g.DpiX == 144)
            {
                tabs.ItemSize = new Size(368, 33);
            }
            else
            {
                tabs.ItemSize = new Size(494, 44);
            }
        }
        /// <summary>
        /// Areas painted exactly in colour c become transparent, and contentPanel takes this
        /// colour. The top margin is far taller than any window size set here, so the frame
        /// extension reaches down over the whole client area.
        /// </summary>
        private void aeroMenuItem_Click(object s, EventArgs e)
        {
            Color c = Color.FromArgb(255, 221, 220, 220);
            this.TransparencyKey = c;
            contentPanel.BackColor = c;
            MARGINS margins = new MARGINS { Top = 5760 };
            DwmExtendFrameIntoClientArea(Handle, ref margins);
        }
        /// <summary>
        /// Window dragging is allowed only with a sizable border; in full screen the border is None
        /// and the press is ignored.
        /// </summary>
        private void contentPanel_MouseDown(object s, MouseEventArgs e)
        {
            if (this.FormBorderStyle == FormBorderStyle.Sizable)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }
        /// <summary>
        /// With several tabs, a press on the strip starts a possible tab drag; with a single tab,
        /// the strip drags the whole window instead.
        /// </summary>
        private void tabs_MouseDown(object s, MouseEventArgs e)
        {
            if (tabs.TabPages.Count > 1)
            {
                DragStartPosition = new Point(e.X, e.Y);
            }
            else
            {
                if (this.FormBorderStyle == FormBorderStyle.Sizable)
                {
                    ReleaseCapture();
                    SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                }
            }
        }
        /// <summary>
        /// Any failure to start the process, not only a missing file, shows the same message.
        /// </summary>
        private void newWindowMenuItem_Click(object s, EventArgs e)
        {
            try
            {
                Process.Start("Launcher.exe");
            }
            catch
            {
                MessageBox.Show("Launcher.exe is missing.");
            }
        }
        /// <summary>
        /// Going to Normal and back to Maximized after dropping the border has the maximized bounds
        /// taken for the borderless window. Escape or menuButton_MouseDown undoes every change made
        /// here.
        /// </summary>
        private void fullScreenMenuItem_Click(object s, EventArgs e)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Normal;
            this.WindowState = FormWindowState.Maximized;
            toolbarPanel.BackColor = Color.White;
            contentPanel.BackColor = Color.White;
            TopMost = true;
            newWindowMenuItem.Visible = false;
            downloadMenuItem.Visible = false;
            infoMenuItem.Visible = false;
        }
        /// <summary>
        /// Each click opens another non-modal BrowserForm.
        /// </summary>
        private void downloadMenuItem_Click(object s, EventArgs e)
        {
            BrowserForm f = new BrowserForm();
            f.Show();
        }
        private void infoMenuItem_Click(object s, EventArgs e)
        {
            MainForm f = new MainForm();
            f.Show();
        }
        /// <summary>
        /// The address text is appended without encoding. Example: "cats dogs" gives
        /// "google.com/#q=cats dogs"; empty text still navigates.
        /// </summary>
        private void searchButton_MouseDown(object s, MouseEventArgs e)
        {
            CurrentBrowser.Navigate("google.com/#q=" + addressBox.Text);
            CurrentBrowser.Select();
        }
        /// <summary>
        /// Ctrl+T, Ctrl+N and Ctrl+R return true, so no other control sees them. F5, F11 and Escape
        /// act, then still pass to the base, so the focused control receives them too.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.T | Keys.Control))
            {
                newTabMenuItem.PerformClick();
                return true;
            }
            if (keyData == (Keys.N | Keys.Control))
            {
                newWindowMenuItem.PerformClick();
                return true;
            }
            if (keyData == (Keys.R | Keys.Control))
            {
                CurrentBrowser.Reload();
                return true;
            }
            if (keyData == Keys.F5)
            {
                CurrentBrowser.Reload();
            } 
            if (keyData == Keys.F11)
            {
                fullScreenMenuItem.PerformClick();
            }  
            // Restores the bordered state even when not in full screen, reapplying the aero
            // settings.
            if (keyData == Keys.Escape)
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
                aeroMenuItem.PerformClick();
                TopMost = false;
                newWindowMenuItem.Visible = true;
                downloadMenuItem.Visible = true;
                infoMenuItem.Visible = true;
            }  
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// The same button shows the main menu in bordered mode and exits full screen in borderless
        /// mode, in the same way as Escape.
        /// </summary>
        private void menuButton_MouseDown(object s, MouseEventArgs e)
        {
            if (FormBorderStyle != FormBorderStyle.None)
            {
                mainMenu.Show(menuButton, new Point(0, menuButton.Height));
                CurrentBrowser.Select();
            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
                aeroMenuItem.PerformClick();
                TopMost = false;
                newWindowMenuItem.Visible = true;
                downloadMenuItem.Visible = true;
                infoMenuItem.Visible = true;
                CurrentBrowser.Select();
            }
        }
        /// <summary>
        /// Asks only when more than one tab is open; answering No cancels the close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (tabs.TabPages.Count > 1 && ConfirmCloseAll() == false)
            {
                  e.Cancel = true;
            }
        }
        /// <summary>
        /// Returns true only for Yes; closing the box any other way counts as No.
        /// </summary>
        public static bool ConfirmCloseAll()
        {
            DialogResult result = MessageBox.Show("Close all tabs?", "", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Opens at the same spot below menuButton as the main menu.
        /// </summary>
        private void websitesMenuItem_Click(object s, EventArgs e)
        {
            websitesMenu.Show(menuButton, new Point(0, menuButton.Height));
        }
        private void youTubeMenuItem_Click(object s, EventArgs e)
        {
            CurrentBrowser.Navigate("youtube.com");
        }
        private void facebookMenuItem_Click(object s, EventArgs e)
        {
            CurrentBrowser.Navigate("facebook.com");
        }
        private void twitterMenuItem_Click(object s, EventArgs e)
        {
            CurrentBrowser.Navigate("twitter.com");
        }
        private void wikipediaMenuItem_Click(object s, EventArgs e)
        {
            CurrentBrowser.Navigate("wikipedia.org");
        }
        private void googleMenuItem_Click(object s, EventArgs e)
        {
            CurrentBrowser.Navigate("google.com");
        }
        private void homeMenuItem_Click(object s, EventArgs e)
        {
            CurrentBrowser.Navigate("project-home.example");
        }
        /// <summary>
        /// A zero-size rectangle at the press point is inflated by SystemInformation.DragSize on
        /// each side. Example: press at (100,10) with DragSize 4x4 gives (96,6,8,8); leaving it
        /// over a tab starts DoDragDrop with that page as data.
        /// </summary>
        private void tabs_MouseMove(object s, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            Rectangle rcDragSize = new Rectangle(DragStartPosition, Size.Empty);
            rcDragSize.Inflate(SystemInformation.DragSize);

            TabPage tp = Hover();
            if (tp != null && !rcDragSize.Contains(e.X, e.Y))
                tabs.DoDragDrop(tp, DragDropEffects.All);

            // Reset after each left-button move, so later moves measure against Point.Empty until
            // the next press.
            DragStartPosition = Point.Empty;
        }
        /// <summary>
        /// The drop target comes from the cursor position via Hover. The tab rectangle is shrunk by
        /// 3 pixels per side, so a swap happens only well inside a tab, and the dragged page is
        /// reselected because Swap removes and reinserts it.
        /// </summary>
        private void tabs_DragOver(object s, DragEventArgs e)
        {
            TabPage tp = Hover();
            if (tp == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (e.Data.GetDataPresent(typeof(TabPage)))
            {
                e.Effect = DragDropEffects.Move;
                TabPage from = (TabPage)e.Data.GetData(typeof(TabPage));
                if (tp == from)
                    return;
                Rectangle rc = tabs.GetTabRect(tabs.TabPages.IndexOf(tp));
                rc.Inflate(-3, -3);
                if (rc.Contains(tabs.PointToClient(new Point(e.X, e.Y))))
                {
                    Swap(from, tp);
                    tabs.SelectedTab = from;
                }
            }
        }
        /// <summary>
        /// Converts the screen cursor position to TabControl coordinates; returns null when no tab
        /// header is under it.
        /// </summary>
        private TabPage Hover()
        {
            for (int i = 0; i <= tabs.TabCount - 1; i++)
                if (tabs.GetTabRect(i).Contains(tabs.PointToClient(Cursor.Position)))
                    return tabs.TabPages[i];
            return null;
        }
        /// <summary>
        /// Works for any order of the two pages. Example: [A,B,C] swapping A and C goes to [B,C,A]
        /// after the first insert, then [C,B,A].
        /// </summary>
        private void Swap(TabPage tp1, TabPage tp2)
        {
            int pos1 = tabs.TabPages.IndexOf(tp1);
            int pos2 = tabs.TabPages.IndexOf(tp2);
            tabs.TabPages.Remove(tp1);
            tabs.TabPages.Insert(pos2, tp1);
            tabs.TabPages.Remove(tp2);
            tabs.TabPages.Insert(pos1, tp2);
        }
        /// <summary>
        /// Starts Launcher.exe in the same way as newWindowMenuItem_Click.
        /// </summary>
        private void tools_(object s, EventArgs e)
        {
            try
            {
                Process.Start("Launcher.exe");
            }
            catch
            {
                MessageBox.Show("Launcher.exe is missing.");
            }
        }
        /// <summary>
        /// tabs is added to contentPanel before toolbarPanel, so the top-docked toolbar takes its
        /// strip first and tabs fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabs = new System.Windows.Forms.TabControl();
            this.mainMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.websitesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbarPanel = new System.Windows.Forms.Panel();
            this.addressBox = new System.Windows.Forms.TextBox();
            this.addressMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.goButton = new System.Windows.Forms.Button();
            this.searchButton = new System.Windows.Forms.Button();
            this.menuButton = new System.Windows.Forms.Button();
            this.newTabButton = new System.Windows.Forms.Button();
            this.closeTabButton = new System.Windows.Forms.Button();
            this.forwardButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.websitesMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.googleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.youTubeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.facebookMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.twitterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wikipediaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.aeroMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.titleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resizeTabsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenu.SuspendLayout();
            this.toolbarPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.websitesMenu.SuspendLayout();
            this.actionsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabs
            // 
            this.tabs.AllowDrop = true;
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Font = new System.Drawing.Font("Calibri", 12F);
            this.tabs.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tabs.ItemSize = new System.Drawing.Size(245, 22);
            this.tabs.Location = new System.Drawing.Point(0, 25);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(968, 570);
            this.tabs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabs.TabIndex = 0;
            this.tabs.SelectedIndexChanged += new System.EventHandler(this.tabs_SelectedIndexChanged);
            this.tabs.DragOver += new System.Windows.Forms.DragEventHandler(this.tabs_DragOver);
            this.tabs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabs_MouseDown);
            this.tabs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tabs_MouseMove);
            // 
            // mainMenu
            // 
            this.mainMenu.BackColor = System.Drawing.Color.White;
            this.mainMenu.DropShadowEnabled = false;
            this.mainMenu.Font = new System.Drawing.Font("Calibri", 12F);
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newWindowMenuItem,
            this.fullScreenMenuItem,
            this.downloadMenuItem,
            this.websitesMenuItem,
            this.infoMenuItem});
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.ShowImageMargin = false;
            this.mainMenu.Size = new System.Drawing.Size(140, 124);
            // 
            // newWindowMenuItem
            // 
            this.newWindowMenuItem.Font = new System.Drawing.Font("Calibri", 12F);
            this.newWindowMenuItem.Name = "newWindowMenuItem";
            this.newWindowMenuItem.Size = new System.Drawing.Size(139, 24);
            this.newWindowMenuItem.Text = "New Window";
            this.newWindowMenuItem.Click += new System.EventHandler(this.newWindowMenuItem_Click);
            // 
            // fullScreenMenuItem
            // 
            this.fullScreenMenuItem.Font = new System.Drawing.Font("Calibri", 12F);
            this.fullScreenMenuItem.Name = "fullScreenMenuItem";
            this.fullScreenMenuItem.Size = new System.Drawing.Size(139, 24);
            this.fullScreenMenuItem.Text = "Full Screen";
            this.fullScreenMenuItem.Click += new System.EventHandler(this.fullScreenMenuItem_Click);
            // 
            // downloadMenuItem
            // 
            this.downloadMenuItem.Font = new System.Drawing.Font("Calibri", 12F);
            this.downloadMenuItem.Name = "downloadMenuItem";
            this.downloadMenuItem.Size = new System.Drawing.Size(139, 24);
            this.downloadMenuItem.Text = "Download";
            this.downloadMenuItem.Click += new System.EventHandler(this.downloadMenuItem_Click);
            // 
            // websitesMenuItem
            // 
            this.websitesMenuItem.Font = new System.Drawing.Font("Calibri", 12F);
            this.websitesMenuItem.Name = "websitesMenuItem";
            this.websitesMenuItem.Size = new System.Drawing.Size(139, 24);
            this.websitesMenuItem.Text = "Websites";
            this.websitesMenuItem.Click += new System.EventHandler(this.websitesMenuItem_Click);
            // 
            // infoMenuItem
            // 
            this.infoMenuItem.Font = new System.Drawing.Font("Calibri", 12F);
            this.infoMenuItem.Name = "infoMenuItem";
            this.infoMenuItem.Size = new System.Drawing.Size(139, 24);
            this.infoMenuItem.Text = "Info";
            this.infoMenuItem.Click += new System.EventHandler(this.infoMenuItem_Click);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.BackColor = System.Drawing.Color.White;
            this.toolbarPanel.Controls.Add(this.addressBox);
            this.toolbarPanel.Controls.Add(this.goButton);
            this.toolbarPanel.Controls.Add(this.searchButton);
            this.toolbarPanel.Controls.Add(this.menuButton);
            this.toolbarPanel.Controls.Add(this.newTabButton);
            this.toolbarPanel.Controls.Add(this.closeTabButton);
            this.toolbarPanel.Controls.Add(this.forwardButton);
            this.toolbarPanel.Controls.Add(this.backButton);
            this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbarPanel.Location = new System.Drawing.Point(0, 0);
            this.toolbarPanel.Name = "toolbarPanel";
            this.toolbarPanel.Size = new System.Drawing.Size(968, 25);
            this.toolbarPanel.TabIndex = 1;
            // 
            // addressBox
            // 
            this.addressBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.addressBox.ContextMenuStrip = this.addressMenu;
            this.addressBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addressBox.Location = new System.Drawing.Point(140, 0);
            this.addressBox.Name = "addressBox";
            this.addressBox.Size = new System.Drawing.Size(723, 13);
            this.addressBox.TabIndex = 9;
            this.addressBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.addressBox_KeyDown);
            // 
            // addressMenu
            // 
            this.addressMenu.Name = "addressMenu";
            this.addressMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // goButton
            // 
            this.goButton.BackColor = System.Drawing.Color.White;
            this.goButton.BackgroundImage = global::ecraninternet.Properties.Resources.ButtonBackground;
            this.goButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.goButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.goButton.FlatAppearance.BorderSize = 0;
            this.goButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.goButton.Location = new System.Drawing.Point(863, 0);
            this.goButton.Name = "goButton";
            this.goButton.Size = new System.Drawing.Size(35, 25);
            this.goButton.TabIndex = 1;
            this.goButton.UseVisualStyleBackColor = false;
            this.goButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.goButton_MouseDown);
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.White;
            this.searchButton.BackgroundImage = global::ecraninternet.Properties.Resources.s;
            this.searchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.searchButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchButton.FlatAppearance.BorderSize = 0;
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.searchButton.Location = new System.Drawing.Point(898, 0);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(35, 25);
            this.searchButton.TabIndex = 4;
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.searchButton_MouseDown);
            // 
            // menuButton
            // 
            this.menuButton.BackColor = System.Drawing.Color.White;
            this.menuButton.BackgroundImage = global::ecraninternet.Properties.Resources.ButtonBackground;
            this.menuButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.menuButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.menuButton.FlatAppearance.BorderSize = 0;
            this.menuButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.menuButton.Location = new System.Drawing.Point(933, 0);
            this.menuButton.Name = "menuButton";
            this.menuButton.Size = new System.Drawing.Size(35, 25);
            this.menuButton.TabIndex = 0;
            this.menuButton.UseVisualStyleBackColor = false;
            this.menuButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.menuButton_MouseDown);
            // 
            // newTabButton
            // 
            this.newTabButton.BackColor = System.Drawing.Color.White;
            this.newTabButton.BackgroundImage = global::ecraninternet.Properties.Resources.p;
            this.newTabButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.newTabButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.newTabButton.FlatAppearance.BorderSize = 0;
            this.newTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.newTabButton.Location = new System.Drawing.Point(105, 0);
            this.newTabButton.Name = "newTabButton";
            this.newTabButton.Size = new System.Drawing.Size(35, 25);
            this.newTabButton.TabIndex = 5;
            this.newTabButton.UseVisualStyleBackColor = false;
            this.newTabButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.newTabButton_MouseDown);
            // 
            // closeTabButton
            // 
            this.closeTabButton.BackColor = System.Drawing.Color.White;
            this.closeTabButton.BackgroundImage = global::ecraninternet.Properties.Resources.m;
            this.closeTabButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.closeTabButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.closeTabButton.FlatAppearance.BorderSize = 0;
            this.closeTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closeTabButton.Location = new System.Drawing.Point(70, 0);
            this.closeTabButton.Name = "closeTabButton";
            this.closeTabButton.Size = new System.Drawing.Size(35, 25);
            this.closeTabButton.TabIndex = 6;
            this.closeTabButton.UseVisualStyleBackColor = false;
            this.closeTabButton.Visible = false;
            this.closeTabButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.closeTabButton_MouseDown);
            // 
            // forwardButton
            // 
            this.forwardButton.BackColor = System.Drawing.Color.White;
            this.forwardButton.BackgroundImage = global::ecraninternet.Properties.Resources.ButtonBackground;
            this.forwardButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.forwardButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.forwardButton.FlatAppearance.BorderSize = 0;
            this.forwardButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.forwardButton.Location = new System.Drawing.Point(35, 0);
            this.forwardButton.Name = "forwardButton";
            this.forwardButton.Size = new System.Drawing.Size(35, 25);
            this.forwardButton.TabIndex = 7;
            this.forwardButton.UseVisualStyleBackColor = false;
            this.forwardButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.forwardButton_MouseDown);
            // 
            // backButton
            // 
            this.backButton.AccessibleDescription = "";
            this.backButton.AccessibleName = "";
            this.backButton.BackColor = System.Drawing.Color.White;
            this.backButton.BackgroundImage = global::ecraninternet.Properties.Resources.ButtonBackground;
            this.backButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.backButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.backButton.FlatAppearance.BorderSize = 0;
            this.backButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.backButton.Location = new System.Drawing.Point(0, 0);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(35, 25);
            this.backButton.TabIndex = 8;
            this.backButton.UseVisualStyleBackColor = false;
            this.backButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.backButton_MouseDown);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tabs);
            this.contentPanel.Controls.Add(this.toolbarPanel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(968, 595);
            this.contentPanel.TabIndex = 2;
            this.contentPanel.Visible = false;
            this.contentPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.contentPanel_MouseDown);
            // 
            // websitesMenu
            // 
            this.websitesMenu.BackColor = System.Drawing.Color.White;
            this.websitesMenu.DropShadowEnabled = false;
            this.websitesMenu.Font = new System.Drawing.Font("Calibri", 12F);
            this.websitesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.googleMenuItem,
            this.youTubeMenuItem,
            this.facebookMenuItem,
            this.twitterMenuItem,
            this.wikipediaMenuItem,
            this.homeMenuItem});
            this.websitesMenu.Name = "websitesMenu";
            this.websitesMenu.ShowImageMargin = false;
            this.websitesMenu.Size = new System.Drawing.Size(119, 148);
            // 
            // googleMenuItem
            // 
            this.googleMenuItem.Font = new System.Drawing.Font("Calibri", 12F);
            this.googleMenuItem.Name = "googleMenuItem";
            this.googleMenuItem.Size = new System.Drawing.Size(118, 24);
            this.googleMenuItem.Text = "Google";
            this.googleMenuItem.Click += new System.EventHandler(this.googleMenuItem_Click);
            // 
            // youTubeMenuItem
            // 
            this.youTubeMenuItem.Font = new System.Drawing.Font("Calibri", 12F);
            this.youTubeMenuItem.Name = "youTubeMenuItem";
            this.youTubeMenuItem.Size = new System.Drawing.Size(118, 24);
            this.youTubeMenuItem.Text = "YouTube";
            this.youTubeMenuItem.Click += new System.EventHandler(this.youTubeMenuItem_Click);
            // 
            // facebookMenuItem
            // 
            this.facebookMenuItem.Font = new System.Drawing.Font("Calibri", 12F);
            this.facebookMenuItem.Name = "facebookMenuItem";
            this.facebookMenuItem.Size = new System.Drawing.Size(118, 24);
            this.facebookMenuItem.Text = "Facebook";
            this.facebookMenuItem.Click += new System.EventHandler(this.facebookMenuItem_Click);
            // 
            // twitterMenuItem
            // 
            this.twitterMenuItem.Font = new System.Drawing.Font("Calibri", 12F);
            this.twitterMenuItem.Name = "twitterMenuItem";
            this.twitterMenuItem.Size = new System.Drawing.Size(118, 24);
            this.twitterMenuItem.Text = "Twitter";
            this.twitterMenuItem.Click += new System.EventHandler(this.twitterMenuItem_Click);
            // 
            // wikipediaMenuItem
            // 
            this.wikipediaMenuItem.Font = new System.Drawing.Font("Calibri", 12F);
            this.wikipediaMenuItem.Name = "wikipediaMenuItem";
            this.wikipediaMenuItem.Size = new System.Drawing.Size(118, 24);
            this.wikipediaMenuItem.Text = "Wikipedia";
            this.wikipediaMenuItem.Click += new System.EventHandler(this.wikipediaMenuItem_Click);
            // 
            // homeMenuItem
            // 
            this.homeMenuItem.Font = new System.Drawing.Font("Calibri", 12F);
            this.homeMenuItem.Name = "homeMenuItem";
            this.homeMenuItem.Size = new System.Drawing.Size(118, 24);
            this.homeMenuItem.Text = "Home";
            this.homeMenuItem.Click += new System.EventHandler(this.homeMenuItem_Click);
            // 
            // actionsMenu
            // 
            this.actionsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aeroMenuItem,
            this.titleMenuItem,
            this.newTabMenuItem,
            this.resizeTabsMenuItem});
            this.actionsMenu.Name = "actionsMenu";
            this.actionsMenu.Size = new System.Drawing.Size(68, 92);
            // 
            // aeroMenuItem
            // 
            this.aeroMenuItem.Name = "aeroMenuItem";
            this.aeroMenuItem.Size = new System.Drawing.Size(67, 22);
            this.aeroMenuItem.Click += new System.EventHandler(this.aeroMenuItem_Click);
            // 
            // titleMenuItem
            // 
            this.titleMenuItem.Name = "titleMenuItem";
            this.titleMenuItem.Size = new System.Drawing.Size(67, 22);
            this.titleMenuItem.Click += new System.EventHandler(this.titleMenuItem_Click);
            // 
            // newTabMenuItem
            // 
            this.newTabMenuItem.Name = "newTabMenuItem";
            this.newTabMenuItem.Size = new System.Drawing.Size(67, 22);
            this.newTabMenuItem.Click += new System.EventHandler(this.newTabMenuItem_Click);
            // 
            // resizeTabsMenuItem
            // 
            this.resizeTabsMenuItem.Name = "resizeTabsMenuItem";
            this.resizeTabsMenuItem.Size = new System.Drawing.Size(67, 22);
            this.resizeTabsMenuItem.Click += new System.EventHandler(this.resizeTabsMenuItem_Click);
            // 
            // MainForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(968, 595);
            this.Controls.Add(this.contentPanel);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(664, 454);
            this.Name = "MainForm2";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ecran internet";
            this.Load += new System.EventHandler(this.MainForm2_Load);
            this.mainMenu.ResumeLayout(false);
            this.toolbarPanel.ResumeLayout(false);
            this.toolbarPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.websitesMenu.ResumeLayout(false);
            this.actionsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
