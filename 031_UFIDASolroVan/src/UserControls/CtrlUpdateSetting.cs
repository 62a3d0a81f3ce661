using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.Controls;

namespace UFIDA.SolroVan.UserControls
{
    /// <summary>
    /// 更新设置: when the patch tool looks for new patches, by day, week or month at a time of day.
    /// It is the trigger of the SolroVanMessager.exe task of SpusTask.xml, which SaveValue writes,
    /// so that the settings window's TaskManager.CalculateRunTime takes it up.
    /// </summary>
    public class CtrlUpdateSetting : UserControl
    {
        private const string TriggerXPath = "/spustasklist/csc/task[@applicationtorun='SolroVanMessager.exe']/trigger";

        private readonly SectionTitle sectionTitle1 = new SectionTitle();
        private readonly Label lblCheckTime = new Label();
        private readonly RadioButton radioDay = new RadioButton();
        private readonly RadioButton radioWeek = new RadioButton();
        private readonly RadioButton radioMonth = new RadioButton();
        private readonly CtrlByDay ctrlByDay = new CtrlByDay();
        private readonly CtrlByWeek ctrlByWeek = new CtrlByWeek();
        private readonly CtrlByMonth ctrlByMonth = new CtrlByMonth();

        public CtrlUpdateSetting()
        {
            sectionTitle1.BackColor = Color.WhiteSmoke;
            sectionTitle1.Location = new Point(0, 0);
            sectionTitle1.Size = new Size(708, 26);
            sectionTitle1.Texts = "更新设置";
            lblCheckTime.Location = new Point(46, 50);
            lblCheckTime.Size = new Size(120, 19);
            lblCheckTime.Text = "检测补丁的时间：";
            int x = 172;
            foreach (RadioButton radio in new[] { radioDay, radioWeek, radioMonth })
            {
                radio.Location = new Point(x, 48);
                radio.Size = new Size(60, 20);
                radio.CheckedChanged += (s, e) => ShowPicker();
                x += 70;
            }
            radioDay.Text = "每天";
            radioWeek.Text = "每周";
            radioMonth.Text = "每月";
            foreach (UserControl picker in new UserControl[] { ctrlByDay, ctrlByWeek, ctrlByMonth })
            {
                picker.Location = new Point(172, 80);
                picker.Visible = false;
            }
            BackColor = Color.White;
            Size = new Size(708, 475);
            Controls.AddRange(new Control[] { sectionTitle1, lblCheckTime, radioDay, radioWeek, radioMonth, ctrlByDay, ctrlByWeek, ctrlByMonth });
            Load += CtrlUpdateSetting_Load;
        }

        private void CtrlUpdateSetting_Load(object sender, EventArgs e)
        {
            try
            {
                XmlElement trigger = LoadTrigger(new XmlDocument());
                string type = trigger.GetAttribute("type");
                (type == "week" ? radioWeek : type == "month" ? radioMonth : radioDay).Checked = true;
                ShowPicker();
                string hour = trigger.GetAttribute("starthour"), minute = trigger.GetAttribute("startminute");
                ctrlByDay.SetValue(hour, minute);
                if (type == "week")
                    ctrlByWeek.SetValue(trigger.GetAttribute("weekday"), hour, minute);
                if (type == "month")
                    ctrlByMonth.SetValue(trigger.GetAttribute("monthday"), hour, minute);
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载更新设置失败！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void ShowPicker()
        {
            ctrlByDay.Visible = radioDay.Checked;
            ctrlByWeek.Visible = radioWeek.Checked;
            ctrlByMonth.Visible = radioMonth.Checked;
        }

        /// <summary>
        /// Writes the chosen time into the task's trigger of SpusTask.xml.
        /// </summary>
        public bool SaveValue(out string Msg)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement trigger = LoadTrigger(doc);
                SetTrigger(trigger);
                doc.Save(ConfigFiles.SpusTask);
                Msg = "保存成功!";
                return true;
            }
            catch (Exception ex)
            {
                Msg = "更新设置保存失败：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Whether the chosen time differs from the one in SpusTask.xml.
        /// </summary>
        public bool HasChanged()
        {
            XmlElement trigger = LoadTrigger(new XmlDocument());
            string saved = trigger.OuterXml;
            SetTrigger(trigger);
            return saved != trigger.OuterXml;
        }

        private static XmlElement LoadTrigger(XmlDocument doc)
        {
            doc.Load(ConfigFiles.SpusTask);
            return (XmlElement)doc.SelectSingleNode(TriggerXPath);
        }

        private void SetTrigger(XmlElement trigger)
        {
            if (radioWeek.Checked)
            {
                trigger.SetAttribute("type", "week");
                trigger.SetAttribute("weekday", ctrlByWeek.GetWeekDayValue());
                SetTime(trigger, ctrlByWeek.GetHour(), ctrlByWeek.GetMinute());
            }
            else if (radioMonth.Checked)
            {
                trigger.SetAttribute("type", "month");
                trigger.SetAttribute("monthday", ctrlByMonth.GetDayValue());
                SetTime(trigger, ctrlByMonth.GetHour(), ctrlByMonth.GetMinute());
            }
            else
            {
                trigger.SetAttribute("type", "day");
                SetTime(trigger, ctrlByDay.GetHour(), ctrlByDay.GetMinute());
            }
        }

        private static void SetTime(XmlElement trigger, string hour, string minute)
        {
            trigger.SetAttribute("starthour", hour);
            trigger.SetAttribute("startminute", minute);
        }
    }
}
