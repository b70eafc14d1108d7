// Stand-in for GeckoFX's GeckoWebBrowser: no registry serves GeckoFX, and the Gecko engine is not rebuilt.
// It loads a page with System.Net (http, https, file), shows its source as text, takes the <title>,
// keeps each browser's history and raises DocumentCompleted on the UI thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Gecko
{
    public class GeckoWebBrowser : Control
    {
        private readonly TextBox page = new TextBox();
        private readonly List<string> history = new List<string>();
        private int current = -1;

        public GeckoWebBrowser()
        {
            DocumentTitle = "";
            page.Multiline = true;
            page.ReadOnly = true;
            page.ScrollBars = ScrollBars.Both;
            page.Dock = DockStyle.Fill;
            page.BackColor = System.Drawing.Color.White;
            page.Font = new System.Drawing.Font("Calibri", 12F);
            Controls.Add(page);
        }

        public event EventHandler DocumentCompleted;
        public string DocumentTitle { get; private set; }
        public Uri Url { get; private set; }

        public void Navigate(string address)
        {
            if (!address.Contains("://"))
                address = "http://" + address;
            history.RemoveRange(current + 1, history.Count - current - 1);
            history.Add(address);
            current++;
            Load();
        }

        public void GoBack()
        {
            if (current > 0)
            {
                current--;
                Load();
            }
        }

        public void GoForward()
        {
            if (current < history.Count - 1)
            {
                current++;
                Load();
            }
        }

        public void Reload()
        {
            if (current >= 0)
                Load();
        }

        private void Load()
        {
            string address = history[current];
            SynchronizationContext ui = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(delegate
            {
                string text, title;
                try
                {
                    // Requests go through System.Net, and so through WebRequest.DefaultWebProxy,
                    // unlike the Gecko engine, which uses its own network stack and proxy
                    // preferences.
                    using (WebResponse response = WebRequest.Create(address).GetResponse())
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                        text = reader.ReadToEnd();
                    Match m = Regex.Match(text, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    title = m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value).Trim() : "";
                }
                catch (Exception e)
                {
                    text = title = e.Message;
                }
                ui.Post(delegate
                {
                    Url = new Uri(address);
                    DocumentTitle = title;
                    page.Text = text;
                    if (DocumentCompleted != null)
                        DocumentCompleted(this, EventArgs.Empty);
                }, null);
            });
        }
    }
}
