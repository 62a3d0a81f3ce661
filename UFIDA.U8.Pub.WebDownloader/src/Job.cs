using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using UFIDA.U8.Pub.WebFileLoader;

namespace UFIDA.U8.Pub.UFWebDownloader
{
    /// <summary>
    /// Downloads one file (http or ftp) to a local path on threads of its own. Where an http
    /// server gives the length and takes byte ranges, the file is fetched in as many parts as
    /// threads were asked for, each written at its place; else in one piece. Progress tells the
    /// percentage as it grows, Completed the end of a whole download, ExceptionError a failure.
    /// Cancel stops it; its thread then removes the partial file, and no event follows.
    /// </summary>
    public class Job
    {
        private const int BufferSize = 64 * 1024;
        private readonly string _url;
        private readonly string _localPath;
        private readonly short _threads;
        private readonly IWebEnvironment _environment;
        private readonly List<WebRequest> _requests = new List<WebRequest>();
        private readonly object _progressLock = new object();
        private volatile bool _cancelled;
        private long _received;
        private long _length;
        /// <summary>
        /// -1 so that the first report, even at 0%, is raised.
        /// </summary>
        private int _rate = -1;

        public event ProgressEventHandle Progress;
        public event CompletedEventHandler Completed;
        public event ExceptionEventHandle ExceptionError;

        public Job(string url, string localPath, short threads, IWebEnvironment environment)
        {
            _url = url;
            _localPath = localPath;
            // Fewer than one thread counts as one.
            _threads = threads < 1 ? (short)1 : threads;
            _environment = environment;
        }

        /// <summary>
        /// The download has ended, whole or failed.
        /// </summary>
        public bool IsCompleted { get; private set; }

        public bool HasException { get; private set; }

        public void Start()
        {
            new Thread(Run) { IsBackground = true }.Start();
        }

        public void Cancel()
        {
            _cancelled = true;
            // Shares its lock with Open, which checks _cancelled inside it. A request is therefore
            // either aborted here or never sent.
            lock (_requests)
                foreach (WebRequest request in _requests)
                    request.Abort();
        }

        private void Run()
        {
            try
            {
                bool ranges = false;
                _length = -1;
                // The length and range support are asked for only for http with more than one
                // thread. ftp, or a single thread, is always one piece.
                if (_threads > 1 && _url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    using (WebResponse head = Open("HEAD", -1, -1))
                    {
                        _length = head.ContentLength;
                        ranges = string.Equals(head.Headers["Accept-Ranges"], "bytes", StringComparison.OrdinalIgnoreCase);
                    }
                }
                // Parts only where ranges are taken and every part gets at least one byte. An
                // unknown length (-1) gives one part.
                int parts = ranges && _length >= _threads ? _threads : 1;
                // Creates or empties the file. ReadWrite sharing lets each part open a stream of
                // its own. A file in parts is sized up front so each part can seek to its place.
                using (FileStream file = new FileStream(_localPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    if (parts > 1)
                        file.SetLength(_length);
                }
                if (parts == 1)
                {
                    Fetch(-1, -1);
                }
                else
                {
                    Exception failure = null;
                    // E.g. 10 bytes in 4 parts: size 2, ranges 0-1, 2-3, 4-5 and 6-9; the last
                    // part takes the remainder.
                    long size = _length / parts;
                    Thread[] threads = new Thread[parts];
                    for (int i = 0; i < parts; i++)
                    {
                        long from = i * size;
                        long to = i == parts - 1 ? _length - 1 : from + size - 1;
                        // from and to are declared inside the loop, so each thread keeps its own
                        // range.
                        threads[i] = new Thread(() =>
                        {
                            try { Fetch(from, to); }
                            catch (Exception ex) { Interlocked.CompareExchange(ref failure, ex, null); }
                        }) { IsBackground = true };
                        threads[i].Start();
                    }
                    foreach (Thread thread in threads)
                        thread.Join();
                    if (failure != null)
                        throw failure;
                }
                // Checked after all parts end: the partial file is removed and no event is raised.
                if (_cancelled)
                {
                    File.Delete(_localPath);
                    return;
                }
                // An unknown length (-1) skips this check.
                if (_length >= 0 && _received != _length)
                    throw new IOException("下载的文件不完整：" + _received + " / " + _length);
                IsCompleted = true;
                Completed?.Invoke(this, new CompletedEventArgs());
            }
            catch (Exception ex)
            {
                if (_cancelled)
                {
                    File.Delete(_localPath);
                    return;
                }
                HasException = true;
                IsCompleted = true;
                ExceptionError?.Invoke(this, new ExceptionEventArgs(ex.Message));
            }
        }

        /// <summary>
        /// Writes the bytes from..to of the file (all of it when from is -1) at their place.
        /// </summary>
        private void Fetch(long from, long to)
        {
            using (WebResponse response = Open("GET", from, to))
            using (Stream input = response.GetResponseStream())
            using (FileStream file = new FileStream(_localPath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                if (from < 0)
                    _length = response.ContentLength;
                else
                    file.Seek(from, SeekOrigin.Begin);
                byte[] buffer = new byte[BufferSize];
                int read;
                // Stops between reads on cancel; an aborted request may also make Read throw.
                while (!_cancelled && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    file.Write(buffer, 0, read);
                    // Parts add at the same time, so the count is added atomically and each report
                    // gets the total at that moment.
                    Report(Interlocked.Add(ref _received, read));
                }
            }
        }

        private WebResponse Open(string method, long from, long to)
        {
            WebRequest request = WebRequest.Create(_url);
            // Other schemes keep their default method and get no range.
            if (request is HttpWebRequest http)
            {
                http.Method = method;
                if (from >= 0)
                    http.AddRange(from, to);
            }
            // The system proxy first, else the configured one, else none at all.
            if (_environment != null && _environment.UseIEProxy)
            {
                request.Proxy = WebRequest.GetSystemWebProxy();
            }
            else if (_environment != null && _environment.UseProxy)
            {
                WebProxy proxy = new WebProxy(_environment.ProxyUrl);
                if (_environment.UseAuthentication)
                    proxy.Credentials = new NetworkCredential(_environment.ProxyUsername, _environment.ProxyPassword, _environment.ProxyDomain);
                request.Proxy = proxy;
            }
            else
            {
                request.Proxy = null;
            }
            lock (_requests)
            {
                if (_cancelled)
                    throw new WebException("下载已取消", WebExceptionStatus.RequestCanceled);
                _requests.Add(request);
            }
            return request.GetResponse();
        }

        private void Report(long received)
        {
            long length = _length;
            // E.g. 512 KB of 2 MB is 25. With the length unknown, always 0.
            int rate = length > 0 ? (int)(received * 100 / length) : 0;
            lock (_progressLock)
            {
                // Progress is raised only when the percentage changes, and never after a cancel.
                // The lock keeps reports from different parts one at a time.
                if (rate == _rate || _cancelled)
                    return;
                _rate = rate;
                Progress?.Invoke(this, new ProgressEventArgs(rate, received, length));
            }
        }
    }
}
