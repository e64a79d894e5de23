/*
 * Defines the thumbnail-provider contract and an HTML provider that renders a file in an offscreen
 * WebBrowser. The HTML provider's CreateThumbnail reads the file on a worker task and loads the
 * text into the browser. It then pumps messages until the document is complete or ten seconds
 * pass, and paints the document through OLE into a bitmap sized to fit the requested maximum. The
 * HTML provider stores failures in Error instead of throwing, and a null image means no thumbnail.
 * CreateThumbnails runs the same path for many files.
 */
using AK.WinForms.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FilePageNavigator.ImageProviders
{
    public abstract class ImageProviderBase
    {
        /// <summary>
        /// Set by providers when a thumbnail fails; a later successful call does not reset it, so
        /// it can still hold an earlier failure.
        /// </summary>
        public Exception Error {get;protected set;}
        /// <summary>
        /// The HTML and PDF providers return null when no thumbnail could be made; each returned
        /// image is new and belongs to the caller.
        /// </summary>
        public abstract Image CreateThumbnail(string FFileName, Size maxThumbnailSize);
    }
    public class HtmlImageProvider:ImageProviderBase
    {
        private bool _isDocumentTextSet = false;
        /// <summary>
        /// Multiplier for the OleDraw rectangle; with 1, the document is drawn at the bitmap's own
        /// size.
        /// </summary>
        int _magnify;
        /// <summary>
        /// Size of the offscreen browser, and also the source size that GetThumbnailSize fits into
        /// maxThumbnailSize.
        /// </summary>
        Size _windowSize;
        [DllImport("KERNEL32.DLL",EntryPoint="SetProcessWorkingSetSize",SetLastError=true,CallingConvention = CallingConvention.StdCall)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr pProcess,int dwMinimumWorkingSetSize,int dwMaximumWorkingSetSize);
        [DllImport("KERNEL32.DLL",EntryPoint="GetCurrentProcess",SetLastError=true,CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr GetCurrentProcess();
        /// <summary>
        /// Asks Windows to trim the working set (-1 for both sizes), then collects twice around the
        /// finalizer wait, so objects freed by finalizers are collected too.
        /// </summary>
        public static void MinimizeRelease()
        {
            IntPtr pHandle = GetCurrentProcess();
            SetProcessWorkingSetSize(pHandle,-1,-1);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
        public HtmlImageProvider(int magnify, Size windowSize)
        {
            _magnify = magnify;
            _windowSize = windowSize;
        }
        #region auxilliary
        /// <summary>
        /// Builds the list eagerly; a failed file adds a null entry, so positions match the input,
        /// and only non-null images get the bare file name in Tag.
        /// </summary>
        public IEnumerable<Image> CreateThumbnails(IEnumerable<string> FFileNames, Size maxThumbnailSize)
        {
            var result = new List<Image>();
            foreach (var fn in FFileNames)
            {
                var img = CreateThumbnail(fn, maxThumbnailSize);
                if (img != null)
                {
                    img.Tag = Path.GetFileName(fn);
                }
                result.Add(img);
            }
            return result;
        }
        private async void SetBrowserText(Task<string> t, WebBrowser browser)
        {
            try
            {
                var s = await t;
                browser.DocumentText = s;
                _isDocumentTextSet = true;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// WebBrowser raises DocumentCompleted per frame, so only the event for the browser's own
        /// URL counts; after it, navigation is turned off so the rendered page stays.
        /// </summary>
        private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (e.Url.AbsolutePath != (sender as WebBrowser).Url.AbsolutePath)
            {
                return;
            }
            (sender as WebBrowser).AllowNavigation = false;
        }
        /// <summary>
        /// Lets the catch below also catch corrupted-state exceptions, such as access violations,
        /// thrown from the ActiveX control.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public override Image CreateThumbnail(string FFileName, Size maxThumbnailSize)
        {
            Image img = null;
            // The read runs while the browser is set up; a read failure surfaces at Wait as an
            // AggregateException and ends in Error.
            var t = Task.Run(() => File.ReadAllText(FFileName));
            try
            {
                // Installed as the ActiveX object's client site before any document text is set.
                DummyClientSite cs = new DummyClientSite();
                using (var browser = new WebBrowser())
                {
                    int tickCount = 0;
                    browser.Size = _windowSize;
                    browser.ScriptErrorsSuppressed = true;
                    browser.ScrollBarsEnabled = false;
                    ((IOleObject)browser.ActiveXInstance).SetClientSite(cs);
                    // Start time for both limits: navigation is cancelled after 1.5 s and the load
                    // loop gives up after 10 s.
                    tickCount = Environment.TickCount;
                    browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(browser_DocumentCompleted);
                    browser.Navigating += (s, e) =>
                    {
                        // Only navigations within 1.5 s of the start go through; any later one is
                        // cancelled.
                        if (Math.Abs(Environment.TickCount - tickCount) > 1500)
                        {
                            e.Cancel = true;
                        }
                    };
                    t.Wait();
                    browser.DocumentText = t.Result;
                    bool eventAdded = false;
                    // Stops only when ReadyState is Complete and DocumentText equals the file
                    // text, so this file's content is loaded; DoEvents is what lets the browser
                    // progress on this thread.
                    while (browser.ReadyState != WebBrowserReadyState.Complete || browser.DocumentText != t.Result)
                    {
                        // On timeout the using block disposes the browser, and null is returned
                        // with a TimeoutException in Error.
                        if (Math.Abs(Environment.TickCount - tickCount) > 10000)
                        {
                            Error = new TimeoutException();
                            return null;
                        }
                        // The script-error handler is tried once, on the first pass; if Document
                        // or its Window is still null then, it is not attached.
                        if (eventAdded == false)
                        {
                            if ((browser.Document != null) && (browser.Document.Window != null))
                            {
                                browser.Document.Window.Error += new HtmlElementErrorEventHandler(Window_Error);
                            }
                            eventAdded = true;
                        }
                        Application.DoEvents();
                    }
                    // Documents without IViewObject leave img null and Error unset.
                    if (browser.Document.DomDocument is IViewObject)
                    {
                        var size = ImageHelperForms.GetThumbnailSize(browser.Size, maxThumbnailSize);
                        var bmp = new Bitmap(size.Width, size.Height);
                        try
                        {
                            using (var g = Graphics.FromImage(bmp))
                            {
                                var hdc = g.GetHdc();
                                try
                                {
                                    // The rectangle is the bitmap size times _magnify; with 2 and
                                    // a 200×150 bitmap it is 400×300, so only its top-left quarter
                                    // lands on the bitmap.
                                    System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bmp.Width * _magnify, bmp.Height * _magnify);
                                    // Renders the document in its print aspect onto the bitmap's
                                    // device context.
                                    int hr = AK.Utility.ActiveX.OleDraw(browser.Document.DomDocument,AK.Utility.DVASPECT2.DVASPECT_DOCPRINT,hdc,ref rect);
                                    if (AK.Utility.HRESULT.FAILED(hr))
                                    {
                                        // The exception reaches the catch below, which disposes
                                        // the bitmap and rethrows to the outer catch that records
                                        // it in Error.
                                        throw System.Runtime.InteropServices.Marshal.GetExceptionForHR(hr);
                                    }
                                }
                                finally
                                {
                                    // The HDC is released before the Graphics is disposed, on
                                    // success and on failure.
                                    g.ReleaseHdc(hdc);
                                }
                            }
                        }
                        catch
                        {
                            bmp.Dispose();
                            throw;
                        }
                        img = bmp;
                    }
                }
            }
            catch (Exception ex)
            {
                Error = ex;
            }
            return img;
        }
        /// <summary>
        /// Marks each script error handled, so no script error dialog is shown.
        /// </summary>
        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
             e.Handled = true;
        }
        #endregion
    }
}
