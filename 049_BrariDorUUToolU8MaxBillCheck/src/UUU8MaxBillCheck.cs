/*
 * Compares, for each document kind the user picks, the counters kept in UFSYSTEM..UA_IDENTITY for
 * the current account with the largest ids found in the account database, and rewrites counters
 * that differ. The user moves keyed items from LV_Ori to LV_Excu. btnCheck_Click then passes each
 * key to CheckError, which calls one of three HaveErr overloads chosen by table layout and reads
 * the maxima they leave in shared Modmain fields to build Modmain.gCheckMessage. Keys that
 * mismatch go into errList. Only after a check has set IsChecked does btnUpdate_Click send errList
 * through UpdateError to the matching FixErr overload, which updates or inserts the UA_IDENTITY
 * row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ServiceDesktop.Controls;
using System.Data;
using System.Data.SqlClient;
namespace BrariDor.UUTool.U8MaxBillCheck
{
    /// <summary>
    /// UU最大单据号检测/修
    /// </summary>
    public partial class UUU8MaxBillCheck : UserControl
    {

        public UUU8MaxBillCheck()
        {
            // The designer controls must exist before anything touches them, so this call comes
            // first. The loading indicator is then hidden. It stays hidden until a check or repair
            // loop shows it.
            InitializeComponent();
            //  加载
            ucLoading1.Visible = false;
        }
        /// <summary>
        /// 模块公共方法
        /// </summary>
        ModFuntion mf = new ModFuntion();
        /// <summary>
        /// Set to true once btnCheck_Click has run over a non-empty selection, and never set back
        /// to false in this control. btnUpdate_Click refuses to repair while it is false, so a
        /// repair always follows at least one completed check.
        /// </summary>
        private bool IsChecked = false;
        /// <summary>
        /// Per-key flag shared between the HaveErr overloads and CheckError. A HaveErr call sets it
        /// when it finds a mismatch. CheckError then moves the key into errList and clears the flag
        /// before the next key. A HaveErr call that throws leaves it false, so that key is not
        /// listed for repair.
        /// </summary>
        private bool IsError = false;
        /// <summary>
        /// Holds keys such as "Key8" whose check found a mismatch, in checking order.
        /// btnCheck_Click clears it before a new run, and frmResult receives its Count after a
        /// check. btnUpdate_Click repairs exactly these keys and then empties the list.
        /// </summary>
        public List<string> errList = new List<string>();
        /// <summary>
        /// Shows the version held in Modmain.gU8VerSion and fills LV_Ori with the 96 items Key1 to
        /// Key96. The key string passed to Items.Add becomes the item's Name. The move buttons,
        /// CheckError and UpdateError all work on that Name, so a label can change freely, but a
        /// key must match a case in both switches to be checked and repaired.
        /// </summary>
        private void UUU8MaxBillCheck_Load(object sender, EventArgs e)
        {
            // CheckError and UpdateError parse this same version text as a decimal to pick the
            // Key21 path, so the label shows the value that choice depends on.
            label1.Text = "当前版本:" + Modmain.gU8VerSion;

            //  增加检测项目
            LV_Ori.Items.Add("Key1", "现结线索号", 0);
            LV_Ori.Items.Add("Key2", "收付款单", 0);
            LV_Ori.Items.Add("Key3", "采购订单", 0);
            LV_Ori.Items.Add("Key4", "采购发票", 0);
            LV_Ori.Items.Add("Key5", "采购结算单", 0);
            LV_Ori.Items.Add("Key6", "采购请购单", 0);
            LV_Ori.Items.Add("Key7", "采购到货单", 0);
            LV_Ori.Items.Add("Key8", "销售发票", 0);
            LV_Ori.Items.Add("Key9", "发货/退货单", 0);
            LV_Ori.Items.Add("Key10", "销售订单", 0);           
            LV_Ori.Items.Add("Key11", "委托代销结算单", 0);
            LV_Ori.Items.Add("Key12", "销售报价单", 0);
            LV_Ori.Items.Add("Key13", "销售支出单", 0);
            LV_Ori.Items.Add("Key14", "代垫费用单", 0);
            LV_Ori.Items.Add("Key15", "盘点单", 0);
            LV_Ori.Items.Add("Key16", "出入库调整单", 0);
            LV_Ori.Items.Add("Key17", "限额领料单", 0);
            LV_Ori.Items.Add("Key18", "调拨单", 0);
            LV_Ori.Items.Add("Key19", "代垫费用单", 0);
            LV_Ori.Items.Add("Key20", "形态转换单", 0);
            LV_Ori.Items.Add("Key21", "收发记录", 0);
            LV_Ori.Items.Add("Key22", "委外订单", 0);
            LV_Ori.Items.Add("Key23", "委外结算单", 0);
            LV_Ori.Items.Add("Key24", "委外用料表", 0);
            // Keys up to Key24 that have a case in CheckError use the main/detail or record-family
            // checks. From Key25 on, every key names one table and goes through the two-argument
            // HaveErr and FixErr.
            LV_Ori.Items.Add("Key25", "BOM版本", 0);
            LV_Ori.Items.Add("Key26", "BOM子件", 0);
            LV_Ori.Items.Add("Key27", "BOM子件定位符", 0);
            LV_Ori.Items.Add("Key28", "BOM子件选项", 0);
            LV_Ori.Items.Add("Key29", "BOM子件备注", 0);
            LV_Ori.Items.Add("Key30", "BOM子件替代料", 0);
            LV_Ori.Items.Add("Key31", "产能资源负载", 0);
            LV_Ori.Items.Add("Key32", "产能资源列表", 0);
            LV_Ori.Items.Add("Key33", "产能资源列表明细", 0);
            LV_Ori.Items.Add("Key34", "工程变更单", 0);
            LV_Ori.Items.Add("Key35", "工程变更单明细", 0);
            LV_Ori.Items.Add("Key36", "工程变更等级", 0);
            LV_Ori.Items.Add("Key37", "工程变更记录单", 0);
            LV_Ori.Items.Add("Key38", "工程变更记录单明细", 0);
            LV_Ori.Items.Add("Key39", "工程变更原因", 0);
            LV_Ori.Items.Add("Key40", "工程BOM版本", 0);
            LV_Ori.Items.Add("Key41", "工程BOM子件", 0);
            LV_Ori.Items.Add("Key42", "工程BOM子件定位符", 0);
            LV_Ori.Items.Add("Key43", "工程BOM子件选项", 0);
            LV_Ori.Items.Add("Key44", "工程BOM子件备注", 0);
            LV_Ori.Items.Add("Key45", "工程BOM子件替代料", 0);
            LV_Ori.Items.Add("Key46", "工程工艺路线", 0);
            LV_Ori.Items.Add("Key47", "工程工艺路线明细", 0);
            LV_Ori.Items.Add("Key48", "工程工艺路线检验资料", 0);
            LV_Ori.Items.Add("Key49", "工程工艺路线资源", 0);      
            LV_Ori.Items.Add("Key50", "生产订单子件", 0);
            LV_Ori.Items.Add("Key51", "生产订单子件历史", 0);
            LV_Ori.Items.Add("Key52", "生产订单", 0);
            LV_Ori.Items.Add("Key53", "生产订单明细", 0);
            LV_Ori.Items.Add("Key54", "重复计划明细", 0); 
            LV_Ori.Items.Add("Key55", "生产订单明细备注", 0);
            LV_Ori.Items.Add("Key56", "生产订单类别", 0);
            LV_Ori.Items.Add("Key57", "生产订单/重复计划明细", 0);
            LV_Ori.Items.Add("Key58", "生产订单/重复计划明细历史", 0);
            LV_Ori.Items.Add("Key59", "生产制造参数", 0);
            LV_Ori.Items.Add("Key60", "物料生产线", 0);
            LV_Ori.Items.Add("Key61", "物料生产线明细", 0);
            LV_Ori.Items.Add("Key62", "ATP", 0);
            LV_Ori.Items.Add("Key63", "产品预测单", 0);
            LV_Ori.Items.Add("Key64", "产品预测单明细", 0);
            LV_Ori.Items.Add("Key65", "产品预测单明细1", 0);
            LV_Ori.Items.Add("Key66", "预测版本", 0);
            LV_Ori.Items.Add("Key67", "MPS/MRP净算", 0);
            LV_Ori.Items.Add("Key68", "MPS/MRP净算备份", 0);
            LV_Ori.Items.Add("Key69", "MRP/MPS计划代号", 0);
            LV_Ori.Items.Add("Key70", "MRP/MPS计划", 0);
            LV_Ori.Items.Add("Key71", "时格", 0);
            LV_Ori.Items.Add("Key72", "时格明细", 0);
            LV_Ori.Items.Add("Key73", "时栅", 0);
            LV_Ori.Items.Add("Key74", "时栅明细", 0);
            LV_Ori.Items.Add("Key75", "生产订单工序资料", 0);
            LV_Ori.Items.Add("Key76", "生产订单工序资料明细", 0);           
            LV_Ori.Items.Add("Key77", "生产订单工序资料明细检验资料", 0);
            LV_Ori.Items.Add("Key78", "生产订单工序资料明细资源", 0);
            LV_Ori.Items.Add("Key79", "生产订单工序资料班次", 0);
            LV_Ori.Items.Add("Key80", "标准工序", 0);
            LV_Ori.Items.Add("Key81", "标准工序检验资料", 0);
            LV_Ori.Items.Add("Key82", "标准工序资源", 0);
            LV_Ori.Items.Add("Key83", "工序转移单", 0);
            LV_Ori.Items.Add("Key84", "工艺路线", 0);
            LV_Ori.Items.Add("Key85", "工艺路线明细", 0);            
            LV_Ori.Items.Add("Key86", "工艺路线明细检验资料", 0);
            LV_Ori.Items.Add("Key87", "工艺路线明细资源", 0);
            LV_Ori.Items.Add("Key88", "资源例外", 0);
            LV_Ori.Items.Add("Key89", "资源", 0);
            LV_Ori.Items.Add("Key90", "工作中心", 0);
            LV_Ori.Items.Add("Key91", "工时记录单", 0);
            LV_Ori.Items.Add("Key92", "工时记录单明细式", 0);
            LV_Ori.Items.Add("Key93", "工时记录单原因式", 0);
            LV_Ori.Items.Add("Key94", "工时记录单明细", 0);                        
            LV_Ori.Items.Add("Key95", "班次", 0);
            LV_Ori.Items.Add("Key96", "Mps/Mrp供需", 0);
        }
        /// <summary>
        /// 选择单个单据
        /// </summary>
        private void btnSelectOne_Click(object sender, EventArgs e)
        {
            if (LV_Ori.Items.Count > 0)
            {
                // FocusedItem can stay set after its row has been deselected, so the row must be
                // both focused and selected to move. The designer turns MultiSelect off, so at
                // most one row is selected.
                if (LV_Ori.FocusedItem != null && LV_Ori.FocusedItem.Selected)
                {
                    // The row is re-added to LV_Excu with the key taken from its first subitem's
                    // Name and the same text. It is then removed from LV_Ori by that key. Adding
                    // first means the focused item is still there to read when its key is used for
                    // the removal.
                    LV_Excu.Items.Add(LV_Ori.FocusedItem.SubItems[0].Name, LV_Ori.FocusedItem.SubItems[0].Text, 0);
                    LV_Ori.Items.RemoveByKey(LV_Ori.FocusedItem.SubItems[0].Name);
                }
            }
        }
        /// <summary>
        /// 选择所有单据
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // With an empty source list nothing happens, and LV_Excu keeps what it already has.
            if (LV_Ori.Items.Count > 0)
            {
                // Every row is copied across in list order and appended after the rows already in
                // LV_Excu. The source is cleared only after the loop, so indexes do not shift
                // while iterating.
                for (int i = 0; i < LV_Ori.Items.Count; i++)
                {
                    LV_Excu.Items.Add(LV_Ori.Items[i].Name, LV_Ori.Items[i].Text,0);
                }
                // A single Clear empties LV_Ori after all rows are copied. Removing rows one by
                // one inside the loop would skip every other row as indexes moved down.
                LV_Ori.Items.Clear();
            }
        }
        /// <summary>
        /// 取消选择
        /// </summary>
        private void btnUnSelectOne_Click(object sender, EventArgs e)
        {
            if (LV_Excu.Items.Count > 0)
            {
                // Same focus-and-selection rule as btnSelectOne_Click, applied to the right-hand
                // list.
                if (LV_Excu.FocusedItem != null && LV_Excu.FocusedItem.Selected)
                {
                    // The row goes to the end of LV_Ori, not back to its load position. After a
                    // few round trips the left list's order no longer follows Key1 to Key96.
                    LV_Ori.Items.Add(LV_Excu.FocusedItem.SubItems[0].Name, LV_Excu.FocusedItem.SubItems[0].Text, 0);
                    LV_Excu.Items.RemoveByKey(LV_Excu.FocusedItem.SubItems[0].Name);
                }
            }
        }
        /// <summary>
        /// 取消所有选择
        /// </summary>
        private void btnUnSelectAll_Click(object sender, EventArgs e)
        {
            if (LV_Excu.Items.Count > 0)
            {
                // Copies every checked row back to LV_Ori in order before a single Clear, for the
                // same index reason as btnSelectAll_Click.
                for (int i = 0; i < LV_Excu.Items.Count; i++)
                {
                    LV_Ori.Items.Add(LV_Excu.Items[i].Name, LV_Excu.Items[i].Text, 0);
                }
                LV_Excu.Items.Clear();
            }
        }
        /// <summary>
        /// 检测单据
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            // The shared report is reset even when nothing is selected, so text from an earlier
            // check or repair never carries into this run.
            Modmain.gCheckMessage = "";
            if (LV_Excu.Items.Count > 0)
            {
                // IsError and errList start clean, so only this run's mismatches are counted and
                // later repaired.
                IsError = false;
                errList.Clear();
                // In the designer the indicator sits inside groupBox3 over part of the move
                // buttons' area, so it is shown and brought to the front for the duration of the
                // loop.
                ucLoading1.Visible = true;
                ucLoading1.BringToFront();
                for (int i = 0; i < LV_Excu.Items.Count; i++)
                {
                    // The checks run on the UI thread with blocking queries. DoEvents processes
                    // pending window messages between keys so the indicator can paint. It also
                    // handles any clicks queued since the last key.
                    Application.DoEvents();
                    // Keys are checked in LV_Excu order, which is also the order of the report
                    // blocks and of the later repairs. Each call may append to
                    // Modmain.gCheckMessage and errList.
                    CheckError(LV_Excu.Items[i].Name);
                }
                // Every block CheckError appends is non-empty, so an empty message after the loop
                // means no key mismatched. An exception inside HaveErr also appends nothing.
                if (Modmain.gCheckMessage.Equals(""))
                {
                    Modmain.gCheckMessage = "所选单据检测没有错误！";
                }
                else
                {
                    // The header is put in front only when at least one block was appended. With
                    // the message empty the no-error sentence replaces it instead.
                    Modmain.gCheckMessage = "以下单据有错\r\n-----------------------------------------------------------\r\n" + Modmain.gCheckMessage;
                }
                ucLoading1.Visible = false;

                // Set after the whole loop whether or not errors were found. A repair pressed
                // after a clean check therefore reaches the "no error documents" branch in
                // btnUpdate_Click instead of the "check first" one.
                IsChecked = true;

                // frmResult is constructed with the number of mismatched keys. When it closes with
                // OK, repair starts at once through btnUpdate_Click, whose sender and event args
                // are never read, so null is passed for both.
                frmResult fr = new frmResult(errList.Count);
                if (fr.ShowDialog() == DialogResult.OK)
                    btnUpdate_Click(null, null);
            }
            else
            {
                // With LV_Excu empty nothing is checked, and IsChecked and errList keep their
                // values from any earlier run.
                MessageBoxEx.Show("请先选择单据！", "提示信息");
            }
        }
        /// <summary>
        /// 检测错误
        /// </summary>
        /// <param name="key"></param>
        private void CheckError(string key)
        {
            // Maps each key to the UA_IDENTITY type and tables it checks. Each case calls HaveErr
            // first and builds text from the Modmain maxima only when that call returns true.
            // Those shared fields hold the values of the latest HaveErr call, so reading them
            // before the call would print another key's numbers.
            switch (key)
            {
                // Record-family check. For a version of 10.0 or later, the single-argument HaveErr
                // takes maxima across several rdrecords tables; older versions compare RDRECORD
                // and RDRECORDS. For example, a version text of "10.1" parses to 10.1 and takes
                // the first branch, while "8.9" takes the second. Convert.ToDecimal parses with
                // the current culture.
                case "Key21":
                    {
                        //  收发记录为10.0或以上版本                       
                        if (Convert.ToDecimal(Modmain.gU8VerSion) >= Convert.ToDecimal("10.0"))
                        {
                            // Both branches use the type RD and compare father and child counters,
                            // so they append the same block text.
                            if (HaveErr("RD"))
                            {
                                Modmain.gCheckMessage += "收发记录主子表(Rd)：\r\n";
                                // The first pair is the stored UA_IDENTITY counters and the second
                                // is what the tables hold. All four numbers are the ones the
                                // HaveErr call just above stored in Modmain.
                                Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                    "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                                // A separator closes each block, so the report reads as one block
                                // per mismatched key.
                                Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                            }
                        }
                        else
                        {
                            // In the older layout the father maximum comes from ID in RDRECORD and
                            // the child maximum from AUTOID in RDRECORDS. HaveErr trims each to
                            // its last 7 characters in SQL before comparing.
                            if (HaveErr("RD", "RDRECORD", "RDRECORDS", "ID", "AUTOID"))
                            {
                                Modmain.gCheckMessage += "收发记录主子表(Rd)：\r\n";
                                Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                   "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                                Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                            }
                        }
                        break;
                    }
                // Main/detail check under type BILLVOUCH. The father counter is compared with
                // SBVID in SaleBillVouch and the child counter with AUTOID in SaleBillVouchs.
                case "Key8":
                    {
                        //  销售发票
                        if (HaveErr("BILLVOUCH", "SaleBillVouch", "SaleBillVouchs", "SBVID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "销售发票(BILLVOUCH)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // Type DISPATCH. The father counter is compared with DLID in DispatchList and the
                // child counter with IDLSID in DispatchListS.
                case "Key9":
                    {
                        //  发货/退货单
                        if (HaveErr("DISPATCH", "DispatchList", "DispatchListS", "DLID", "IDLSID"))
                        {
                            Modmain.gCheckMessage += "发货/退货单(DISPATCH)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // Type POMain. The father counter is compared with POID in PO_Pomain and the child
                // counter with ID in PO_Podetails.
                case "Key3":
                    {
                        //  采购订单
                        if (HaveErr("POMain", "PO_Pomain", "PO_Podetails", "POID", "ID"))
                        {
                            Modmain.gCheckMessage += "采购订单(POMain)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // Type SOMain. The father counter is compared with ID in SO_SOMain and the child
                // counter with isosid in SO_SODetails.
                case "Key10":
                    {
                        //  销售订单
                        if (HaveErr("SOMain", "SO_SOMain", "SO_SODetails", "ID", "isosid"))
                        {
                            Modmain.gCheckMessage += "销售订单(SOMain)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // Type PURBILL. The father counter is compared with PBVID in PurBillVouch and the
                // child counter with ID in PurBillVouchS.
                case "Key4":
                    {
                        //  采购发票
                        if (HaveErr("PURBILL", "PurBillVouch", "PurBillVouchS", "PBVID", "ID"))
                        {
                            Modmain.gCheckMessage += "采购发票(PURBILL)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // Type PURSTID. The father counter is compared with PSVID in PurSettleVouch and
                // the child counter with ID in PurSettleVouchs.
                case "Key5":
                    {
                        //  采购结算单
                        if (HaveErr("PURSTID", "PurSettleVouch", "PurSettleVouchs", "PSVID", "ID"))
                        {
                            Modmain.gCheckMessage += "采购结算单(PURSTID)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // Type SETTLEVOUCH. The father counter is compared with ID in SA_SettleVouch and
                // the child counter with AUTOID in SA_SettleVouchS.
                case "Key11":
                    {
                        //  委托代销结算单
                        if (HaveErr("SETTLEVOUCH", "SA_SettleVouch", "SA_SettleVouchS", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "委托代销结算单(SETTLEVOUCH)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // This case and the ones through Key18 below all compare the main table's ID with
                // the father counter and the detail table's AUTOID with the child counter. Only
                // the type code and the two table names change from case to case.
                case "Key14":
                    {
                        //  代垫费用单
                        if (HaveErr("EXPENSE", "ExpenseVouch", "ExpenseVouchs", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "代垫费用单(EXPENSE)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                case "Key15":
                    {
                        //  盘点单
                        if (HaveErr("CH", "CheckVouch", "CheckVouchs", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "盘点单(CH)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                case "Key16":
                    {
                        //  出入库调整单
                        if (HaveErr("JU", "JustInVouch", "JustInVouchs", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "出入库调整单(JU)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                case "Key17":
                    {
                        //  限额领料单
                        if (HaveErr("MA", "MatchVouch", "MatchVouchS", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "限额领料单(MA)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                case "Key6":
                    {
                        //  采购请购单
                        if (HaveErr("PUAPP", "PU_AppVouch", "PU_AppVouchs", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "采购请购单(PUAPP)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                case "Key7":
                    {
                        //  采购到货单
                        if (HaveErr("PUARRIVAL", "PU_ArrivalVouch", "PU_ArrivalVouchS", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "采购到货单(PUARRIVAL)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                case "Key12":
                    {
                        //  销售报价单
                        if (HaveErr("QUOMAIN", "SA_QuoMain", "SA_QuoDetails", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "销售报价单(QUOMAIN)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                case "Key13":
                    {
                        //  销售支出单
                        if (HaveErr("SALEPAY", "SalePayVouch", "SalePayVouchS", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "销售支出单(SALEPAY)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                case "Key18":
                    {
                        //  调拨单
                        if (HaveErr("TR", "TransVouch", "TransVouchS", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "调拨单(TR)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // Key1 passes no detail table. The empty name makes HaveErr compare the father
                // counter only, and the type XJ makes it drop the first two characters of
                // cCancelNo before the 7-character trim. The child pair printed in this block
                // plays no part in that comparison.
                case "Key1":
                    {
                        // 现结线索号
                        if (HaveErr("XJ", "Ap_CloseBill", "", "cCancelNo", ""))
                        {
                            Modmain.gCheckMessage += "现结线索号(XJ)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // Type As. The father counter is compared with ID in AssemVouch and the child
                // counter with AUTOID in AssemVouchs.
                case "Key20":
                    {
                        //  形态转换单
                        if (HaveErr("As", "AssemVouch", "AssemVouchs", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "形态转换单(As)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // Type OM_MO. The father counter is compared with Moid in OM_MOMain and the child
                // counter with MODetailsID in OM_MODetails.
                case "Key22":
                    {
                        //  委外订单
                        if (HaveErr("OM_MO", "OM_MOMain", "OM_MODetails", "Moid", "MODetailsID"))
                        {
                            Modmain.gCheckMessage += "委外订单(OM_MO)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // Type OM_MS. The father counter is compared with MSID in OM_MatSettleVouch and
                // the child counter with MSDetailsID in OM_MatSettleVouchs.
                case "Key23":
                    {
                        //  委外结算单
                        if (HaveErr("OM_MS", "OM_MatSettleVouch", "OM_MatSettleVouchs", "MSID", "MSDetailsID"))
                        {
                            Modmain.gCheckMessage += "委外结算单(OM_MS)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // OM_MOMaterials is passed as both main and detail table. The father counter is
                // checked against MOID and the child counter against MOMaterialsID, both in that
                // one table.
                case "Key24":
                    {
                        //  委外用料表
                        if (HaveErr("OM_Materials", "OM_MOMaterials", "OM_MOMaterials", "MOID", "MOMaterialsID"))
                        {
                            Modmain.gCheckMessage += "委外用料表(OM_Materials)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // Shares Ap_CloseBill with Key1 but under type SK. It compares iID there with the
                // father counter and ID in Ap_CloseBills with the child counter, so the two keys
                // keep separate UA_IDENTITY rows.
                case "Key2":
                    {
                        //  收付款单
                        if (HaveErr("SK", "Ap_CloseBill", "Ap_CloseBills", "iID", "ID"))
                        {
                            Modmain.gCheckMessage += "收付款单(SK)：\r\n";
                            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + Modmain.nIdentitylFID + "," + Modmain.nIdentitylCID + ")；\r\n" +
                                "    分别不等于对应表中的相应值：(" + Modmain.nTablelFID + "," + Modmain.nTablelCID + ")\r\n";
                            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
                        }
                        break;
                    }
                // From here on, each key names one table, passed as both the UA_IDENTITY type and
                // the table name. HaveErr skips tables absent from the current database and
                // compares the father counter only. CreateErrMessages prints each value twice
                // because the single-table repair writes one maximum into both counter columns.
                case "Key25":
                    {
                        //  BOM版本
                        if (HaveErr("bom_bom", "BomId"))
                        {
                            // The Int64 maxima are turned into text for the report. For example, a
                            // stored 120 against a table maximum of 125 prints as (120,120) and
                            // (125,125).
                            CreateErrMessages("BOM版本", "bom_bom", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key26":
                    {
                        // bom_opcomponent and ecn_opcomponent both use OpComponentId, but each
                        // table has its own UA_IDENTITY row named after it, so the two are checked
                        // independently.
                        if (HaveErr("bom_opcomponent", "OpComponentId"))
                        {
                            CreateErrMessages("BOM子件", "bom_opcomponent", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key27":
                    {
                        if (HaveErr("bom_opcomponentloc", "LocationId"))
                        {
                            CreateErrMessages("BOM子件定位符", "bom_opcomponentloc", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key28":
                    {
                        if (HaveErr("bom_opcomponentopt", "OptionsId"))
                        {
                            CreateErrMessages("BOM子件选项", "bom_opcomponentopt", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key29":
                    {
                        if (HaveErr("bom_opcomponentrmk", "RemarkId"))
                        {
                            CreateErrMessages("BOM子件备注", "bom_opcomponentrmk", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key30":
                    {
                        if (HaveErr("bom_opcomponentsub", "ComponentSubId"))
                        {
                            CreateErrMessages("BOM子件替代料", "bom_opcomponentsub", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key31":
                    {
                        if (HaveErr("crp_resload", "ResLoadId"))
                        {
                            CreateErrMessages("产能资源负载", "crp_resload", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key32":
                    {
                        //  产能资源列表
                        if (HaveErr("crp_resourcelist", "ResListId"))
                        {
                            CreateErrMessages("产能资源列表", "crp_resourcelist", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key33":
                    {
                        if (HaveErr("crp_resourcelistdetail", "ResListDId"))
                        {
                            CreateErrMessages("产能资源列表明细", "crp_resourcelistdetail", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key34":
                    {
                        // The ecn_ cases below follow the same single-table pattern. Column names
                        // such as LocationId, OptionsId and RemarkId repeat those of the bom_
                        // tables.
                        if (HaveErr("ecn_ecnapply", "ApplyId"))
                        {
                            CreateErrMessages("工程变更单", "ecn_ecnapply", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key35":
                    {
                        if (HaveErr("ecn_ecnapplydetail", "ApplyDId"))
                        {
                            CreateErrMessages("工程变更单明细", "ecn_ecnapplydetail", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key36":
                    {
                        if (HaveErr("ecn_ecngrade", "GradeId"))
                        {
                            CreateErrMessages("工程变更等级", "ecn_ecngrade", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key37":
                    {
                        if (HaveErr("ecn_ecnnote", "NoteId"))
                        {
                            CreateErrMessages("工程变更记录单", "ecn_ecnnote", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key38":
                    {
                        if (HaveErr("ecn_ecnnotedetail", "NoteDId"))
                        {
                            CreateErrMessages("工程变更记录单明细", "ecn_ecnnotedetail", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key39":
                    {
                        if (HaveErr("ecn_ecnreason", "ReasonId"))
                        {
                            CreateErrMessages("工程变更原因", "ecn_ecnreason", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key40":
                    {
                        // The column is EBomId here, while bom_bom uses BomId. A wrong column name
                        // makes the SQL fail, and HaveErr then shows the error and reports no
                        // mismatch.
                        if (HaveErr("ecn_bom", "EBomId"))
                        {
                            CreateErrMessages("工程BOM版本", "ecn_bom", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key41":
                    {
                        if (HaveErr("ecn_opcomponent", "OpComponentId"))
                        {
                            CreateErrMessages("工程BOM子件", "ecn_opcomponent", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key42":
                    {
                        if (HaveErr("ecn_opcomponentloc", "LocationId"))
                        {
                            CreateErrMessages("工程BOM子件定位符", "ecn_opcomponentloc", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key43":
                    {
                        if (HaveErr("ecn_opcomponentopt", "OptionsId"))
                        {
                            CreateErrMessages("工程BOM子件选项", "ecn_opcomponentopt", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key44":
                    {
                        if (HaveErr("ecn_opcomponentrmk", "RemarkId"))
                        {
                            CreateErrMessages("工程BOM子件备注", "ecn_opcomponentrmk", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key45":
                    {
                        if (HaveErr("ecn_opcomponentsub", "ComponentSubId"))
                        {
                            CreateErrMessages("工程BOM子件替代料", "ecn_opcomponentsub", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key46":
                    {
                        if (HaveErr("ecn_prouting", "EcnRoutingId"))
                        {
                            CreateErrMessages("工程工艺路线", "ecn_prouting", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key47":
                    {
                        if (HaveErr("ecn_proutingdetail", "EcnRoutingDId"))
                        {
                            CreateErrMessages("工程工艺路线明细", "ecn_proutingdetail", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key48":
                    {
                        if (HaveErr("ecn_proutingdinsp", "RoutingInspId"))
                        {
                            CreateErrMessages("工程工艺路线检验资料", "ecn_proutingdinsp", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key49":
                    {
                        if (HaveErr("ecn_proutingdres", "RoutingResId"))
                        {
                            CreateErrMessages("工程工艺路线资源", "ecn_proutingdres", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                // The mom_ group starts here. Every case keeps the pattern of type name equal to
                // table name with a single id column.
                case "Key50":
                    {
                        //  OM
                        if (HaveErr("mom_moallocate", "AllocateId"))
                        {
                            CreateErrMessages("生产订单子件", "mom_moallocate", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key51":
                    {
                        // mom_moallocatehistory and mom_orderdetailhistory both use HistoryId,
                        // each against its own counter row.
                        if (HaveErr("mom_moallocatehistory", "HistoryId"))
                        {
                            CreateErrMessages("生产订单子件历史", "mom_moallocatehistory", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key52":
                    {
                        // mom_order is compared on MoId. Its detail tables below use MoDId against
                        // their own counters.
                        if (HaveErr("mom_order", "MoId"))
                        {
                            CreateErrMessages("生产订单", "mom_order", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key53":
                    {
                        // mom_morder, mom_remorder and mom_orderdetail all use the column MoDId.
                        // Each is checked against the UA_IDENTITY row named after its own table.
                        if (HaveErr("mom_morder", "MoDId"))
                        {
                            CreateErrMessages("生产订单明细", "mom_morder", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key54":
                    {
                        if (HaveErr("mom_remorder", "MoDId"))
                        {
                            CreateErrMessages("重复计划明细", "mom_remorder", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key55":
                    {
                        if (HaveErr("mom_mormk", "RemarkId"))
                        {
                            CreateErrMessages("生产订单明细备注", "mom_mormk", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key56":
                    {
                        if (HaveErr("mom_motype", "MoTypeId"))
                        {
                            CreateErrMessages("生产订单类别", "mom_motype", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key57":
                    {
                        if (HaveErr("mom_orderdetail", "MoDId"))
                        {
                            CreateErrMessages("生产订单/重复计划明细", "mom_orderdetail", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key58":
                    {
                        if (HaveErr("mom_orderdetailhistory", "HistoryId"))
                        {
                            CreateErrMessages("生产订单/重复计划明细历史", "mom_orderdetailhistory", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key59":
                    {
                        // mom_parameter uses the plain column name Id. The query is built the same
                        // way as for every other single-table key.
                        if (HaveErr("mom_parameter", "Id"))
                        {
                            CreateErrMessages("生产制造参数", "mom_parameter", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key60":
                    {
                        if (HaveErr("mom_partproline", "PartProLineId"))
                        {
                            CreateErrMessages("物料生产线", "mom_partproline", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key61":
                    {
                        if (HaveErr("mom_partprolinedetail", "PartProLineDId"))
                        {
                            CreateErrMessages("物料生产线明细", "mom_partprolinedetail", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key62":
                    {
                        //  MPS
                        if (HaveErr("mps_atp", "ATPId"))
                        {
                            CreateErrMessages("ATP", "mps_atp", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key63":
                    {
                        if (HaveErr("mps_forecast", "ForecastId"))
                        {
                            CreateErrMessages("产品预测单", "mps_forecast", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key64":
                    {
                        if (HaveErr("mps_forecastdata", "FDId"))
                        {
                            CreateErrMessages("产品预测单明细", "mps_forecastdata", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key65":
                    {
                        if (HaveErr("mps_forecastdetail", "ForecastDId"))
                        {
                            CreateErrMessages("产品预测单明细", "mps_forecastdetail", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key66":
                    {
                        if (HaveErr("mps_forecastvs", "ForecastVsId"))
                        {
                            CreateErrMessages("预测版本", "mps_forecastvs", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key67":
                    {
                        // mps_netdemand and mps_netdemandbak below both use DemandId, each against
                        // a counter row named after its own table.
                        if (HaveErr("mps_netdemand", "DemandId"))
                        {
                            CreateErrMessages("MPS/MRP净算", "mps_netdemand", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key68":
                    {
                        if (HaveErr("mps_netdemandbak", "DemandId"))
                        {
                            CreateErrMessages("MPS/MRP净算备份", "mps_netdemandbak", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key69":
                    {
                        if (HaveErr("mps_plancode", "PlanCodeId"))
                        {
                            CreateErrMessages("MRP/MPS计划代号", "mps_plancode", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key70":
                    {
                        if (HaveErr("mps_planproject", "ProjectId"))
                        {
                            CreateErrMessages("MRP/MPS计划", "mps_planproject", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key71":
                    {
                        if (HaveErr("mps_timebucket", "TbId"))
                        {
                            CreateErrMessages("时格", "mps_timebucket", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key72":
                    {
                        if (HaveErr("mps_timebucketd", "TbDId"))
                        {
                            CreateErrMessages("时格明细", "mps_timebucketd", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key73":
                    {
                        if (HaveErr("mps_timefence", "TfId"))
                        {
                            CreateErrMessages("时栅", "mps_timefence", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key74":
                    {
                        if (HaveErr("mps_timefenced", "TfDId"))
                        {
                            CreateErrMessages("时栅明细", "mps_timefenced", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key75":
                    {
                        //  OP
                        if (HaveErr("sfc_morouting", "MoRoutingId"))
                        {
                            CreateErrMessages("生产订单工序资料", "sfc_morouting", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key76":
                    {
                        if (HaveErr("sfc_moroutingdetail", "MoRoutingDId"))
                        {
                            CreateErrMessages("生产订单工序资料明细", "sfc_moroutingdetail", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key77":
                    {
                        if (HaveErr("sfc_moroutinginsp", "MoRoutingInspId"))
                        {
                            CreateErrMessages("生产订单工序资料明细检验资料", "sfc_moroutinginsp", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key78":
                    {
                        if (HaveErr("sfc_moroutingres", "MoRoutingResId"))
                        {
                            CreateErrMessages("生产订单工序资料明细资源", "sfc_moroutingres", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key79":
                    {
                        if (HaveErr("sfc_moroutingshift", "MoRoutingShiftId"))
                        {
                            CreateErrMessages("生产订单工序资料班次", "sfc_moroutingshift", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key80":
                    {
                        if (HaveErr("sfc_operation", "OperationId"))
                        {
                            CreateErrMessages("标准工序", "sfc_operation", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key81":
                    {
                        if (HaveErr("sfc_operationinsp", "OperationInspId"))
                        {
                            CreateErrMessages("标准工序检验资料", "sfc_operationinsp", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key82":
                    {
                        if (HaveErr("sfc_operationres", "OperationResId"))
                        {
                            CreateErrMessages("标准工序资源", "sfc_operationres", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key83":
                    {
                        if (HaveErr("sfc_optransform", "TransformId"))
                        {
                            CreateErrMessages("工序转移单", "sfc_optransform", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key84":
                    {
                        if (HaveErr("sfc_prouting", "PRoutingId"))
                        {
                            CreateErrMessages("工艺路线", "sfc_prouting", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key85":
                    {
                        if (HaveErr("sfc_proutingdetail", "PRoutingDId"))
                        {
                            CreateErrMessages("工艺路线明细", "sfc_proutingdetail", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key86":
                    {
                        if (HaveErr("sfc_proutingdinsp", "PRoutinginspId"))
                        {
                            CreateErrMessages("工艺路线明细检验资料", "sfc_proutingdinsp", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key87":
                    {
                        if (HaveErr("sfc_proutingdres", "PRoutingResId"))
                        {
                            CreateErrMessages("工艺路线明细资源", "sfc_proutingdres", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key88":
                    {
                        if (HaveErr("sfc_resexception", "ExceptionId"))
                        {
                            CreateErrMessages("资源例外", "sfc_resexception", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key89":
                    {
                        if (HaveErr("sfc_resource", "ResId"))
                        {
                            CreateErrMessages("资源", "sfc_resource", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key90":
                    {
                        if (HaveErr("sfc_workcenter", "WcId"))
                        {
                            CreateErrMessages("工作中心", "sfc_workcenter", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key91":
                    {
                        if (HaveErr("sfc_workhrnote", "WorkHrId"))
                        {
                            CreateErrMessages("工时记录单", "sfc_workhrnote", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key92":
                    {
                        if (HaveErr("sfc_workhrnotedetail", "WorkHrDId"))
                        {
                            CreateErrMessages("工时记录单明细式", "sfc_workhrnotedetail", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key93":
                    {
                        if (HaveErr("sfc_workhrnotereason", "WorkHrReasonDId"))
                        {
                            CreateErrMessages("工时记录单原因式", "sfc_workhrnotereason", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key94":
                    {
                        if (HaveErr("sfc_workhrnotesum", "WorkHrSumId"))
                        {
                            CreateErrMessages("工时记录单明细", "sfc_workhrnotesum", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key95":
                    {
                        if (HaveErr("sfc_workshift", "WorkShiftId"))
                        {
                            CreateErrMessages("班次", "sfc_workshift", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                case "Key96":
                    {
                        if (HaveErr("mps_schedule", "SchId"))
                        {
                            CreateErrMessages("Mps/Mrp供需", "mps_schedule", Modmain.nIdentitylFID.ToString(), Modmain.nTablelFID.ToString());
                        }
                        break;
                    }
                // Keys without a case here append no text and leave IsError false, so they never
                // reach errList or UpdateError.
                default:
                    break;
            }

            // Listing depends on IsError rather than on the HaveErr return value. The flag is
            // cleared here so one key's mismatch cannot mark the next key.
            if (IsError)
            {
                // Each checked key is added at most once per run, because the loop visits each
                // LV_Excu row once and rows are unique by key.
                errList.Add(key);
                IsError = false;
            }
        }
        /// <summary>
        /// 构造修复消息
        /// </summary>
        private void CreateErrFixMessage(string cName, string eName, bool FixOk)
        {
            // Appends one line per repaired key. For example, cName 资源 with eName sfc_resource and
            // FixOk false appends "资源（sfc_resource）：修复失败！" followed by a line break.
            Modmain.gCheckMessage += cName + "（" + eName + "）：修复" + (FixOk ? "成功" : "失败") + "！\r\n";
        }
        /// <summary>
        /// 构造错误消息
        /// </summary>
        private void CreateErrMessages(string cName, string eName, string IdeMaxNum, string realMaxNum)
        {
            // Builds the same three-part block as the hand-written cases in CheckError, but with
            // full-width brackets around the table name.
            Modmain.gCheckMessage += cName + "（" + eName + "）：\r\n";
            // Each pair repeats one value. The single-table checks compare the father counter
            // only, and the repair stores one maximum in both columns. For example, IdeMaxNum "40"
            // and realMaxNum "43" print (40,40) and (43,43).
            Modmain.gCheckMessage += "    UA_Identity表中对应的最大号为：(" + IdeMaxNum + "," + IdeMaxNum + ")；\r\n" +
                    "    分别不等于对应表中的相应值：(" + realMaxNum + "," + realMaxNum + ")\r\n";
            Modmain.gCheckMessage += "-----------------------------------------------------------\r\n";
        }
        /// <summary>
        /// 收发记录检测
        /// </summary>
        private bool HaveErr(string cVouchType)
        {
            // Reads the stored counter pair for this account and type, then the highest AUTOID and
            // ID across seven rdrecords tables. It reports a mismatch when either member of the
            // pair differs.
            DataSet ds = new DataSet();
            DataSet ds1 = new DataSet();
            try
            {
                string strSQL = string.Empty;
                // The account ID passes through SqlEscape, and cVouchType is a literal from
                // CheckError. The counters live in the UFSYSTEM database, apart from the account
                // database named by Modmain.gNowDBName.
                strSQL = "Select iFatherID,iChildID from UFSYSTEM..UA_IDENTITY  where cAcc_ID = '" + SqlEscape(Modmain.gAccountID)
                    + "' and cVouchType='" + cVouchType + "'";
                ds = mf.Query(strSQL);
                // A missing row counts as a stored pair of (0,0). An account with no such row and
                // empty tables therefore reports no mismatch.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The values go through ToString and Convert.ToInt64. A NULL counter would
                    // give an empty string, which Convert.ToInt64 rejects, so that case ends in
                    // the catch.
                    Modmain.nIdentitylFID = Convert.ToInt64(ds.Tables[0].Rows[0][0].ToString());
                    Modmain.nIdentitylCID = Convert.ToInt64(ds.Tables[0].Rows[0][1].ToString());
                }
                else
                {
                    Modmain.nIdentitylFID = 0;
                    Modmain.nIdentitylCID = 0;
                }
                // Each inner SELECT yields one row of maxima per table, and the outer MAX takes
                // the largest over all seven. The query therefore returns one row, NULL only when
                // every table is empty. A table missing from the database makes the query fail.
                strSQL = "SELECT MAX(autoid),MAX(id) FROM (" +
                   "SELECT MAX(autoid) as autoid,MAX(id) as id FROM " + Modmain.gNowDBName + ".. rdrecords01 r1 UNION ALL " +
                   "SELECT MAX(autoid) as autoid,MAX(id) as id  FROM  " + Modmain.gNowDBName + "..  rdrecords08 r2 UNION ALL " +
                   "SELECT MAX(autoid) as autoid,MAX(id) as id  FROM  " + Modmain.gNowDBName + "..  rdrecords09 r3  UNION ALL " +
                   " SELECT MAX(autoid) as autoid,MAX(id) as id  FROM  " + Modmain.gNowDBName + "..  rdrecords10 r4  UNION ALL " +
                   " SELECT MAX(autoid) as autoid,MAX(id) as id  FROM  " + Modmain.gNowDBName + "..  rdrecords11 r5  UNION ALL " +
                   " SELECT MAX(autoid) as autoid,MAX(id) as id  FROM  " + Modmain.gNowDBName + "..  rdrecords32 r6  UNION ALL " +
                   " SELECT MAX(autoid) as autoid,MAX(id) as id  FROM  " + Modmain.gNowDBName + "..  rdrecords34 r7) t ";

                // Column 0, from AUTOID, is the child maximum and column 1, from ID, is the father
                // maximum. This is the reverse of the column order read from UA_IDENTITY.
                ds1 = mf.Query(strSQL);
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    // DBNull prints as an empty string and becomes 0. Otherwise RightString keeps
                    // the last 7 characters before parsing. For example, 1000123456 becomes
                    // "0123456" and then 123456, matching the SQL-side trim used by the other
                    // overloads.
                    Modmain.nTablelCID = ds1.Tables[0].Rows[0][0].ToString() == "" ? 0 : Convert.ToInt32(RightString(ds1.Tables[0].Rows[0][0].ToString(), 7));
                    Modmain.nTablelFID = ds1.Tables[0].Rows[0][1].ToString() == "" ? 0 : Convert.ToInt32(RightString(ds1.Tables[0].Rows[0][1].ToString(), 7));
                }
                else
                {
                    Modmain.nTablelFID = 0;
                    Modmain.nTablelCID = 0;
                }
                //  比较测试
                if (Modmain.nIdentitylFID != Modmain.nTablelFID ||
                    Modmain.nIdentitylCID != Modmain.nTablelCID)
                {
                    // A difference in either member counts. For example, stored (500,1200) against
                    // found (500,1201) is a mismatch.
                    IsError = true;
                    return true;
                }

                // Both pairs are equal, so nothing is reported and IsError stays false.
                return false;
            }
            catch (Exception ex)
            {
                // Any failure, such as a connection error, a missing table or an unparsable value,
                // is shown to the user and returned as no mismatch. The key is then left out of
                // errList and the loop moves on.
                MessageBoxEx.Show(ex.Message, "提示信息");

                return false;
            }
            finally
            {
                // The finally block runs on every exit, including the early return after a
                // mismatch, so the DataSets these variables refer to are always disposed.
                ds1.Dispose();
                ds.Dispose();
            }
        }
        /// <summary>
        /// 特例检查
        /// </summary>
        private bool HaveErr(string cVouchType, string cFID)
        {
            // Single-table check, where cVouchType names both the UA_IDENTITY row and the table.
            // Only the stored father counter is compared, against the largest trimmed value of
            // cFID.
            DataSet ds = new DataSet();
            DataSet ds1 = new DataSet();
            DataSet ds2 = new DataSet();

            try
            {
                string strSQL = string.Empty;
                //  判断表是否存在
                strSQL = "SELECT * FROM " + Modmain.gNowDBName + "..SYSOBJECTS WHERE NAME ='" + cVouchType + "'";
                // Looks the name up in SYSOBJECTS of the account database. When nothing matches,
                // the method falls through to return false, so an absent table is never reported
                // as a mismatch.
                ds = mf.Query(strSQL);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ds.Clear();
                    // Same counter lookup as the other overloads, with the account ID escaped and
                    // the type taken from the literal case argument.
                    strSQL = "Select iFatherID,iChildID from UFSYSTEM..UA_IDENTITY  where cAcc_ID = '" + SqlEscape(Modmain.gAccountID)
                        + "' and cVouchType='" + cVouchType + "'";
                    ds = mf.Query(strSQL);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // A missing counter row counts as 0 in the else branch, so an empty table
                        // and no row compare equal.
                        Modmain.nIdentitylFID = Convert.ToInt64(ds.Tables[0].Rows[0][0].ToString());
                    }
                    else
                    {
                        Modmain.nIdentitylFID = 0;
                    }
                    // The column is converted to text, trimmed to its last 7 characters and cast
                    // to INT before the maximum is taken, with NULLs counted as 0. For example,
                    // 10000007 and 20000005 become 7 and 5, so the maximum is 7, not 20000005.
                    strSQL = "Select MAX(CAST(RIGHT(isnull(" + cFID + ",0),7) AS INT)) from " + Modmain.gNowDBName + ".." + cVouchType;
                    ds1 = mf.Query(strSQL);
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        // MAX over an empty table is NULL, which prints as an empty string and
                        // becomes 0.
                        Modmain.nTablelFID = ds1.Tables[0].Rows[0][0].ToString() == "" ? 0 : Convert.ToInt64(ds1.Tables[0].Rows[0][0].ToString());
                    }
                    else
                    {
                        Modmain.nTablelFID = 0;
                    }
                    //  比较测试
                    if (Modmain.nIdentitylFID != Modmain.nTablelFID)
                    {
                        // Only the father counter decides a mismatch here, which is why
                        // CreateErrMessages repeats each value within its pair.
                        IsError = true;
                        return true;
                    }

                    return false;
                }
                // Reached when the table is absent: no counter is read and no mismatch is
                // reported.
                return false;
            }
            catch (Exception ex)
            {
                // A failing query is shown and treated as no mismatch, so the key stays out of
                // errList.
                MessageBoxEx.Show(ex.Message, "提示信息");

                return false;
            }
            finally
            {
                ds2.Dispose();
                ds1.Dispose();
                ds.Dispose();
            }
        }
        /// <summary>
        /// 主子表检查
        /// </summary>
        private bool HaveErr(string cVouchType, string cFTableName, string cCtableName, string cFID, string cCID)
        {
            // Main/detail check. It reads both stored counters and the main table maximum of cFID.
            // When a detail table is given it also reads the detail maximum of cCID; without one,
            // only the father counter is compared.
            DataSet ds = new DataSet();
            DataSet ds1 = new DataSet();
            DataSet ds2 = new DataSet();

            try
            {
                string strSQL = string.Empty;

                // Reads the stored pair for this account and type. A missing row becomes (0,0)
                // below.
                strSQL = "Select iFatherID,iChildID from UFSYSTEM..UA_IDENTITY  where cAcc_ID = '" + SqlEscape(Modmain.gAccountID)
                    + "' and cVouchType='" + cVouchType + "'";
                ds = mf.Query(strSQL);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Modmain.nIdentitylFID = Convert.ToInt64(ds.Tables[0].Rows[0][0].ToString());
                    Modmain.nIdentitylCID = Convert.ToInt64(ds.Tables[0].Rows[0][1].ToString());
                }
                else
                {
                    Modmain.nIdentitylFID = 0;
                    Modmain.nIdentitylCID = 0;
                }
                // The type is compared through ToUpper, so XJ is matched in any letter case. Only
                // that type takes the prefix-dropping query.
                if (cVouchType.ToUpper() != "XJ")
                {
                    // Same 7-character trim as the single-table check, applied to the main table's
                    // id column.
                    strSQL = "Select MAX(CAST(RIGHT(isnull(" + cFID + ",0),7) AS INT)) from " + Modmain.gNowDBName + ".." + cFTableName;
                    ds1 = mf.Query(strSQL);
                }
                else
                {
                    // For XJ, the first two characters of cFID are dropped before the 7-character
                    // trim. For example, "AB12345" becomes "12345" and then 12345. A non-NULL
                    // value shorter than two characters gives RIGHT a negative length, which SQL
                    // Server rejects, ending in the catch.
                    strSQL = "Select MAX(CAST(RIGHT(isnull(right(" + cFID + ",len(" + cFID + ")-2),0),7) AS INT)) from " + Modmain.gNowDBName + ".." + cFTableName;
                    ds1 = mf.Query(strSQL);
                }

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    // An empty main table gives NULL, which prints as an empty string and becomes
                    // 0.
                    Modmain.nTablelFID = ds1.Tables[0].Rows[0][0].ToString() == "" ? 0 : Convert.ToInt64(ds1.Tables[0].Rows[0][0].ToString());
                }
                else
                {
                    Modmain.nTablelFID = 0;
                }
                // An empty detail table name selects the father-only comparison below. In that
                // case nTablelCID keeps whatever value it had before this call.
                if (!cCtableName.Equals(""))
                {
                    // The detail table's cCID maximum uses the same trim, and an empty table
                    // becomes 0.
                    strSQL = "Select MAX(CAST(RIGHT(isnull(" + cCID + ",0),7) AS INT)) from " + Modmain.gNowDBName + ".." + cCtableName;
                    ds2 = mf.Query(strSQL);
                    if (ds2.Tables[0].Rows.Count > 0)
                    {
                        Modmain.nTablelCID = ds2.Tables[0].Rows[0][0].ToString() == "" ? 0 : Convert.ToInt64(ds2.Tables[0].Rows[0][0].ToString());
                    }
                    else
                    {
                        Modmain.nTablelCID = 0;
                    }
                    //  比较测试
                    if (Modmain.nIdentitylFID != Modmain.nTablelFID ||
                       Modmain.nIdentitylCID != Modmain.nTablelCID)
                    {
                        // Either member differing marks the key. For example, stored (10,55)
                        // against found (10,57) is a mismatch.
                        IsError = true;
                        return true;
                    }

                    return false;
                }
                else
                {
                    //  比较测试
                    if (Modmain.nIdentitylFID != Modmain.nTablelFID)
                    {
                        // Father-only comparison for keys without a detail table, currently only
                        // Key1.
                        IsError = true;
                        return true;
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                // A failing query is shown and returned as no mismatch, leaving IsError false.
                MessageBoxEx.Show(ex.Message, "提示信息");

                return false;
            }
            finally
            {
                ds2.Dispose();
                ds1.Dispose();
                ds.Dispose();
            }
        }
        /// <summary>
        /// 修复错误
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // The report is rebuilt for repair results. When this runs straight after a check, the
            // check text is replaced.
            Modmain.gCheckMessage = "";
            // Repair needs at least one completed check in this control, since errList is only
            // filled by btnCheck_Click.
            if (!IsChecked)
            {
                MessageBoxEx.Show("请先检测单据！", "提示信息");
            }
            else
            {
                // errList is empty after a clean check or after an earlier repair has cleared it.
                if (errList.Count > 0)
                {
                    //  提醒
                    frmDialog fd = new frmDialog();
                    // The dialog's return value is not read. Whether repair goes ahead depends on
                    // Modmain.IsBackUP after the dialog closes.
                    fd.ShowDialog();
                    //  恢复
                    if (Modmain.IsBackUP)
                    {
                        // Reached only when Modmain.IsBackUP is true. Otherwise the method ends
                        // with no message, and errList keeps its keys for a later attempt.
                        ucLoading1.Visible = true;
                        for (int i = 0; i < errList.Count; i++)
                        {
                            Application.DoEvents();
                            // DoEvents lets the indicator paint between keys. Each UpdateError
                            // call appends one success or failure line, and a failed key does not
                            // stop the rest.
                            UpdateError(errList[i]);
                        }
                        //  修复消息
                        Modmain.gCheckMessage = "修复结果：\r\n-----------------------------------------------------------\r\n" + Modmain.gCheckMessage;
                       
                        // The indicator is hidden before the result dialog opens, so it does not
                        // stay over the buttons.
                        ucLoading1.Visible = false;

                        // Here frmResult gets 0, while after a check it gets the error count.
                        frmResult fr = new frmResult(0);
                        fr.ShowDialog();
                        // Cleared whether or not each repair succeeded. A key that failed must be
                        // found again by a new check before it can be retried.
                        errList.Clear();

                        // This reminder appears only on the repair path, after the result dialog
                        // has closed.
                        MessageBoxEx.Show("修复完成，请立即详细检查业务操作情况！\r\n如发现问题，请恢复系统数据（UFSYSTEM）库！", "提示信息");
                    }
                }
                else
                {
                    // IsChecked is true but errList is empty, so nothing is written.
                    MessageBoxEx.Show("不存在错误单据！", "提示信息");
                }
            }
        }
        /// <summary>
        /// 修复错误
        /// </summary>
        /// <param name="Key"></param>
        private void UpdateError(string Key)
        {
            // Mirrors CheckError case by case. Each key calls FixErr with the same arguments its
            // HaveErr used, so the values written are computed the same way they were compared. A
            // key with no case here is skipped and adds no line.
            switch (Key)
            {
                // Uses the same version test as CheckError, so while the version text is unchanged
                // the repair follows the same path as the check that listed the key.
                case "Key21":
                    {
                        //  收发记录为10.0或以上版本                      
                        if (Convert.ToDecimal(Modmain.gU8VerSion) >= Convert.ToDecimal("10.0"))
                        {
                            // Recomputes the seven-table maxima and writes them as both counters
                            // under type RD.
                            if (FixErr("RD"))
                            {
                                Modmain.gCheckMessage += "收发记录主子表(Rd)：修复成功！\r\n";
                            }
                            else
                            {
                                Modmain.gCheckMessage += "收发记录主子表(Rd)：修复失败！\r\n";
                            }
                        }
                        else
                        {
                            // In the older layout the counters come from ID in RDRECORD and AUTOID
                            // in RDRECORDS, computed inside the SQL statement.
                            if (FixErr("RD", "RDRECORD", "RDRECORDS", "ID", "AUTOID"))
                            {
                                Modmain.gCheckMessage += "收发记录主子表(Rd)：修复成功！\r\n";
                            }
                            else
                            {
                                Modmain.gCheckMessage += "收发记录主子表(Rd)：修复失败！\r\n";
                            }
                        }
                        break;
                    }
                // Writes SBVID's maximum as the father counter and AUTOID's as the child counter
                // under BILLVOUCH, matching the check's arguments.
                case "Key8":
                    {
                        //  销售发票
                        if (FixErr("BILLVOUCH", "SaleBillVouch", "SaleBillVouchs", "SBVID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "销售发票(BILLVOUCH)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "销售发票(BILLVOUCH)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key9":
                    {
                        //  发货/退货单
                        if (FixErr("DISPATCH", "DispatchList", "DispatchListS", "DLID", "IDLSID"))
                        {
                            Modmain.gCheckMessage += "发货/退货单(DISPATCH)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "发货/退货单(DISPATCH)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key3":
                    {
                        //  采购订单
                        if (FixErr("POMain", "PO_Pomain", "PO_Podetails", "POID", "ID"))
                        {
                            Modmain.gCheckMessage += "采购订单(POMain)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "采购订单(POMain)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key10":
                    {
                        //  销售订单
                        if (FixErr("SOMain", "SO_SOMain", "SO_SODetails", "ID", "isosid"))
                        {
                            Modmain.gCheckMessage += "销售订单(SOMain)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "销售订单(SOMain)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key4":
                    {
                        //  采购发票
                        if (FixErr("PURBILL", "PurBillVouch", "PurBillVouchS", "PBVID", "ID"))
                        {
                            Modmain.gCheckMessage += "采购发票(PURBILL)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "采购发票(PURBILL)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key5":
                    {
                        //  采购结算单
                        if (FixErr("PURSTID", "PurSettleVouch", "PurSettleVouchs", "PSVID", "ID"))
                        {
                            Modmain.gCheckMessage += "采购结算单(PURSTID)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "采购结算单(PURSTID)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key11":
                    {
                        //  委托代销结算单
                        if (FixErr("SETTLEVOUCH", "SA_SettleVouch", "SA_SettleVouchS", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "委托代销结算单(SETTLEVOUCH)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "委托代销结算单(SETTLEVOUCH)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key14":
                    {
                        //  代垫费用单
                        if (FixErr("EXPENSE", "ExpenseVouch", "ExpenseVouchs", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "代垫费用单(EXPENSE)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "代垫费用单(EXPENSE)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key15":
                    {
                        //  盘点单
                        if (FixErr("CH", "CheckVouch", "CheckVouchs", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "盘点单(CH)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "盘点单(CH)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key16":
                    {
                        if (FixErr("JU", "JustInVouch", "JustInVouchs", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "出入库调整单(JU)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "出入库调整单(JU)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key17":
                    {
                        //  限额领料单
                        if (FixErr("MA", "MatchVouch", "MatchVouchS", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "限额领料单(MA)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "限额领料单(MA)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key6":
                    {
                        //  采购请购单
                        if (FixErr("PUAPP", "PU_AppVouch", "PU_AppVouchs", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "采购请购单(PUAPP)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "采购请购单(PUAPP)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key7":
                    {
                        //  采购到货单
                        if (FixErr("PUARRIVAL", "PU_ArrivalVouch", "PU_ArrivalVouchS", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "采购到货单(PUARRIVAL)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "采购到货单(PUARRIVAL)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key12":
                    {
                        //  销售报价单
                        if (FixErr("QUOMAIN", "SA_QuoMain", "SA_QuoDetails", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "销售报价单(QUOMAIN)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "销售报价单(QUOMAIN)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key13":
                    {
                        //  销售支出单
                        if (FixErr("SALEPAY", "SalePayVouch", "SalePayVouchS", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "销售支出单(SALEPAY)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "销售支出单(SALEPAY)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key18":
                    {
                        // 调拨单
                        if (FixErr("TR", "TransVouch", "TransVouchS", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "调拨单(TR)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "调拨单(TR)：修复失败！\r\n";
                        }
                        break;
                    }
                // With no detail table and the type XJ, FixErr writes iChildId as 0 and derives
                // iFatherId from cCancelNo without its first two characters.
                case "Key1":
                    {
                        //  现结线索号
                        if (FixErr("XJ", "Ap_CloseBill", "", "cCancelNo", ""))
                        {
                            Modmain.gCheckMessage += "现结线索号(XJ)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "现结线索号(XJ)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key20":
                    {
                        //  形态转换单
                        if (FixErr("As", "AssemVouch", "AssemVouchs", "ID", "AUTOID"))
                        {
                            Modmain.gCheckMessage += "形态转换单(As)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "形态转换单(As)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key22":
                    {
                        //  委外订单
                        if (FixErr("OM_MO", "OM_MOMain", "OM_MODetails", "Moid", "MODetailsID"))
                        {
                            Modmain.gCheckMessage += "委外订单(OM_MO)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "委外订单(OM_MO)：修复失败！\r\n";
                        }
                        break;
                    }
                case "Key23":
                    {
                        //  委外结算单
                        if (FixErr("OM_MS", "OM_MatSettleVouch", "OM_MatSettleVouchs", "MSID", "MSDetailsID"))
                        {
                            Modmain.gCheckMessage += "委外结算单(OM_MS)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "委外结算单(OM_MS)：修复失败！\r\n";
                        }
                        break;
                    }
                // The same table serves as both main and detail source, so the two counters come
                // from different columns of OM_MOMaterials.
                case "Key24":
                    {
                        //  委外用料表
                        if (FixErr("OM_Materials", "OM_MOMaterials", "OM_MOMaterials", "MOID", "MOMaterialsID"))
                        {
                            Modmain.gCheckMessage += "委外用料表(OM_Materials)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "委外用料表(OM_Materials)：修复失败！\r\n";
                        }
                        break;
                    }
                // Writes the SK row only. Key1's XJ row on the same Ap_CloseBill table is left
                // untouched.
                case "Key2":
                    {
                        //  收付款单
                        if (FixErr("SK", "Ap_CloseBill", "Ap_CloseBills", "iID", "ID"))
                        {
                            Modmain.gCheckMessage += "收付款单(SK)：修复成功！\r\n";
                        }
                        else
                        {
                            Modmain.gCheckMessage += "收付款单(SK)：修复失败！\r\n";
                        }
                        break;
                    }
                // FixErr runs first as an argument, and its result then picks the success or
                // failure wording appended by CreateErrFixMessage.
                case "Key25":
                    {
                        //  BOM版本
                        CreateErrFixMessage("BOM版本", "bom_bom", FixErr("bom_bom", "BomId"));
                        break;
                    }
                case "Key26":
                    {
                        // Each single-table repair writes the same trimmed maximum into both
                        // iFatherId and iChildId for the row named after the table.
                        CreateErrFixMessage("BOM子件", "bom_opcomponent", FixErr("bom_opcomponent", "OpComponentId"));
                        break;
                    }
                case "Key27":
                    {
                        CreateErrFixMessage("BOM子件定位符", "bom_opcomponentloc", FixErr("bom_opcomponentloc", "LocationId"));
                        break;
                    }
                case "Key28":
                    {
                        CreateErrFixMessage("BOM子件选项", "bom_opcomponentopt", FixErr("bom_opcomponentopt", "OptionsId"));
                        break;
                    }
                case "Key29":
                    {
                        CreateErrFixMessage("BOM子件备注", "bom_opcomponentrmk", FixErr("bom_opcomponentrmk", "RemarkId"));
                        break;
                    }
                case "Key30":
                    {
                        CreateErrFixMessage("BOM子件替代料", "bom_opcomponentsub", FixErr("bom_opcomponentsub", "ComponentSubId"));
                        break;
                    }
                case "Key31":
                    {
                        CreateErrFixMessage("产能资源负载", "crp_resload", FixErr("crp_resload", "ResLoadId"));
                        break;
                    }
                case "Key32":
                    {
                        //  产能资源列表
                        CreateErrFixMessage("产能资源列表", "crp_resourcelist", FixErr("crp_resourcelist", "ResListId"));
                        break;
                    }
                case "Key33":
                    {
                        CreateErrFixMessage("产能资源列表明细", "crp_resourcelistdetail", FixErr("crp_resourcelistdetail", "ResListDId"));
                        break;
                    }
                case "Key34":
                    {
                        CreateErrFixMessage("工程变更单", "ecn_ecnapply", FixErr("ecn_ecnapply", "ApplyId"));

                        break;
                    }
                case "Key35":
                    {
                        CreateErrFixMessage("工程变更单明细", "ecn_ecnapplydetail", FixErr("ecn_ecnapplydetail", "ApplyDId"));

                        break;
                    }
                case "Key36":
                    {
                        CreateErrFixMessage("工程变更等级", "ecn_ecngrade", FixErr("ecn_ecngrade", "GradeId"));

                        break;
                    }
                case "Key37":
                    {
                        CreateErrFixMessage("工程变更记录单", "ecn_ecnnote", FixErr("ecn_ecnnote", "NoteId"));

                        break;
                    }
                case "Key38":
                    {
                        CreateErrFixMessage("工程变更记录单明细", "ecn_ecnnotedetail", FixErr("ecn_ecnnotedetail", "NoteDId"));

                        break;
                    }
                case "Key39":
                    {
                        CreateErrFixMessage("工程变更原因", "ecn_ecnreason", FixErr("ecn_ecnreason", "ReasonId"));

                        break;
                    }
                case "Key40":
                    {
                        CreateErrFixMessage("工程BOM版本", "ecn_bom", FixErr("ecn_bom", "EBomId"));

                        break;
                    }
                case "Key41":
                    {
                        CreateErrFixMessage("工程BOM子件", "ecn_opcomponent", FixErr("ecn_opcomponent", "OpComponentId"));

                        break;
                    }
                case "Key42":
                    {
                        CreateErrFixMessage("工程BOM子件定位符", "ecn_opcomponentloc", FixErr("ecn_opcomponentloc", "LocationId"));

                        break;
                    }
                case "Key43":
                    {
                        CreateErrFixMessage("工程BOM子件选项", "ecn_opcomponentopt", FixErr("ecn_opcomponentopt", "OptionsId"));

                        break;
                    }
                case "Key44":
                    {
                        CreateErrFixMessage("工程BOM子件备注", "ecn_opcomponentrmk", FixErr("ecn_opcomponentrmk", "RemarkId"));

                        break;
                    }
                case "Key45":
                    {
                        CreateErrFixMessage("工程BOM子件替代料", "ecn_opcomponentsub", FixErr("ecn_opcomponentsub", "ComponentSubId"));

                        break;
                    }
                case "Key46":
                    {
                        CreateErrFixMessage("工程工艺路线", "ecn_prouting", FixErr("ecn_prouting", "EcnRoutingId"));

                        break;
                    }
                case "Key47":
                    {
                        CreateErrFixMessage("工程工艺路线明细", "ecn_proutingdetail", FixErr("ecn_proutingdetail", "EcnRoutingDId"));

                        break;
                    }
                case "Key48":
                    {
                        CreateErrFixMessage("工程工艺路线检验资料", "ecn_proutingdinsp", FixErr("ecn_proutingdinsp", "RoutingInspId"));

                        break;
                    }
                case "Key49":
                    {
                        CreateErrFixMessage("工程工艺路线资源", "ecn_proutingdres", FixErr("ecn_proutingdres", "RoutingResId"));

                        break;
                    }
                case "Key50":
                    {
                        //  OM
                        CreateErrFixMessage("生产订单子件", "mom_moallocate", FixErr("mom_moallocate", "AllocateId"));

                        break;
                    }
                case "Key51":
                    {
                        CreateErrFixMessage("生产订单子件历史", "mom_moallocatehistory", FixErr("mom_moallocatehistory", "HistoryId"));

                        break;
                    }
                case "Key52":
                    {
                        CreateErrFixMessage("生产订单", "mom_order", FixErr("mom_order", "MoId"));

                        break;
                    }
                case "Key53":
                    {
                        // The MoDId-based tables are each repaired from their own table, keeping
                        // their counter rows independent.
                        CreateErrFixMessage("生产订单明细", "mom_morder", FixErr("mom_morder", "MoDId"));

                        break;
                    }
                case "Key54":
                    {
                        CreateErrFixMessage("重复计划明细", "mom_remorder", FixErr("mom_remorder", "MoDId"));

                        break;
                    }
                case "Key55":
                    {
                        CreateErrFixMessage("生产订单明细备注", "mom_mormk", FixErr("mom_mormk", "RemarkId"));

                        break;
                    }
                case "Key56":
                    {
                        CreateErrFixMessage("生产订单类别", "mom_motype", FixErr("mom_motype", "MoTypeId"));

                        break;
                    }
                case "Key57":
                    {
                        CreateErrFixMessage("生产订单/重复计划明细", "mom_orderdetail", FixErr("mom_orderdetail", "MoDId"));

                        break;
                    }
                case "Key58":
                    {
                        CreateErrFixMessage("生产订单/重复计划明细历史", "mom_orderdetailhistory", FixErr("mom_orderdetailhistory", "HistoryId"));

                        break;
                    }
                case "Key59":
                    {
                        CreateErrFixMessage("生产制造参数", "mom_parameter", FixErr("mom_parameter", "Id"));

                        break;
                    }
                case "Key60":
                    {
                        CreateErrFixMessage("物料生产线", "mom_partproline", FixErr("mom_partproline", "PartProLineId"));

                        break;
                    }
                case "Key61":
                    {
                        CreateErrFixMessage("物料生产线明细", "mom_partprolinedetail", FixErr("mom_partprolinedetail", "PartProLineDId"));

                        break;
                    }
                case "Key62":
                    {
                        //  MPS
                        CreateErrFixMessage("ATP", "mps_atp", FixErr("mps_atp", "ATPId"));

                        break;
                    }
                case "Key63":
                    {
                        CreateErrFixMessage("产品预测单", "mps_forecast", FixErr("mps_forecast", "ForecastId"));

                        break;
                    }
                case "Key64":
                    {
                        CreateErrFixMessage("产品预测单明细", "mps_forecastdata", FixErr("mps_forecastdata", "FDId"));

                        break;
                    }
                case "Key65":
                    {
                        CreateErrFixMessage("产品预测单明细", "mps_forecastdetail", FixErr("mps_forecastdetail", "ForecastDId"));

                        break;
                    }
                case "Key66":
                    {
                        CreateErrFixMessage("预测版本", "mps_forecastvs", FixErr("mps_forecastvs", "ForecastVsId"));

                        break;
                    }
                case "Key67":
                    {
                        CreateErrFixMessage("MPS/MRP净算", "mps_netdemand", FixErr("mps_netdemand", "DemandId"));

                        break;
                    }
                case "Key68":
                    {
                        CreateErrFixMessage("MPS/MRP净算备份", "mps_netdemandbak", FixErr("mps_netdemandbak", "DemandId"));

                        break;
                    }
                case "Key69":
                    {
                        CreateErrFixMessage("MRP/MPS计划代号", "mps_plancode", FixErr("mps_plancode", "PlanCodeId"));

                        break;
                    }
                case "Key70":
                    {
                        CreateErrFixMessage("MRP/MPS计划", "mps_planproject", FixErr("mps_planproject", "ProjectId"));

                        break;
                    }
                case "Key71":
                    {
                        CreateErrFixMessage("时格", "mps_timebucket", FixErr("mps_timebucket", "TbId"));

                        break;
                    }
                case "Key72":
                    {
                        CreateErrFixMessage("时格明细", "mps_timebucketd", FixErr("mps_timebucketd", "TbDId"));

                        break;
                    }
                case "Key73":
                    {
                        CreateErrFixMessage("时栅", "mps_timefence", FixErr("mps_timefence", "TfId"));

                        break;
                    }
                case "Key74":
                    {
                        CreateErrFixMessage("时栅明细", "mps_timefenced", FixErr("mps_timefenced", "TfDId"));

                        break;
                    }
                case "Key75":
                    {
                        //  OP
                        CreateErrFixMessage("生产订单工序资料", "sfc_morouting", FixErr("sfc_morouting", "MoRoutingId"));

                        break;
                    }
                case "Key76":
                    {
                        CreateErrFixMessage("生产订单工序资料明细", "sfc_moroutingdetail", FixErr("sfc_moroutingdetail", "MoRoutingDId"));
                        break;
                    }
                case "Key77":
                    {
                        CreateErrFixMessage("生产订单工序资料明细检验资料", "sfc_moroutinginsp", FixErr("sfc_moroutinginsp", "MoRoutingInspId"));

                        break;
                    }
                case "Key78":
                    {
                        CreateErrFixMessage("生产订单工序资料明细资源", "sfc_moroutingres", FixErr("sfc_moroutingres", "MoRoutingResId"));

                        break;
                    }
                case "Key79":
                    {
                        CreateErrFixMessage("生产订单工序资料班次", "sfc_moroutingshift", FixErr("sfc_moroutingshift", "MoRoutingShiftId"));

                        break;
                    }
                case "Key80":
                    {
                        CreateErrFixMessage("标准工序", "sfc_operation", FixErr("sfc_operation", "OperationId"));

                        break;
                    }
                case "Key81":
                    {
                        CreateErrFixMessage("标准工序检验资料", "sfc_operationinsp", FixErr("sfc_operationinsp", "OperationInspId"));

                        break;
                    }
                case "Key82":
                    {
                        CreateErrFixMessage("标准工序资源", "sfc_operationres", FixErr("sfc_operationres", "OperationResId"));

                        break;
                    }
                case "Key83":
                    {
                        CreateErrFixMessage("工序转移单", "sfc_optransform", FixErr("sfc_optransform", "TransformId"));

                        break;
                    }
                case "Key84":
                    {
                        CreateErrFixMessage("工艺路线", "sfc_prouting", FixErr("sfc_prouting", "PRoutingId"));

                        break;
                    }
                case "Key85":
                    {
                        CreateErrFixMessage("工艺路线明细", "sfc_proutingdetail", FixErr("sfc_proutingdetail", "PRoutingDId"));

                        break;
                    }
                case "Key86":
                    {
                        CreateErrFixMessage("工艺路线明细检验资料", "sfc_proutingdinsp", FixErr("sfc_proutingdinsp", "PRoutinginspId"));

                        break;
                    }
                case "Key87":
                    {
                        CreateErrFixMessage("工艺路线明细资源", "sfc_proutingdres", FixErr("sfc_proutingdres", "PRoutingResId"));

                        break;
                    }
                case "Key88":
                    {
                        CreateErrFixMessage("资源例外", "sfc_resexception", FixErr("sfc_resexception", "ExceptionId"));

                        break;
                    }
                case "Key89":
                    {
                        CreateErrFixMessage("资源", "sfc_resource", FixErr("sfc_resource", "ResId"));

                        break;
                    }
                case "Key90":
                    {
                        CreateErrFixMessage("工作中心", "sfc_workcenter", FixErr("sfc_workcenter", "WcId"));

                        break;
                    }
                case "Key91":
                    {
                        CreateErrFixMessage("工时记录单", "sfc_workhrnote", FixErr("sfc_workhrnote", "WorkHrId"));

                        break;
                    }
                case "Key92":
                    {
                        CreateErrFixMessage("工时记录单明细式", "sfc_workhrnotedetail", FixErr("sfc_workhrnotedetail", "WorkHrDId"));

                        break;
                    }
                case "Key93":
                    {
                        CreateErrFixMessage("工时记录单原因式", "sfc_workhrnotereason", FixErr("sfc_workhrnotereason", "WorkHrReasonDId"));

                        break;
                    }
                case "Key94":
                    {
                        CreateErrFixMessage("工时记录单明细", "sfc_workhrnotesum", FixErr("sfc_workhrnotesum", "WorkHrSumId"));

                        break;
                    }
                case "Key95":
                    {
                        CreateErrFixMessage("班次", "sfc_workshift", FixErr("sfc_workshift", "WorkShiftId"));

                        break;
                    }
                case "Key96":
                    {
                        CreateErrFixMessage("Mps/Mrp供需", "mps_schedule", FixErr("mps_schedule", "SchId"));

                        break;
                    }
            }
        }
        /// <summary>
        /// 收发记录修复
        /// </summary>
        private bool FixErr(string cVouchType)
        {
            // Record-family repair. It recomputes the maxima in the client, then writes them as
            // numeric literals in an UPDATE of the existing row or an INSERT of a new one.
            DataSet ds = new DataSet();
            DataSet ds1 = new DataSet();
            SqlCommand sqlCommand = new SqlCommand();
            string strSQL = string.Empty;
            string strSQL1 = string.Empty;
            try
            {
                // Only whether a row exists is used from this query; its values are not read.
                strSQL1 = "Select * from UFSYSTEM..UA_IDENTITY  where cAcc_ID = '" + SqlEscape(Modmain.gAccountID)
                    + "' and cVouchType='" + cVouchType + "'";
                ds = mf.Query(strSQL1);

                // Same seven-table query as the matching check, so the written pair equals the
                // pair the check compared against.
                strSQL1 = "SELECT MAX(autoid),MAX(id) FROM (" +
                   "SELECT MAX(autoid) as autoid,MAX(id) as id FROM " + Modmain.gNowDBName + ".. rdrecords01 r1 UNION ALL " +
                   "SELECT MAX(autoid) as autoid,MAX(id) as id  FROM  " + Modmain.gNowDBName + "..  rdrecords08 r2 UNION ALL " +
                   "SELECT MAX(autoid) as autoid,MAX(id) as id  FROM  " + Modmain.gNowDBName + "..  rdrecords09 r3  UNION ALL " +
                   " SELECT MAX(autoid) as autoid,MAX(id) as id  FROM  " + Modmain.gNowDBName + "..  rdrecords10 r4  UNION ALL " +
                   " SELECT MAX(autoid) as autoid,MAX(id) as id  FROM  " + Modmain.gNowDBName + "..  rdrecords11 r5  UNION ALL " +
                   " SELECT MAX(autoid) as autoid,MAX(id) as id  FROM  " + Modmain.gNowDBName + "..  rdrecords32 r6  UNION ALL " +
                   " SELECT MAX(autoid) as autoid,MAX(id) as id  FROM  " + Modmain.gNowDBName + "..  rdrecords34 r7) t ";
                // The query returns one row, with NULLs when every rdrecords table is empty.
                ds1 = mf.Query(strSQL1);
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    // Column 0 becomes the child value and column 1 the father value. Each is
                    // trimmed to 7 characters by RightString, and an empty result becomes 0.
                    Modmain.nTablelCID = ds1.Tables[0].Rows[0][0].ToString() == "" ? 0 : Convert.ToInt32(RightString(ds1.Tables[0].Rows[0][0].ToString(), 7));
                    Modmain.nTablelFID = ds1.Tables[0].Rows[0][1].ToString() == "" ? 0 : Convert.ToInt32(RightString(ds1.Tables[0].Rows[0][1].ToString(), 7));
                }
                else
                {
                    Modmain.nTablelFID = 0;
                    Modmain.nTablelCID = 0;
                }
                // An existing row is updated in place; otherwise a new one is inserted for this
                // account and type.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    //  update
                    strSQL = "UPDATE   UFSYSTEM..UA_IDENTITY  SET iFatherId = " +
                            Modmain.nTablelFID + " ,iChildId = " + Modmain.nTablelCID + " WHERE  cAcc_ID = '" + SqlEscape(Modmain.gAccountID)
                            + "' and cVouchType='" + cVouchType + "'";
                }
                else
                {
                    //  insert
                    strSQL = "INSERT INTO UFSYSTEM..UA_IDENTITY values('" + SqlEscape(Modmain.gAccountID) + "','" + cVouchType + "'," +
                            Modmain.nTablelFID + "," + Modmain.nTablelCID + " )";
                }
                // Modmain.gcn must already be open, because ExecuteNonQuery does not open it. The
                // INSERT lists no columns, so it relies on UA_IDENTITY's column order of account,
                // type, father, child.
                sqlCommand.Connection = Modmain.gcn;
                sqlCommand.CommandText = strSQL;
                // Runs the UPDATE or INSERT built above. Any SQL error goes to the catch.
                sqlCommand.ExecuteNonQuery();

                // Returns true once the statement has run, without looking at the affected row
                // count.
                return true;
            }
            catch (Exception ex)
            {
                // A failure is shown and returned as false, which UpdateError reports as a failed
                // repair.
                MessageBoxEx.Show(ex.Message, "提示信息");

                return false;
            }
            finally
            {
                // Both DataSets and the command are disposed on every path. The shared connection
                // itself is left open.
                ds.Dispose();
                ds1.Dispose();
                sqlCommand.Dispose();
            }
        }
        /// <summary>
        /// 修复
        /// </summary>
        private bool FixErr(string cVouchType, string cFID)
        {
            // Single-table repair. When the table exists, the maximum is computed on the server
            // inside the UPDATE or INSERT, with the same 7-character trim as the check, and stored
            // in both iFatherId and iChildId.
            DataSet ds = new DataSet();
            SqlCommand sqlCommand = new SqlCommand();
            string strSQL = string.Empty;
            string strSQL1 = string.Empty;
            try
            {
                //  判断表是否存在
                strSQL1 = "SELECT * FROM " + Modmain.gNowDBName + "..SYSOBJECTS WHERE NAME ='" + cVouchType + "'";
                // An empty result means the account database has no object with this name, and no
                // statement is executed.
                ds = mf.Query(strSQL1);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Emptied before the DataSet variable is reassigned to the UA_IDENTITY lookup
                    // below.
                    ds.Clear();
                    strSQL1 = "Select * from UFSYSTEM..UA_IDENTITY  where cAcc_ID = '" + SqlEscape(Modmain.gAccountID)
                    + "' and cVouchType='" + cVouchType + "'";
                    ds = mf.Query(strSQL1);
                    // IsNull(...,0) turns an empty table's NULL maximum into 0, so the counter is
                    // written as 0 rather than NULL.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        //  update
                        strSQL = "UPDATE   UFSYSTEM..UA_IDENTITY  SET iFatherId = IsNull((SELECT MAX(CAST(RIGHT(isnull(" + cFID + ",0),7) AS INT)) FROM " + Modmain.gNowDBName + ".." + cVouchType + "),0) ,iChildId =" +
                            " IsNull((SELECT MAX(CAST(RIGHT(isnull(" + cFID + ",0),7) AS INT)) FROM " + Modmain.gNowDBName + ".." + cVouchType + "),0) WHERE  " +
                            "cAcc_ID = '" + SqlEscape(Modmain.gAccountID)
                            + "' and cVouchType='" + cVouchType + "'";
                    }
                    else
                    {
                        //  insert
                        strSQL = "INSERT INTO UFSYSTEM..UA_IDENTITY SELECT '" + SqlEscape(Modmain.gAccountID) + "','" + cVouchType + "', " +
                            "IsNull((SELECT MAX(CAST(RIGHT(isnull(" + cFID + ",0),7) AS INT)) FROM " + Modmain.gNowDBName + ".." + cVouchType + "),0),  " +
                            "IsNull((SELECT MAX(CAST(RIGHT(isnull(" + cFID + ",0),7) AS INT)) FROM " + Modmain.gNowDBName + ".." + cVouchType + "),0)";
                    }
                    // Executed on the shared Modmain.gcn connection, which must be open at this
                    // point.
                    sqlCommand.Connection = Modmain.gcn;
                    sqlCommand.CommandText = strSQL;
                    sqlCommand.ExecuteNonQuery();
                }

                // Also returns true when the table does not exist and nothing was written, so
                // UpdateError reports such a key as repaired.
                return true;
            }
            catch (Exception ex)
            {
                // A failure is shown and returned as false.
                MessageBoxEx.Show(ex.Message, "提示信息");

                return false;
            }
            finally
            {
                ds.Dispose();
                sqlCommand.Dispose();
            }
        }
        /// <summary>
        /// 主子表修复
        /// </summary>
        private bool FixErr(string cVouchType, string cFTableName, string cCtableName, string cFID, string cCID)
        {
            // Main/detail repair. Four statement shapes cover update or insert, each with or
            // without a detail table. All compute the maxima on the server with the same trims the
            // check used.
            DataSet ds = new DataSet();
            SqlCommand sqlCommand = new SqlCommand();
            string strSQL = string.Empty;
            string strSQL1 = string.Empty;
            try
            {
                strSQL1 = "Select * from UFSYSTEM..UA_IDENTITY  where cAcc_ID = '" + SqlEscape(Modmain.gAccountID)
                    + "' and cVouchType='" + cVouchType + "'";
                // Only whether a row exists is used, to choose between UPDATE and INSERT.
                ds = mf.Query(strSQL1);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    //  update
                    if (cCtableName != "")
                    {
                        // With a detail table, the father counter comes from cFID in the main
                        // table and the child counter from cCID in the detail table. Each becomes
                        // 0 when its table is empty.
                        strSQL = "UPDATE   UFSYSTEM..UA_IDENTITY  SET iFatherId = IsNull((SELECT MAX(CAST(RIGHT(isnull(" + cFID + ",0),7) AS INT)) FROM " + Modmain.gNowDBName + ".." + cFTableName + "),0) ,iChildId =" +
                           " IsNull((SELECT MAX(CAST(RIGHT(isnull(" + cCID + ",0),7) AS INT)) FROM " + Modmain.gNowDBName + ".." + cCtableName + "),0) WHERE  " +
                           "cAcc_ID = '" + SqlEscape(Modmain.gAccountID)
                           + "' and cVouchType='" + cVouchType + "'";
                    }
                    else
                    {
                        // Without a detail table, iChildId is set to 0. The father-only check
                        // never compares it, so this does not cause a later mismatch.
                        if (cVouchType.ToUpper() != "XJ")
                        {
                            strSQL = "UPDATE   UFSYSTEM..UA_IDENTITY  SET iFatherId = IsNull((SELECT MAX(CAST(RIGHT(isnull(" + cFID + ",0),7) AS INT)) FROM " + Modmain.gNowDBName + ".." + cFTableName + "),0) ,iChildId = 0 WHERE  " +
                          "cAcc_ID = '" + SqlEscape(Modmain.gAccountID)
                          + "' and cVouchType='" + cVouchType + "'";
                        }
                        else
                        {
                            // XJ drops the first two characters of cFID before the 7-character
                            // trim, the same expression HaveErr uses.
                            strSQL = "UPDATE   UFSYSTEM..UA_IDENTITY  SET iFatherId = IsNull((SELECT MAX(CAST(RIGHT(isnull(right(" + cFID + ",len(" + cFID + ")-2),0),7) AS INT)) FROM " + Modmain.gNowDBName + ".." + cFTableName + "),0) ,iChildId = 0 WHERE  " +
                                "cAcc_ID = '" + SqlEscape(Modmain.gAccountID)
                                + "' and cVouchType='" + cVouchType + "'";
                        }
                    }
                }
                else
                {
                    //  insert
                    if (cCtableName != "")
                    {
                        // Positional INSERT from a SELECT of account, type, father maximum and
                        // child maximum, following the table's column order.
                        strSQL = "INSERT INTO UFSYSTEM..UA_IDENTITY SELECT '" + SqlEscape(Modmain.gAccountID) + "','" + cVouchType + "', " +
                            "IsNull((SELECT MAX(CAST(RIGHT(isnull(" + cFID + ",0),7) AS INT)) FROM " + Modmain.gNowDBName + ".." + cFTableName + "),0),  " +
                            "IsNull((SELECT MAX(CAST(RIGHT(isnull(" + cCID + ",0),7) AS INT)) FROM " + Modmain.gNowDBName + ".." + cCtableName + "),0)";
                    }
                    else
                    {
                        // Non-XJ types without a detail table insert 0 as the child counter.
                        if (cVouchType.ToUpper() != "XJ")
                        {
                            strSQL = "INSERT INTO UFSYSTEM..UA_IDENTITY SELECT '" + SqlEscape(Modmain.gAccountID) + "','" + cVouchType + "', " +
                            "IsNull((SELECT MAX(CAST(RIGHT(isnull(" + cFID + ",0),7) AS INT)) FROM " + Modmain.gNowDBName + ".." + cFTableName + "),0) ,0 ";
                        }
                        else
                        {
                            strSQL = "INSERT INTO UFSYSTEM..UA_IDENTITY SELECT '" + SqlEscape(Modmain.gAccountID) + "','" + cVouchType + "', " +
                            "IsNull((SELECT MAX(CAST(RIGHT(isnull(right(" + cFID + ",len(" + cFID + ")-2),0),7) AS INT)) FROM " + Modmain.gNowDBName + ".." + cFTableName + "),0) ,0 ";
                        }
                    }
                }
                // Runs on the shared Modmain.gcn connection. Any SQL error goes to the catch and
                // is reported as a failed repair.
                sqlCommand.Connection = Modmain.gcn;
                sqlCommand.CommandText = strSQL;
                sqlCommand.ExecuteNonQuery();

                // Returns true after execution without checking the affected row count.
                return true;
            }
            catch (Exception ex)
            {
                // Shows the error and returns false, so UpdateError records a failure line.
                MessageBoxEx.Show(ex.Message, "提示信息");

                return false;
            }
            finally
            {
                ds.Dispose();
                sqlCommand.Dispose();
            }
        }
        /// <summary>
        /// 右取
        /// </summary>
        private string RightString(string str, int intNum)
        {
            // Returns the last intNum characters, or the whole string when it is shorter. For
            // example, "12345678" with 7 gives "2345678", and "123" gives "123".
            string strTemp = string.Empty;
            int position = 0;
            // When the string is shorter than intNum, position stays 0 and the whole string is
            // kept instead of throwing.
            if (str.Length >= intNum)
            {
                position = str.Length - intNum;
            }
            // Substring from the computed start to the end of the string.
            strTemp = str.Substring(position);
            return strTemp;
        }
        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private string SqlEscape(string value)
        {
            // Doubles single quotes so the value stays inside a SQL string literal. For example,
            // O'x becomes O''x, and null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// A double-click on a row of the left list runs the same move as the &gt; button.
        /// </summary>
        private void LV_Ori_DoubleClick(object sender, EventArgs e)
        {
            btnSelectOne_Click(btnSelectOne, new EventArgs());
        }

        /// <summary>
        /// A double-click on a row of the right list runs the same move as the &lt; button.
        /// </summary>
        private void LV_Excu_DoubleClick(object sender, EventArgs e)
        {
            btnUnSelectOne_Click(btnUnSelectOne, new EventArgs());
        }

        /// <summary>
        /// Replaces this control with a new UUCALoginForm in the same parent. With no parent
        /// nothing happens.
        /// </summary>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            Control parent = this.Parent;
            // Without a parent there is no container to swap into, so the click is ignored.
            if (parent != null)
            {
                // Removes every child of the parent, this control included, before the login form
                // is added.
                parent.Controls.Clear();
                // The new form is docked to fill the parent, taking the whole area this control
                // occupied.
                UUCALoginForm cfmLogin = new UUCALoginForm();
                cfmLogin.Dock = DockStyle.Fill;
                parent.Controls.Add(cfmLogin);
            }
        }
    }
}
