/*
 * A WebBrowser-based chat control that serves both as the editable message input and as the
 * read-only conversation view. The constructor loads ChatForm.html and hooks navigation
 * interception, then starts a timer. On its first tick the timer attaches keyboard and body
 * handlers, styles the body and replays messages that arrived before the body existed. Each
 * message becomes a one-cell table row appended to a lazily created tbody; oversized images are
 * shrunk and their original sizes are cached for ReSetImageSize. Every navigation is cancelled:
 * file-transfer links open only paths registered by Add_OpenFile_and_Categoly_Btn, http links open
 * in iexplore, and local file URLs raise SendFiles. Formatting properties issue document commands
 * and are re-applied after Enter or Backspace.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using mshtml;
using System.Runtime.InteropServices;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using System.IO;
using System.Diagnostics;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common;
using ESPlus.FileTransceiver;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    public class UTUWebBrowser : UTUWebBrowserBase
    {
        /// <summary>
        /// Raised from Body_KeyDown with the result of DefineContract when the configured send
        /// hotkey is pressed and the body HTML is not empty.
        /// </summary>
        public event MsgInfo Message_Sending;

        /// <summary>
        /// InsertImage writes each pasted picture here as &lt;guid&gt;.png, and that file path
        /// becomes the IMG src, so this must be set before any image is inserted.
        /// </summary>
        public string ImagePath;//保存图片的路径
        public string EmotionPath;//表情图片的路径

        /// <summary>
        /// Left at the default interval; SetupKeyListener unhooks, stops, disposes and nulls it
        /// after its first successful run.
        /// </summary>
        System.Windows.Forms.Timer timer;//由于没有加载完成事件，不能操作，所以定了个时间触发

        /// <summary>
        /// Set to true once SetupKeyListener has attached its handlers, so the hookup and the
        /// message replay happen only once.
        /// </summary>
        bool setup;

        /// <summary>
        /// Chooses between editor mode and history mode: it drives designMode, which body style
        /// get_font_style returns, and whether the body gets focus.
        /// </summary>
        bool isCanEdit;

        FontFamily fontName = new FontFamily("宋体");

        /// <summary>
        /// This and the following flags and color cache the user's chosen formatting so that
        /// Execute_Style_Change_Command can re-issue it after Enter or Backspace.
        /// </summary>
        FontSizeEnum fontSize;

        bool isBlod;

        bool isItalic;

        bool isUnderline;

        Color editorForeColor = Color.Black;

        /// <summary>
        /// Each bitmap added by InsertImage, with its Tag holding the generated file name;
        /// DefineContract keeps only those whose name still appears in an IMG src.
        /// </summary>
        public List<Bitmap> images = new List<Bitmap>();//界面上显示的图片

        private Dictionary<string, string> PersonCodes = new Dictionary<string, string>();

        /// <summary>
        /// Holds messages passed to Add_Recivied_Message while Document.Body was still null;
        /// SetupKeyListener renders them in order and then clears the list.
        /// </summary>
        private List<TextImageContact> leftMsg = new List<TextImageContact>();

        //本窗口中接收到的文件及其目录路径
        private HashSet<string> transferredPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        //图片的宽或高被修改过的尺寸缓存
        private Dictionary<string, ImageSizeInfo> _sizeChangedImage;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters here: InitializeComponent disables the browser's own shortcuts, and
        /// the browser setup is skipped in the designer, which also leaves _sizeChangedImage
        /// unassigned there. isCanEdit is still false when SetupBrowser runs, so editing is
        /// switched on later through the IsCanEdit setter.
        /// </summary>
        public UTUWebBrowser()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                setWebBrowserStyle();
                SetupBrowser();
                SetupTimer();
                // The paste item is looked up by key in the base class's CusContextMenu; if no
                // item has that key, the indexer yields null and this line throws.
                this.CusContextMenu.Items["ContextMenuItemPaste"].Click += new EventHandler(ContextMenuItemPaste_Click);
                _sizeChangedImage = new Dictionary<string, ImageSizeInfo>();
            }
        }

        void ContextMenuItemPaste_Click(object sender, EventArgs e)
        {
            // Only clipboard content that is an image without any text becomes an inserted
            // picture; in every other case this menu item pastes nothing.
            if (System.Windows.Forms.Clipboard.ContainsImage() && !Clipboard.ContainsText())
            {
                Image image = System.Windows.Forms.Clipboard.GetImage();
                if (image != null)
                {
                    // Copying into a new Bitmap gives InsertImage an object of its own to tag,
                    // save and keep in images.
                    Bitmap bit = new Bitmap(image);
                    InsertImage(bit);
                }
            }
        }

        /// <summary>
        /// 拦截所有点击事件
        /// </summary>
        void UTUWebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // about:blank has an AbsolutePath of "blank", so that navigation skips all link
            // handling and is only cancelled.
            if (e.Url.AbsolutePath != "blank")
            {
                if (e.Url.Host == "utu_filetransfer_openfile" || e.Url.Host == "utu_filetransfer_opencatalog")
                {
                    string FilePath = e.Url.LocalPath.Substring(1).Replace('*', ':');
                    try
                    {
                        // Only paths registered through AddTransferredPath may be opened, compared
                        // case-insensitively as full paths; any other link is cancelled without a
                        // message.
                        if (!transferredPaths.Contains(Path.GetFullPath(FilePath)))
                        {
                            e.Cancel = true;
                            return;
                        }
                        if (!File.Exists(FilePath)&&!Directory.Exists(FilePath))
                        {
                            MessageBox.Show(TextResource.FailOpen, TextResource.Tips); 
                            e.Cancel = true;
                            return;
                        }
                        // Opens the file with its associated program, or opens the folder.
                        // Exceptions are swallowed, and the cancel at the end still runs.
                        Process.Start(FilePath);
                    }
                    catch { }
                }
                else
                {
                    // Only the http scheme is matched here; such links open in an external
                    // iexplore process instead of in this control.
                    if (!string.IsNullOrEmpty(e.Url.Scheme) && e.Url.Scheme.Equals("http", StringComparison.OrdinalIgnoreCase))
                    {
                        Process.Start("iexplore.exe", e.Url.AbsoluteUri);
                    }
                    // A local file URL, such as a file dropped onto the control, that is not a
                    // directory is passed on as a SendFiles request instead of being displayed.
                    if (e.Url.IsFile&&!Directory.Exists(e.Url.LocalPath))
                    {
                        OnSendFiles(new SendFileEventArgs { FilePath = e.Url.LocalPath });
                    }
                }
                 
            }
            // Every path through this handler ends here with Cancel set, so the loaded chat page
            // is not replaced by any navigation.
            e.Cancel = true;
        }

        public event EventHandler<SendFileEventArgs> SendFiles;

        private void OnSendFiles(SendFileEventArgs e)
        {
            if (SendFiles != null)
            {
                SendFiles(this, e);
            }
        }

        /// <summary>
        /// The first tick calls SetupKeyListener, which tears the timer down again.
        /// </summary>
        private void SetupTimer()
        {
            timer = new System.Windows.Forms.Timer();
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        void timer_Tick(object sender, EventArgs e)
        {
            SetupKeyListener();
        }


        void SetupKeyListener()
        {
            if (!setup)
            {
                PreviewKeyDown += new PreviewKeyDownEventHandler(UTUWebBrowser_PreviewKeyDown);
                Document.Body.KeyDown += new HtmlElementEventHandler(Body_KeyDown);
                Document.Body.KeyUp += new HtmlElementEventHandler(Body_KeyUp);
                Document.Body.Style = get_font_style();
                Document.ContextMenuShowing += new HtmlElementEventHandler(Document_ContextMenuShowing);

                if (isCanEdit)
                {
                    this.Document.Body.Focus();//调用此方法把光标定位于文字编辑框内，发现以前的图片框有些是不可编辑的
                }
                // By the time this runs Document.Body exists, so the replayed messages render
                // instead of being queued again.
                if (leftMsg != null && leftMsg.Count > 0)
                {
                    foreach (var msg in leftMsg)
                    {
                        Add_Recivied_Message(msg);
                    }
                    leftMsg.Clear();
                }
                // The tick handler is removed and the timer is disposed before setup is set, so
                // later ticks cannot repeat the hookup.
                timer.Tick -= new EventHandler(timer_Tick);
                timer.Stop();
                timer.Dispose();
                timer = null;
                setup = true;
            }
        }

        void UTUWebBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                e.IsInputKey = true;
            }
            // Because InitializeComponent turns WebBrowserShortcutsEnabled off, copy, paste and
            // cut are issued here manually as document commands.
            if (e.Control && e.KeyCode == Keys.C)
            {
                Document.ExecCommand("copy", false, null);
            }
            if (e.Control && e.KeyCode == Keys.V)
            {
                // When the clipboard holds an image and no text, the image is saved and inserted
                // as a PNG first; the "paste" command then still runs for the ordinary case.
                if (System.Windows.Forms.Clipboard.ContainsImage() && !Clipboard.ContainsText())
                {

                    Image image = System.Windows.Forms.Clipboard.GetImage();
                    if (image != null)
                    {
                        Bitmap bit = new Bitmap(image);
                        InsertImage(bit);
                    }
                }
                Document.ExecCommand("paste", false, null);
            }
            if (e.Control && e.KeyCode == Keys.X)
            {
                Document.ExecCommand("cut", false, null);
            }
        }

        void Document_ContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
        }

        void Body_KeyUp(object sender, HtmlElementEventArgs e)
        {
            // Code 13 is Enter without Shift, and 8 is Backspace. After either key the cached
            // font, size, styles and color are re-applied, so the caret keeps the chosen
            // formatting.
            if ((e.KeyPressedCode == 13 && !e.ShiftKeyPressed) || e.KeyPressedCode == 8)
            {
                Execute_Style_Change_Command();
            }
        }

        private void setWebBrowserStyle()
        {
            this.Dock = DockStyle.Fill;
            this.ScrollBarsEnabled = false;
        }

        void Body_KeyDown(object sender, HtmlElementEventArgs e)
        {
            // Reads the send hotkey from the user configuration; the key code is checked first and
            // then the modifier mask.
            UFIDA.U8.ECE.UTU.Client.UI.Base.UTUConfig.UserConfig config = UTUContext.Current.UserConfig;

            HotKey key = config.HotKey4SendMessage;

            if (e.KeyPressedCode == (int)key.Key)
            {
                // Builds a mask with Alt = 1, Ctrl = 2 and Shift = 4; for example, Ctrl+Enter
                // gives 2, which must equal ConvertModifier of the configured modifiers.
                int modifykey = 0;
                if (e.AltKeyPressed)
                    modifykey |= 1;
                if (e.CtrlKeyPressed)
                    modifykey |= 2;
                if (e.ShiftKeyPressed)
                    modifykey |= 4;

                UFIDA.U8.ECE.UTU.Common.Utlis.WriteFormatLog("modifykey{0}", modifykey);

                if (modifykey == (int)UFIDA.U8.ECE.UTU.Client.UI.Controls.SystemOptionMenu.UTUHotkeyHelper.ConvertModifier(key.Modifiers))
                {
                    // Clearing ReturnValue suppresses the browser's default handling, so the send
                    // key does not also insert a line break.
                    e.ReturnValue = false;
                    if (!string.IsNullOrEmpty(Document.Body.InnerHtml))
                    {
                        Message_Sending.Invoke(DefineContract());
                    }

                    return;
                }
            }

            // A plain Enter with no modifiers that is not the send hotkey appends "<br />" and an
            // empty HTML comment to the end of the body, in place of the default line break.
            if (e.KeyPressedCode == 13 && !e.AltKeyPressed && !e.CtrlKeyPressed && !e.ShiftKeyPressed)
            {
                e.ReturnValue = false;
                Document.Body.InnerHtml += "<br /><" + "!-- --" + ">";
                return;
            }
        }

        /// <summary>
        /// 从编辑框内容生成联系对象
        /// </summary>
        public TextImageContact DefineContract()
        {
            // The text is the body's InnerHtml, replaced with an empty string when the body has
            // neither visible text nor any IMG. For example, a body holding only "<br>" yields
            // Text "".
            TextImageContact msg = new TextImageContact();

            msg.Text = Document.Body.InnerHtml;
            if (string.IsNullOrEmpty(Document.Body.InnerText) && (Document.Images == null || Document.Images.Count == 0))
            {
                msg.Text = "";
            }

            if (this.images != null && this.images.Count > 0)
            {
                bool isin;
                foreach (var bitmap in this.images)
                {
                    isin = false;
                    foreach (HtmlElement h in Document.Images)
                    {
                        // Matches by substring: the Tag is the "<guid>.png" name set by
                        // InsertImage, so a bitmap counts as present when some IMG src contains
                        // that name.
                        if (h.GetAttribute("src").ToString().Contains(bitmap.Tag.ToString()))//获取图片的标签
                        {
                            isin = true;
                        }
                    }
                    if (isin)
                    {
                        if (msg.images == null)
                        {
                            msg.images = new List<Bitmap>();
                        }
                        msg.images.Add(bitmap);
                    }
                }
                // This flag follows whether any image was ever inserted into this control, not how
                // many matched above, so msg.images can still be null while the flag is true.
                msg.IsContrainsImage = true;
            }
            else
            {
                msg.IsContrainsImage = false;
            }

            msg.TimeSended = UTUContext.Current.ClientEngine.ServerTime;
            return msg;
        }

        /// <summary>
        /// Encodes the bitmap as BMP into memory; the position is rewound to 0 because Save leaves
        /// the stream at its end.
        /// </summary>
        private byte[] getBitmapByte(Bitmap bitmap)
        {
            Image image = bitmap;
            MemoryStream strm = new MemoryStream();
            image.Save(strm, System.Drawing.Imaging.ImageFormat.Bmp);
            byte[] data = new byte[strm.Length];
            strm.Position = 0;
            strm.Read(data, 0, data.Length);
            strm.Close();
            return data;
        }

        /// <summary>
        /// Detaches the handlers that SetupKeyListener and SetupBrowser attached. The body and
        /// document handlers are removed only when a document with a body exists; removal works
        /// because delegates built from the same method on the same instance compare equal.
        /// </summary>
        public void ClearBrowserEvent()
        {
            PreviewKeyDown -= new PreviewKeyDownEventHandler(UTUWebBrowser_PreviewKeyDown);
            if (Document != null && Document.Body != null)
            {
                Document.Body.KeyDown -= new HtmlElementEventHandler(Body_KeyDown);
                Document.Body.KeyUp -= new HtmlElementEventHandler(Body_KeyUp);
                Document.ContextMenuShowing -= new HtmlElementEventHandler(Document_ContextMenuShowing);
            }
            Navigating -= new WebBrowserNavigatingEventHandler(UTUWebBrowser_Navigating);
        }

        /// <summary>
        /// 插入剪切板中的图片
        /// </summary>
        /// <param name="bitmap"></param>
        public void InsertImage(Bitmap bitmap)
        {
            // The GUID gives each pasted image a unique file name and also a unique marker for
            // DefineContract's src match.
            string UID = System.Guid.NewGuid() + ".png";

            bitmap.Tag = UID;
            // The file is written before the IMG tag is inserted, so the src points at an existing
            // file.
            bitmap.Save(this.ImagePath + "\\" + UID, System.Drawing.Imaging.ImageFormat.Png);
            InsertImageHTML(Path.Combine(ImagePath, UID), TextResource.DoubleClickSave);
            images.Add(bitmap);
        }

        /// <summary>
        /// 插入表情
        /// </summary>
        /// <param name="FullName"></param>
        public void InsertEmotion(string FullName)
        {
            InsertImageHTML(FullName, TextResource.Emotion);
            Select(false, false);
            Document.Body.Focus();
        }

        /// <summary>
        /// 插入图片代码
        /// </summary>
        /// <param name="src"></param>
        /// <param name="alt"></param>
        private void InsertImageHTML(string src, string alt)
        {
            // Inserts at the current selection. When the selection is not a text range, for
            // example when a picture is selected, the tag is appended to the end of the body
            // instead.
            IHTMLTxtRange htmlrange = Doc.selection.createRange() as IHTMLTxtRange;
            if (htmlrange == null)
            {
                IHTMLElement elbody = Doc.body;
                string h = elbody.innerHTML;
                elbody.innerHTML = h + "<IMG src='" + src + "' alt='" + alt + "'>";
            }
            else
            {
                htmlrange.pasteHTML("<IMG src='" + src + "' alt='" + alt + "'>");
                htmlrange.select();
            }
        }

        private void SetupBrowser()
        {
            // Loads ChatForm.html from the working directory. If the file is missing, nothing is
            // loaded, no navigation interception is attached and Doc is not assigned here.
            string ChatForm = Path.Combine(Utlis.GetCurrentWorkDirectory(), "ChatForm.html");
            if (File.Exists(ChatForm))
            {
                Navigate(ChatForm);
                // Once this is attached, UTUWebBrowser_Navigating cancels later navigations, so
                // ChatForm.html stays the page that is shown.
                Navigating += new WebBrowserNavigatingEventHandler(UTUWebBrowser_Navigating);
                // Doc is the MSHTML document used for selection ranges and queryCommandState and
                // queryCommandValue.
                Doc = Document.DomDocument as IHTMLDocument2;
                if (isCanEdit)
                {
                    Doc.designMode = "On";
                }
            }
        }


        public void EmbedBr()

        {
            // Pastes a line break at the caret, then collapses the range to its end and selects
            // it, so the caret sits after the break.
            IHTMLTxtRange htmlrange = Doc.selection.createRange() as IHTMLTxtRange;
            htmlrange.pasteHTML("<br/>");
            htmlrange.collapse(false);
            htmlrange.select();
        }


        /// <summary>
        /// 字体
        /// </summary>
        public FontFamily FontName
        {
            get { return this.fontName; }
            set
            {
                if (value != null)
                {

                    // The font is applied to the current selection or caret and remembered, so it
                    // can be re-applied after Enter or Backspace; a null value is ignored.
                    this.Document.ExecCommand("FontName", false, value.Name);
                    this.fontName = value;
                }
            }
        }


        /// <summary>
        /// 是否可编辑的文本框
        /// </summary>
        public bool IsCanEdit
        {
            get { return isCanEdit; }
            set
            {
                // Also sets the base class's IsEdit. A false value leaves designMode as it already
                // is.
                isCanEdit = value;
                IsEdit = value;
                if (!this.DesignMode)
                {
                    if (value)
                    {
                        Doc.designMode = "On";
                    }
                }
            }
        }


        /// <summary>
        /// 字体大小
        /// </summary>
        public FontSizeEnum FontSize
        {
            get { return fontSize; }
            set
            {
                int size;

                // Maps the enum to the numeric value passed to the FontSize command; for example,
                // medium gives "4", and any unlisted value falls back to 2.
                switch (value)
                {
                    case FontSizeEnum.xsmall:
                        size = 1; break;
                    case FontSizeEnum.smaller:
                        size = 2; break;
                    case FontSizeEnum.small:
                        size = 3; break;
                    case FontSizeEnum.medium:
                        size = 4; break;
                    case FontSizeEnum.large:
                        size = 5; break;
                    case FontSizeEnum.larger:
                        size = 6; break;
                    case FontSizeEnum.xlarger:
                        size = 7; break;
                    case FontSizeEnum.xxlarger:
                        size = 8; break;
                    default:
                        size = 2;
                        break;
                }
                Document.ExecCommand("FontSize", false, size.ToString());
                fontSize = value;
            }
        }


        /// <summary>
        /// 粗体
        /// </summary>
        public bool IsBlod
        {
            get
            {
                if (this.Doc == null)
                {
                    return false;
                }
                return Doc.queryCommandState("Bold");
            }
            set
            {
                if (this.Doc != null)
                {
                    isBlod = value;
                    // Bold is a toggle, so the command runs only when the live state differs from
                    // the one requested; isBlod stores the request for re-applying either way.
                    if ((value && !Doc.queryCommandState("Bold")) || (!value && Doc.queryCommandState("Bold")))
                    {
                        Document.ExecCommand("Bold", false, null);
                    }
                }
            }
        }


        /// <summary>
        /// 斜体
        /// </summary>
        public bool IsItalic
        {
            get
            {
                if (this.Doc == null)
                {
                    return false;
                }
                return Doc.queryCommandState("Italic");
            }
            set
            {
                if (this.Doc != null)
                {
                    isItalic = value;
                    // The same toggle guard as IsBlod, applied to italic.
                    if ((value && !Doc.queryCommandState("Italic")) || (!value && Doc.queryCommandState("Italic")))
                    {
                        Document.ExecCommand("Italic", false, value);
                    }
                }
            }
        }


        /// <summary>
        /// 下划线
        /// </summary>
        public bool IsUnderline
        {
            get
            {
                if (this.Doc == null)
                {
                    return false;
                }
                return Doc.queryCommandState("Underline");
            }
            set
            {
                if (this.Doc != null)
                {
                    isUnderline = value;
                    // The same toggle guard as IsBlod, applied to underline.
                    if ((value && !Doc.queryCommandState("Underline")) || (!value && Doc.queryCommandState("Underline")))
                    {
                        Document.ExecCommand("Underline", false, value);
                    }
                }
            }
        }

        /// <summary>
        /// 前景色
        /// </summary>
        public Color EditorForeColor
        {
            get { return editorForeColor; }
            set
            {
                // Formats the color as #RRGGBB, dropping alpha; for example, Color.Red gives
                // "#FF0000".
                string hexColor = string.Format("#{0:X2}{1:X2}{2:X2}", value.R, value.G, value.B);
                Document.ExecCommand("ForeColor", false, hexColor);
                this.editorForeColor = value;
            }
        }
        /// <summary>
        /// 点击插入键后，执行改变样式命令，此时会再重新加入一个&lt;br/&gt;
        /// </summary>
        private void Execute_Style_Change_Command()
        {
            // Re-issues the cached formatting. Bold, italic and underline are only pushed on when
            // their cached value is true, and their setters toggle only if the live state differs,
            // so false values are not forced off here.
            Document.ExecCommand("FontName", false, fontName.Name);
            // Assigning the property to itself runs its setter, which issues the FontSize command
            // for the cached size.
            this.FontSize = this.fontSize;
            if (isUnderline) this.IsUnderline = true;
            if (isBlod) this.IsBlod = true;
            if (isItalic) this.IsItalic = true;
            string hexColor = string.Format("#{0:X2}{1:X2}{2:X2}", editorForeColor.R, editorForeColor.G, editorForeColor.B);
            Document.ExecCommand("ForeColor", false, hexColor);
        }

        /// <summary>
        /// The editor and history variants differ in the base-class margin they insert and in
        /// overflow: the history view hides horizontal overflow.
        /// </summary>
        private string get_font_style()
        {
            if (this.isCanEdit)
                return "border:0px;" + SendWebBrowserMargin + "overflow:auto;word-break:break-all;font-family:宋体;font-size:x-small;background='#FFFFFF';" + Utlis.getBarStyle();
            return "border:0px;" + HistoryWebBrowserMargin + "overflow-y:auto;overflow-x:hidden;word-break:break-all;font-family:宋体;font-size:x-small;background='#FFFFFF';" + Utlis.getBarStyle();
        }

        /// <summary>
        /// Maps the three named sizes to CSS-like keywords; every other value uses the enum
        /// member's name.
        /// </summary>
        private string get_font_size()
        {
            switch (fontSize)
            {
                case FontSizeEnum.xsmall:
                    return "x-small";
                case FontSizeEnum.xlarger:
                    return "x-larger";
                case FontSizeEnum.xxlarger:
                    return "xx-larger";
                default:
                    return this.fontSize.ToString();
            }
        }

        /// <summary>
        /// Reads the live command state at the caret straight from Doc; these getters, unlike the
        /// style properties, do not check Doc for null.
        /// </summary>
        public bool GetIsBold()
        {
            return Doc.queryCommandState("Bold");
        }

        public bool GetIsItalic()
        {
            return Doc.queryCommandState("Italic");
        }

        public bool GetIsUnderline()
        {
            return Doc.queryCommandState("Underline");
        }

        public string GetFontName()
        {
            return Doc.queryCommandValue("FontName") as string;
        }

        public string GetFontSzie()
        {
            // Returns whatever value the document reports for FontSize, converted to a string.
            return (Doc.queryCommandValue("FontSize")).ToString();
        }

        /// <summary>
        /// 用于显示聊天框，获取表格体
        /// </summary>
        /// <returns></returns>
        public HtmlElement GettBody()
        {
            // Creates the message table the first time it is needed, by appending markup with a
            // tbody whose id is "tableBody"; later calls find it by that id.
            HtmlElement h = Document.GetElementById("tableBody");
            if (h == null)
            {
                Document.Body.InnerHtml += "<table summary='user infomation table'>\r\n    <thead></thead>\r\n"
                    + "	<tbody id='tableBody'>     \r\n	</tbody>\r\n	</table>\r\n	<tfoot>\r\n	       <br/>\r\n	</tfoot>      ";
                h = Document.GetElementById("tableBody");
            }
            return h;
        }

        /// <summary>
        /// 往浏览器添加聊天记录
        /// </summary>
        public void Add_Histroy_Message(TextImageContact contract)
        {
            string message = "";
            // The sender name is HTML-encoded, but contract.Text is inserted as HTML so its
            // formatting and IMG tags render. The name color distinguishes history entries from
            // received ones.
            message = message + "<div style='line-height:20px;" + TitleMargin + "'><b><FONT face=宋体 color=#045a8c size=2>" + System.Net.WebUtility.HtmlEncode(contract.FromUserName)
            + "(" + Utlis.GetUserIDInfo(contract.FromUserID).Item1 + ")   </FONT></b>" + "<FONT face=宋体 color=#888888 size=2>" + contract.TimeSended.ToLongTimeString() + "</FONT></div>";

            message = message + "<div style='" + TextMargin + "font-size:x-small'>" + contract.Text + "</div>";
            CreateColumn(message);
            go_Bottom();
        }

        /// <summary>
        /// Wraps the message in a one-cell row, appends it to the table body, and then rescales
        /// every oversized image, including the ones just added.
        /// </summary>
        private void CreateColumn(string message)
        {
            HtmlElement tr = this.Document.CreateElement("tr");
            HtmlElement td = this.Document.CreateElement("td");
            td.InnerHtml = message;
            tr.AppendChild(td);
            HtmlElement h = GettBody();
            if (h != null)
            {
                h.AppendChild(tr);
            }
            SetImageSize();
        }

        /// <summary>
        /// 发送消息后图片框的大小已经被缩小了，重置图片大小为原来大小
        /// </summary>
        public void ReSetImageSize()
        {
            // Restores the width and height recorded by SetImageSize for each IMG whose src is
            // cached; SetImageSize then shrinks them again against the current control width. The
            // cache is not cleared here.
            if (this.Document == null || _sizeChangedImage.Keys.Count == 0)
            {
                return;
            }
            HtmlElementCollection images = this.Document.GetElementsByTagName("IMG");
            string imageSrc;
            foreach (HtmlElement image in images)
            {
                imageSrc = image.GetAttribute("src");

                if (_sizeChangedImage.ContainsKey(imageSrc))
                {
                    image.SetAttribute("width", _sizeChangedImage[imageSrc].Width.ToString());
                    image.SetAttribute("height", _sizeChangedImage[imageSrc].Height.ToString());
                }
            }
            //至此图片已被设置为原来的大小，重新加载聊天窗口大小，让没有出现的图片现在显示出它的原来尺寸
            SetImageSize();
        }

        /// <summary>
        /// 显示的时候如果图片过大，可以调整图片的尺寸，不至于显示出滚动条
        /// </summary>
        private void SetImageSize()
        {
            if (this.Document == null)
            {
                return;
            }
            HtmlElementCollection images = this.Document.GetElementsByTagName("IMG");
            // The available width is the control width minus 60.
            int webWidth = this.Width - 60;//聊天框的宽度，60为除掉右边和左边留白部分剩下的大概距离，找不到好的方法取得
            int width;
            int height;
            float width_height;
            string imageSrc;//图片的src路径，用于统计图片宽或高被修改过尺寸的图片，如聊天记录中转到聊天框的图片，依然被优化显示
            foreach (HtmlElement image in images)
            {
                // Images without numeric width and height attributes parse to 0 and are skipped by
                // the check below.
                int.TryParse(image.GetAttribute("width"), out width);
                int.TryParse(image.GetAttribute("height"), out height);
                if (width > 0 && height > 0 && width > webWidth)
                {
                    imageSrc = image.GetAttribute("src");
                    // Only the first size seen for a src is recorded, so later shrinking does not
                    // overwrite the original.
                    if (!_sizeChangedImage.ContainsKey(imageSrc))
                    {
                        _sizeChangedImage.Add(imageSrc, new ImageSizeInfo { Width = width, Height = height });
                    }

                    // The image is scaled proportionally to the available width. For example, with
                    // Width 500 the available width is 440, so an 880x600 image gives a ratio of
                    // 2.0 and is resized to 440x300.
                    width_height = width / Convert.ToSingle(webWidth);
                    width = webWidth;
                    float cur_height = height / width_height;
                    height = (int)cur_height;

                    image.SetAttribute("width", width.ToString());
                    image.SetAttribute("height", height.ToString());
                }
            }
        }

        /// <summary>
        /// 往浏览器加入新消息
        /// </summary>
        /// <param name="contract"></param>
        public void Add_Recivied_Message(TextImageContact contract)
        {
            string message = "";
            // If the page has no body yet, the message is queued for SetupKeyListener to replay.
            if (this.Document.Body == null) 
            {
                this.leftMsg.Add(contract);
                return;
                }
            message = message + "<div style='line-height:20px;" + TitleMargin + "'><b><FONT face=宋体 color=#048c11 size=2>" + System.Net.WebUtility.HtmlEncode(contract.FromUserName)
            + "(" + Utlis.GetUserIDInfo(contract.FromUserID).Item1 + ")   </FONT></b><FONT face=宋体 color=#888888 size=2>" + contract.TimeSended.ToLongTimeString() + "</FONT></div>";

            message = message + "<div style='" + TextMargin + "font-size:x-small'>" + contract.Text + "</div>";
            CreateColumn(message);

            go_Bottom();
        }

        public void go_Bottom()
        {
            // goLast is a script function of the loaded page; it is invoked 50 times in a row.
            for (int i = 0; i < 50; i++)
            {
                Document.InvokeScript("goLast");//有时候没滚到底部        
            }
        }

        /// <summary>
        /// 从数组得到图像
        /// </summary>
        /// <param name="byData"></param>
        /// <returns></returns>
        public Bitmap ReturnPhoto(byte[] byData)
        {
            // Copying into a new Bitmap makes the result independent of the stream, which GDI+
            // would otherwise need to keep open for the image's lifetime.
            System.IO.MemoryStream stream = new MemoryStream(byData);
            Image image = System.Drawing.Image.FromStream(stream);
            Bitmap bmp = new Bitmap(image);
            return bmp;
        }


        /// <summary>
        /// 向聊天窗口添加添加打开文件和打开目录控制符，返回接收到的信息
        /// </summary>
        /// <param name="info"></param>
        public string Add_OpenFile_and_Categoly_Btn(TransferingProject info)
        {
            string return_message = "";
            string message = "";

            string fileFullName = info.ProjectName;
            // Wraps the quoted project name in blue and appends its size, formatted by
            // GetSizeString, in parentheses.
            fileFullName = "<FONT color=#0000ff>\"" + fileFullName + "\"</FONT>(" + ESBasic.Helpers.PublicHelper.GetSizeString(info.TotalSize) + ")";
            string system = TextResource.System;
            message += string.Format("<div style='line-height:20px;{0}'><FONT face=宋体 color=Blue size=2>{1}  {2}</FONT></div>", TitleMargin, system, DateTime.Now.ToLongTimeString());

            // On the receiving side the entry gets two links to the host
            // utu_filetransfer_openfile. The second link uses the save path with the file name
            // removed; for example, C:\Recv\a.txt gives C:\Recv\.
            if (!info.IsSender)//如果不是发起方
            {
                return_message += string.Format(TextResource.ReceivedSaved, fileFullName, info.LocalSavePath);
                return_message = "<DIV style='" + TextMargin + "'><FONT color=#808080 size=2>" + return_message + "</FONT></DIV>";

                string OP = TextResource.OpenFile;
                string OC = TextResource.OpenFolder;
                return_message += string.Format("<FONT color=#000000><BR></FONT><FONT color=#0000ff size=2 style='{0}'><A href='http://utu_filetransfer_openfile/" + info.LocalSavePath.Replace(':', '*') + "'>{1}</A>&nbsp; <A href='http://utu_filetransfer_openfile/" + info.LocalSavePath.Replace(get_fileName(info.LocalSavePath), "").Replace(':', '*') + "'>{2}</A></FONT><BR><BR>", TextMargin, OP, OC);
                // Both the file and its folder are registered, so that UTUWebBrowser_Navigating
                // will allow opening them.
                AddTransferredPath(info.LocalSavePath);
                AddTransferredPath(info.LocalSavePath.Replace(get_fileName(info.LocalSavePath), ""));
            }
            else
            {
                return_message += string.Format(TextResource.SuccessfulSent, fileFullName);
                return_message = "<DIV style='" + TextMargin + "'><FONT color=#808080 size=2>" + return_message + "</FONT></DIV>";
            }

            // The rendered row includes the system header, but the returned string is only the
            // body part.
            CreateColumn(message + return_message);
            go_Bottom();
            return return_message;
        }

        /// <summary>
        /// Returns the part after the last '\'; a path without any backslash yields "unknow".
        /// </summary>
        private string get_fileName(string savePath)
        {
            string tempString = "";
            string[] stringLst = savePath.Split('\\');
            if (stringLst != null && stringLst.Length > 1)
            {
                tempString = stringLst[stringLst.Length - 1];
            }
            else
            {
                tempString = "unknow";
            }

            return tempString;
        }

        /// <summary>
        /// A path that GetFullPath rejects is silently not registered, so links to it stay blocked.
        /// </summary>
        private void AddTransferredPath(string path)
        {
            try
            {
                transferredPaths.Add(Path.GetFullPath(path));
            }
            catch { }
        }


        /// <summary>
        /// 添加系统消息,返回内容
        /// </summary>
        /// <param name="Message"></param>
        public string Add_System_Message(string Message)
        {
            // Message is inserted as HTML without encoding. The row gets a "System" header with
            // the local time, while the return value is only the text div.
            string return_message = "";

            string message = "";
            string system = TextResource.System;
            message = message + string.Format("<div style='line-height:20px;{0}'><FONT face=宋体 color=Blue size=2>{1}  {2}</FONT></div>", TitleMargin, system, DateTime.Now.ToLongTimeString());

            return_message = return_message + "<div style='" + TextMargin + "'>" + Message + "</div>";//System Massage Text
            CreateColumn(message + return_message);
            go_Bottom();
            return return_message;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.WebBrowserShortcutsEnabled = false;
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Carries the local path of a file URL that the control navigated to, for SendFiles
    /// subscribers.
    /// </summary>
    public class SendFileEventArgs : EventArgs
    {
        public string FilePath
        {
            get;
            set;
        }
    }

    //宽高被修改的图片缓存
    public class ImageSizeInfo
    {
        /// <summary>
        /// The original width and height that SetImageSize recorded before shrinking an image;
        /// ReSetImageSize writes them back.
        /// </summary>
        public int Width;
        public int Height;
    }
}
