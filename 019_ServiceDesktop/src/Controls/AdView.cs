/*
 * Fetches a list of ad pictures from a web service in the background, then shows them one at a
 * time in this control, with a row of index buttons in the bottom right corner. OnLoad fetches the
 * list through GetAdPictures, and ShowAD hands the result to AddAD, which builds a picture box and
 * an IndexButton for each ad. StartToScroll then rotates the ads every five seconds through
 * SelectAd. Rotation pauses while the mouse is over any picture or button. Hovering a button jumps
 * straight to its ad.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows.Forms;
using ServiceDesktop.MainWorkbench.Views;

namespace ServiceDesktop.Controls
{
    public partial class AdView : UserControl
    {
        /// <summary>
        /// One entry per ad, in the order the service returned them; rebuilt by AddAD.
        /// </summary>
        private List<AdItem> _items;
        /// <summary>
        /// Index of the ad SelectAd last showed; the rotation timer reads it to pick the next ad.
        /// </summary>
        private int _index;

        public AdView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // No network fetch while the control is hosted in the designer.
            if (DesignMode)
                return;

            System.Threading.ThreadPool.QueueUserWorkItem(_ =>
            {
                var trigger = new Subject<Unit>();

                // The subject gets a single OnNext, so Throttle only delays the fetch by 500 ms.
                // Observable.Start runs GetAdPictures on a scheduler thread, and the result is
                // delivered through SafeObserveOn with this control. The empty error handler
                // absorbs failures, so the control stays blank.
                trigger
                    .Throttle(TimeSpan.FromMilliseconds(500))
                    .SelectMany(_1 => Observable.Start(() => GetAdPictures()))
                    .SafeObserveOn(this)
                    .Subscribe(ad =>
                                   {
                                       ShowAD(ad);
                                   }, ex =>
                                          {
                                          });

                trigger.OnNext(Unit.Default);
            });
        }

        private void ShowAD(List<AdPictureInfo> adList)
        {
            // A null or empty list, which GetAdPictures returns when the service gives nothing
            // usable, leaves the control unchanged.
            if (Handle==IntPtr.Zero || adList == null || adList.Count == 0) //不存在的网络
                return;

            AddAD(adList);

            // StartToScroll only wires up observables and emits the first index, so it can run off
            // the UI thread; SelectAd is reached through SafeObserveOn.
            System.Threading.ThreadPool.QueueUserWorkItem(_1 => StartToScroll());
        }


        private void AddAD(List<AdPictureInfo> adList)
        {
            _items = new List<AdItem>();
            for (var i = 0; i < adList.Count; i++)
            {
                var item = new AdItem();
                _items.Add(item);

                var ad = adList[i];
                item.Info = ad;
                item.Pic = new PictureBox
                {
                    Dock = DockStyle.Fill,
                    Cursor = string.IsNullOrEmpty(ad.LinkUrl) ? Cursors.Default : Cursors.Hand,
                    SizeMode = PictureBoxSizeMode.StretchImage,
                    ImageLocation = ad.ImgUrl
                };
                // Opens the link only if it parses as an absolute http or https URI; other links
                // are ignored.
                item.Pic.Click += (s, e) =>
                {
                    Uri link;
                    if (!string.IsNullOrEmpty(ad.LinkUrl)
                        && Uri.TryCreate(ad.LinkUrl, UriKind.Absolute, out link)
                        && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps))
                        System.Diagnostics.Process.Start(link.AbsoluteUri);
                };

                pnlMain.Controls.Add(item.Pic);

                // Buttons are spaced 20 px apart, ending 10 px short of the right edge, for
                // example: width 180 and 3 ads give X = 110, 130, 150, and height 90 gives Y = 72.
                item.BtnIndex = new IndexButton
                {
                    Index = i,
                    Cursor = Cursors.Hand,
                    Location = new System.Drawing.Point(Width - ((adList.Count - i) * 20) - 10, Height - 18),
                    BackColor = System.Drawing.Color.Transparent,
                    ForeColor = System.Drawing.Color.Black,
                    AutoScaleMode = AutoScaleMode.None
                };

                pnlMain.Controls.Add(item.BtnIndex);
            }

            // Brings each button above the picture boxes added in the same loop, so the pictures
            // do not hide them.
            _items.ToObservable().Subscribe(i => i.BtnIndex.BringToFront());
        }

        private void StartToScroll()
        {
            //鼠标进入Index,或者Pic上，Index停止滚动；鼠标离开Index和Pic两个控件，Index开始滚动；
            var enter = _items.Select(i => i.BtnIndex.MouseEnterObservable()).Merge();
            var enter1 = _items.Select(i => i.Pic.MouseEnterObservable()).Merge();

            var all = _items.SelectMany(i => new[] {(Control) i.BtnIndex, i.Pic});

            var leave = all.Select(c => c.MouseLeaveObservable()).Merge();

            var trigger = new Subject<int>();
            IObservable<int> ob1 = trigger;

            // The initial trigger, or leaving any picture or button, starts a 5000 ms interval
            // that stops when the mouse enters any picture or button. Each tick maps to the ad
            // after _index, wrapping round: with 3 ads, index 2 moves to 0.
            var loopTrigger = Observable.Merge(ob1.Select(i => new EventPattern<EventArgs>(null, null)),
                                               leave).SelectMany(_1 =>
                                                   Observable.Interval(TimeSpan.FromMilliseconds(5000d))
                                                       .TakeUntil(Observable.Merge(enter1, enter)))
                .Select(l=> (_index + 1) % _items.Count);
            
            // Hovering an index button selects its ad directly.
            var mouse = enter.Select(e => ((IndexButton) e.Sender).Index);

            Observable.Merge(Observable.Merge(loopTrigger, mouse), trigger)
                .SafeObserveOn(this).Subscribe(i => SelectAd(i), ex =>
                                                                    {
                                                                    });

            // Emitting 0 both shows the first ad and, through loopTrigger, starts the first
            // rotation interval.
            trigger.OnNext(0);
        }

        private void SelectAd(int index)
        {
            _index = index;
            // All buttons are re-parented onto the visible picture box, so they stay drawn on top
            // of whichever ad is showing.
            var parent = _items[index].Pic;
            for (var i = 0; i < _items.Count; i++)
            {
                var item = _items[i];
                if (i == index)
                {
                    item.Pic.Visible = true;
                    item.BtnIndex.IsSelected = true;
                }
                else
                {
                    item.Pic.Visible = false;
                    item.BtnIndex.IsSelected = false;
                }
                item.BtnIndex.Parent = parent;
            }
        }

        /// <summary>
        /// 获取广告图
        /// </summary>
        public static List<AdPictureInfo> GetAdPictures()
        {
            List<AdPictureInfo> adList = new List<AdPictureInfo>();

            // Posts a fixed XML request body and parses the XML reply.
            string url = ServiceDesktop.UrlConfig.BroadcastMessageURL + "/GetAdvertisements";
            String str = "<BMessageRequestData xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"http://schemas.datacontract.org/2004/07/Peldavik.U8ISD.MessageBackgroundService\"><Body></Body></BMessageRequestData>";
            var helper = new ServiceDesktop.Utils.HttpRequestHelper();
            string ret = helper.PostRequest(url, str);
            // Strips the default namespace from the reply so the unprefixed XPath paths below
            // match its elements.
            ret = ret.Replace("xmlns=\"http://schemas.datacontract.org/2004/07/Peldavik.U8ISD.MessageBackgroundService\"", "");
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(ret);
                // The Head/Sucess element must hold "true" or "false"; any other value throws and
                // is caught below.
                bool success = bool.Parse(doc.SelectSingleNode("AdvertisementsResponseData/Head/Sucess").InnerText);
                if (success)
                {
                    var itemCount = doc.SelectSingleNode("AdvertisementsResponseData/Body/Advertisements").ChildNodes.Count;
                    // Each child of Advertisements must have ImageUrl and Link elements. If one is
                    // missing, the exception ends the loop, and the ads read so far are still
                    // returned.
                    for (int i = 0; i < itemCount; i++)
                    {
                        var node = doc.SelectSingleNode("AdvertisementsResponseData/Body/Advertisements").ChildNodes[i];
                        var imageUrl = node.SelectSingleNode("ImageUrl").InnerText;
                        var linkUrl = node.SelectSingleNode("Link").InnerText;
                        var adItem = new AdPictureInfo{ImgUrl = imageUrl,LinkUrl = linkUrl};
                        adList.Add(adItem);
                    }
                }
            }
            catch (Exception)
            { }

            return adList;
        }

        /// <summary>
        /// Groups the picture box, index button and source data of one ad, so that SelectAd and
        /// StartToScroll can work on them together.
        /// </summary>
        public class AdItem
        {
            public PictureBox Pic { get; set; }

            public IndexButton BtnIndex { get; set; }

            public AdPictureInfo Info { get; set; }
        }
    }
}
