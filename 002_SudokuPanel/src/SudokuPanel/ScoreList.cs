/*
 * Builds one tab per difficulty level listed in ConfigInfo.lvlList and fills each tab's checkbox
 * ListView from that level's score XML file, named in config or defaulting to top{n}.xml. The user
 * then replays, copies, deletes or checks entries. Replay, double-click and start-new close the
 * form after setting strSudokuReplay and nLvlInfo, which the caller reads once the form is closed.
 * Every handler reaches its list through lvs[tabControl1.SelectedIndex], so it relies on Load
 * having added tab i and list i in the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace SudokuPanel
{
    public partial class ScoreList : Form
    {
        /// <summary>
        /// tps and lvs are parallel arrays with the same order as lvlList and the tabs: tab index i
        /// holds lvs[i], whose entries come from level i+1's XML file.
        /// </summary>
        TabPage[] tps;                // 每个难度一个TabPage
        ListView[] lvs;               // 每个难度一个ListView, 对应一个XML文件
        /// <summary>
        /// One-based level of the active tab, set only when the form closes through replay or
        /// start-new; otherwise it keeps 0.
        /// </summary>
        public int nLvlInfo = 0;      // 难度级别
        ConfigInfo ci = ConfigInfo.Instance();

        /// <summary>
        /// Holds the chosen puzzle string, or "New" for a fresh game. It stays empty if the form is
        /// closed any other way.
        /// </summary>
        public string strSudokuReplay = "";     // 重玩的题目

        public ScoreList()
        {
            InitializeComponent();
        }

        private void ScoreList_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();   // 锁定界面, 防止闪动

            // 构建tabPage及ListView
            int lvl = pubfun.str2int(ci["lvl", "1"]);       // 从上次退出的地方打开
            // The saved level is one-based. A value outside 1..lvlList.Length is reset to 1 and
            // written back, so SelectedIndex = lvl - 1 at the end of Load stays a valid tab index.
            if (lvl < 1 || lvl > ConfigInfo.lvlList.Length) //如果超出范围,则赋值
            {
                lvl = 1;
                ci["lvl"] = lvl.ToString();
            }

            lvs = new ListView[ConfigInfo.lvlList.Length];
            tps = new TabPage[ConfigInfo.lvlList.Length];

            for (int i = 0; i < ConfigInfo.lvlList.Length; i++)
            {
                //新建tabPage
                tps[i] = new TabPage();
                // Tabs are added in loop order, so the tab at index i always matches lvs[i] and
                // level i+1.
                tabControl1.Controls.Add(tps[i]);
                tps[i].Text = ConfigInfo.lvlList[i];

                //新建ListView
                lvs[i] = new ListView();
                tps[i].Controls.Add(lvs[i]);

                this.tps[i].Name = "tabPage" + i;
                this.tps[i].Padding = new System.Windows.Forms.Padding(3);
                this.tps[i].TabIndex = i;
                this.tps[i].Text = ConfigInfo.lvlList[i];
                this.tps[i].UseVisualStyleBackColor = true;

                this.lvs[i].Dock = System.Windows.Forms.DockStyle.Fill;
                this.lvs[i].Location = new System.Drawing.Point(3, 30);
                this.lvs[i].Name = "listView" + i;
                this.lvs[i].TabIndex = 0;
                this.lvs[i].UseCompatibleStateImageBehavior = false;

                // 识别文件名
                SudokuLibrary slib = new SudokuLibrary(ci["top_" + (i + 1) + "_xml", "top" + (i + 1) + ".xml"], 0);

                // 初始化题目ListView
                ListView lv = lvs[i];
                lv.BeginUpdate();
                lv.Sorting = SortOrder.Ascending;       // 升序
                lv.CheckBoxes = true;                   // 以复选框显示
                lv.FullRowSelect = true;                // 点击任一子项即可选中行
                lv.MultiSelect = false;                 // 不允许多选
                lv.Scrollable = true;                   // 启用滚动
                lv.View = System.Windows.Forms.View.Details;
                lv.Columns.Add("题目", 80);
                lv.Columns.Add("初始数", 60);
                lv.Columns.Add("用时", 80);
                lv.Columns.Add("提示", 60);
                lv.Columns.Add("撤销", 60);
                lv.Columns.Add("游戏日期", 200);
                lv.ListViewItemSorter = new ListViewColumnSorter();     // 自定义排序方法, 排序不会影响数组顺序, 不会影响sudokus在数组中的index
                lv.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(ListViewHelper.ListView_ColumnClick);
                lv.DoubleClick += new EventHandler(lv_DoubleClick); // 双击相当是重玩
                lv.Click += new EventHandler(lv_Click);

                // 插入数据
                foreach (XmlNode node in slib)
                {
                    // The node name holds the puzzle string behind a prefix. Once the prefix is
                    // stripped, this string identifies the entry in the list and is used later to
                    // remove it from the XML.
                    string strTitle = node.Name;
                    SudokuLibrary.removeSudokuPrefix(ref strTitle);
                    XmlElement xml_e = (XmlElement)node;

                    string strSeconds = xml_e.GetAttribute("seconds");
                    string strTips = xml_e.GetAttribute("tips");
                    string strUndoCount = xml_e.GetAttribute("undo_count");
                    string strUndoSteps = xml_e.GetAttribute("undo_steps");
                    string undo = "";
                    // Examples: undo_count 3 with undo_steps 7 gives "3次7步", and undo_count 3 with
                    // undo_steps 0 gives "3次". A count that is not above zero gives "0次", and the
                    // steps are ignored.
                    if (pubfun.str2int(strUndoCount) > 0)
                    {
                        undo += strUndoCount + "次";
                        if (pubfun.str2int(strUndoSteps) > 0)
                        {
                            undo += strUndoSteps + "步";
                        }
                    }
                    else
                    {
                        undo = "0次";
                    }

                    string strDatetime = xml_e.GetAttribute("datetime");

                    // The puzzle string is both the item key and its Text. Replay, copy and remove
                    // read lvi.Text, so sorting the rows does not affect which puzzle they act on.
                    ListViewItem lvi = lv.Items.Add(strTitle, strTitle, 0);               // 加图标
                    lvi.SubItems.Add(pubfun.getClueNumber(strTitle) + "数");     // 加初始数，以备扩展    // 从数独字符串计算初始数        
                    lvi.SubItems.Add(pubfun.getSecondsDesc(pubfun.str2int(strSeconds)).PadLeft(8));
                    lvi.SubItems.Add((strTips + "次").PadLeft(6));
                    lvi.SubItems.Add(undo.PadLeft(6));

                    // An empty or malformed datetime attribute makes DateTime.Parse throw, which
                    // ends this Load handler partway through.
                    DateTime dt = DateTime.Parse(strDatetime);
                    lvi.SubItems.Add(dt.ToString("yyyy年MM月dd日 HH时mm分ss秒"));
                }

                // 按时间倒序排列
                ColumnClickEventArgs e2 = new ColumnClickEventArgs(lv.Columns.Count - 1);
                ListViewHelper.ListView_ColumnClick(lv, e2);    // 对第一次执行排序会导致self.ListViewItemSorter为null，跳过操作leastSortColumn
                ListViewHelper.ListView_ColumnClick(lv, e2);
                lv.EndUpdate();
            }
            // The handler is attached only after every tab and list exists, so the SelectedIndex
            // assignment below can trigger it without touching an unfilled lvs slot.
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(tabControl1_SelectedIndexChanged);
            tabControl1.SelectedIndex = lvl - 1;
            checkButtonEnabled();   // 第一页本来就已选中时不会触发 SelectedIndexChanged
            this.ResumeLayout();    // 解锁界面
        }

        // ListView单击事件
        void lv_Click(object sender, EventArgs e)   // 为了支持单击check
        {
            // MultiSelect is off, so at most one item is selected. Clicking anywhere on a row
            // flips that row's checkbox, and break stops after that first item.
            foreach (ListViewItem lvi in lvs[tabControl1.SelectedIndex].SelectedItems)
            {
                lvi.Checked = !lvi.Checked;
                break;
            }
        }

        // ListView双击事件
        void lv_DoubleClick(object sender, EventArgs e)
        {
            // Double-click takes the same path as the replay button, including its message when
            // nothing is selected.
            btnReplay_Click(sender, e);
        }

        /// <summary>
        /// Disables the buttons that need entries while the active list is empty. Select-all,
        /// invert and start-new stay enabled. It runs after Load, on every tab change and after
        /// removal.
        /// </summary>
        private void checkButtonEnabled()
        {
            if (lvs[tabControl1.SelectedIndex].Items.Count == 0)
            {
                btnDeSelect.Enabled = false;
                btnRemove.Enabled = false;
                btnReplay.Enabled = false;
                btnCopy.Enabled = false;
            }
            else
            {
                btnDeSelect.Enabled = true;
                btnRemove.Enabled = true;
                btnReplay.Enabled = true;
                btnCopy.Enabled = true;
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkButtonEnabled();
        }

        private void btnReplay_Click(object sender, EventArgs e)
        {
            // Replay uses the highlighted row, not the checked ones. With no highlighted row, the
            // message is shown and the form stays open.
            int index = tabControl1.SelectedIndex;
            foreach (ListViewItem lvi in lvs[index].SelectedItems)
            {
                strSudokuReplay = lvi.Text;
                nLvlInfo = index + 1;
                this.Close();
                return;
            }
            MessageBox.Show("请先选择要重玩的题目！");
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int index = tabControl1.SelectedIndex;
            // The level's XML file is opened afresh here rather than reusing the library read
            // during Load, and it is saved once after all removals.
            SudokuLibrary slib = new SudokuLibrary(ci["top_" + (index + 1) + "_xml", "top" + (index + 1) + ".xml"], 0);

            // Checked items are collected first because removing items from lvs[index].Items while
            // enumerating it would break the foreach.
            List<ListViewItem> lstRemove = new List<ListViewItem>();
            // 记录要删除的项目
            foreach (ListViewItem lvi in lvs[index].Items)
            {
                if (lvi.Checked)
                {
                    lstRemove.Add(lvi);
                }
            }

            // If nothing is checked, the method returns without touching the list or the file.
            if (lstRemove.Count == 0)
            {
                return;
            }

            // 删除每项：删XML数据、删listView项目
            foreach (ListViewItem item in lstRemove)
            {
                // Each entry is removed from the XML by its puzzle string, then its row is removed
                // from the list.
                slib.removeSudoku(item.Text);
                lvs[index].Items.Remove(item);
            }
            slib.Save();

            // Removal may have emptied the list, so the button states are checked again.
            checkButtonEnabled();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            int index = tabControl1.SelectedIndex;
            string str = "";
            foreach (ListViewItem lvi in lvs[index].Items)
            {
                if (lvi.Checked)
                {
                    // Each checked puzzle is formatted with the PuzzleStringFormat setting and
                    // ends with CRLF, so the clipboard text has one puzzle per line in display
                    // order.
                    str += pubfun.formatPuzzleString(lvi.Text, pubfun.getFormatType(ConfigInfo.Instance()["PuzzleStringFormat"]));
                    str += "\r\n";
                }
            }
            if (str != "")
            {
                // Passing true keeps the text on the clipboard after the application exits.
                Clipboard.SetDataObject(str, true);
            }
            else
            {
                MessageBox.Show("你需要先选择要复制的题目！");
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            int index = tabControl1.SelectedIndex;
            foreach (ListViewItem lvi in lvs[index].Items)
            {
                lvi.Checked = true;
            }
        }

        private void btnAntiSelect_Click(object sender, EventArgs e)
        {
            int index = tabControl1.SelectedIndex;
            foreach (ListViewItem lvi in lvs[index].Items)
            {
                // Flips every checkbox, so checked and unchecked entries swap.
                lvi.Checked = !lvi.Checked;
            }
        }

        private void btnDeSelect_Click(object sender, EventArgs e)
        {
            int index = tabControl1.SelectedIndex;
            foreach (ListViewItem lvi in lvs[index].Items)
            {
                lvi.Checked = false;
            }
        }

        private void buttonStartNew_Click(object sender, EventArgs e)
        {
            int index = tabControl1.SelectedIndex;
            // "New" tells the caller to start a fresh game at level nLvlInfo instead of replaying
            // a stored puzzle.
            strSudokuReplay = "New";
            nLvlInfo = index + 1;
            this.Close();
        }
    }
}
