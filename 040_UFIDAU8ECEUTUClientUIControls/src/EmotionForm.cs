/*
 * Borderless popup that shows emoticons loaded from the .gif files in a folder and reports the
 * full path of the chosen file. Setting EmotionPath rebuilds the index-to-path map and passes the
 * images to the board in the same order, so a board index maps straight back to its file. A board
 * click raises EmotionClicked and hides the form; closing the form also only hides it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    public partial class EmotionForm : Form
    {
        public event UTUEmotionInfo EmotionClicked;
        /// <summary>
        /// Maps each image's position on the board to its full file path.
        /// </summary>
        public Dictionary<int, string> imagesInfo;

        private string emotionPath = "";
        private Color BorderColor = Color.FromArgb(75, 133, 186);

        public EmotionForm()
        {
            InitializeComponent();
            // An empty handler is always attached, so EmotionClicked can be invoked without a null
            // check.
            this.EmotionClicked += (string a) => { };
            this.EmotionBoard.EmotionClicked += (int val) =>
                                                    {
                                                        this.EmotionClicked(this.getFileName(val));
                                                        this.Visible = false;
                                                    };
            this.FormClosed += (object sender, FormClosedEventArgs e) =>
                                    {
                                        this.Visible = false;
                                    };
            this.panel1.Paint += (object sender, PaintEventArgs e) =>
                                    {
                                        // Draws a one-pixel border on all four sides; the panel's
                                        // padding of 1 keeps the docked board from covering it.
                                        ControlPaint.DrawBorder(e.Graphics, panel1.ClientRectangle, BorderColor, 1, ButtonBorderStyle.Solid, BorderColor, 1, ButtonBorderStyle.Solid, BorderColor, 1, ButtonBorderStyle.Solid, BorderColor, 1, ButtonBorderStyle.Solid);
                                    };
        }

        public string EmotionPath
        {
            get
            {
                return this.emotionPath;
            }
            set
            {
                this.emotionPath = value;

                if (!this.DesignMode)
                {
                    this.Initialize();
                }
            }
        }

        private void Initialize()
        {
            imagesInfo = new Dictionary<int, string>();
            List<Image> images = new List<Image>();
            DirectoryInfo directoryInfo = new DirectoryInfo(this.emotionPath);
            if (directoryInfo != null)
            {
                int i = 0;
                foreach (var item in directoryInfo.GetFileSystemInfos())
                {
                    FileInfo info = item as FileInfo;
                    // The extension comparison is case-sensitive, so a file ending in ".GIF" is
                    // skipped; subfolders are skipped as well.
                    if (info != null && info.Extension == ".gif")
                    {
                        var image = Image.FromFile(info.FullName);
                        images.Add(image);
                        imagesInfo.Add(i, info.FullName);
                        // The counter advances only for accepted files, so keys run 0, 1, 2 with
                        // no gaps and match positions in the images list.
                        i++;
                    }
                }
                this.EmotionBoard.Initialize(images);
                this.EmotionBoard.Refresh();
            }
        }

        private string getFileName(int val)
        {
            if (this.imagesInfo.ContainsKey(val))
            {  
                return this.imagesInfo[val];
            }
            // An index with no entry yields null, and that null is passed on to EmotionClicked
            // subscribers.
            return null;
        }
    }
}
