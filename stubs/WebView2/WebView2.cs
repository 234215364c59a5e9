// Stand-in for the WebView2 WinForms control (NuGet package Microsoft.Web.WebView2) on this machine,
// where the Microsoft Edge WebView2 runtime, a renderer, does not exist. Only the members that
// BrowserForm uses. Navigation is real but plain: the address is fetched with an HTTP GET and its
// <title> read; nothing is rendered and no script runs. On Windows the real package is used.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All, Document, Stylesheet, Image, Media, Font, Script }

    public class CoreWebView2Environment { }

    public class CoreWebView2CreationProperties { }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
        public string Uri { get; internal set; }
        public bool Cancel { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
    }

    public class CoreWebView2SourceChangedEventArgs : EventArgs
    {
        public bool IsNewDocument { get; internal set; }
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
        public Exception InitializationException { get; internal set; }
    }

    public class CoreWebView2AcceleratorKeyPressedEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class CoreWebView2NewWindowRequestedEventArgs : EventArgs
    {
        public string Uri { get; internal set; }
        public bool Handled { get; set; }
    }

    public class CoreWebView2
    {
        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly WinForms.WebView2 owner;

        internal CoreWebView2(WinForms.WebView2 owner)
        {
            this.owner = owner;
        }

        public string Source { get; private set; } = "about:blank";
        public string DocumentTitle { get; private set; } = "";

        public event EventHandler<CoreWebView2SourceChangedEventArgs> SourceChanged;
        public event EventHandler<object> HistoryChanged;
        public event EventHandler<object> DocumentTitleChanged;
        public event EventHandler<CoreWebView2NewWindowRequestedEventArgs> NewWindowRequested;

        /// <summary>Raises NavigationStarting, fetches the page off the UI thread, then raises the
        /// source, history, title and completion events on the thread that navigated.</summary>
        public async void Navigate(string uri)
        {
            var starting = new CoreWebView2NavigationStartingEventArgs { Uri = uri };
            owner.OnNavigationStarting(starting);
            if (starting.Cancel)
                return;
            bool success = false;
            string title = uri;
            try
            {
                using (HttpResponseMessage answer = await http.GetAsync(uri))
                {
                    success = answer.IsSuccessStatusCode;
                    Match found = Regex.Match(await answer.Content.ReadAsStringAsync(), @"<title[^>]*>([^<]*)</title>", RegexOptions.IgnoreCase);
                    if (found.Success)
                        title = System.Net.WebUtility.HtmlDecode(found.Groups[1].Value.Trim());
                }
            }
            catch (Exception)
            {
            }
            Source = uri;
            var changed = new CoreWebView2SourceChangedEventArgs { IsNewDocument = true };
            SourceChanged?.Invoke(this, changed);
            owner.OnSourceChanged(changed);
            HistoryChanged?.Invoke(this, null);
            DocumentTitle = title;
            DocumentTitleChanged?.Invoke(this, null);
            owner.OnNavigationCompleted(new CoreWebView2NavigationCompletedEventArgs { IsSuccess = success });
        }

        /// <summary>There is no script engine here: every script answers "null".</summary>
        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            return Task.FromResult("null");
        }

        /// <summary>Nothing is loaded but the page itself, so no resource request is ever filtered.</summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext)
        {
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control, ISupportInitialize
    {
        private Uri source;
        private double zoomFactor = 1;

        public CoreWebView2CreationProperties CreationProperties { get; set; }
        public Color DefaultBackgroundColor { get; set; } = Color.White;
        public CoreWebView2 CoreWebView2 { get; private set; }

        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
        public event EventHandler<CoreWebView2SourceChangedEventArgs> SourceChanged;
        public event EventHandler<EventArgs> ZoomFactorChanged;
        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;

        public Uri Source
        {
            get { return source; }
            // Before EnsureCoreWebView2Async has run, a value is only stored, and it is navigated
            // to once the core is made. The real control starts that initialization itself when
            // Source is set.
            set
            {
                source = value;
                if (CoreWebView2 != null && value != null && value.AbsoluteUri != CoreWebView2.Source)
                    CoreWebView2.Navigate(value.AbsoluteUri);
            }
        }

        public double ZoomFactor
        {
            get { return zoomFactor; }
            set
            {
                if (value == zoomFactor)
                    return;
                zoomFactor = value;
                ZoomFactorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unlike the real control, whose initialization finishes later on the UI thread, this stub
        /// does all its work before it returns an already completed task. It creates the core,
        /// raises CoreWebView2InitializationCompleted and starts navigating to any stored Source.
        /// The environment argument is ignored.
        /// </summary>
        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2(this);
                CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs { IsSuccess = true });
                if (source != null)
                    CoreWebView2.Navigate(source.AbsoluteUri);
            }
            return Task.CompletedTask;
        }

        internal void OnNavigationStarting(CoreWebView2NavigationStartingEventArgs e) => NavigationStarting?.Invoke(this, e);
        internal void OnNavigationCompleted(CoreWebView2NavigationCompletedEventArgs e) => NavigationCompleted?.Invoke(this, e);

        internal void OnSourceChanged(CoreWebView2SourceChangedEventArgs e)
        {
            source = new Uri(CoreWebView2.Source);
            SourceChanged?.Invoke(this, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
