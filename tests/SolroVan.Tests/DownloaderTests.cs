using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using UFIDA.U8.Pub.UFWebDownloader;
using UFIDA.U8.Pub.WebFileLoader;
using Xunit;

namespace SolroVan.Tests
{
    /// <summary>
    /// The patch downloader (UFWebDownloader.Job) that DownProgress runs for each patch file.
    /// </summary>
    public class DownloaderTests : IDisposable
    {
        /// <summary>
        /// A unique name per test instance keeps parallel tests off each other's file. Dispose
        /// removes it.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "spus-job-" + Guid.NewGuid().ToString("N") + ".temp");

        public void Dispose()
        {
            File.Delete(_file);
        }

        /// <summary>
        /// Polls every 20 ms and fails the test after 20 s.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "timed out");
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void AJobFetchesTheFileInAsManyPartsAsThreadsAndReportsAMissingFile()
        {
            // A byte pattern rather than zeros, so parts written at the wrong offset show up in
            // the comparison.
            byte[] content = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray();
            using (FileServer server = new FileServer(content, false))
            {
                Job job = new Job(server.Url, _file, 3, new WebEnvironment());
                int rate = -1;
                bool completed = false;
                job.Progress += (s, e) => rate = e.rate;
                job.Completed += (s, e) => completed = true;
                job.Start();
                WaitFor(() => completed);
                Assert.True(job.IsCompleted && !job.HasException);
                Assert.Equal(100, rate);
                Assert.Equal(content, File.ReadAllBytes(_file));
                // Three threads mean three Range requests; a whole-file GET is not counted.
                Assert.Equal(3, server.RangeRequests);

                // Any other path under the prefix gets a 404 from Serve.
                Job missing = new Job(server.Url + "-missing", _file, 3, new WebEnvironment());
                string failure = null;
                bool missingCompleted = false;
                missing.ExceptionError += (s, e) => failure = e.message;
                missing.Completed += (s, e) => missingCompleted = true;
                missing.Start();
                WaitFor(() => failure != null);
                Assert.Contains("404", failure);
                Assert.True(missing.HasException);
                // A failed job raises ExceptionError and never Completed.
                Assert.False(missingCompleted);
            }
        }

        [Fact]
        public void ACancelledJobEndsWithoutEventsAndRemovesItsPartOfTheFile()
        {
            // A stalling server sends 1024 bytes and then holds the answer until disposed, so the
            // job stays in progress.
            using (FileServer server = new FileServer(new byte[100000], true))
            {
                Job job = new Job(server.Url, _file, 1, new WebEnvironment());
                long received = 0;
                bool ended = false;
                job.Progress += (s, e) => received = e.completedsize;
                job.Completed += (s, e) => ended = true;
                job.ExceptionError += (s, e) => ended = true;
                job.Start();
                // Waiting for the first progress makes the cancel happen mid-download.
                WaitFor(() => received > 0);
                job.Cancel();
                WaitFor(() => !File.Exists(_file));
                // Leaves 200 ms for any late event to arrive before asserting none did.
                Thread.Sleep(200);
                Assert.False(ended);
                Assert.False(job.IsCompleted);
            }
        }
    }

    /// <summary>
    /// One file served over HTTP on a free port of 127.0.0.1, whole or by the byte range asked for;
    /// a stalling server stops after the first kilobyte of each answer until it is disposed.
    /// </summary>
    internal sealed class FileServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly ManualResetEvent _release = new ManualResetEvent(false);
        private readonly byte[] _content;
        private readonly bool _stall;
        private int _rangeRequests;

        public FileServer(byte[] content, bool stall)
        {
            _content = content;
            _stall = stall;
            Url = "http://127.0.0.1:" + MessagerTests.FreePort() + "/patch.msi";
            // The prefix is the URL up to and including its last slash, so every path under it
            // reaches Serve.
            _listener.Prefixes.Add(Url.Substring(0, Url.LastIndexOf('/') + 1));
            _listener.Start();
            new Thread(() =>
            {
                // GetContext throws once the listener is closed, which ends this background
                // thread.
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    // Each request is served on a pool thread, so a stalled answer does not block
                    // the next request.
                    ThreadPool.QueueUserWorkItem(state => Serve(context));
                }
            }) { IsBackground = true }.Start();
        }

        public string Url { get; private set; }

        public int RangeRequests
        {
            get { return _rangeRequests; }
        }

        private void Serve(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                if (context.Request.Url.AbsolutePath != "/patch.msi")
                {
                    response.StatusCode = 404;
                    return;
                }
                response.Headers["Accept-Ranges"] = "bytes";
                long from = 0, to = _content.Length - 1;
                string range = context.Request.Headers["Range"];
                if (range != null)
                {
                    Interlocked.Increment(ref _rangeRequests);
                    // Only closed ranges such as "bytes=0-99999" are parsed. An open end fails
                    // long.Parse and is swallowed below.
                    string[] bounds = range.Substring("bytes=".Length).Split('-');
                    from = long.Parse(bounds[0]);
                    to = long.Parse(bounds[1]);
                    response.StatusCode = 206;
                    response.Headers["Content-Range"] = "bytes " + from + "-" + to + "/" + _content.Length;
                }
                response.ContentLength64 = to - from + 1;
                // HEAD gets the headers and length with no body.
                if (context.Request.HttpMethod == "HEAD")
                    return;
                // When stalling, the range must be at least 1024 bytes long, or the first Write
                // throws.
                int first = _stall ? 1024 : (int)(to - from + 1);
                response.OutputStream.Write(_content, (int)from, first);
                response.OutputStream.Flush();
                if (_stall)
                    _release.WaitOne();
                response.OutputStream.Write(_content, (int)from + first, (int)(to - from + 1) - first);
            }
            catch (Exception)
            {
                // The client went away.
            }
            finally
            {
                // Close can throw once the client has gone.
                try { response.Close(); } catch (Exception) { }
            }
        }

        public void Dispose()
        {
            // Released before closing, so stalled Serve calls can finish.
            _release.Set();
            _listener.Close();
        }
    }
}
