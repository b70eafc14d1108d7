/*
 * Tests drive MainForm2 as a user would, reaching its private fields and protected methods by
 * reflection. The static constructor starts a loopback HTTP proxy and makes it
 * WebRequest.DefaultWebProxy, so every http load returns a page whose title is the requested URL,
 * and each answered request is counted. Each test gets a fresh form, shown and pumped in the
 * constructor, and Dispose closes every open form afterwards. Load and Until pump the message loop
 * while waiting for DocumentCompleted, which is delivered through the UI SynchronizationContext.
 * Answer closes message boxes from a timer so that modal calls return.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Gecko;
using Xunit;

namespace ecraninternet
{
    public class MainForm2Tests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, so the real port can only be read from
        /// LocalEndpoint after Start.
        /// </summary>
        static readonly TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Shared by every test and only ever grows, so tests compare it before and after an action
        /// rather than against a fixed number.
        /// </summary>
        static int requests;
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test starts from its own
        /// MainForm2.
        /// </summary>
        readonly MainForm2 form = new MainForm2();

        static MainForm2Tests()
        {
            // Every http page comes from this listener on 127.0.0.1, as a proxy: its title is the address asked for.
            proxy.Start();
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)proxy.LocalEndpoint).Port);
            // A background thread does not keep the test process alive once the tests end. Clients
            // are served one at a time, in the order they connect.
            new Thread(delegate ()
            {
                while (true)
                    using (TcpClient client = proxy.AcceptTcpClient())
                    {
                        StreamReader reader = new StreamReader(client.GetStream());
                        string address = reader.ReadLine().Split(' ')[1];
                        // The headers are skipped up to the blank line that ends them, so the
                        // answer is sent only after the whole request has been read.
                        while (reader.ReadLine() != "") { }
                        // Incremented on the listener thread and read on the UI thread, so
                        // Interlocked is used.
                        Interlocked.Increment(ref requests);
                        byte[] page = Encoding.UTF8.GetBytes("<html><title>" + address + "</title></html>");
                        // With HTTP/1.0 and a Content-Length, the body ends at the given length,
                        // and disposing the client then closes the connection.
                        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + page.Length + "\r\n\r\n");
                        client.GetStream().Write(head, 0, head.Length);
                        client.GetStream().Write(page, 0, page.Length);
                    }
            }) { IsBackground = true }.Start();
        }

        public MainForm2Tests()
        {
            // Showing the form and pumping pending messages creates its handles and settles the
            // initial focus, which the first test checks through ActiveControl.
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Disposing a form removes it from OpenForms, so the list is copied first. This also
            // disposes the info, download and message forms that tests open.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
        }

        /// <summary>
        /// Reads a private instance field of MainForm2 by name. GetField gives null for an unknown
        /// name, so a renamed field fails here with a NullReferenceException.
        /// </summary>
        T Get<T>(string name)
        {
            return (T)typeof(MainForm2).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        TabControl Tabs { get { return Get<TabControl>("tabs"); } }
        TextBox AddressBox { get { return Get<TextBox>("addressBox"); } }
        /// <summary>
        /// Takes the browser to be the first control of the selected tab page.
        /// </summary>
        GeckoWebBrowser Browser { get { return (GeckoWebBrowser)Tabs.SelectedTab.Controls[0]; } }

        /// <summary>
        /// Invokes a protected On* method, such as OnMouseDown, on the control. Invoke dispatches
        /// virtually, so overrides and handlers attached to the event both run.
        /// </summary>
        static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        // A click: the control takes the focus, as under a real mouse, then its MouseDown runs.
        void Mouse(string name)
        {
            Control control = Get<Control>(name);
            control.Select();
            // The arguments are the left button, one click, point (1, 1) and no wheel delta.
            Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        void Key(Keys keys)
        {
            // Sends the key combination down the form's command-key path, with a default Message,
            // and without real keyboard messages.
            typeof(MainForm2).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new Message(), keys });
        }

        /// <summary>
        /// Pumps messages every 10 ms for up to 10 seconds, so posted callbacks run on this thread.
        /// The final assert checks once more, so success on the last pass still counts and a
        /// timeout fails the test.
        /// </summary>
        static void Until(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < 10)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        // Runs act, waits for the selected tab's page to load.
        void Load(Action act)
        {
            // Taken before act runs, so the handler is added to and removed from the same browser
            // even if act changes the selection.
            GeckoWebBrowser browser = Browser;
            int loaded = 0;
            // The counter is hooked up before act, so a completion raised during act is not
            // missed. The wait ends at the first completed load.
            EventHandler count = delegate { loaded++; };
            browser.DocumentCompleted += count;
            act();
            Until(() => loaded > 0);
            // Unhooked so that later loads in the same test do not touch this counter.
            browser.DocumentCompleted -= count;
        }

        void Go(string address)
        {
            AddressBox.Text = address;
            // Enter is raised on the address box's KeyDown, which is the path for typing an
            // address.
            Load(() => Raise(AddressBox, "OnKeyDown", new KeyEventArgs(Keys.Enter)));
        }

        // Runs act while answering the first message box with answer; gives back its text, or null where none opened.
        static string Answer(DialogResult answer, Action act)
        {
            string text = null;
            // A Windows Forms timer ticks on the UI thread, including inside a message box's modal
            // loop, so it can answer while act is blocked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Finds the box by its type name, MessageBoxForm, and reads its private
                // msgbox_text field. Ticks that find no box do nothing.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null)
                    return;
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // Setting DialogResult on the modal box closes it, so the call inside act returns.
                box.DialogResult = answer;
            };
            timer.Start();
            act();
            // Stopping the timer here keeps it from answering boxes opened after act returns.
            timer.Dispose();
            return text;
        }

        [Fact]
        public void StartsWithOneNewTabAndTheAddressBoxFocused()
        {
            // At start there is exactly one tab, titled New Tab.
            Assert.Equal(new[] { "New Tab" }, Tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
            Assert.IsType<GeckoWebBrowser>(Tabs.SelectedTab.Controls[0]);
            // The close button is expected to be hidden while only one tab is open.
            Assert.False(Get<Button>("closeTabButton").Visible);
            Assert.Same(AddressBox, form.ActiveControl);
            Assert.Equal(true, GeckoPreferences.Default["extensions.blocklist.enabled"]);
        }

        [Fact]
        public void NewTabButtonAndCtrlTOpenASelectedNewTab()
        {
            foreach (Action open in new Action[] { () => Mouse("newTabButton"), () => Key(Keys.Control | Keys.T) })
            {
                GeckoWebBrowser before = Browser;
                AddressBox.Text = "typed";
                open();
                Assert.Equal(Tabs.TabCount - 1, Tabs.SelectedIndex);
                Assert.Equal("New Tab", Tabs.SelectedTab.Text);
                Assert.NotSame(before, Browser);
                Assert.True(Get<Button>("closeTabButton").Visible);
                Assert.Equal("", AddressBox.Text);
            }
            // One tab is opened by each of the two routes, on top of the starting tab, which gives
            // 3.
            Assert.Equal(3, Tabs.TabCount);
        }

        [Fact]
        public void CloseTabClosesTheSelectedTabAndSelectsTheLast()
        {
            Key(Keys.Control | Keys.T);
            Key(Keys.Control | Keys.T);
            // There are three tabs here. The middle one is closed first, and the last one is
            // expected to be selected afterwards.
            TabPage first = Tabs.TabPages[0], last = Tabs.TabPages[2];
            Tabs.SelectedIndex = 1;
            Mouse("closeTabButton");
            Assert.Equal(new[] { first, last }, Tabs.TabPages.Cast<TabPage>());
            Assert.Same(last, Tabs.SelectedTab);
            Assert.True(Get<Button>("closeTabButton").Visible);
            Mouse("closeTabButton");
            // This click reaches the now hidden button because Raise calls OnMouseDown directly.
            // The single remaining tab must stay open.
            Mouse("closeTabButton");
            Assert.Equal(new[] { first }, Tabs.TabPages.Cast<TabPage>());
            Assert.False(Get<Button>("closeTabButton").Visible);
            Key(Keys.Control | Keys.T);
            Assert.Equal(1, Tabs.SelectedIndex);
        }

        [Fact]
        public void EachTabKeepsItsPageAndSwitchingShowsItsAddress()
        {
            Go("a.test");
            Key(Keys.Control | Keys.T);
            Go("b.test/page");
            Key(Keys.Control | Keys.T);
            Tabs.SelectedIndex = 0;
            Assert.Equal("a.test", AddressBox.Text);
            // The tab text is the page title, which the proxy sets to the full requested URL.
            Assert.Equal("http://a.test/", Tabs.TabPages[0].Text);
            Tabs.SelectedIndex = 2;
            Assert.Equal("", AddressBox.Text);
            Tabs.SelectedIndex = 1;
            Assert.Equal("b.test/page", AddressBox.Text);
            Assert.Equal("http://b.test/page", Tabs.TabPages[1].Text);
        }

        [Fact]
        public void DraggingATabOverAnotherSwapsThem()
        {
            Key(Keys.Control | Keys.T);
            // Pumped so the new tab's header is laid out before its rectangle is read.
            Application.DoEvents();
            TabPage first = Tabs.TabPages[0], second = Tabs.TabPages[1];
            System.Drawing.Rectangle over = Tabs.GetTabRect(1);
            // The centre of the second tab header, converted to screen coordinates, as
            // DragEventArgs carries them.
            System.Drawing.Point point = Tabs.PointToScreen(new System.Drawing.Point(over.X + over.Width / 2, over.Y + over.Height / 2));
            Cursor.Position = point;
            // The drag data holds the first TabPage. It is expected to swap places with the tab
            // under the pointer and stay selected.
            Raise(Tabs, "OnDragOver", new DragEventArgs(new DataObject(first), 1, point.X, point.Y, DragDropEffects.All, DragDropEffects.None));
            Assert.Equal(new[] { second, first }, Tabs.TabPages.Cast<TabPage>());
            Assert.Same(first, Tabs.SelectedTab);
        }

        [Fact]
        public void MenuButtonOpensTheMainMenuAndWebsitesTheSitesMenu()
        {
            Mouse("menuButton");
            ContextMenuStrip menu = Get<ContextMenuStrip>("mainMenu");
            Assert.True(menu.Visible);
            // The main menu is expected to hold exactly these five items, in this order.
            Assert.Equal(new[] { "New Window", "Full Screen", "Download", "Websites", "Info" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            Get<ToolStripMenuItem>("websitesMenuItem").PerformClick();
            Assert.True(Get<ContextMenuStrip>("websitesMenu").Visible);
        }

        // Mono runs Launcher.exe as mono-sgen: it is known by its command line.
        static Process[] Launchers()
        {
            return Process.GetProcesses().Where(p =>
            {
                // Reads /proc/<pid>/cmdline, which exists only on Linux. A process that exits
                // meanwhile throws an IOException and is skipped.
                try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("Launcher.exe"); }
                catch (IOException) { return false; }
            }).ToArray();
        }

        [Fact]
        public void NewWindowStartsLauncherFromTheProgramsFolderOrSaysItIsMissing()
        {
            string folder = Environment.CurrentDirectory;
            try
            {
                // The test output folder, where Launcher.exe is expected, becomes the working
                // directory.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                // Launchers already running are recorded, so the wait below picks only the one
                // this shortcut starts.
                int[] before = Launchers().Select(p => p.Id).ToArray();
                Assert.Null(Answer(DialogResult.OK, () => Key(Keys.Control | Keys.N)));
                Process started = null;
                Until(() => (started = Launchers().FirstOrDefault(p => !before.Contains(p.Id))) != null);
                started.Kill();
                // The temp folder holds no Launcher.exe, so the menu item must report it instead
                // of starting one.
                Environment.CurrentDirectory = Path.GetTempPath();
                Assert.Equal("Launcher.exe is missing.", Answer(DialogResult.OK, () => Get<ToolStripMenuItem>("newWindowMenuItem").PerformClick()));
            }
            finally
            {
                // The working directory is process-wide, so it is restored even when an assert
                // fails.
                Environment.CurrentDirectory = folder;
            }
        }

        [Fact]
        public void FullScreenAndBackByEscapeOrTheMenuButton()
        {
            foreach (Action back in new Action[] { () => Key(Keys.Escape), () => Mouse("menuButton") })
            {
                Key(Keys.F11);
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                Assert.True(form.TopMost);
                // Available is read rather than Visible, because Visible is false for every item
                // of a menu that is not shown.
                Assert.False(Get<ToolStripMenuItem>("newWindowMenuItem").Available || Get<ToolStripMenuItem>("downloadMenuItem").Available || Get<ToolStripMenuItem>("infoMenuItem").Available);
                back();
                Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);
                Assert.False(form.TopMost);
                Assert.True(Get<ToolStripMenuItem>("newWindowMenuItem").Available && Get<ToolStripMenuItem>("downloadMenuItem").Available && Get<ToolStripMenuItem>("infoMenuItem").Available);
            }
            Get<ToolStripMenuItem>("fullScreenMenuItem").PerformClick();
            Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
        }

        [Fact]
        public void ClosingWithManyTabsAsksAndNoKeepsTheWindow()
        {
            Key(Keys.Control | Keys.T);
            // With two tabs open, closing asks first, and answering No keeps the form.
            Assert.Equal("Close all tabs?", Answer(DialogResult.No, form.Close));
            Assert.False(form.IsDisposed);
            Mouse("closeTabButton");
            // With one tab there is no question, and a shown non-modal form is disposed when it
            // closes.
            Assert.Null(Answer(DialogResult.No, form.Close));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void GlassFrameAndWindowDragRunThroughTheWin32StandIn()
        {
            Get<ToolStripMenuItem>("aeroMenuItem").PerformClick();
            // Mouse-downs on the panel and the tabs only need to run without throwing.
            Mouse("contentPanel");
            Mouse("tabs");
            Assert.Equal(Get<Panel>("contentPanel").BackColor, form.TransparencyKey);
            // dwmapi reads MARGINS as four ints: left, right, top, bottom.
            foreach (Type margins in new[] { typeof(MainForm2.MARGINS), typeof(MainForm2.DwmInterop.MARGINS) })
            {
                Assert.Equal(16, Marshal.SizeOf(margins));
                // Four 4-byte ints give 16 bytes, and Top follows Left and Right, so it sits at
                // offset 8.
                Assert.Equal((IntPtr)8, Marshal.OffsetOf(margins, "Top"));
            }
        }

        [Fact]
        public void GoToAnAddressByEnterOrTheGoButton()
        {
            Go("www.example.com");
            Assert.Equal("http://www.example.com/", Browser.Url.ToString());
            Assert.Equal("example.com", AddressBox.Text);
            Assert.Equal("http://www.example.com/", Tabs.SelectedTab.Text);
            AddressBox.Text = "example.org/x";
            Load(() => Mouse("goButton"));
            Assert.Equal("example.org/x", AddressBox.Text);
            // From here on, an empty address must reach the proxy neither by the Go button nor by
            // Enter.
            int asked = requests;
            AddressBox.Text = "";
            Mouse("goButton");
            Raise(AddressBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            // The sleep and the pump give any stray request time to arrive and be counted before
            // the check.
            Thread.Sleep(200);
            Application.DoEvents();
            Assert.Equal(asked, requests);
        }

        [Fact]
        public void SearchGoesToGoogleWithTheAddressBoxText()
        {
            AddressBox.Text = "cats";
            Load(() => Mouse("searchButton"));
            Assert.Equal("http://google.com/#q=cats", Browser.Url.ToString());
            Assert.Equal("google.com/#q=cats", AddressBox.Text);
        }

        [Fact]
        public void BackAndForwardButtons()
        {
            Go("a.test");
            Go("b.test");
            Load(() => Mouse("backButton"));
            Assert.Equal("a.test", AddressBox.Text);
            Load(() => Mouse("forwardButton"));
            Assert.Equal("b.test", AddressBox.Text);
        }

        [Fact]
        public void CtrlRAndF5Reload()
        {
            Go("a.test");
            foreach (Keys reload in new[] { Keys.Control | Keys.R, Keys.F5 })
            {
                int asked = requests;
                Load(() => Key(reload));
                // Each reload must fetch the page again, which shows as exactly one new request at
                // the proxy.
                Assert.Equal(asked + 1, requests);
                Assert.Equal("http://a.test/", Browser.Url.ToString());
            }
        }

        [Fact]
        public void WebsitesMenuGoesToEachSite()
        {
            string[][] sites = {
                new[] { "googleMenuItem", "http://google.com/" }, new[] { "youTubeMenuItem", "http://youtube.com/" },
                new[] { "facebookMenuItem", "http://facebook.com/" }, new[] { "twitterMenuItem", "http://twitter.com/" },
                new[] { "wikipediaMenuItem", "http://wikipedia.org/" }, new[] { "homeMenuItem", "http://project-home.example/" } };
            foreach (string[] site in sites)
            {
                Load(() => Get<ToolStripMenuItem>(site[0]).PerformClick());
                Assert.Equal(site[1], Browser.Url.ToString());
                // The tab text equals the URL because the proxy makes each page's title its own
                // address.
                Assert.Equal(site[1], Tabs.SelectedTab.Text);
            }
        }

        [Fact]
        public void InfoShowsTheProgramsNameAndVersion()
        {
            Get<ToolStripMenuItem>("infoMenuItem").PerformClick();
            // Info is expected to open exactly one MainForm.
            MainForm info = Application.OpenForms.OfType<MainForm>().Single();
            Assert.Equal("Info", info.Text);
            Assert.Contains("ecran internet", info.Controls[0].Text);
            Assert.Contains(Application.ProductVersion, info.Controls[0].Text);
        }

        [Fact]
        public void DownloadSavesIntoDownloadsOrShowsTheError()
        {
            Get<ToolStripMenuItem>("downloadMenuItem").PerformClick();
            BrowserForm download = Application.OpenForms.OfType<BrowserForm>().Single();
            Control address = download.Controls.OfType<TextBox>().Single(), result = download.Controls.OfType<Label>().Single();
            Button button = download.Controls.OfType<Button>().Single();
            // A GUID file name keeps the download from clashing with files already in Downloads.
            string name = Guid.NewGuid() + ".txt", source = Path.Combine(Path.GetTempPath(), name);
            string saved = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads", name);
            File.WriteAllText(source, "file");
            try
            {
                address.Text = new Uri(source).AbsoluteUri;
                button.PerformClick();
                Assert.Equal(saved, result.Text);
                Assert.Equal("file", File.ReadAllText(saved));
                File.Delete(saved);
                File.Delete(source);
                button.PerformClick();
                // Once the source is deleted, the label must show an error message instead of the
                // path, and nothing must be saved.
                Assert.NotEqual(saved, result.Text);
                Assert.False(File.Exists(saved));
            }
            finally
            {
                // File.Delete does not throw for a missing file, so this cleanup is harmless after
                // the deletes above.
                File.Delete(saved);
                File.Delete(source);
            }
        }
    }
}
