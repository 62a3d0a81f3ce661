using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using UFIDA.SolroVan;
using UFIDA.SolroVan.CommonLib;

namespace SolroVan.Tests
{
    /// <summary>
    /// The patch tool's configuration folder (ConfigFiles.FolderPath beside the tests), put back to
    /// the shipped files for each test, and the hands that drive its windows.
    /// </summary>
    internal static class PatchTool
    {
        private static readonly string Shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "031_UFIDASolroVan", "csc");

        public static void Reset()
        {
            foreach (string file in Directory.GetFiles(Shipped))
                File.Copy(file, Path.Combine(ConfigFiles.FolderPath, Path.GetFileName(file)), true);
            File.Delete(ConfigFiles.SpusSpInfo);
            File.Delete(ConfigFiles.SpusSetupInfo);
            GloableVariables.isActive = false;
            GloableVariables.isFirst = true;
            // Created by Start.Initialize, which the settings window's save reschedules.
            Start.timerInterval = new System.Timers.Timer();
        }

        /// <summary>
        /// SolroVanInfo.xml as the scan of an installed U8 V12.0 client writes it.
        /// </summary>
        public static void InstallU8()
        {
            Edit(ConfigFiles.SolroVanInfo, doc =>
            {
                XmlElement setup = (XmlElement)doc.SelectSingleNode("/userinfotoken/selsaro[@name='u8']/setupinfo");
                setup.SetAttribute("marjorversion", "v8");
                setup.SetAttribute("minorversion", "12.000");
                setup.SetAttribute("product", "u8");
                setup.SetAttribute("version", "12.000");
                setup.SetAttribute("installsite", "1");
                foreach (string module in new[] { "gl", "ar" })
                {
                    XmlElement element = doc.CreateElement("module");
                    element.SetAttribute("moduleid", module);
                    element.SetAttribute("standardcode", module);
                    setup.AppendChild(element);
                }
            });
        }

        public static XmlDocument Load(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            return doc;
        }

        public static void Edit(string path, Action<XmlDocument> edit)
        {
            XmlDocument doc = Load(path);
            edit(doc);
            doc.Save(path);
        }

        /// <summary>
        /// Shows the control in a window, so that its Load runs.
        /// </summary>
        public static Form Show(Control control)
        {
            Form form = new Form { ClientSize = new System.Drawing.Size(900, 540) };
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return root.Controls.Find(name, true).OfType<T>().First();
        }

        /// <summary>
        /// Clicks a control the way the mouse does (its OnClick).
        /// </summary>
        public static void Click(Control control)
        {
            Raise(control, "OnClick");
        }

        public static void Raise(Control control, string method)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs open, hands the modal window of type T that it shows to inside, and closes it if
        /// inside did not.
        /// </summary>
        public static T Catch<T>(Action open, Action<T> inside) where T : Form
        {
            T found = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                found = form;
                inside(form);
                if (form.Visible)
                    form.Close();
            };
            timer.Start();
            open();
            timer.Dispose();
            return found;
        }

        /// <summary>
        /// Runs open and answers the message box that it shows; gives its text (null when none
        /// was shown).
        /// </summary>
        public static string Answer(Action open, DialogResult answer)
        {
            string text = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm");
                if (box == null)
                    return;
                timer.Stop();
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                box.DialogResult = answer;
            };
            timer.Start();
            open();
            timer.Dispose();
            return text;
        }
    }
}
