/*
 * Runs a 9x9 sudoku game in one form: the board is nine cellset boxes, each holding nine cells,
 * and each cell holds nine subcells for its candidates. The live grid is m_puzzle and its unique
 * solution is m_puzzle2; every change is recorded as a group of operation objects in m_ops, and
 * m_current_op is the undo/redo cursor into that list. Every puzzle source (generator, level
 * library, clipboard, file, score list, manual input) goes through startPuzzle, which checks that
 * the puzzle has exactly one solution, resets history, counters and timers, and subscribes
 * puzzle_changed for repaints. Hints come from solver.getTip: tip_get_color_hint turns one
 * operation into the hints list, tip_show_color_hint paints it, and tip_clear_color_hint removes
 * the paint and applies the hinted operation. A background thread rates difficulty, and four
 * timers update the clock, statistics, window title and update prompt.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Xml;
using System.Reflection;

namespace SudokuPanel
{
    public partial class SudokuPanel : Form
    {
	    /// <summary>
	    /// Shared configuration object, read and written by string key. The two-argument form
	    /// ci[key, fallback] is used wherever a key may be missing, for example show_hot_number
	    /// falls back to "1" and lvl falls back to "1".
	    /// </summary>
	    private ConfigInfo ci = ConfigInfo.Instance();

        /// <summary>
        /// Undo history. Each inner list is one undoable step, which is usually a single manual
        /// operation or everything one solver step produced. Entries below m_current_op are
        /// applied; entries at m_current_op and above are undone but can still be redone. Recording
        /// a new step always drops those redo entries first.
        /// </summary>
        private List<List<operation>> m_ops = new List<List<operation>>();

        /// <summary>
        /// Start of the current game, reset by startPuzzle. timerGameWatch derives dtsecs from it,
        /// and GameFinished uses it for the duration in the summary.
        /// </summary>
        private DateTime dtstart = DateTime.Now;
        /// <summary>
        /// Display colors. loadColorConfig overwrites these from the config by name; the values
        /// here apply only until loadConfig runs in the constructor.
        /// </summary>
        public Color SolidNumberForeColor = Color.Black;
        public Color NumberForeColor = Color.Blue;
        public Color HotNumberForeColor = Color.Black;
        public Color HotSpotColor = Color.Tomato;
        public Color HotNumberBackColor = Color.SkyBlue;
        /// <summary>
        /// Current interaction mode. SHOWHINT lasts while hint colors are painted and changes how
        /// hotpoint and puzzle_changed restore colors. INPUTING lasts while a puzzle is typed in by
        /// hand. PLAYING covers everything else.
        /// </summary>
        private State sta;

        /// <summary>
        /// One drop-down item per entry of ConfigInfo.lvlList. Item i stands for level i + 1;
        /// generatorMenu_DropDownItemClicked relies on that mapping.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem[] ToolStripMenuItemLvl;
        /// <summary>
        /// Extra control that is added to the form and given focus here. timer2 gives it focus
        /// again on every tick.
        /// </summary>
        public MyButton mybutton;
        /// <summary>
        /// The nine boxes in row-major order: index 0-2 is the top band and 6-8 the bottom band.
        /// getCellset computes x + y * 3 into this array.
        /// </summary>
        public cellset[] m_cellsets;
        public puzzle m_puzzle;
        /// <summary>
        /// Step solver built around m_puzzle. startPuzzle replaces it each game because it must
        /// point at the puzzle object currently on screen.
        /// </summary>
        private solver m_solver;
        /// <summary>
        /// Solution grid, loaded from the DLX result in startPuzzle. hasError compares the player's
        /// grid against it.
        /// </summary>
        private puzzle m_puzzle2;
        /// <summary>
        /// Counters shown by GameFinished and stored in the top-list entry. They are reset by
        /// startPuzzle. undo_step_count counts undone groups, undo_count counts undo actions.
        /// </summary>
        private int tip_count;
        private int undo_count;
        private int undo_step_count;
        /// <summary>
        /// Backing field for formatType, which controls how copied puzzles are laid out.
        /// </summary>
        private pubfun.PuzzleStringFormat _formatType;
        private int m_current_op;
        /// <summary>
        /// Elapsed seconds of the current game. It is refreshed twice a second by timerGameWatch
        /// and saved as the seconds attribute when the game ends.
        /// </summary>
        private int dtsecs;
        /// <summary>
        /// Which popup tab opens next: 0 selects the candidate tab, anything else the number tab.
        /// label1_Click sets it to 0 and label2_Click sets it to 1.
        /// </summary>
        private int tabshow;
        /// <summary>
        /// Subcell font computed in SudokuPanel_SizeChanged. Hint cleanup and startPuzzle restore
        /// it after a hint has applied a bold or struck-out font.
        /// </summary>
        private Font scFont;

        public enum State
        {
            /// <summary>
            /// PLAYING is the default mode that startPuzzle and tip_clear_color_hint return to.
            /// </summary>
            PLAYING,
            SHOWHINT,
            INPUTING
        }

        /// <summary>
        /// The order of construction matters. The boxes must exist before getCell is used for the
        /// ruler labels. m_puzzle must exist and every cell must carry its xy before loadConfig,
        /// because the bShowCandidates setter reads both. startNewPuzzle needs all of this in
        /// place.
        /// </summary>
        public SudokuPanel()
        {
            InitializeComponent();
            this.LocationChanged += new EventHandler(SudokuPanel_LocationChanged);
            // The welcome message appears only when run_count equals exactly 1. str2int turns a
            // missing or odd value into something other than 1, so in that case it is not shown.
            if (pubfun.str2int(ci["run_count"]) == 1)
            {
                MessageBox.Show("欢迎使用GalraNo进行游戏！\nGalraNo完全免费开源，如有任何建议和意见，欢迎给author@mail.example写邮件！\n强烈建议从GalraNo菜单里下载最新的帮助手册，了解GalraNo的操作指南和学习大量的数独解题技巧！\n同时欢迎访问GalraNo相关博客和帮助网页（见帮助菜单），并加入数独爱好者的QQ群 123456 ！", "欢迎使用GalraNo！");
            }
            mybutton = new MyButton();
            this.Controls.Add(mybutton);
            mybutton.Focus();

            // Builds one level item per lvlList name and appends them to the generator drop-down.
            // Clicks are handled through DropDownItemClicked rather than a per-item handler.
            ToolStripMenuItemLvl = new ToolStripMenuItem[ConfigInfo.lvlList.Length];
            for (int i = 0; i < ConfigInfo.lvlList.Length; i++)
            {
                ToolStripMenuItemLvl[i] = new ToolStripMenuItem();
                ToolStripMenuItemLvl[i].Name = "ToolStripMenuItemLvl_" + i;
                ToolStripMenuItemLvl[i].Size = new Size(152, 22);
                ToolStripMenuItemLvl[i].Text = ConfigInfo.lvlList[i];
            }
            generatorMenu.DropDownItems.AddRange(ToolStripMenuItemLvl);
            generatorMenu.ImageTransparentColor = Color.Transparent;

            this.SuspendLayout();
            // Starting layout used before the first resize. SudokuPanel_SizeChanged later
            // recomputes every position and size from the window size.
            Point ptoffset = new Point(60, 90);
            m_cellsets = new cellset[9];
            Point offset = new Point(ptoffset.X + 1, ptoffset.Y + 1);
            // Places box i, then computes the top-left of box i + 1. Column (i + 1) % 3 and row (i
            // + 1) / 3 are scaled by box size. After i = 2 this gives column 0, row 1, so box 3
            // starts one box-height lower at the left edge.
            for (int i = 0; i < 9; i++)
            {
                m_cellsets[i] = new cellset(this, offset, i + 1);
                offset = new Point(ptoffset.X + 1 + (i + 1) % 3 * m_cellsets[i].Width, ptoffset.Y + 1 + (i + 1) / 3 * m_cellsets[i].Height);
            }

            // x_lable holds the row letters and y_lable the number buttons above the board. Both
            // are kept so the resize handler and the hotnum setter can restyle them.
            x_lable = new List<Label>();
            y_lable = new List<Label>();
            // 标尺上面的数字
            for (int yyy = 0; yyy < 9; yyy++)
            {
                // Numbers 1-9 above the first row. Each label sits one cell height above cell (n,
                // 1) and has the same size. Clicking one selects that number as hotnum through
                // lb_Click, and hovering highlights it.
                Label lable = new Label();
                y_lable.Add(lable);
                lable.Click += new EventHandler(lb_Click);
                lable.Text = (yyy + 1).ToString();
                lable.TextAlign = ContentAlignment.MiddleCenter;
                lable.Font = new Font("黑体", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                lable.ForeColor = Color.DarkGray;
                Point pt = new Point(yyy + 1, 1);
                cell c = getCell(pt);
                pt = c.Location;
                pt.Y -= c.Height;
                lable.Location = pt;
                lable.Name = lable.Text;
                lable.Size = c.Size;
                lable.TabIndex = yyy + 1;
                this.Controls.Add(lable);
                lable.MouseEnter += new EventHandler(lb_MouseEnter);
                lable.MouseLeave += new EventHandler(lb_MouseLeave);
            }
            // 标尺左侧的字母
            char letter = 'A';
            // Starts one character before 'A' so the increment at the top of each pass yields A
            // through I.
            letter--;
            for (int xxx = 0; xxx < 9; xxx++)
            {
                // Row letters placed one cell width to the left of column 1 in each row. They have
                // no click or hover handlers.
                Label lable = new Label();
                x_lable.Add(lable);
                letter++;
                lable.Text = letter.ToString();
                lable.TextAlign = ContentAlignment.MiddleCenter;
                lable.Font = new Font("黑体", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                lable.ForeColor = Color.DarkGray;
                Point pt = new Point(1, xxx + 1);
                cell c = getCell(pt);
                pt = c.Location;
                pt.X -= c.Width;
                lable.Location = pt;
                lable.Name = lable.Text;
                lable.Size = c.Size;
                lable.TabIndex = xxx + 1;
                this.Controls.Add(lable);
            }
            // Rough window size taken from the starting box size. It is used only if no saved
            // geometry is restored below.
            this.Size = new Size(m_cellsets[0].Width * 3 + 30 + ptoffset.X, m_cellsets[0].Height * 3 + 60 + ptoffset.Y);

            m_puzzle = new puzzle();
            m_solver = new solver(m_puzzle);
            m_puzzle2 = new puzzle();
            // Gives every cell its 1-based coordinate, with X as the column j and Y as the row i.
            // getCell, hotpoint and every hint array use this orientation.
            for (int i = 1; i <= 9; i++)
            {
                for (int j = 1; j <= 9; j++)
                {
                    Point p = new Point(j, i);
                    cell c = getCell(p);
                    c.xy = p;
                }
            }
            // Builds the right-click popup and its digit labels once. show_tab_pop only moves and
            // shows it.
            init_tab_pop();
            // Runs after the board and puzzle exist. Setting bShowCandidates from the config can
            // call show_all_candidates and updatePanel, which read every cell.
            loadConfig();

            // The config keys use the spelling "last_localtion_*". SudokuPanel_FormClosed writes
            // the same keys, so the two must stay identical.
            string last_x = ci["last_localtion_x"];
            string last_y = ci["last_localtion_y"];
            string last_width = ci["last_size_width"];
            string last_height = ci["last_size_height"];
            bool bMaximize = true;
            // Saved geometry is restored only when the last session was not maximized and all four
            // values are present. Any missing value leaves bMaximize true, so the window opens
            // maximized.
            if (ci["last_window_maximized"] != "1" && last_x != "" && last_y != "" && last_width != "" && last_height != "")
            {
                this.Location = new Point(pubfun.str2int(last_x), pubfun.str2int(last_y));
                this.Size = new Size(pubfun.str2int(last_width), pubfun.str2int(last_height));
                bMaximize = false;
            }
            if (bMaximize || ci["last_window_maximized"] == "1")
            {
                this.WindowState = FormWindowState.Maximized;
            }
            this.ResumeLayout();
            // Loads the first game, then starts the 30-second update/heartbeat timer and the
            // 2-second title/focus timer.
            startNewPuzzle();
            timer1.Start();
            timer2.Start();
        }

        private void SudokuPanel_LocationChanged(object sender, EventArgs e)
        {
        }

        #region 热点
        /// <summary>
        /// Selected cell in 1-based (column, row) form, starting at the top-left cell. Setting it
        /// through the hotpoint property also repaints the previously selected cell.
        /// </summary>
        private Point _hotpoint = new Point(1, 1);
        public bool bAutoSet = true;        // 自动删除候选数
        public bool bAutoCand = true;       // 自动设置候选数
        /// <summary>
        /// Operation behind the hint currently painted. tip_clear_color_hint(true) applies it and
        /// records it in m_ops before clearing it.
        /// </summary>
        private operation hint_op = null;
        /// <summary>
        /// Each entry is {kind, x, y, colorIndex[, digit]}. Kind 0 colors the whole cell, kind 1
        /// colors one candidate, and kind 2 colors a candidate and marks it bold, underlined and
        /// struck out. colorIndex is a HintColor value.
        /// </summary>
        private List<int[]> hints = null;   // 上次提示的结果
        /// <summary>
        /// When true, tagged (ruled-out) candidates are drawn in Gainsboro. When false their
        /// foreground equals their background, so they stay visible but unreadable.
        /// </summary>
        public bool bShowTagCandidate = false;
        /// <summary>
        /// Turns the highlight of number value on or off in one cell. In an empty cell it recolors
        /// only the subcell for that digit. In a filled cell it recolors the cell, and getBackColor
        /// returns the highlight only when the cell text equals the hot number. Setting
        /// show_hot_number to 0 turns every highlight off.
        /// </summary>
        void tagHotNumber(cell c, int value, bool ishot)
        {
            bool hide_hot_number = pubfun.str2int(ci["show_hot_number", "1"]) == 0;
            if (c.Text == "")
            {
                subcell sc = c.m_subcells[value - 1];
                if (sc.Visible)
                {
                    // A tagged candidate never gets the highlight. Only its background is reset,
                    // and its foreground, which encodes tag visibility, is left alone.
                    if (m_puzzle[sc.xy, value] == pubfun.Flag.tag)
                    {
                        sc.BackColor = sc.bkcolor;
                        return;
                    }
                    sc.ForeColor = (ishot && !hide_hot_number) ? HotNumberForeColor : SolidNumberForeColor;
                    if (ishot && !hide_hot_number)
                    {
                        sc.BackColor = getBackColor(sc, value);
                    }
                    else
                    {
                        sc.BackColor = sc.bkcolor;
                    }
                }
            }
            else
            {
                c.ForeColor = getForeColor(c, value);
                if (ishot && !hide_hot_number)
                {
                    Color cc = getBackColor(c, value);
                    c.BackColor = cc;
                }
                else
                {
                    c.BackColor = c.bkcolor;
                }
            }
        }
        /// <summary>
        /// Applies the highlight change to all 81 cells. The hotnum setter calls this once to turn
        /// off the old number and once to turn on the new one.
        /// </summary>
        void tagHotNumber(int value, bool ishot)
        {
            foreach (cellset cs in m_cellsets)
            {
                foreach (cell c in cs.m_cells)
                {
                    tagHotNumber(c, value, ishot);
                }
            }
        }
        /// <summary>
        /// Selected number, 1-9, or 0 for none. Cells and candidates equal to it get the SkyBlue
        /// highlight, and its label above the board is darkened.
        /// </summary>
        private int _hotnum = 0;
        private bool _bShowCandidates = false;
        /// <summary>
        /// Changes take effect only when the value actually differs. The new value is mirrored into
        /// m_puzzle.validate_set and the toolbar check state, then the whole board is repainted.
        /// Calling it twice with the same value does nothing.
        /// </summary>
        public bool bShowCandidates
        {
            get
            {
                return _bShowCandidates;
            }
            set
            {
                if (value != _bShowCandidates)
                {
                    _bShowCandidates = value;
                    m_puzzle.validate_set = value;
                    this.toolStripButtonShowCandidates.Checked = value;
                    show_all_candidates(value);
                    updatePanel();
                }
            }
        }

        /// <summary>
        /// Sets subcell visibility and colors from the per-digit flags. A none flag always hides
        /// the subcell. A normal flag shows it, in black, when show is true. A tag flag shows it
        /// when show is true, dimmed in Gainsboro or hidden by matching the background depending on
        /// bShowTagCandidate.
        /// </summary>
        public void show_all_candidates(bool show)
        {
            for (int i = 1; i <= 9; i++)
            {
                for (int j = 1; j <= 9; j++)
                {
                    Point p = new Point(j, i);
                    cell c = getCell(p);
                    for (int k = 0; k < 9; k++)
                    {
                        pubfun.Flag f = m_puzzle[p, k + 1];
                        if (f == pubfun.Flag.none)
                            c.m_subcells[k].Visible = false;
                        else if (f == pubfun.Flag.normal)
                        {
                            c.m_subcells[k].Visible = show;
                            c.m_subcells[k].ForeColor = Color.Black;
                            c.m_subcells[k].BackColor = getBackColor(c.m_subcells[k]);
                        }
                        else if (f == pubfun.Flag.tag)
                        {
                            c.m_subcells[k].Visible = show;
                            if (bShowTagCandidate)
                                c.m_subcells[k].ForeColor = System.Drawing.Color.Gainsboro;
                            else
                                c.m_subcells[k].ForeColor = c.m_subcells[k].bkcolor;
                            c.m_subcells[k].BackColor = getBackColor(c.m_subcells[k]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Selected cell. Assigning the current value again (hotpoint = hotpoint) only repaints
        /// that cell with the hotspot color, and several callers use this as a refresh. A new value
        /// is ignored while the popup is open.
        /// </summary>
        public System.Drawing.Point hotpoint
        {
            get
            {
                return _hotpoint;
            }
            set
            {
                if (value == _hotpoint)
                {
                    cell c = getCell(_hotpoint);
                    c.BackColor = ci.bShowHotspot ? HotSpotColor : getBackColor(c);
                    return;
                }
                if (tabPop.Visible)     // 弹出弹出式数字菜单时不能响应鼠标的移动
                    return;
                cell oldC = getCell(_hotpoint);
                // Restores the cell being left. In SHOWHINT the colors saved in ml_bkcolor are put
                // back, so hint paint survives moving the selection. Otherwise the normal
                // background is recomputed.
                oldC.BackColor = sta == State.SHOWHINT ? oldC.ml_bkcolor : getBackColor(oldC);
                foreach (subcell oldsc in oldC.m_subcells)
                {
                    oldsc.BackColor = sta == State.SHOWHINT ? oldsc.ml_bkcolor : getBackColor(oldsc);
                }
                // The old cell has already been repainted, but _hotpoint changes only when the new
                // point passes pubfun.isValidPoint. Keyboard moves wrap within 1-9 before reaching
                // here.
                if (pubfun.isValidPoint(value))
                {
                    tabPop.Visible = false;
                    _hotpoint = value;
                    cell c = getCell(_hotpoint);
                    // Saves the new cell's current colors, including any hint paint, before
                    // painting the hotspot color, so the next move can restore them.
                    c.ml_bkcolor = c.BackColor;
                    foreach (subcell sc in c.m_subcells)
                    {
                        sc.ml_bkcolor = sc.BackColor;
                    }
                    c.BackColor = (this.ci.bShowHotspot ? this.HotSpotColor : getBackColor(c));
                }
                ci.notifyWorking(false);
            }
        }

        public void doTest()
        {

        }
        #endregion
        /// <summary>
        /// Reads each color by name with a default, for example HotSpotColor falls back to
        /// "Tomato". It then writes the known-color name back, so the config always holds the
        /// normalized name of what was loaded.
        /// </summary>
        public void loadColorConfig()
        {
            SolidNumberForeColor = Color.FromName(ci["SolidNumberForeColor", "Black"]);
            ci["SolidNumberForeColor"] = SolidNumberForeColor.ToKnownColor().ToString();

            NumberForeColor = Color.FromName(ci["NumberForeColor", "Blue"]);
            ci["NumberForeColor"] = NumberForeColor.ToKnownColor().ToString();

            HotNumberForeColor = Color.FromName(ci["HotNumberForeColor", "Black"]);
            ci["HotNumberForeColor"] = HotNumberForeColor.ToKnownColor().ToString();

            HotNumberBackColor = Color.FromName(ci["HotNumberBackColor", "SkyBlue"]);
            ci["HotNumberBackColor"] = HotNumberBackColor.ToKnownColor().ToString();

            HotSpotColor = Color.FromName(ci["HotSpotColor", "Tomato"]);
            ci["HotSpotColor"] = HotSpotColor.ToKnownColor().ToString();
        }
        /// <summary>
        /// Swapping the selected number first un-highlights the old label and cells, then
        /// highlights the new ones. update_y_label and the hotpoint self-assignment run on every
        /// set, even when the value is unchanged, so the hotspot is repainted over any highlight
        /// just applied.
        /// </summary>
        public int hotnum
        {
            get
            {
                return _hotnum;
            }
            set
            {
                if (value != _hotnum)
                {
                    if (_hotnum != 0)
                    {
                        y_lable[_hotnum - 1].BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        y_lable[_hotnum - 1].ForeColor = Color.DarkGray;
                        tagHotNumber(_hotnum, false);
                    }
                    if (value > 0)
                    {
                        y_lable[value - 1].BackColor = Color.DarkGray;
                        y_lable[value - 1].ForeColor = Color.Black;
                        tagHotNumber(value, true);
                    }
                    _hotnum = value;
                }
                ci.notifyWorking(false);
                update_y_label();
                hotpoint = hotpoint;
            }
        }

        /// <summary>
        /// The hn argument is ignored. Givens use SolidNumberForeColor, player-filled cells use
        /// NumberForeColor, and empty cells fall back to SolidNumberForeColor.
        /// </summary>
        public Color getForeColor(cell c)
        {
            return getForeColor(c, hotnum);
        }
        public Color getForeColor(cell c, int hn)
        {
            if (c.solid)
                return SolidNumberForeColor;
            else if (c.Text != "")
                return NumberForeColor;
            return SolidNumberForeColor;
        }
        public Color getBackColor(cell c)
        {
            return getBackColor(c, hotnum);
        }
        /// <summary>
        /// Returns SkyBlue only when the cell text equals hn and show_hot_number is above 0;
        /// otherwise returns the cell's base color. With hn = 0 the text "0" never matches, because
        /// cells hold "" or 1-9.
        /// </summary>
        public Color getBackColor(cell c, int hn)
        {
            if (c.Text == hn.ToString() && pubfun.str2int(ci["show_hot_number", "1"]) > 0)
                return Color.SkyBlue;
            return c.bkcolor;
        }
        public Color getBackColor(subcell sc)
        {
            return getBackColor(sc, hotnum);
        }
        /// <summary>
        /// No number selected, or a tagged candidate for the selected number, keeps the base color.
        /// Otherwise the subcell whose text is the selected digit gets SkyBlue.
        /// </summary>
        public Color getBackColor(subcell sc, int hn)
        {
            if (hn == 0)
                return sc.bkcolor;
            if (m_puzzle[sc.xy, hn] == pubfun.Flag.tag)
                return sc.bkcolor;
            if (sc.Text == hn.ToString() && pubfun.str2int(ci["show_hot_number", "1"]) > 0)
                return Color.SkyBlue;
            return sc.bkcolor;
        }
        #region 颜色提示
        // 提示相关
        public enum HintColor
        {
            /// <summary>
            /// These positions are the color indices stored at index 3 of every hint array: 0
            /// Yellow, 1 YellowGreen, 2 Red, 3 Blue, 4 Cyan, 5 Green. Reordering them changes the
            /// colors of every hint.
            /// </summary>
            Yellow,
            YellowGreen,
            Red,
            Blue,
            Cyan,
            Green
        }
        /// <summary>
        /// Linear search by value; Point equality compares both coordinates.
        /// </summary>
        bool isContain(List<Point> pts, Point pt)
        {
            foreach (Point p in pts)
            {
                if (p == pt) return true;
            }
            return false;
        }
        /// <summary>
        /// Finds a color by its KnownColor enum name with a linear scan of every KnownColor value.
        /// An unknown name returns Black.
        /// </summary>
        public Color get_hint_color(string strc)
        {
            foreach (KnownColor c in Enum.GetValues(typeof(KnownColor)))
            {
                if (c.ToString() == strc)
                    return Color.FromKnownColor(c);
            }
            return Color.Black;
        }
        /// <summary>
        /// Maps a hint color index to a color. Indices outside 0-5 fall to Black.
        /// </summary>
        public Color get_hint_color(int v)
        {
            switch ((HintColor)v)
            {
                case HintColor.Yellow:
                    return Color.Yellow;
                case HintColor.YellowGreen:
                    return Color.YellowGreen;
                case HintColor.Red:
                    return Color.Red;
                case HintColor.Blue:
                    return Color.Blue;
                case HintColor.Cyan:
                    return Color.Cyan;
                case HintColor.Green:
                    return Color.Green;
                default:
                    return Color.Black;
            }
        }
        /// <summary>
        /// Turns one solver operation into the hints list, which updatePanel later paints. sta
        /// becomes SHOWHINT before any check. A missing tip field (break) or a count that does not
        /// fit the pattern (return) normally leaves hints null, because getTip cleared it just
        /// before, so nothing is painted. In list order, a later entry for the same cell or
        /// candidate overwrites an earlier one when painted.
        /// </summary>
        private void tip_get_color_hint(operation op)
        {
            sta = State.SHOWHINT;
            switch (op.helper)
            {
                case operation.SolveHelper.XY_Wing:
                    // XY-Wing needs exactly three tip cells. Each one gets a YellowGreen cell, its
                    // candidates are Cyan, and the shared digit values[0] is Yellow. Every
                    // eliminated cell in m_points gets values[0] emphasized in Red.
                    if (op.tip_points == null)
                        break;
                    if (op.tip_points.Count != 3)
                        return;
                    hints = new List<int[]>();
                    for (int i = 0; i < op.tip_points.Count; i++)
                    {
                        Point p = op.tip_points[i];
                        hints.Add(new int[] { 0, p.X, p.Y, 1 });
                        int[] vals = m_puzzle.get_number(op.tip_points[i]).candidates();
                        foreach (int v in vals)
                        {
                            int color = 4;  // Cyan
                            if (v == op.values[0])
                                color = 0;  // Yellow
                            hints.Add(new int[] { 1, op.tip_points[i].X, op.tip_points[i].Y, color, v });
                        }
                    }
                    foreach (Point p in op.m_points)
                    {
                        hints.Add(new int[] { 2, p.X, p.Y, 2, op.values[0] });
                    }
                    break;
                // XYZ-Wing: cells of the first tip unit that are not tip cells become YellowGreen.
                // Tip cells become Red with values[0] in Yellow, and eliminations are emphasized
                // in Red.
                case operation.SolveHelper.XYZ_Wing:
                    if (op.tip_itor == null)
                        break;
                    if (op.tip_itor.Count < 1)
                        return;
                    if (op.tip_points == null)
                        break;
                    if (op.tip_points.Count < 1)
                        return;
                    hints = new List<int[]>();
                    foreach(number n in op.tip_itor[0])
                    {
                        bool bFind = false;
                        foreach (Point p in op.tip_points)
                        {
                            if (p == n.xy)
                            {
                                bFind = true;
                                break;
                            }
                        }
                        if (!bFind)
                        {
                            hints.Add(new int[] { 0, n.xy.X, n.xy.Y, 1 });
                        }
                    }
                    foreach (Point p in op.tip_points)
                    {
                        hints.Add(new int[] { 0, p.X, p.Y, 2 });
                        hints.Add(new int[] { 1, p.X, p.Y, 0, op.values[0] });
                    }
                    foreach (Point p in op.m_points)
                    {
                        hints.Add(new int[] { 2, p.X, p.Y, 2, op.values[0] });
                    }
                    break;
                // BUG+1 needs one tip cell and one tip digit. The cell is YellowGreen. In its row,
                // column and box, every other cell where that digit is still a normal candidate
                // shows it in Yellow. The cell itself is skipped because its coordinates are
                // already in hints, and its digit is emphasized in Red at the end.
                case operation.SolveHelper.BUG1:
                    if (op.tip_points == null)
                        break;
                    if (op.tip_points.Count != 1)
                        return;
                    if (op.tip_number == null)
                        break;
                    if (op.tip_number.Count != 1)
                        return;
                    hints = new List<int[]>();
                    hints.Add(new int[] { 0, op.tip_points[0].X, op.tip_points[0].Y, 1 });
                    int cand = op.tip_number[0];
                    Point pt = op.tip_points[0];
                    iterator[] group_itors = new iterator[] { new iteratorX(m_puzzle.m_numbers, pt), new iteratorY(m_puzzle.m_numbers, pt), new iteratorZ(m_puzzle.m_numbers, pt) };
                    foreach (iterator itor in group_itors)
                    {
                        foreach (number n in itor)
                        {
                            if (n[cand - 1] == pubfun.Flag.normal)
                            {
                                bool bExist = false;
                                foreach (int[] k in hints)
                                {
                                    if (k[1] == n.xy.X && k[2] == n.xy.Y)
                                    {
                                        bExist = true;
                                        break; 
                                    }
                                }
                                if (!bExist)
                                {
                                    hints.Add(new int[] {1, n.xy.X, n.xy.Y, 0, cand });
                                }
                            }
                        }
                    }
                    hints.Add(new int[] { 2, pt.X, pt.Y, 2, cand });
                    break;
                // Unique-rectangle types 6 and 7 need two units, four corners and a digit pair.
                // Corners are Green. values[0] is emphasized Red in corners that appear in
                // m_points and Yellow in the others, and the pair digits are Yellow. Non-corner
                // cells of both units are Yellow.
                case operation.SolveHelper.UniqueRectangle6:
                case operation.SolveHelper.UniqueRectangle7:
                    if (op.tip_itor == null)
                        break;
                    if (op.tip_itor.Count != 2)
                        return;
                    if (op.tip_points == null)
                        break;
                    if (op.tip_points.Count != 4)
                        return;
                    if (op.tip_number == null)
                        break;
                    if (op.tip_number.Count != 2)
                        return;
                    hints = new List<int[]>();
                    foreach (Point p in op.tip_points)
                    {
                        hints.Add(new int[] { 0, p.X, p.Y, 5 });
                        foreach (int v in m_puzzle.get_number(p).candidates())
                        {
                            if (v == op.values[0])
                            {
                                if (pubfun.find<Point>(op.m_points, p))
                                    hints.Add(new int[] { 2, p.X, p.Y, 2, v });
                                else
                                    hints.Add(new int[] { 1, p.X, p.Y, 0, v });
                            }
                            else if (v == op.tip_number[0] || v == op.tip_number[1])
                            {
                                hints.Add(new int[] { 1, p.X, p.Y, 0, v });
                            }
                        }
                    }
                    foreach (iterator itor in op.tip_itor)
                    {
                        foreach (number n in itor)
                        {
                            if (!pubfun.find<Point>(op.tip_points, n.xy))
                            {
                                hints.Add(new int[] { 0, n.xy.X, n.xy.Y, 0 });
                            }
                        }
                    }
                    break;
                // Fish patterns. tip_number[0] picks the orientation and tip_points are the
                // pattern cells. The distinct lines through the pattern are gathered by both
                // iterator kinds using isEqual, so a line shared by two pattern cells is walked
                // only once.
                case operation.SolveHelper.JellyFish:
                case operation.SolveHelper.SwordFish:
                case operation.SolveHelper.X_Wing:
                    if (op.tip_number == null)
                        break;
                    if (op.tip_number.Count < 1)
                        return;
                    if (op.tip_points == null)
                        break;
                    if (op.tip_points.Count < 1)
                        return;
                    int direction = op.tip_number[0];
                    hints = new List<int[]>();
                    List<iterator> x_itors = new List<iterator>();
                    List<iterator> y_itors = new List<iterator>();
                    
                    foreach (Point p in op.tip_points)
                    {
                        iterator itorx = new iteratorX(m_puzzle.m_numbers, p);
                        iterator itory = new iteratorY(m_puzzle.m_numbers, p);
                        
                        bool bExist = false;
                        foreach (iterator i in x_itors)
                        {
                            if (i.isEqual(itorx))
                            {
                                bExist = true;
                                break;
                            }
                        }
                        if(!bExist)
                            x_itors.Add(itorx);

                        bExist = false;
                        foreach (iterator i in y_itors)
                        {
                            if (i.isEqual(itory))
                            {
                                bExist = true;
                                break;
                            }
                        }
                        if(!bExist)
                            y_itors.Add(itory);
                    }
                    
                    // Non-pattern cells on the first set of lines get Yellow when direction is 0
                    // and YellowGreen otherwise.
                    foreach (iterator itor in x_itors)
                    {
                        foreach (number n in itor)
                        {
                            bool bFind = false;
                            foreach (Point p in op.tip_points)
                            {
                                if (p == n.xy)
                                {
                                    bFind = true; 
                                    break;
                                }
                            }
                            if (!bFind)
                            {
                                hints.Add(new int[] { 0, n.xy.X, n.xy.Y, direction == 0? 0: 1 });
                            }
                        }
                    }
                    // Cells on the crossing lines get the other color. If a cell already has a
                    // Yellow entry it is skipped, so Yellow wins at crossings. If its entry is
                    // YellowGreen, a later entry is appended and overrides it when painted.
                    foreach (iterator itor in y_itors)
                    {
                        foreach (number n in itor)
                        {
                            bool bFind = false;
                            foreach (Point p in op.tip_points)
                            {
                                if (p == n.xy)
                                {
                                    bFind = true;
                                    break;
                                }
                            }
                            if(!bFind)
                            {
                                bool bsame = false;
                                foreach (int[] k in hints)
                                {
                                    if (k[1] == n.xy.X && k[2] == n.xy.Y)
                                    {
                                        if (k[3] != 0) break; 
                                        bsame = true;
                                        break;
                                    }
                                }
                                if (!bsame)
                                    hints.Add(new int[] { 0, n.xy.X, n.xy.Y, direction == 0? 1 : 0});
                            }

                        }
                    }

                    // Pattern cells are painted Cyan with the fish digit in Red, and every
                    // elimination cell gets the digit emphasized in Red.
                    foreach (Point p in op.tip_points)
                    {
                        hints.Add(new int[] { 0, p.X, p.Y, 4 });
                        hints.Add(new int[] { 1, p.X, p.Y, 2, op.values[0] });
                    }
                    
                    foreach (Point p in op.m_points)
                    {
                        hints.Add(new int[] { 2, p.X, p.Y, 2, op.values[0] });
                    }
                    break;
                // Hidden subsets: cells of the unit are Yellow outside the subset and YellowGreen
                // inside it. Inside the subset, each tip digit that is still a normal candidate is
                // emphasized in Red.
                case operation.SolveHelper.HiddenPair:
                case operation.SolveHelper.HiddenTriple:
                case operation.SolveHelper.HiddenQuad:
                    if (op.tip_itor == null)
                        break;
                    if (op.tip_itor.Count < 1) 
                        return;
                    if (op.tip_number == null)
                        break;
                    if (op.tip_number.Count < 1)
                        return;
                    if (op.tip_points == null)
                        break;
                    if (op.tip_points.Count < 1)
                        return;
                    hints = new List<int[]>();
                    foreach (number n in op.tip_itor[0])
                    {
                        if (!isContain(op.tip_points, n.xy))
                        {
                            hints.Add(new int[] { 0, n.xy.X, n.xy.Y, 0 });
                        }
                        else
                            hints.Add(new int[] { 0, n.xy.X, n.xy.Y, 1 });
                    }
                    foreach (Point p in op.tip_points)
                    {
                        foreach (int v in op.tip_number)
                        {
                            if (m_puzzle[p, v] == pubfun.Flag.normal)
                            {
                                hints.Add(new int[] {2, p.X, p.Y, 2, v});
                            }
                        }
                    }
                    break;
                // Naked subsets: subset cells are Cyan with every one of their candidates in
                // Yellow, and other unit cells are YellowGreen. Each elimination cell gets every
                // digit in values emphasized in Red.
                case operation.SolveHelper.NakedPair:
                case operation.SolveHelper.NakedTriple:
                case operation.SolveHelper.NakedQuad:
                    {
                        if (op.tip_itor == null)
                            break;
                        if (op.tip_itor.Count < 1)
                            return;
                        hints = new List<int[]>();
                        iterator itor = op.tip_itor[0];
                        foreach (number n in itor)
                        {
                            bool bFind = false;
                            foreach (Point p in op.tip_points)
                            {
                                if (p == n.xy)
                                {
                                    bFind = true;
                                    break;
                                }
                            }
                            if (bFind)
                            {
                                hints.Add(new int[] { 0, n.xy.X, n.xy.Y, 4 });
                                foreach (int v in n.candidates())
                                {
                                    hints.Add(new int[] { 1, n.xy.X, n.xy.Y, 0, v });
                                }
                            }
                            else
                                hints.Add(new int[] { 0, n.xy.X, n.xy.Y, 1});
                        }
                        foreach (Point p in op.m_points)
                        {
                            foreach (int v in op.values)
                            {
                                hints.Add(new int[] { 2, p.X, p.Y, 2, v });
                            }
                        }
                    }
                    break;
                // Intersection removal: tip_itor[0] and tip_itor[1] are the two overlapping units
                // and values[0] is the digit. Cells of the second unit are YellowGreen. The digit
                // is Yellow inside the overlap and emphasized Red outside it. Cells of the first
                // unit outside the overlap are Yellow.
                case operation.SolveHelper.IntersectionRemoval:
                    if (op.tip_itor == null)
                        break;
                    if (op.tip_itor.Count < 2)
                        return;
                    {
                        iterator itor1 = op.tip_itor[0];
                        iterator itor2 = op.tip_itor[1];
                        int yy = op.values[0];
                        hints = new List<int[]>();
                        foreach (number n in itor2)
                        {
                            hints.Add(new int[] { 0, n.xy.X, n.xy.Y, 1 });
                            if (n[yy - 1] == pubfun.Flag.normal)
                            {
                                if (!itor1.ContainPoint(n.xy))
                                    hints.Add(new int[] { 2, n.xy.X, n.xy.Y, 2, yy  });
                                else
                                    hints.Add(new int[] { 1, n.xy.X, n.xy.Y, 0, yy });
                            }
                        }
                        foreach (number n in itor1)
                        {
                            if (!itor2.ContainPoint(n.xy))
                            {
                                hints.Add(new int[] { 0, n.xy.X, n.xy.Y, 0 });
                            }
                        }
                    }
                    break;
                // Naked single: the target cell is Yellow with its digit in Red. Peers in its row,
                // column and box are colored to show which digits are already used.
                case operation.SolveHelper.NakedSingleNumber:
                    {
                        Point p = op.m_points[0];
                        int val = op.values[0];
                        hints = new List<int[]>();
                        hints.Add( new int[] {0, p.X, p.Y, 0 });
                        hints.Add( new int[] { 1, p.X, p.Y, 2, val });
                        iterator [] itors = new iterator[] { new iteratorX(m_puzzle.m_numbers, p), new iteratorY(m_puzzle.m_numbers, p), new iteratorZ(m_puzzle.m_numbers, p) };
                        List<int> vals = new List<int>();
                        for (int i = 1; i <= 9; i++)
                            vals.Add(i);

                        foreach (iterator itor in itors)
                        {
                            foreach (number n in itor)
                            {
                                if (n.xy == p)
                                    continue;
                                // Empty peers are YellowGreen. A filled peer whose digit is seen
                                // for the first time is Red and that digit leaves vals. A later
                                // filled peer with an already-used digit is YellowGreen only if it
                                // has no entry yet. For example, a box cell also visited through
                                // the row keeps its first, Red color.
                                if (n.value == 0)
                                    hints.Add(new int[] { 0, n.xy.X, n.xy.Y, 1 });
                                else
                                {
                                    bool bFind = false;
                                    foreach (int iv in vals)
                                    {
                                        if (iv == n.value)
                                        {
                                            bFind = true;
                                            vals.Remove(iv);
                                            break;
                                        }
                                    }
                                    if (bFind)
                                        hints.Add(new int[] { 0, n.xy.X, n.xy.Y, 2 });
                                    else
                                    {
                                        bool lf = false;
                                        foreach (int[] cc in hints)
                                        {
                                            if (cc[1] == n.xy.X && cc[2] == n.xy.Y)
                                            {
                                                lf = true;
                                            }
                                        }
                                        if(!lf)
                                            hints.Add(new int[] { 0, n.xy.X, n.xy.Y, 1 });
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Hidden single: the target cell and digit are added before the tip-unit checks.
                // So when tip_itor is null or empty, the target colors are still shown.
                case operation.SolveHelper.HiddenSingleNumber:
                    {
                        Point p = op.m_points[0];
                        int val = op.values[0];
                        hints = new List<int[]>();
                        hints.Add(new int[] { 0, p.X, p.Y, 0 });
                        hints.Add(new int[] { 1, p.X, p.Y, 2, val });
                        if (op.tip_itor == null)
                            break;
                        if (op.tip_itor.Count < 1)
                            return;
                        iterator itor = op.tip_itor[0];
                        List<iterator> shadows = new List<iterator>();
                        // Every other cell of the unit becomes Cyan. For each empty one not
                        // already explained by a recorded shadow, its box, row and column are
                        // checked in that order, skipping the hint unit itself. The first of them
                        // that holds val marks that filled cell Red and its other cells outside
                        // the unit YellowGreen. That unit is then recorded in shadows so later
                        // cells inside it are skipped.
                        foreach (number n in itor)
                        {
                            if (n.xy == p)
                                continue;
                            hints.Add(new int[] { 0, n.xy.X, n.xy.Y, 4 });
                            if (n.value > 0)
                                continue;
                            bool bFind = false;
                            foreach (iterator it in shadows)
                            {
                                if (it.ContainPoint(n.xy))
                                {
                                    bFind = true;
                                    break;
                                }
                            }
                            if (!bFind)
                            {
                                iterator[] it2 = new iterator[] { new iteratorZ(m_puzzle.m_numbers, n.xy), new iteratorX(m_puzzle.m_numbers, n.xy), new iteratorY(m_puzzle.m_numbers, n.xy) };
                                foreach (iterator sh in it2)
                                {
                                    bool bbreak = false;
                                    if (itor.isEqual(sh) == false)
                                    {
                                        foreach (number nn in sh)
                                        {
                                            if (nn.value == val)
                                            {
                                                shadows.Add(sh);
                                                hints.Add(new int[] { 0, nn.xy.X, nn.xy.Y, 2 });
                                                foreach (number nn2 in sh)
                                                {
                                                    if (nn2.xy == nn.xy)
                                                        continue;
                                                    if(itor.ContainPoint(nn2.xy))
                                                        continue;
                                                    hints.Add(new int[] { 0, nn2.xy.X, nn2.xy.Y, 1 });
                                                }
                                                bbreak = true;
                                                break;
                                            }
                                        }
                                        if (bbreak)
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Unique rectangle type 1: four Green corners, with the pair digits in Yellow and
                // values[0] in Red wherever they are still normal candidates.
                case operation.SolveHelper.UniqueRectangle1:
                    if (op.tip_points == null)
                        break;
                    if (op.tip_points.Count != 4)
                        return;
                    if (op.tip_number == null)
                        break;
                    if (op.tip_number.Count != 2)
                        return;
                    hints = new List<int[]>();
                    foreach (Point p in op.tip_points)
                    {
                        hints.Add(new int[] { 0, p.X, p.Y, 5 });
                        if (m_puzzle[p, op.tip_number[0]] == pubfun.Flag.normal)
                        {
                            hints.Add(new int[] { 1, p.X, p.Y, 0, op.tip_number[0] });
                        }
                        if (m_puzzle[p, op.tip_number[1]] == pubfun.Flag.normal)
                        {
                            hints.Add(new int[] { 1, p.X, p.Y, 0, op.tip_number[1] });
                        }
                        if (m_puzzle[p, op.values[0]] == pubfun.Flag.normal)
                        {
                            hints.Add(new int[] { 1, p.X, p.Y, 2, op.values[0] });
                        }
                    }
                    break;
                // Types 2 and 5: like type 1, but every digit in values is shown in Red in the
                // corners. Cells in m_points get values[0] emphasized in Red.
                case operation.SolveHelper.UniqueRectangle2:
                case operation.SolveHelper.UniqueRectangle5:
                    if (op.tip_points == null)
                        break;
                    if (op.tip_points.Count != 4)
                        return;
                    if (op.tip_number == null)
                        break;
                    if (op.tip_number.Count != 2)
                        return;
                    hints = new List<int[]>();
                    foreach (Point p in op.tip_points)
                    {
                        hints.Add(new int[] { 0, p.X, p.Y, 5 });
                        if (m_puzzle[p, op.tip_number[0]] == pubfun.Flag.normal)
                        {
                            hints.Add(new int[] { 1, p.X, p.Y, 0, op.tip_number[0] });
                        }
                        if (m_puzzle[p, op.tip_number[1]] == pubfun.Flag.normal)
                        {
                            hints.Add(new int[] { 1, p.X, p.Y, 0, op.tip_number[1] });
                        }
                        foreach (int v in op.values)
                        {
                            if (m_puzzle[p, v] == pubfun.Flag.normal)
                            {
                                hints.Add(new int[] { 1, p.X, p.Y, 2, v });
                            }
                        }
                    }
                    foreach (Point p in op.m_points)
                    {
                        if (m_puzzle[p, op.values[0]] == pubfun.Flag.normal)
                        {
                            hints.Add(new int[] { 2, p.X, p.Y, 2, op.values[0] });
                        }
                    }
                    break;
                // Type 3: the first four tip points are the rectangle corners, painted as in types
                // 2 and 5. Every further tip point is a whole Red cell, so at least five points
                // are required.
                case operation.SolveHelper.UniqueRectangle3:
                    if (op.tip_points == null)
                        break;
                    if (op.tip_points.Count < 5)
                        return;
                    if (op.tip_number == null)
                        break;
                    if (op.tip_number.Count != 2)
                        return;
                    hints = new List<int[]>();
                    for (int i = 0; i < op.tip_points.Count; i++)
                    {
                        Point p = op.tip_points[i];
                        if (i < 4)
                        {
                            hints.Add(new int[] { 0, p.X, p.Y, 5 });
                            if (m_puzzle[p, op.tip_number[0]] == pubfun.Flag.normal)
                            {
                                hints.Add(new int[] { 1, p.X, p.Y, 0, op.tip_number[0] });
                            }
                            if (m_puzzle[p, op.tip_number[1]] == pubfun.Flag.normal)
                            {
                                hints.Add(new int[] { 1, p.X, p.Y, 0, op.tip_number[1] });
                            }
                            foreach (int v in op.values)
                            {
                                if (m_puzzle[p, v] == pubfun.Flag.normal)
                                {
                                    hints.Add(new int[] { 1, p.X, p.Y, 2, v });
                                }
                            }
                        }
                        else
                        {
                            hints.Add(new int[] { 0, p.X, p.Y,  2 });
                        }
                    }
                    foreach (Point p in op.m_points)
                    {
                        if (m_puzzle[p, op.values[0]] == pubfun.Flag.normal)
                        {
                            hints.Add(new int[] { 2, p.X, p.Y, 2, op.values[0] });
                        }
                    }
                    break;
                // Type 4: Green corners with the pair in Yellow and eliminations emphasized in
                // Red. Cells of the single tip unit that have no entry yet become YellowGreen.
                case operation.SolveHelper.UniqueRectangle4:
                    if (op.tip_points == null)
                        break;
                    if (op.tip_points.Count != 4)
                        return;
                    if (op.tip_number == null)
                        break;
                    if (op.tip_number.Count != 2)
                        return;
                    if (op.tip_itor == null)
                        break;
                    if (op.tip_itor.Count != 1)
                        return;
                    hints = new List<int[]>();
                    foreach (Point p in op.tip_points)
                    {
                        hints.Add(new int[] { 0, p.X, p.Y, 5 });
                        if (m_puzzle[p, op.tip_number[0]] == pubfun.Flag.normal)
                        {
                            hints.Add(new int[] { 1, p.X, p.Y, 0, op.tip_number[0] });
                        }
                        if (m_puzzle[p, op.tip_number[1]] == pubfun.Flag.normal)
                        {
                            hints.Add(new int[] { 1, p.X, p.Y, 0, op.tip_number[1] });
                        }
                    }
                    foreach (Point p in op.m_points)
                    {
                        if (m_puzzle[p, op.values[0]] == pubfun.Flag.normal)
                        {
                            hints.Add(new int[] { 2, p.X, p.Y, 2, op.values[0] });
                        }
                    }
                    foreach (number n in op.tip_itor[0])
                    {
                        bool bFind = false;
                        foreach (int[] k in hints)
                        {
                            if (k[1] == n.xy.X && k[2] == n.xy.Y)
                            {
                                bFind = true; 
                                break;
                            }
                        }
                        if(!bFind)
                            hints.Add(new int[] { 0, n.xy.X, n.xy.Y, 1});
                    }
                    break;
                // Chains: nodes before the first node that pubfun.is_same_chain_node matches with
                // tip_chain_head are skipped. For example, with six nodes and the head matching
                // the third, only nodes three to six are shown. A node is {x, y, digit, flag};
                // flag 1 shows Red and other flags Green. The target digit is Cyan.
                case operation.SolveHelper.X_Chain:
                case operation.SolveHelper.XY_Chain:
                case operation.SolveHelper.Forcing_Chain:
                    if (op.tip_chain == null)
                        break;
                    if (op.tip_chain.Count < 1)
                        return;
                    if (op.tip_chain_head == null)
                        break;
                    if (op.tip_chain_head.Length < 4)
                        return;

                    hints = new List<int[]>();
                    bool bnext = false;
                    for (int i = 0; i < op.tip_chain.Count; i++)
                    {
                        int[] nd = op.tip_chain[i];
                        if (pubfun.is_same_chain_node(op.tip_chain_head, nd))
                        {
                            bnext = true;
                        }
                        if (bnext)
                        {
                            hints.Add(new int[] { 1, nd[0], nd[1], nd[3] == 1 ? 2 : 5, nd[2] });
                        }
                    }
                    hints.Add(new int[] { 1, op.m_points[0].X, op.m_points[0].Y, 4, op.values[0] });
                    break;
            }
        }
        #endregion
        #region 按键鼠标事件实现
        /// <summary>
        /// Left click on a candidate. Any painted hint is applied first and the selection moves to
        /// this cell; givens are ignored. In an empty cell the digit is placed and recorded as a
        /// set_number step, and a finished grid ends the game.
        /// </summary>
        public void doClickSubCell(subcell sc)
        {
            tip_clear_color_hint(true);
            hotpoint = sc.xy;
            cell c = getCell(sc.xy);
            if (c.solid)
                return;
            // The cell already holds a value. Clicking that same digit only recolors. Clicking
            // another digit clears the value and makes both the old and the clicked digit normal,
            // visible candidates. Unlike the empty-cell path, nothing is pushed onto m_ops here.
            if (m_puzzle[sc.xy] != 0)
            {
                if (sc.id == m_puzzle[sc.xy])
                {
                    sc.BackColor = getBackColor(sc);
                    sc.ml_bkcolor = sc.bkcolor;
                    c.BackColor = getBackColor(c);
                    c.ml_bkcolor = c.bkcolor;
                    updatePanel();
                    return;
                }
                int t = m_puzzle[sc.xy];
                m_puzzle[sc.xy] = 0;
                m_puzzle[sc.xy, t] = pubfun.Flag.normal;
                c.m_subcells[t - 1].Visible = true;
                if (t != sc.id)
                {
                    m_puzzle[sc.xy, sc.id] = pubfun.Flag.normal;
                    sc.Visible = true;
                }
                updatePanel();
                return;
            }
            m_puzzle[sc.xy] = sc.id;
            string str = "手动设置" + pubfun.strPoint(sc.xy) + "的数字为" + sc.id;
            operation op1 = new operation(operation.SolveHelper.Manual, operation.opname.set_number, new Point[] { sc.xy }, new int[] { sc.id }, str);
            List<operation> new_ops = new List<operation>();
            new_ops.Add(op1);
            // Drops redoable steps before recording. For example, with 5 groups and m_current_op
            // 3, groups 3 and 4 are removed, the new group becomes index 3 and the cursor becomes
            // 4.
            while (m_ops.Count > m_current_op)
            {
                m_ops.RemoveAt(m_ops.Count - 1);
            }
            m_ops.Add(new_ops);
            m_current_op++;
            updatePanel();
            if (m_puzzle.getPuzzleStatus() == puzzle.Status.SUCCESS)
            {
                GameFinished();
            }
        }
        /// <summary>
        /// Right click on a candidate toggles it between normal and tag, records the change as one
        /// manual step, and truncates the redo tail the same way as a left click. It does not call
        /// updatePanel itself.
        /// </summary>
        public void doRClickSubCell(subcell sc)
        {
            tip_clear_color_hint(true);
            hotpoint = sc.xy;
            pubfun.Flag f = m_puzzle[sc.xy, sc.id];
            string str = "";
            operation.opname name = operation.opname.set_candidate_tag;
            if (f == pubfun.Flag.normal)
            {
                m_puzzle[sc.xy, sc.id] = pubfun.Flag.tag;
                str = "手动标记取消" + pubfun.strPoint(sc.xy) + "的候选数字" + sc.id;
                name = operation.opname.set_candidate_tag;
            }
            else if (f == pubfun.Flag.tag)
            {
                m_puzzle[sc.xy, sc.id] = pubfun.Flag.normal;
                str = "手动标记添加" + pubfun.strPoint(sc.xy) + "的候选数字" + sc.id;
                name = operation.opname.set_candidate_untag;
            }
            List<operation> new_ops = new List<operation>();
            new_ops.Add(new operation(operation.SolveHelper.Manual, name, new Point[] { sc.xy }, new int[] { sc.id }, str));
            while (m_ops.Count > m_current_op)
            { 
                m_ops.RemoveAt(m_ops.Count - 1);
            }
            m_ops.Add(new_ops);
            m_current_op++;
        }
        /// <summary>
        /// Right click on a cell opens the digit popup over it, but only while candidates are
        /// hidden. When candidates are shown, subcell clicks handle the cell instead.
        /// </summary>
        public void doRClickCell(cell c)
        {
            tip_clear_color_hint(true);
            hotpoint = c.xy;
            if (bShowCandidates)
                return;
            else
                show_tab_pop(true);
        }
        /// <summary>
        /// Left click on a cell. An empty cell is filled with the selected number, defaulting to 1,
        /// by going through doClickSubCell, but only while candidates are hidden. A filled cell is
        /// cleared and recorded as unset_number with its old value, so undo can restore it.
        /// </summary>
        public void doClickCell(cell c)
        {
            tip_clear_color_hint(true);
            hotpoint = c.xy;
            if (m_puzzle[c.xy] == 0)
            {
                if (bShowCandidates)
                    return;
                if (hotnum == 0)
                    hotnum = 1;
                doClickSubCell(c.m_subcells[hotnum - 1]);
                return;
            }
            string str = "手动取消对" + pubfun.strPoint(c.xy) + "的数字" + m_puzzle[c.xy] + "的设置";
            List<operation> new_ops = new List<operation>();
            new_ops.Add(new operation(operation.SolveHelper.Manual, operation.opname.unset_number, new Point[] { c.xy }, new int[] { m_puzzle[c.xy] }, str));
            while (m_ops.Count > m_current_op)
            {
                m_ops.RemoveAt(m_ops.Count - 1);
            }
            m_ops.Add(new_ops);
            m_current_op++;

            m_puzzle[c.xy] = 0;
            updatePanel();
            if (m_puzzle.getPuzzleStatus() == puzzle.Status.SUCCESS)
            {
                MessageBox.Show("You Win!!!");
            }
        }
        #endregion

        #region 操作实现
        /// <summary>
        /// Reverses one history group. A removed or tagged candidate becomes normal, an untagged
        /// one becomes tag, a placed number is cleared with its background reset, and a cleared
        /// number gets values[0] back. Ops are undone in their recorded order. Each call adds one
        /// to undo_step_count, and solver-made ops echo their text to the status bar.
        /// </summary>
        private int undoOperations(List<operation> ops)
        {
            undo_step_count++;
            foreach (operation op in ops)
            {
                switch (op.m_op)
                {
                    case operation.opname.set_candidate_none:
                        foreach (Point p in op.m_points)
                        {
                            foreach (int v in op.values)
                            {
                                m_puzzle[p, v] = pubfun.Flag.normal;
                            }
                        }
                        break;
                    case operation.opname.set_candidate_tag:
                        foreach (Point p in op.m_points)
                        {
                            foreach (int v in op.values)
                            {
                                m_puzzle[p, v] = pubfun.Flag.normal;
                            }
                        }
                        break;
                    case operation.opname.set_candidate_untag:
                        foreach (Point p in op.m_points)
                        {
                            foreach (int v in op.values)
                            {
                                m_puzzle[p, v] = pubfun.Flag.tag;
                            }
                        }
                        break;
                    case operation.opname.set_number:
                        foreach (Point p in op.m_points)
                        {
                            m_puzzle[p] = 0;
                            cell c = getCell(p);
                            c.BackColor = c.bkcolor;
                        }
                        break;
                    case operation.opname.unset_number:
                        foreach (Point p in op.m_points)
                        {
                            m_puzzle[p] = op.values[0];
                        }
                        break;
                }
                if (op.helper != operation.SolveHelper.Manual)
                {
                    setStatusText(op.info, 0);
                }
            }
            return ops.Count;
        }
        /// <summary>
        /// Re-applies one group, mirroring undoOperations: none and tag are set again, untag
        /// restores normal, set_number writes values[0] and unset_number writes 0.
        /// tip_clear_color_hint also uses it to apply a hint.
        /// </summary>
        private int redoOperations(List<operation> ops)
        {
            foreach (operation op in ops)
            {
                switch (op.m_op)
                {
                    case operation.opname.set_candidate_none:
                        foreach (Point p in op.m_points)
                        {
                            foreach (int v in op.values)
                            {
                                m_puzzle[p, v] = pubfun.Flag.none;
                            }
                        }
                        break;
                    case operation.opname.set_candidate_tag:
                        foreach (Point p in op.m_points)
                        {
                            foreach (int v in op.values)
                            {
                                m_puzzle[p, v] = pubfun.Flag.tag;
                            }
                        }
                        break;
                    case operation.opname.set_candidate_untag:
                        foreach (Point p in op.m_points)
                        {
                            foreach (int v in op.values)
                            {
                                m_puzzle[p, v] = pubfun.Flag.normal;
                            }
                        }
                        break;
                    case operation.opname.set_number:
                        foreach (Point p in op.m_points)
                        {
                            m_puzzle[p] = op.values[0];
                        }
                        break;
                    case operation.opname.unset_number:
                        foreach (Point p in op.m_points)
                        {
                            m_puzzle[p] = 0;
                        }
                        break;
                }
                if (op.helper != operation.SolveHelper.Manual)
                {
                    setStatusText(op.info, 0);
                }
            }
            return ops.Count;
        }
        /// <summary>
        /// Steps the cursor back one group and reverses it. Nothing happens at the start of
        /// history, but the panel is still refreshed. Any painted hint is cleared without being
        /// applied.
        /// </summary>
        private int undoSingle()
        {
            tip_clear_color_hint(false);
            int ret = 0;
            if (m_current_op > 0 && m_ops.Count >= m_current_op)
            {
                List<operation> ops = m_ops[m_current_op - 1];
                m_current_op--;
                ret = undoOperations(ops);
                undo_count++;
            }
            updatePanel();
            return ret;
        }
        /// <summary>
        /// Re-applies the group at the cursor if one exists. Because redo can complete the grid, it
        /// checks for a win.
        /// </summary>
        private int redoSingle()
        {
            int ret = 0;
            if (m_current_op >= 0 && m_ops.Count > m_current_op)
            {
                List<operation> ops = m_ops[m_current_op];
                m_current_op++;
                ret = redoOperations(ops);
            }
            updatePanel();
            if (m_puzzle.getPuzzleStatus() == puzzle.Status.SUCCESS)
            {
                GameFinished();
            }
            return ret;
        }
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            copyToClipboard();
        }
        /// <summary>
        /// Copies the puzzle as first loaded, using strCurrentSudoku from startPuzzle rather than
        /// the current grid, in the format chosen in the options.
        /// </summary>
        private void toolStripMenuItemCopyOriPuzzle_Click(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(pubfun.formatPuzzleString(strCurrentSudoku, formatType), true);
            setStatusText("此题的初始局面已经复制到剪贴板！", 0);
        }

        /// <summary>
        /// Copies the grid as it is now, including the player's numbers, in the configured format.
        /// </summary>
        public void copyToClipboard()
        {
            string str;
            str = m_puzzle.exportPuzzle();
            Clipboard.SetDataObject(pubfun.formatPuzzleString(str, formatType), true);
            setStatusText("当前局面已经复制到剪贴板！", 0);
        }
        /// <summary>
        /// Takes clipboard text and removes line breaks. If '+', '-' and '|' all appear, it is
        /// treated as an ASCII table and those characters are removed. The result is cut or padded
        /// with '.' to exactly 81 characters; a 79-character string gains two dots. Returns true
        /// whenever text was present, even if startPuzzle then rejects it.
        /// </summary>
        public bool pasteFromClipboard()
        {
            IDataObject clipboardData = Clipboard.GetDataObject();
            if (clipboardData.GetDataPresent(DataFormats.Text))
            {
                string result = ((string)clipboardData.GetData(DataFormats.Text)).Replace("\r", "");
                result = result.Replace("\n", "");
                if (result.IndexOf('+') >= 0 && result.IndexOf('-') >= 0 && result.IndexOf('|') >= 0)
                {
                    result = result.Replace("|", "");
                    result = result.Replace("-", "");
                    result = result.Replace("+", "");
                }
                if (result.Length > 81)
                {
                    result = result.Substring(0, 81);
                }
                while (result.Length < 81)
                {
                    result += ".";
                }
                if (startPuzzle(result))
                    StartGetLvlThread();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Writes the current export string with the GB2312 encoding. loadPuzzle reads with the
        /// same encoding.
        /// </summary>
        private void savePuzzle()
        {
            SaveFileDialog sd = new SaveFileDialog();
            sd.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            if (sd.ShowDialog() == DialogResult.OK)
            {
                string str = m_puzzle.exportPuzzle();
                string file = sd.FileName;
                StreamWriter w = new StreamWriter(file, false, Encoding.GetEncoding("GB2312"));
                w.Write(str);
                w.Close();
            }
        }
        /// <summary>
        /// Reads the whole file and removes line breaks. Unlike paste, there is no table stripping
        /// and no padding to 81 characters, so the file must already be in a form startPuzzle
        /// accepts.
        /// </summary>
        private void loadPuzzle()
        {
            OpenFileDialog sd = new OpenFileDialog();
            sd.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            if (sd.ShowDialog() == DialogResult.OK)
            {
                string file = sd.FileName;
                StreamReader r = new StreamReader(file, Encoding.GetEncoding("GB2312"));
                string str = r.ReadToEnd();
                r.Close();
                str = str.Replace("\r", "");
                str = str.Replace("\n", "");
                if (startPuzzle(str))
                    StartGetLvlThread();
            }
        }
        /// <summary>
        /// Generates a fresh puzzle with the DLX generator. nLvlInfo is set to 0 because the level
        /// is unknown; the rating thread fills it in.
        /// </summary>
        private void toolStripMenuItemGenerateRandom_Click(object sender, EventArgs e)
        {
            string solve = "";
            string str = "";
            SudokuGenerator generator = new SudokuGenerator();
            str = generator.do_dlx_generator(ref solve);
            nLvlInfo = 0;
            startPuzzle(str);
            StartGetLvlThread();
        }
        /// <summary>
        /// Takes a random puzzle from the level library of the configured level. For level 3 that
        /// is config key "lvl_3_xml", defaulting to file "lvl3.xml". If the library is empty or no
        /// entry comes back, it generates one instead and marks the level unknown (0). A known
        /// level is added to the title at once; an unknown one starts the rating thread.
        /// </summary>
        private void startNewPuzzle()
        {
            string str;
            SudokuGenerator generator = new SudokuGenerator();
            string solved_str = "";

            nLvlInfo = pubfun.str2int(ci["lvl", "1"]); // 取得配置文件里的谜题难度级数
            string lvl_file = ci["lvl_" + nLvlInfo + "_xml", "lvl" + nLvlInfo + ".xml"];
            SudokuLibrary sudoList = new SudokuLibrary(lvl_file, nLvlInfo);
            dlx_solver solver = new dlx_solver();
            if (sudoList.Count > 0)
            {
                XmlNode node = sudoList.randGetSudoku();
                if (node != null)
                {
                    str = node.Name;
                    SudokuLibrary.removeSudokuPrefix(ref str);
                    solved_str = solver.do_solve(str);  // 求解一般比读取要快
                }
                else
                {
                    str = generator.do_dlx_generator(ref solved_str);
                    nLvlInfo = 0;
                }
            }
            else
            {
                str = generator.do_dlx_generator(ref solved_str);
                nLvlInfo = 0;
            }
            if (startPuzzle(str))
            {
                if (nLvlInfo > 0 && nLvlInfo <= ConfigInfo.lvlList.Length)
                    this.Text = get_lvl_str(nLvlInfo) + " " + this.Text;
                else if (nLvlInfo == 0)
                    StartGetLvlThread();
            }
        }

        #region 开启获取谜题难度系数的线程
        /// <summary>
        /// The rating thread. nLvlInfo is 0 when unknown, otherwise 1 to lvlList.Length.
        /// strCurrentSudoku is the starting puzzle in 81-character line form. strLvlInfo holds a
        /// finished rating name until timer2 moves it into the title. nClueNumber counts the
        /// givens.
        /// </summary>
        Thread chkLvlThread = null;
        int nLvlInfo = 0;
        string strCurrentSudoku = "";
        string strLvlInfo = "";
        int nClueNumber = 0;
        /// <summary>
        /// Stops any rating still running, ignoring errors from Abort, then rates the current
        /// puzzle on a new thread. Only one rating thread is kept at a time.
        /// </summary>
        protected void StartGetLvlThread()
        {
            if ((this.chkLvlThread != null) && (this.chkLvlThread.IsAlive))
            {
                try
                {
                    chkLvlThread.Abort();
                }
                catch (Exception)
                {
                }
            }
            this.chkLvlThread = new Thread(new ThreadStart(this.threadMain));
            this.chkLvlThread.Start();
        }
        /// <summary>
        /// 线程执行的内容
        /// </summary>
        private void threadMain()
        {
            // Runs off the UI thread and touches only fields, never controls; timer2 later shows
            // the result on the UI thread. The snapshot str lets a rating for a replaced puzzle be
            // thrown away. Any exception leaves nLvlInfo and strLvlInfo unchanged.
            try
            {
                string str = this.strCurrentSudoku;
                int lvl = get_lvl(str);
                if (lvl > 0 && lvl <= ConfigInfo.lvlList.Length && str == this.strCurrentSudoku)   // 评级期间换了题目则不用这个结果
                {
                    nLvlInfo = lvl;
                    strLvlInfo = get_lvl_str(nLvlInfo);
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
        /// <summary>
        /// Rates with solver.get_lvl and clamps results above the last level to lvlList.Length.
        /// Values below 1 pass through and callers treat them as unrated.
        /// </summary>
        private int get_lvl(string str)
        {
            int lvl = solver.get_lvl(str);
            if (lvl > ConfigInfo.lvlList.Length)
                lvl = ConfigInfo.lvlList.Length;
            return lvl;
        }
        /// <summary>
        /// Level name for a 1-based level; for example 2 gives lvlList[1]. Anything out of range
        /// gives an empty string.
        /// </summary>
        private string get_lvl_str(int i)
        {
            if (i > 0 && i <= ConfigInfo.lvlList.Length)
                return ConfigInfo.lvlList[i - 1];
            else
                return "";
        }
        private string get_lvl_str(string str)
        {
            int l = get_lvl(str);
            if (l > 0 && l <= ConfigInfo.lvlList.Length)
                return ConfigInfo.lvlList[l - 1];
            else
                return "";
        }
        /// <summary>
        /// Handler for m_puzzle.puzzleChanged. Each node is {kind, x, y[, digit]}: kind 0 is a
        /// number set or cleared, and kind 1 is a candidate flag change for the digit at index 3.
        /// While candidates are hidden, only the selected cell is updated, or in SHOWHINT only
        /// cells whose subcells carry hint paint. While candidates are shown, every node is
        /// processed.
        /// </summary>
        private void puzzle_changed(List<int[]> nodes)
        {
            foreach (int[] a in nodes)
            {
                Point p = new Point(a[1], a[2]);
                if (!bShowCandidates)
                {
                    if (this.sta == State.SHOWHINT)
                    {
                        bool changed = false;
                        cell bc = getCell(p);
                        foreach(subcell c in bc.m_subcells)
                        {
                            if (c.BackColor != bc.BackColor)
                            {
                                changed = true;
                                break;
                            }
                        }
                        if (!changed)
                            continue;
                    }
                    else
                    {
                        if (p != hotpoint)
                            continue;
                    }
                }
                cell c0 = getCell(p);
                switch (a[0])
                {
                    case 0:     // set number
                        
                        // A cleared cell shows every candidate whose flag is not none again. A
                        // filled cell hides all nine subcells and shows the digit with its
                        // highlight color.
                        if (m_puzzle[p] == 0)
                        {
                            // 需要更新候选数字
                            for (int v = 1; v <= 9; v++)
                            {
                                if (m_puzzle[p, v] != pubfun.Flag.none)
                                    c0.m_subcells[v - 1].Visible = true;
                            }
                            c0.Text = "";
                        }
                        else
                        {
                            // 清除候选数字 
                            for (int v = 1; v <= 9; v++)
                            {
                                c0.m_subcells[v - 1].Visible = false;
                            }
                            c0.Text = m_puzzle[p].ToString();
                            c0.BackColor = getBackColor(c0);
                        }
                        break;
                    case 1:     // tag candidate
                        {
                            // 逐个取消候选数字 
                            int val = a[3];
                            // Candidate changes matter only in empty cells. A normal digit shows
                            // in black, and a tagged one is dimmed or hidden according to
                            // bShowTagCandidate.
                            if (m_puzzle[p] == 0)
                            {
                                switch (m_puzzle[p, val])
                                {
                                    case pubfun.Flag.none:
                                        c0.m_subcells[val - 1].Visible = true;
                                        break;
                                    case pubfun.Flag.normal:
                                        {
                                            c0.m_subcells[val - 1].ForeColor = Color.Black;
                                            c0.m_subcells[val - 1].BackColor = getBackColor(c0.m_subcells[val - 1]);
                                            c0.m_subcells[val - 1].Visible = true;
                                        }
                                        break;
                                    case pubfun.Flag.tag:
                                        if (bShowTagCandidate)
                                            c0.m_subcells[val - 1].ForeColor = System.Drawing.Color.Gainsboro;
                                        else
                                        {
                                            c0.m_subcells[val - 1].ForeColor = c0.m_subcells[val - 1].bkcolor;
                                            c0.m_subcells[val - 1].BackColor = getBackColor(c0.m_subcells[val - 1]);
                                        }
                                        c0.m_subcells[val - 1].Visible = true;
                                        break;
                                }
                                // A changed candidate in the selected cell keeps the hotspot
                                // color.
                                if (c0.xy == hotpoint)
                                {
                                    c0.m_subcells[val - 1].BackColor = HotSpotColor;
                                }
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Central entry for every new puzzle. It clears the selected number and the whole grid,
        /// solves str with DLX and counts its solutions. Zero or several solutions show a message
        /// and return false. On success, history, counters and timers are reset and cells are
        /// recolored. Callers use the result to decide whether to rate the puzzle.
        /// </summary>
        public bool startPuzzle(string str)
        {
            hotnum = 0;
            foreach (cellset cs in m_cellsets)
            {
                foreach (cell c in cs.m_cells)
                {
                    c.solid = false;
                    m_puzzle[c.xy] = 0;
                    foreach (subcell sc in c.m_subcells)
                    {
                        sc.BackColor = sc.bkcolor;
                    }
                }
            }
            dlx_solver sol = new dlx_solver();
            string dlx_solved = sol.do_solve(str);
            int cnt = sol.solution_count(str);
            if (cnt == 0)
            {
                MessageBox.Show("无解局面！");
                return false;
            }
            else if (cnt > 1)
            {
                MessageBox.Show("此题有不止一个解！");
                return false;
            }
            // Keeps the starting puzzle in 81-character line form for copying, the libraries and
            // the top list. Counting '1' to '9' gives the number of givens, which the statistics
            // timer uses.
            this.strCurrentSudoku = pubfun.formatPuzzleString(str, pubfun.PuzzleStringFormat.FormatLine91);
            nClueNumber = 0;
            foreach (char cc in strCurrentSudoku.ToCharArray())
            {
                if (cc >= '1' && cc <= '9')
                    nClueNumber++;
            }
            m_puzzle2 = new puzzle();
            m_puzzle2.loadPuzzle(dlx_solved.ToCharArray());
            // A puzzle finished in manual input mode re-enables the solving controls before play
            // resumes.
            if (this.sta == State.INPUTING)
            {
                this.changeStateInputOver();
            }
            this.sta = SudokuPanel.State.PLAYING;
            tabPop.Visible = false;
            m_ops = new List<List<operation>>();
            m_current_op = 0;
            tip_count = 0;
            undo_count = 0;
            undo_step_count = 0;
            // The grid is loaded, the change handler is hooked up, the title gets the product name
            // and compact puzzle text, and a new solver bound to this grid is created. The DLX
            // solution is passed to the solver only when it is non-empty.
            m_puzzle.loadPuzzle(str.ToCharArray());
            m_puzzle.puzzleChanged += new EventPuzzleChanged(puzzle_changed);
            this.Text = this.AssemblyProduct + m_puzzle.exportPuzzleCompact();
            m_solver = new solver(m_puzzle);
            if (dlx_solved.Length > 0)
                m_solver.strResult = dlx_solved;
            // Non-zero cells become givens (solid) in the given color. Empty cells get the player
            // color and have their subcell fonts reset, which also removes any leftover hint
            // emphasis.
            foreach (cellset cs in m_cellsets)
            {
                foreach (cell c in cs.m_cells)
                {
                    if (m_puzzle[c.xy] > 0)
                    {
                        c.ForeColor = SolidNumberForeColor;
                        c.solid = true;
                    }
                    else
                    {
                        c.ForeColor = NumberForeColor;
                        c.solid = false;
                        foreach (subcell sc in c.m_subcells)
                        {
                            sc.Font = scFont;
                        }
                    }
                    c.BackColor = getBackColor(c);
                }
            }
            setStatusText("", 0);
            show_all_candidates(bShowCandidates);
            updatePanel();
            dtstart = DateTime.Now;
            dtsecs = 0;
            timerGameWatch.Start();
            timerStatistics.Start();
            // Repaints the hotspot when it is enabled, because the loop above reset the selected
            // cell's background.
            if (ci.bShowHotspot)
            {
                hotpoint = hotpoint;
            }
            return true;
        }
        /// <summary>
        /// Ends a game. Timers stop and a summary is built in which hours and minutes appear only
        /// when non-zero; 65 seconds reads as one minute five seconds. The solved puzzle is removed
        /// from its level library and recorded in the top list, then the score list or the next
        /// puzzle may follow.
        /// </summary>
        private void GameFinished()
        {
            setStatusText("题目已经完成", 0);

            TimeSpan ts = DateTime.Now - dtstart;
            timerGameWatch.Stop();
            timerStatistics.Stop();
            string str = "开始时间：" + dtstart.ToString()
                + "\r\n结束时间：" + DateTime.Now.ToString()
                + "\r\n耗时：" + (ts.Hours > 0 ? ts.Hours + "个小时" : "") + (ts.Minutes > 0 ? ts.Minutes + "分" : "") + ts.Seconds + "秒"
                + "\r\n使用提示次数：" + tip_count + "次\r\n";
            // The undo line is added only when some undo happened during the game.
            if (undo_step_count > 0 || undo_count > 0)
            {
                str += "使用撤销操作：" + undo_count + "次\r\n撤销步数：" + undo_step_count + "步\r\n";
            }
            // With game_finished_statistics on (default 1), shows the summary and offers to copy
            // the solving steps. Failures while copying are swallowed.
            if (pubfun.str2int(ci["game_finished_statistics", "1"]) > 0)
            {
                DialogResult res = MessageBox.Show(str, "题目完成！是否复制解题步骤？", MessageBoxButtons.YesNo);
                if (res == DialogResult.Yes)
                {
                    try
                    {
                        copySteps();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Removes the solved puzzle from its level library so it is not served again. The
            // level chooses the file; an unrated game uses the level 0 key and defaults.
            SudokuLibrary sudoList = new SudokuLibrary(ci["lvl_" + nLvlInfo + "_xml", "lvl" + nLvlInfo + ".xml"], 0);
            XmlNode node = sudoList.getSudoku(strCurrentSudoku);
            if (node != null)
            {
                sudoList.removeSudoku(node);
                sudoList.Save();
            }

            // The top list for this level gets the puzzle if it is missing. Its attributes are
            // then overwritten with this game's seconds, level, hint count, undo numbers and a
            // millisecond timestamp.
            SudokuLibrary top_100 = new SudokuLibrary(ci["top_" + nLvlInfo + "_xml", "top" + nLvlInfo + ".xml"], 0);
            XmlNode nodeTop = top_100.getSudoku(strCurrentSudoku);
            if (nodeTop == null)
            {
                nodeTop = top_100.insertSudoku(strCurrentSudoku, true);
            }
            if (nodeTop != null)
            {
                XmlElement el = (XmlElement)nodeTop;
                el.SetAttribute("seconds", dtsecs.ToString());
                el.SetAttribute("lvl", nLvlInfo.ToString());
                el.SetAttribute("tips", tip_count.ToString());
                el.SetAttribute("undo_count", undo_count.ToString());
                el.SetAttribute("undo_steps", undo_step_count.ToString());
                el.SetAttribute("datetime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                top_100.Save();
            }

            // 显示成绩单
            if (pubfun.str2int(ci["game_finished_scorelist", "1"]) > 0)
            {
                // The score list dialog returns true when the player picked a replay or a new game
                // there. Only when nothing was picked is auto_play_next allowed to start the next
                // puzzle.
                if (!showScoreListDialog())
                {
                    if (pubfun.str2int(ci["auto_play_next"]) > 0)
                        this.startNewPuzzle();
                }
            }
            else
            {
                if (pubfun.str2int(ci["auto_play_next"]) > 0)
                    this.startNewPuzzle();
            }
        }
        /// <summary>
        /// Clears every non-given cell and restarts from the remaining givens through startPuzzle.
        /// This also wipes history, counters and the timer. The title and solver result saved
        /// beforehand are put back, because startPuzzle overwrites both.
        /// </summary>
        private void resetPuzzle()
        {
            foreach (cellset cs in m_cellsets)
            {
                foreach (cell c in cs.m_cells)
                {
                    if (!c.solid)
                    {
                        m_puzzle[c.xy] = 0;
                    }
                }
            }
            string str = m_puzzle.exportPuzzle();
            string solved = m_solver.strResult;
            string title = this.Text;
            startPuzzle(str);
            this.Text = title;
            m_solver.strResult = solved;
        }
        /// <summary>
        /// Runs one solver step, drops the redo tail, and records the solver's newest step group as
        /// one history entry. If the solver produced no steps, nothing is recorded. Returns true
        /// only when the step finished the grid.
        /// </summary>
        private bool singleStepSolvePuzzle()
        {
            m_solver.run(1);
            while (m_ops.Count > m_current_op)
            {
                m_ops.RemoveAt(m_ops.Count - 1);
            }

            if (m_solver.opsteps.Count > 0)
            {
                m_ops.Add(m_solver.opsteps[m_solver.opsteps.Count - 1]);
                m_current_op++;
            }
            updatePanel();
            if (m_puzzle.getPuzzleStatus() == puzzle.Status.SUCCESS)
            {
                GameFinished();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Refuses to run while the grid contains mistakes, checked in test mode so nothing is
        /// undone. It then calls run(1) until it returns false. Each call adds one to tip_count,
        /// but only successful calls record a group. For example, 30 successful steps and one final
        /// false add 31 tips and 30 groups.
        /// </summary>
        private bool autosolvePuzzle()
        {
            if (undoErrorStep(true))
            {
                MessageBox.Show("当前解题步骤存在错误，请先取消错误步骤!");
                return false;
            }
            while (m_ops.Count > m_current_op)
            {
                m_ops.RemoveAt(m_ops.Count - 1);
            }

            bool bloop = true;
            m_solver.isSingleStep = true;
            while (bloop)
            {
                bloop = m_solver.run(1);
                tip_count++;
                if (m_solver.opsteps.Count > 0)
                {

                    if (bloop)
                    {
                        m_ops.Add(m_solver.opsteps[m_solver.opsteps.Count - 1]);
                        m_current_op++;
                    }
                }
            }
            if (m_puzzle.getPuzzleStatus() == puzzle.Status.SUCCESS)
            {
                updatePanel();
                GameFinished();
                return true;
            }
            else
            {
                updatePanel();
                MessageBox.Show("错误，无解局面!");
                return false;
            }
        }
        #endregion

        #region 属性
        public string AssemblyTitle
        {
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // If there is at least one Title attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string AssemblyDescription
        {
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Description attribute, return its value
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        /// <summary>
        /// Product name; startPuzzle puts it at the start of the window title.
        /// </summary>
        public string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Product attribute, return its value
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Copyright attribute, return its value
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Company attribute, return its value
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }


        #endregion
        
        #region 辅助函数
        /// <summary>
        /// Copy format. Setting it stores a code in the config: 2 for the 9x9 matrix, 3 for the
        /// ASCII table, and 1 for the single line or any other value. loadConfig maps the same
        /// codes back, so the two switches must agree.
        /// </summary>
        public pubfun.PuzzleStringFormat  formatType
        {
            set
            {
                _formatType = value;
				switch (value)
				{
					case pubfun.PuzzleStringFormat.FormatMatrix9x9:
						ci["PuzzleStringFormat"] = "2";
						break;
					case pubfun.PuzzleStringFormat.FormatTableAscii:
						ci["PuzzleStringFormat"] = "3";
						break;
					case pubfun.PuzzleStringFormat.FormatLine91:
					default:
						ci["PuzzleStringFormat"] = "1";
						break;
				}                
            }
    
            get
            {
                 return _formatType;
            }
        }


        /// <summary>
        /// Arrow keys move the selection and wrap around the board. Left from column 1 goes to
        /// column 9, and Down from row 9 goes to row 1.
        /// </summary>
        private void doKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                Point p = hotpoint;
                p.X -= 1;
                if (p.X < 1) p.X = 9;
                hotpoint = p;
            }
            if (e.KeyCode == Keys.Right)
            {
                Point p = hotpoint;
                p.X += 1;
                if (p.X > 9) p.X = 1;
                hotpoint = p;
            }
            if (e.KeyCode == Keys.Up)
            {
                Point p = hotpoint;
                p.Y -= 1;
                if (p.Y < 1) p.Y = 9;
                hotpoint = p;
            }
            if (e.KeyCode == Keys.Down)
            {
                Point p = hotpoint;
                p.Y += 1;
                if (p.Y > 9) p.Y = 1;
                hotpoint = p;
            }
        }
        /// <summary>
        /// Key-up shortcuts with Ctrl: C copy, V paste, N new game, H hint, U undo, R redo. Plain
        /// keys act on the selected cell.
        /// </summary>
        public void doKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                copyToClipboard();
            }
            if (e.Control && e.KeyCode == Keys.V)
            {
                pasteFromClipboard();
            }
            if (e.Control && e.KeyCode == Keys.N)
            {
                startNewPuzzle();
            }
            if (e.Control && e.KeyCode == Keys.H)
            {
                getTip();
            }
            if (e.Control && e.KeyCode == Keys.U)
            {
                undoSingle();
            }
            if (e.Control && e.KeyCode == Keys.R)
            {
                redoSingle();
            }
            if (e.Control && e.KeyCode == Keys.T)
            {
                doTest();
            }
            // Enter with a number selected acts on a non-given cell. A filled cell is cleared with
            // history. An empty cell gets the number placed. With Ctrl, the number is only made a
            // normal candidate through set_candidate, with no history entry.
            if (hotnum > 0 && e.KeyCode == Keys.Return)
            {
                cell c = getCell(hotpoint);
                if (!c.solid)
                {
                    if (e.Control == false)
                    {
                        if (m_puzzle[c.xy] != 0)
                        {
                            doClickCell(c);
                        }
                        else
                        {
                            doClickSubCell(c.m_subcells[hotnum - 1]);
                        }
                    }
                    else
                    {
                        set_candidate(c.xy, hotnum, false);
                    }
                }
            }
            // Space or 0 returns every candidate of the selected cell that is not none to normal
            // and visible, undoing tags. This is not recorded in history.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.D0 || e.KeyCode == Keys.NumPad0)
            {
                // reset the cell.
                cell c = getCell(hotpoint);
                for (int i = 0; i < 9; i++)
                {
                    if (m_puzzle[c.xy, i + 1] != pubfun.Flag.none)
                    {
                        m_puzzle[c.xy, i + 1] = pubfun.Flag.normal;
                        c.m_subcells[i].Visible = true;
                    }
                    else
                    {
                        c.m_subcells[i].Visible = false;
                    }
                }
            }
            // Delete clears a player-filled value without a history entry. It then tags every
            // visible candidate when candidates are shown, or hides them all when candidates are
            // hidden.
            if (e.KeyCode == Keys.Delete)
            {
                cell c = getCell(hotpoint);
                if (c.Text != "" && !c.solid)
                {
                    m_puzzle[c.xy] = 0;
                }
                foreach (subcell sc in c.m_subcells)
                {
                    if (bShowCandidates)
                    {
                        if (sc.Visible == true)
                            m_puzzle[c.xy, pubfun.str2int(sc.Text)] = pubfun.Flag.tag;
                    }
                    else
                        sc.Visible = false;
                }
            }
            if (e.KeyCode == Keys.D1
                || e.KeyCode == Keys.D2
                || e.KeyCode == Keys.D3
                || e.KeyCode == Keys.D4
                || e.KeyCode == Keys.D5
                || e.KeyCode == Keys.D6
                || e.KeyCode == Keys.D7
                || e.KeyCode == Keys.D8
                || e.KeyCode == Keys.D9
                || e.KeyCode == Keys.NumPad1
                || e.KeyCode == Keys.NumPad2
                || e.KeyCode == Keys.NumPad3
                || e.KeyCode == Keys.NumPad4
                || e.KeyCode == Keys.NumPad5
                || e.KeyCode == Keys.NumPad6
                || e.KeyCode == Keys.NumPad7
                || e.KeyCode == Keys.NumPad8
                || e.KeyCode == Keys.NumPad9)
            {
                // Finds the pressed digit and always makes it the selected number. Ctrl stops
                // there. Shift places the digit unless its flag is none, where break leaves the
                // loop. Without the keyboard option, or on a given, nothing else happens.
                for(int i = 0; i < 9; i++)
                if (e.KeyCode == Keys.D1 + i
                || e.KeyCode == Keys.NumPad1 + i)
                {
                    tabPop.Visible = false;
                    int digit = i + 1;
                    string strDigit = digit.ToString();
                    cell c = getCell(hotpoint);
                    c.BackColor = c.bkcolor;
                    old_y_label = null;
                    click_hotnumber(i + 1);
                    if (e.Control)
                        return;
                    if (e.Shift)
                    {
                        if (m_puzzle[c.xy, digit] == pubfun.Flag.none)
                            break;
                        doClickSubCell(c.m_subcells[i]);
                        return;
                    }
                    if (!ci.bUseKeyboard)
                        return;
                    if (c.solid)
                        return;
                    // Collects the visible candidates that are still normal. Tagged ones are
                    // visible but do not count.
                    List<subcell> candis = new List<subcell>();
                    if (c.Text == "")
                    {
                        foreach (subcell s in c.m_subcells)
                        {
                            if (s.Visible && m_puzzle[s.xy, pubfun.str2int(s.Text)] == pubfun.Flag.normal)
                                candis.Add(s);
                        }
                        // No normal candidates are left, so the pressed digit comes back as a
                        // candidate if its flag allows it.
                        if (candis.Count == 0 && m_puzzle[c.xy, digit] != pubfun.Flag.none)
                        {
                            c.m_subcells[i].Visible = true;
                            m_puzzle[c.xy, digit] = pubfun.Flag.normal;
                        }
                        else if (c.m_subcells[i].Visible)
                        {
                            // The pressed digit is visible. If it is the last normal candidate it
                            // is placed; otherwise it is toggled between normal and tag with a
                            // history entry.
                            if (candis.Count == 1 && candis[0].Text == strDigit)
                            {
                                doClickSubCell(c.m_subcells[i]);
                            }
                            else if (m_puzzle[c.xy, digit] != pubfun.Flag.none)
                            {
                                doRClickSubCell(c.m_subcells[i]);
                            }
                        }
                        else if (m_puzzle[c.xy, digit] != pubfun.Flag.none)
                        {
                            c.m_subcells[i].Visible = true;
                            if (m_puzzle[c.xy, digit] != pubfun.Flag.normal)
                            {
                                m_puzzle[c.xy, digit] = pubfun.Flag.normal;
                            }
                        }
                        if (c.Text != "")
                            return;
                        // Recounts after the change and places the digit automatically if one
                        // normal candidate remains. With candidates {3,7}, pressing 7 tags 7,
                        // leaving only 3, which is then placed.
                        candis = new List<subcell>();
                        foreach (subcell s in c.m_subcells)
                        {
                            if (s.Visible && m_puzzle[s.xy, pubfun.str2int(s.Text)] == pubfun.Flag.normal)
                                candis.Add(s);
                        }
                        if (candis.Count == 1)
                        {
                            doClickSubCell(candis[0]);
                        }
                        return;
                    }
                    else
                    {
                        // Typing over a filled cell clears it and records unset_number with the
                        // old value, so undo restores it.
                        string oldText = c.Text;
                        string str = "手动取消对" + pubfun.strPoint(c.xy) + "的数字" + m_puzzle[c.xy] + "的设置";
                        List<operation> new_ops = new List<operation>();
                        new_ops.Add(new operation(operation.SolveHelper.Manual, operation.opname.unset_number, new Point[] { c.xy }, new int[] { m_puzzle[c.xy] }, str));
                        while (m_ops.Count > m_current_op)
                        {
                            m_ops.RemoveAt(m_ops.Count - 1);
                        }
                        m_ops.Add(new_ops);
                        m_current_op++;
                        m_puzzle[c.xy] = 0;
                        // Visible candidates other than the typed digit and the old value are
                        // hidden while candidates are off, or tagged and given the background
                        // color as foreground while candidates are on.
                        foreach (subcell s in c.m_subcells)
                        {
                            if (s.Visible && s.Text != strDigit && s.Text != oldText)
                            {
                                if (!bShowCandidates)
                                {
                                    s.Visible = false;
                                }
                                else
                                {
                                    m_puzzle[c.xy, pubfun.str2int(s.Text)] = pubfun.Flag.tag;
                                    s.ForeColor = getBackColor(s);
                                }
                            }
                        }
                        if (bShowCandidates)
                            return;
                        // While candidates are hidden, each peer returned by get_group that still
                        // has candidates shows the freed old value again. This happens only if the
                        // peer already shows some subcell and the flag for that value is not none.
                        int oldval = pubfun.str2int(oldText);
                        foreach (number n in m_puzzle.get_group(c.xy))
                        {
                            if (n.candidates().Length != 0)
                            {
                                cell gc = getCell(n.xy);
                                List<subcell> visibles = new List<subcell>();
                                foreach (subcell s in gc.m_subcells)
                                {
                                    if (s.Visible)
                                        visibles.Add(s);
                                }
                                if (visibles.Count > 0 && m_puzzle[n.xy, oldval] != pubfun.Flag.none)
                                {
                                    gc.m_subcells[oldval - 1].Visible = true;
                                    gc.m_subcells[oldval - 1].BackColor = getBackColor(gc.m_subcells[oldval - 1]);
                                }
                            }
                        }
                        return;
                    }
                }
            }
        }
        #endregion
        #region 辅助操作函数
        /// <summary>
        /// Makes cand a normal, visible candidate. If the cell held a number, the number is cleared
        /// and restored as a candidate too. cand 0 changes nothing. The optional repaint node
        /// always names hotpoint rather than p, so callers pass hotpoint as p.
        /// </summary>
        private void set_candidate(Point p, int cand, bool emitEvent)
        {
            List<int[]> nodes = new List<int[]>();
            nodes.Add(new int[] { 0, hotpoint.X, hotpoint.Y });
            cell c = getCell(p);
            if (cand > 0)
            {
                int oldval = m_puzzle[p];
                if (oldval > 0)
                {
                    m_puzzle[p] = 0;
                    m_puzzle[p, oldval] = pubfun.Flag.normal;
                    c.m_subcells[oldval - 1].Visible = true;
                    if (cand != oldval)
                    {
                        m_puzzle[p, cand] = pubfun.Flag.normal;
                        c.m_subcells[cand - 1].Visible = true;
                    }
                }
                else
                {
                    m_puzzle[p, cand] = pubfun.Flag.normal;
                    c.m_subcells[cand - 1].Visible = true;
                }
            }
            if(emitEvent)
                puzzle_changed(nodes);
        }

        /// <summary>
        /// Scans the grid against the solution and reports the first cell that is wrong. A cell is
        /// wrong if its number differs from the solution, or if it is empty and the solution digit
        /// is not a normal candidate (tagged or removed). The first such cell is written to p.
        /// </summary>
        private bool hasError(ref Point p)
        {
            for (int i = 1; i <= 9; i++)
            {
                for (int j = 1; j <= 9; j++)
                {
                    int ok_val = m_puzzle2[i, j];
                    if (m_puzzle[i, j] > 0 && m_puzzle[i, j] != ok_val)
                    {
                        p = new Point(i, j);
                        return true;
                    }
                    if (m_puzzle[i, j] == 0 && m_puzzle[i, j, ok_val] != pubfun.Flag.normal)
                    {
                        p = new Point(i, j);
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 撤销直到恢复到无错状态
        /// </summary>
        /// <returns></returns>
        private bool undoErrorStep(bool test)
        {
            // With test true it returns true as soon as an error exists and changes nothing.
            // Otherwise it repeats while errors remain: drop the redo tail, find the newest group
            // containing a manual op, and undo and remove every group from the end down to and
            // including it. For groups [solver, manual, solver, solver] with the cursor at 4,
            // groups 3, 2 and 1 are undone and the cursor becomes 1.
            tip_clear_color_hint(false);
            Point pt = new Point(0, 0);
            bool bRet = false;
            while (hasError(ref pt) && m_current_op > 0 && m_ops.Count > 0)
            {
                if (test)
                    return true;
                while (m_ops.Count > m_current_op)  // 已撤销的步骤不再撤销
                    m_ops.RemoveAt(m_ops.Count - 1);
                int x = 0;
                for (int i = m_ops.Count - 1; i >= 0; i--)
                {
                    foreach (operation op in m_ops[i])
                    {
                        if (op.helper == operation.SolveHelper.Manual)
                        {
                            bRet = true;
                            m_current_op = i;
                            while (m_ops.Count > m_current_op)
                            {
                                undoOperations(m_ops[m_ops.Count - 1]);
                                m_ops.RemoveAt(m_ops.Count - 1);
                                x++;
                            }
                            break;
                        }
                    }
                    if (x > 0)
                        break;
                }
                // The remaining errors come only from solver steps, so a message is shown and the
                // loop stops instead of undoing further.
                if (x == 0)
                {
                    MessageBox.Show("当前局面存在错误，并且检测到可能是使用到的辅助解题算法存在错误，请将解题步骤复制下来，连同初始局面一起发送给 author@mail.example");
                    break;
                }
            }
            if (bRet)
            {
                updatePanel();
                undo_count++;
            }
            return bRet;
        }
        /// <summary>
        /// 清除提示
        /// </summary>
        //若 dohint 为真则执行提示操作，否则不执行。
        private void tip_clear_color_hint(bool dohint)
        {
            // Hides the popup and does nothing else unless a hint is painted, so hint_op is
            // applied only while its colors are on screen. Kind 0 entries repaint the cell and its
            // subcells; kinds 1 and 2 repaint only subcells. Fonts return to scFont, which removes
            // kind 2 emphasis.
            tabPop.Visible = false;
            if (this.sta != State.SHOWHINT)
                return;
            if (hints != null)
            {
                foreach (int[] a in hints)
                {
                    cell c = getCell(new Point(a[1], a[2]));
                    switch (a[0])
                    {
                        case 0:
                            c.BackColor = this.getBackColor(c);
                            foreach (subcell sc in c.m_subcells)
                            {
                                sc.BackColor = this.getBackColor(sc);
                                sc.Font = scFont;
                            }
                            break;
                        case 1:
                        case 2:
                            foreach (subcell sc in c.m_subcells)
                            {
                                sc.BackColor = this.getBackColor(sc);
                                sc.Font = scFont;
                            }
                            break;
                    }
                }
            }
            this.sta = State.PLAYING;
            hints = null;
            // Applying the hint turns a removal into a tag, so the eliminated digit stays visible
            // but dimmed. The group is appended and redone, the redo tail is cut, and the group is
            // appended again. With 3 groups and the cursor at 3, the first append is cut away and
            // the result is 4 groups with the cursor at 4.
            if (dohint && hint_op != null)
            {
                List<operation> ops = new List<operation>();
                if (hint_op.m_op == operation.opname.set_candidate_none)
                    hint_op.m_op = operation.opname.set_candidate_tag;
                ops.Add(hint_op);
                this.m_ops.Add(ops);
                redoOperations(ops);
                while (m_ops.Count > m_current_op)
                {
                    m_ops.RemoveAt(m_ops.Count - 1);
                }
                m_ops.Add(ops);
                m_current_op++;

            }
            hint_op = null;
        }
        /// <summary>
        /// 显示提示
        /// </summary>
        private void tip_show_color_hint()
        {
            // Paints each hint entry in list order, so later entries win. When candidates are
            // hidden, a kind 1 or 2 entry first shows all candidates of that cell so the colored
            // digit is on screen. Kind 2 uses a bold, underlined, struck-out font at scFont's
            // size.
            if (this.sta == State.SHOWHINT && hints!= null && hints.Count > 0)
            {
                foreach (int[] a in hints)
                {
                    cell c = getCell(new Point(a[1], a[2]));
                    if (!bShowCandidates && a[0] != 0)
                    {
                        for (int i = 1; i <= 9; i++)
                        {
                            if (m_puzzle[c.xy, i] != pubfun.Flag.none)
                                c.m_subcells[i - 1].Visible = true;
                        }
                    }
                    switch (a[0])
                    {
                        case 0: // 整个单元格
                            {
                                Color cc = get_hint_color(a[3]);
                                c.BackColor = cc;
                            }
                            break;
                        case 1: // 候选数字
                            {
                                Color cc = get_hint_color(a[3]);
                                c.m_subcells[a[4] - 1].BackColor = cc;
                            }
                            break;
                        case 2: // 候选数字，加强显示
                            {
                                Color cc = get_hint_color(a[3]);
                                c.m_subcells[a[4] - 1].Font = new Font("宋体", scFont.Size, FontStyle.Bold | FontStyle.Underline | FontStyle.Strikeout, GraphicsUnit.Point, ((byte)(134)));
                                c.m_subcells[a[4] - 1].BackColor = cc;
                            }
                            break;
                    }
                    
                }

                // Saves the painted colors of the selected cell into ml_bkcolor so the hotpoint
                // setter can restore the hint colors when the selection moves.
                cell nowcell = getCell(hotpoint);
                nowcell.ml_bkcolor = nowcell.BackColor;
                foreach (subcell sc in nowcell.m_subcells)
                    sc.ml_bkcolor = sc.BackColor;
            }
        }

        /// <summary>
        /// Applies any hint already on screen, then asks the solver for new tips and adds one to
        /// tip_count. A solved grid ends the game instead.
        /// </summary>
        private void getTip()
        {
            cell c = getCell(hotpoint);
            c.BackColor = c.bkcolor;
            tip_clear_color_hint(true);
            if (m_puzzle.getPuzzleStatus() == puzzle.Status.SUCCESS)
            {
                updatePanel();
                GameFinished();
                return;
            }
            tip_count++;

            List<operation> ops = m_solver.getTip();
            if (ops.Count > 0)
            {
                int i = 0;
                hint_op = ops[i];
                // Shows the first tip that changes something. A removal is skipped when none of
                // its digits is still a normal candidate. Any other kind of op is shown at once,
                // with a note first when the solver had to guess. Every op examined becomes
                // hint_op, so the shown op is the one applied later.
                for (; i < ops.Count; i++)
                {
                    hint_op = ops[i];
                    if (ops[i].m_op == operation.opname.set_candidate_none)
                    {
                        foreach (Point p in ops[i].m_points)
                        {
                            foreach (int v in ops[i].values)
                            {
                                if (m_puzzle[p, v] == pubfun.Flag.normal)
                                {
                                    setStatusText(ops[i].info, 0);
                                    tip_get_color_hint(ops[i]);
                                    updatePanel();
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (ops[i].helper == operation.SolveHelper.Guess)
                        {
                            MessageBox.Show("无法提供进一步的提示了，如果你有可以解决此问题的技巧，请将题目和解题技巧一并发邮件给 author@mail.example 。\r\n" + ops[i].info);
                        }
                        setStatusText(ops[i].info, 0);
                        tip_get_color_hint(ops[i]);
                        updatePanel();
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show("无法再得出提示来解决题目!");
            }
        }
        #endregion

        #region 按钮相关
        private void buttonPaste_Click(object sender, EventArgs e)
        {
            pasteFromClipboard();
        }

        private void buttonAutoSolver_Click(object sender, EventArgs e)
        {
            autosolvePuzzle();
        }

        private void buttonStepSolver_Click(object sender, EventArgs e)
        {
            singleStepSolvePuzzle();
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            resetPuzzle();
        }
        /// <summary>
        /// Builds a plain-text report: the starting puzzle in all three formats, the current grid
        /// with a finished flag, an error warning checked in test mode, and the info text of every
        /// group in m_ops. That includes groups past m_current_op that are undone but still
        /// redoable.
        /// </summary>
        private void copySteps()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("游戏题目：\r\n");
            sb.Append(pubfun.formatPuzzleString(strCurrentSudoku, pubfun.PuzzleStringFormat.FormatTableAscii));
            sb.Append("\r\n------------\r\n");
            sb.Append(pubfun.formatPuzzleString(strCurrentSudoku, pubfun.PuzzleStringFormat.FormatLine91));
            sb.Append("\r\n------------\r\n");
            sb.Append(pubfun.formatPuzzleString(strCurrentSudoku, pubfun.PuzzleStringFormat.FormatMatrix9x9));
            sb.Append("\r\n------------\r\n当前局面");
            if (m_puzzle.getPuzzleStatus() == puzzle.Status.SUCCESS)
            {
                sb.Append("[完成]");
            }
            else
            {
                sb.Append("[未完成]");
                if (undoErrorStep(true))
                {
                    sb.Append("[注意：当前解题步骤存在错误！]");
                }
            }
            sb.Append("\r\n");
            string str;
            str = m_puzzle.exportPuzzleCompact();
            sb.Append(pubfun.formatPuzzleString(str, pubfun.PuzzleStringFormat.FormatTableAscii));
            sb.Append("\r\n\r\n解题步骤：\r\n");
            sb.Append("\r\n------------\r\n");
            foreach (List<operation> ops in m_ops)
            {
                foreach (operation op in ops)
                {
                    sb.Append(op.info);
                    sb.Append("\r\n");
                }
                sb.Append("\r\n------------\r\n");
            }
            Clipboard.SetDataObject(sb.ToString(), true);
        }

        private void buttonCopySteps_Click(object sender, EventArgs e)
        {
            copySteps();
        }
        private void buttonGenerator_Click(object sender, EventArgs e)
        {
            startNewPuzzle();
        }

        private void buttonSavePuzzle_Click(object sender, EventArgs e)
        {
            savePuzzle();
        }

        private void buttonLoadPuzzle_Click(object sender, EventArgs e)
        {
            loadPuzzle();
        }
        /// <summary>
        /// Opens the about box modally.
        /// </summary>
        private void buttonAboutLink(object sender, EventArgs e)
        {
            AboutBox ab = new AboutBox();
            ab.ShowDialog();
        }

        /// <summary>
        /// Opens the project page through the shell.
        /// </summary>
        private void linkGoogleCode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://code.google.com/p/galrano/");
        }
        private void buttonSingleUndo_Click(object sender, EventArgs e)
        {
            undoSingle();
        }

        private void buttonSingleRedo_Click(object sender, EventArgs e)
        {
            redoSingle();
        }

        private void buttonExit(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonUndoError_Click(object sender, EventArgs e)
        {
            undoErrorStep(false);
        }

        private void buttonGetTip_Click(object sender, EventArgs e)
        {
            getTip();
        }

        /// <summary>
        /// After the options dialog closes, config-driven state is reloaded and the board
        /// repainted, so changed colors and flags take effect.
        /// </summary>
        private void buttonOption(object sender, EventArgs e)
        {
            Config ab = new Config();
            ab.ShowDialog();
            this.loadConfig();
            this.updatePanel();
        }

        /// <summary>
        /// Saves the window state for the next start. Position is saved only when both coordinates
        /// are non-negative, size only when both sides exceed 100, and both only when the window is
        /// not maximized. Otherwise only the maximized flag is written.
        /// </summary>
        private void SudokuPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.WindowState != FormWindowState.Maximized)
            {
                if (this.Location.X >= 0 && this.Location.Y >= 0)
                {
                    this.ci["last_localtion_x"] = this.Location.X.ToString();
                    this.ci["last_localtion_y"] = this.Location.Y.ToString();
                }
                if (this.Size.Width > 100 && this.Size.Height > 100)
                {
                    this.ci["last_size_width"] = this.Size.Width.ToString();
                    this.ci["last_size_height"] = this.Size.Height.ToString();
                }
                this.ci["last_window_maximized"] = "0";
            }
            else
                this.ci["last_window_maximized"] = "1";
            this.ci.notifyExit();
        }


        /// <summary>
        /// Starts manual entry on a new, empty puzzle object. Candidates are forced on so digits
        /// can be clicked in. Controls that would use m_solver, which still points at the old grid,
        /// are disabled until startPuzzle builds a new solver.
        /// </summary>
        private void buttonInput_Click(object sender, EventArgs e)
        {
            tip_clear_color_hint(false);
            m_puzzle = new puzzle();
            m_puzzle.puzzleChanged += new EventPuzzleChanged(puzzle_changed);
            this.bShowCandidates = true;
            show_all_candidates(true);
            changeStateInput();
            this.sta = State.INPUTING;
            updatePanel();
        }
        /// <summary>
        /// Disables every solving, undo, copy and save control, enables the finish-input controls,
        /// and makes all cells non-given in the given color so typed digits look like givens.
        /// </summary>
        private void changeStateInput()
        {
            this.buttonAutoSolver.Enabled = false;
            this.buttonReset.Enabled = false;
            this.buttonStepSolver.Enabled = false;
            this.保存游戏ToolStripMenuItem.Enabled = false;
            this.复制题目ToolStripMenuItem.Enabled = false;
            this.buttonSingleUndo.Enabled = false;
            this.解出答案ToolStripMenuItem.Enabled = false;
            this.buttonGetTip.Enabled = false;
            this.buttonSingleRedo.Enabled = false;
            this.buttonUndoError.Enabled = false;
            this.复制解题过程ToolStripMenuItem.Enabled = false;
            this.单步解题ToolStripMenuItem.Enabled = false;
            this.重新开始ToolStripMenuItem.Enabled = false;
            this.toolStripMenuItemReset.Enabled = false;
            this.toolStripMenuItemGetTip.Enabled = false;
            this.toolStripMenuItemRedoSingle.Enabled = false;
            this.toolStripMenuItemUndoSingle.Enabled = false;
            this.toolStripMenuItemUndoError.Enabled = false;
            this.toolStripButtonCopy.Enabled = false;
            this.toolStripButtonSave.Enabled = false;
            this.toolStripButtonInputOver.Enabled = true;
            this.toolStripMenuItemInputOver.Enabled = true;

            foreach (cellset cs in m_cellsets)
            {
                foreach (cell c in cs.m_cells)
                {
                    c.solid = false;
                    c.ForeColor = SolidNumberForeColor;
                }
            }
        }
        /// <summary>
        /// Reverses changeStateInput. startPuzzle calls it when a puzzle is accepted while in
        /// INPUTING.
        /// </summary>
        private void changeStateInputOver()
        {
            this.buttonAutoSolver.Enabled = true;
            this.buttonReset.Enabled = true;
            this.buttonStepSolver.Enabled = true;
            this.保存游戏ToolStripMenuItem.Enabled = true;
            this.复制题目ToolStripMenuItem.Enabled = true;
            this.buttonSingleUndo.Enabled = true;
            this.解出答案ToolStripMenuItem.Enabled = true;
            this.buttonGetTip.Enabled = true;
            this.buttonSingleRedo.Enabled = true;
            this.buttonUndoError.Enabled = true;
            this.复制解题过程ToolStripMenuItem.Enabled = true;
            this.单步解题ToolStripMenuItem.Enabled = true;
            this.重新开始ToolStripMenuItem.Enabled = true;
            this.toolStripMenuItemReset.Enabled = true;
            this.toolStripMenuItemGetTip.Enabled = true;
            this.toolStripMenuItemRedoSingle.Enabled = true;
            this.toolStripMenuItemUndoSingle.Enabled = true;
            this.toolStripMenuItemUndoError.Enabled = true;
            this.toolStripButtonCopy.Enabled = true;
            this.toolStripButtonSave.Enabled = true;

            this.toolStripButtonInput.Enabled = true;
            this.toolStripButtonInputOver.Enabled = false;
            this.toolStripMenuItemInputOver.Enabled = false;
        }
        /// <summary>
        /// Accepts the typed grid only if DLX finds exactly one solution; startPuzzle then leaves
        /// input mode. Zero or several solutions keep input mode active with a message.
        /// </summary>
        private void buttonInputOver_Click(object sender, EventArgs e)
        {
            if (this.sta == State.INPUTING)
            {
                string ss = m_puzzle.exportPuzzle();
                dlx_solver s = new dlx_solver();
                int sn = s.solution_count(ss);
                if (sn == 1)
                {
                    if (this.startPuzzle(ss)) 
                        StartGetLvlThread();
                }
                else
                {
                    if (sn > 1)
                        MessageBox.Show("此局面不止一个解，请重新输入！");
                    else
                    {
                        MessageBox.Show("此局面无解，请重新输入！");
                    }
                }
            }
        }

        /// <summary>
        /// Opens the online handbook through the shell.
        /// </summary>
        private void toolStripMenuItemHandBook_Click(object sender, EventArgs e)
        {
            Process.Start("http://code.google.com/p/galrano/wiki/HandBook");
        }

        private void toolStripMenuItemDownloadHandBook_Click(object sender, EventArgs e)
        {
            Process.Start("http://galrano.googlecode.com/files/GalraNo%E7%94%A8%E6%88%B7%E6%89%8B%E5%86%8C.doc");
        }
        private void toolStripMenuItemSudoPedia_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.sudopedia.org/wiki/Solving_Technique");
        }
        private void toolStripMenuItemWhatIsSudoku_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.sudopedia.org/wiki/Main_Page");
        }

        private void toolStripMenuItemVisitProject_Click(object sender, EventArgs e)
        {
            Process.Start("http://code.google.com/p/galrano");
        }
        #endregion

        /// <summary>
        /// Copying the solving steps is enabled only when at least one step is applied.
        /// </summary>
        private void menuItemOperationOpening(object sender, EventArgs e)
        {
            this.复制解题过程ToolStripMenuItem.Enabled = this.m_current_op > 0;
        }

        /// <summary>
        /// Stores the clicked level as i + 1, shows its name on the drop-down button, and starts a
        /// puzzle of that level right away.
        /// </summary>
        private void generatorMenu_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            for (int i = 0; i < ToolStripMenuItemLvl.Length; i++)
            {
                if (e.ClickedItem == ToolStripMenuItemLvl[i])
                {
                    this.ci["lvl"] = (i + 1).ToString();
                    this.generatorMenu.Text = "新游戏[" + e.ClickedItem.Text + "]";
                    this.startNewPuzzle();
                    break;
                }
            }
        }


        /// <summary>
        /// Toggles candidate display and saves it as "1" or "0" under show_candidates for the next
        /// start.
        /// </summary>
        private void buttonShowCandidates_Click(object sender, EventArgs e)
        {
            this.bShowCandidates = !this.bShowCandidates;
            this.ci["show_candidates"] = this.bShowCandidates ? "1" : "0";
            this.toolStripButtonShowCandidates.Checked = this.bShowCandidates;
        }

        private void SudokuPanel_SizeChanged(object sender, EventArgs e)
        {
            // The Size event can fire inside InitializeComponent before the board exists;
            // returning here avoids touching null boxes.
            if (m_cellsets == null)     // Mono 在 InitializeComponent 里按字体缩放窗口, 此时面板还没有建立
                return;
            this.SuspendLayout();

            //计算面板偏移量  
            Point ptoffset = new Point(10, statusBar.Size.Height + menuStrip1.Size.Height + this.toolStrip1.Size.Height + 30);
            this.GetPreferredSize(Size.Empty);

            // wsize holds the height and hsize the width. newW is the largest square that fits:
            // the width minus a 10-pixel margin, or the height minus the toolbars, status bar and
            // 30 pixels, whichever is smaller.
            int wsize = this.Size.Height;
            int hsize = this.Size.Width;

            int newW = hsize - ptoffset.X;
            if (newW > wsize - ptoffset.Y)
            {
                newW = wsize - ptoffset.Y;
            }

            //计算宫、格、小格的尺寸
            int cM = (newW - 36) / 30;
            // Sizes of a subcell, a cell and a box. For newW = 516, cM = (516 - 36) / 30 = 16, cC
            // = 3 * 17 = 51 and cP = 3 * 51 + 2 = 155. The three boxes then take 465 pixels of the
            // 516 available.
            int cC = (cM + 1) * 3;
            int cP = cC * 3 + 2;
            // 中间大格的位置 
            ptoffset = new Point((hsize - newW) / 2 + cC, (wsize - newW) / 2 + cC);

            //定义一个小格子的最佳字体，以避免计算时因字体过大而超界  
            float best_scSize = 2;
            while (true)
            {
                // Grows the point size in 0.1 steps from 2 and stops when the next step would be
                // at least as tall as a subcell, so scFont is the largest font that fits.
                scFont = new Font("宋体", best_scSize, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                if (new Font("宋体", best_scSize + 0.1f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))).Height >= cM) break;   // Mono 不画高过格子的字
                best_scSize += 0.1f;
            }
            //定义一个格子的最佳字体，以避免计算时因字体过大而超界  
            float best_cSize = 2;
            Font ft;
            while (true)
            {
                // Same search for the cell font, limited to cC - 2 pixels. The ruler labels reuse
                // this size.
                ft = new Font("宋体", best_cSize, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                if (new Font("宋体", best_cSize + 0.1f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))).Height >= cC - 2) break;

                best_cSize += 0.1f;
            }


            // Same row-major placement as the constructor, now in three nested levels: boxes,
            // cells within boxes, and subcells within cells. Each level is offset by one pixel
            // from its parent to leave grid lines.
            Point oldoffset1 = new Point(ptoffset.X + 1, ptoffset.Y + 1);
            for (int i = 0; i < 9; i++)
            {
                cellset cs = m_cellsets[i];
                Point offset1 = new Point(oldoffset1.X + 1, oldoffset1.Y + 1);
                for (int k = 0; k < 9; k++)
                {
                    cell c = cs.m_cells[k];
                    Point offset2 = new Point(offset1.X + 1, offset1.Y + 1);

                    for (int j = 0; j < 9; j++)
                    {
                        subcell sc = c.m_subcells[j];
                        sc.Size = new Size(cM, cM);
                        sc.Font = scFont;

                        sc.Location = offset2;
                        offset2 = new Point(offset1.X + 1 + (j + 1) % 3 * sc.Width, offset1.Y + 1 + (j + 1) / 3 * sc.Height);
                    }
                    c.Size = new Size(cC, cC);
                    c.Font = ft;
                    c.Location = offset1;


                    offset1 = new Point(oldoffset1.X + 1 + (k + 1) % 3 * c.Width, oldoffset1.Y + 1 + (k + 1) / 3 * c.Height);
                }
                cs.Size = new Size(cP, cP);
                cs.Location = oldoffset1;
                oldoffset1 = new Point(ptoffset.X + 1 + (i + 1) % 3 * cs.Width, ptoffset.Y + 1 + (i + 1) / 3 * cs.Height);
            }
 
            //定位标尺上面的数字  
            for (int yyy = 0; yyy < 9; yyy++)
            {
                // Ruler labels are moved to stay one cell above row 1 and left of column 1, with
                // the new cell font size.
                Label lable = y_lable[yyy];
                lable.Text = (yyy + 1).ToString();
                lable.TextAlign = ContentAlignment.MiddleCenter;
                lable.Font = new Font("黑体", best_cSize, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                Point pt = new Point(yyy + 1, 1);
                cell c = getCell(pt);
                pt = c.Location;

                pt.Y -= c.Height;
                lable.Location = pt;
                lable.Name = lable.Text;
                lable.Size = c.Size;
                lable.TabIndex = yyy + 1;
                this.Controls.Add(lable);
            }


            //定位标尺左侧的字母  
            char letter = 'A';
            letter--;
            for (int xxx = 0; xxx < 9; xxx++)
            {
                Label lable = x_lable[xxx];
                letter++;
                lable.Text = letter.ToString();
                lable.TextAlign = ContentAlignment.MiddleCenter;
                lable.Font = new Font("黑体", best_cSize, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                lable.ForeColor = Color.DarkGray;
                Point pt = new Point(1, xxx + 1);
                cell c = getCell(pt);
                pt = c.Location;

                pt.X -= c.Width;
                lable.Location = pt;
                lable.Name = lable.Text;
                lable.Size = c.Size;
                lable.TabIndex = xxx + 1;
                this.Controls.Add(lable);
            }
             // Repositions the popup for the new layout without showing it.
             show_tab_pop(false);

            this.ResumeLayout();
        }

        #region 右键菜单 (弹出数字编辑菜单)
        /// <summary>
        /// Places the popup at the selected cell's top-left, then shifts it up and left so it does
        /// not pass the bottom-right cell (9,9). It is shown only when show is true, and tabshow
        /// picks the tab.
        /// </summary>
        private void show_tab_pop(bool show)
        {
            cell c = getCell(hotpoint);
            tabPop.Left = c.Location.X;
            tabPop.Top = c.Location.Y;
            cell cc = getCell(new Point(9, 9));
            if (tabPop.Bottom > cc.Bottom)
                tabPop.Top -= tabPop.Bottom - cc.Bottom;
            if (tabPop.Right > cc.Right)
                tabPop.Left -= tabPop.Right - cc.Right;

            if (show == true)
                tabPop.Visible = true;
            if (tabshow == 0)
                tabPop.SelectTab(this.tabSetCandidate.Name);
            else
                tabPop.SelectTab(this.tabSetNumber.Name);
        }
        /// <summary>
        /// Fills both popup tabs with digit labels 1-9 in a 3x3 grid plus a 0 label at the top
        /// right. Digit j goes to (6 + j % 3 * 17, 3 + j / 3 * 23), so j = 4 lands at (23, 26). Tab
        /// 0 edits candidates through label1_Click and tab 1 sets numbers through label2_Click.
        /// </summary>
        private void init_tab_pop()
        {
            tabPop.Visible = false;
            tabSetCandidate.MouseLeave += new EventHandler(tabPop_MouseLeave);
            tabSetNumber.MouseLeave += new EventHandler(tabPop_MouseLeave);
            for(int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    Label lable = new Label();
                    lable.AutoSize = true;
                    lable.Location = new System.Drawing.Point(6 + j % 3 * 17, 3 + j / 3 * 23);
                    lable.Name = "label" + j;
                    lable.Size = new System.Drawing.Size(11, 12);
                    lable.TabIndex = j + 1;
                    lable.Text = (j + 1).ToString();
                    lable.Font = new Font("黑体", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));

                    lable.MouseEnter += new System.EventHandler(this.label_MouseEnter);
                    lable.MouseLeave += new System.EventHandler(this.label_MouseLeave);
                    if (i == 0)
                    {
                        lable.MouseClick +=new MouseEventHandler(label1_Click);
                        tabSetCandidate.Controls.Add(lable);
                    }
                    else
                    {
                        tabSetNumber.Controls.Add(lable);
                        lable.MouseClick += new MouseEventHandler(label2_Click);
                    }
                }
                Label label0 = new Label();
                label0.AutoSize = true;
                label0.Location = new System.Drawing.Point(57, 3);
                label0.Name = "label0";
                label0.Size = new System.Drawing.Size(11, 12);
                label0.TabIndex = 10;
                label0.Text = "0";

                label0.Font = new Font("黑体", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                label0.MouseEnter += new System.EventHandler(this.label_MouseEnter);
                label0.MouseLeave += new System.EventHandler(this.label_MouseLeave);
                if (i == 0)
                {
                    label0.MouseClick += new MouseEventHandler(label1_Click);
                    tabSetCandidate.Controls.Add(label0);
                }
                else
                {
                    label0.MouseClick += new MouseEventHandler(label2_Click);
                    tabSetNumber.Controls.Add(label0);
                }
            }
        }
        private void tabPop_MouseEnter(object sender, EventArgs e)
        {
        }
        private void tabPop_MouseLeave(object sender, EventArgs e)
        {
        }
        #endregion
        #region 鼠标移动到y轴数字时，指示hotpoint的候选数
        /// <summary>
        /// Background of the ruler label under the mouse before hover painted it. lb_Click changes
        /// it so leaving the label shows the new selected or unselected look.
        /// </summary>
        private Color old_y_label_color = System.Windows.Forms.Control.DefaultBackColor;
        /// <summary>
        /// Hovering a number label resets the selected cell's color and paints the label with the
        /// hotspot color, remembering its old background.
        /// </summary>
        void lb_MouseEnter(object sender, EventArgs e)
        {
            cell oc = getCell(hotpoint);
            oc.BackColor = getBackColor(oc);
            old_y_label = (Label)sender;
            old_y_label_color = old_y_label.BackColor;
            old_y_label.BackColor = this.HotSpotColor;
        }
        /// <summary>
        /// Restores the hovered label. The digit-key path sets old_y_label to null, so a later
        /// leave does not repaint it.
        /// </summary>
        void lb_MouseLeave(object sender, EventArgs e)
        {
            if (old_y_label != null)
            {
                old_y_label.BackColor = old_y_label_color;
                old_y_label = null;
            }
        }
        #endregion
        #region y轴数字标尺 暂代y轴坐标数字
        private Label old_y_label = null;
        public List<Label> x_lable;
        public List<Label> y_lable;

        /// <summary>
        /// Redraws all nine number labels: the one for the selected number is darkened and the rest
        /// are reset.
        /// </summary>
        void update_y_label()
        {
            for (int i = 0; i < y_lable.Count; i++)
            {
                if (i == hotnum - 1)
                {
                    y_lable[i].ForeColor = Color.Black;
                    y_lable[i].BackColor = Color.DarkGray;
                }
                else
                {
                    y_lable[i].ForeColor = Color.DarkGray;
                    y_lable[i].BackColor = System.Windows.Forms.Control.DefaultBackColor;
                }
            }
        }
        /// <summary>
        /// Selecting a number while a hint is painted applies that hint first, then clears the
        /// selected cell's color and changes hotnum.
        /// </summary>
        private void click_hotnumber(int i)
        {
            if (this.sta == State.SHOWHINT)
            {
                tip_clear_color_hint(true);
            }
            cell c = getCell(hotpoint);
            c.BackColor = c.bkcolor;
            hotnum = i;
        }
        /// <summary>
        /// Clicking the label of the selected number deselects it (hotnum 0). Clicking another
        /// label selects that number and recolors the selected cell for it.
        /// </summary>
        void lb_Click(object sender, EventArgs e)
        {
            Label lb = (Label)sender;
            cell c = getCell(hotpoint);
            c.BackColor = c.bkcolor;
            for (int i = 0; i < y_lable.Count; i++)
            {
                if (lb == y_lable[i])
                {
                    if (i + 1 == hotnum)
                    {
                        hotnum = 0;
                        old_y_label_color = System.Windows.Forms.Control.DefaultBackColor;
                    }
                    else
                    {
                        click_hotnumber(i + 1);
                        old_y_label_color = System.Drawing.Color.DarkGray;
                        c = getCell(hotpoint);
                        c.BackColor = getBackColor(c);
                    }
                    break;
                }
            }
        }
        
            #endregion
        #region 配置

        /// <summary>
        /// Loads display flags, the level name for the generator button and the copy format. A
        /// level outside 1 to lvlList.Length falls back to 1. The format code defaults to 3, the
        /// ASCII table. Colors are loaded last.
        /// </summary>
        private void loadConfig()
        {
            bShowCandidates = pubfun.str2int(ci["show_candidates", "0"]) == 1;
            bShowTagCandidate = pubfun.str2int(ci["show_tag_candidates", "0"]) == 1;
            this.toolStripButtonShowCandidates.Checked = bShowCandidates;
            int lvl = pubfun.str2int(ci["lvl", "1"]);
            if (lvl < 1 || lvl > ConfigInfo.lvlList.GetUpperBound(0) + 1)
            {
                lvl = 1;
            }
            this.generatorMenu.Text = "新游戏[" + ConfigInfo.lvlList[lvl - 1] + "]";
            int t = pubfun.str2int(ci["PuzzleStringFormat", "3"]);
            switch (t)
            {
                case 2:
                    formatType =  pubfun.PuzzleStringFormat.FormatMatrix9x9;
                    break;
                case 3:
                    formatType = pubfun.PuzzleStringFormat.FormatTableAscii;
                    break;
                case 1:
                default:
                    formatType =  pubfun.PuzzleStringFormat.FormatLine91;
                    break;
            }
            loadColorConfig();
        }
        #endregion

        #region 绘制相关
        /// <summary>
        /// Box index from a 1-based point. For (5,8): x = 4 / 3 = 1 and y = 7 / 3 = 2, giving box
        /// 7.
        /// </summary>
        public cellset getCellset(Point p)
        {
            int x = (p.X - 1) / 3;
            int y = (p.Y - 1) / 3;
            return m_cellsets[x + y * 3];
        }
        /// <summary>
        /// Cell within its box. The box's idx is 1-based, from the constructor's i + 1, and
        /// pubfun.basepoints[idx - 1] is subtracted to get the offset. That offset must fall in 0-2
        /// on each axis for x + y * 3 to index the nine cells.
        /// </summary>
        public cell getCell(Point p)
        {
            cellset s = getCellset(p);
            Point pp = pubfun.basepoints[s.idx - 1];
            int x = p.X - pp.X;
            int y = p.Y - pp.Y;
            return s.m_cells[x + y * 3];
        }
        /// <summary>
        /// Copies every number from m_puzzle into the cell text, hides candidates flagged none and
        /// restyles tagged ones. Normal candidates are not made visible here. Hint colors are then
        /// painted again, because the recoloring above can overwrite them.
        /// </summary>
        public void updatePanel()
        {
            for (int i = 1; i <= 9; i++)
            {
                for (int j = 1; j <= 9; j++)
                {
                    Point p = new Point(j, i);
                    cell c = getCell(p);
                    int v = m_puzzle[j, i];
                    if (v == 0)
                        c.Text = "";
                    else
                        c.Text = v.ToString();
                    for (int k = 0; k < 9; k++)
                    {
                        pubfun.Flag f = m_puzzle[p, k + 1];
                        if (f == pubfun.Flag.none)
                            c.m_subcells[k].Visible = false;
                        else if (f == pubfun.Flag.tag)
                        {
                            if (bShowTagCandidate)
                                c.m_subcells[k].ForeColor = System.Drawing.Color.Gainsboro;
                            else
                                c.m_subcells[k].ForeColor = c.m_subcells[k].bkcolor;
                        }
                    }
                }
            }
            tip_show_color_hint();
        }
        #endregion

        #region 鼠标单击格子和格子内的候选数时的反应
        /// <summary>
        /// Candidate tab: remembers this tab, closes the popup, and ignores right clicks and
        /// givens. A digit becomes a normal candidate through set_candidate, with no history entry;
        /// 0 changes no candidate.
        /// </summary>
        private void label1_Click(object sender, MouseEventArgs e)
        {
            Label src = (Label)sender;
            tabshow = 0;
            tabPop.Visible = false;
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                return;
            cell c = getCell(hotpoint);
            if (c.solid) return;
            int v = 0; 
            try
            {
                v = pubfun.str2int(src.Text);
            }
            catch (Exception)
            {
                return;
            }
            if (!(pubfun.isValidValue(v) || v == 0))
                return;
            set_candidate(hotpoint, v, false);
            c.Text = "";
        }
        /// <summary>
        /// Number tab: writes the digit, or 0 to clear, straight into m_puzzle with no history
        /// entry. A non-zero digit also becomes the selected number. The cell is repainted through
        /// a kind 0 node, and the game ends if the grid is complete.
        /// </summary>
        private void label2_Click(object sender, MouseEventArgs e)
        {
            Label src = (Label)sender;
            tabshow = 1;
            tabPop.Visible = false;
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                return;
            int v = 0;
            cell c = getCell(hotpoint);
            if (c.solid) return;
            try
            {
                v = pubfun.str2int(src.Text);
            }
            catch (Exception)
            {
                return;
            }
            if (!(pubfun.isValidValue(v) || v == 0))
                return;
            if (v != 0)
                hotnum = v;
            m_puzzle[hotpoint] = v;
            c.Text = "";
            List<int[]> nodes = new List<int[]>();
            nodes.Add(new int[] { 0, hotpoint.X, hotpoint.Y });
            puzzle_changed(nodes);
            if (m_puzzle.getPuzzleStatus() == puzzle.Status.SUCCESS)
            {
                GameFinished();
            }
        }
        private void tabPop_Click(object sender, EventArgs e)
        {
            tabPop.Visible = false;
        }
        /// <summary>
        /// Highlights a popup digit under the mouse; label_MouseLeave resets it.
        /// </summary>
        private void label_MouseEnter(object sender, EventArgs e)
        {
            Label lb = (Label)sender;
            lb.BackColor = Color.DarkGray;
            ci.notifyWorking(false);
        }
        private void label_MouseLeave(object sender, EventArgs e)
        {
            Label lb = (Label)sender;
            lb.BackColor = System.Windows.Forms.Control.DefaultBackColor;
        }
        #endregion

#region 检测更新
        /// <summary>
        /// Runs every 30 seconds. If a newer version was flagged, the flag is cleared first so the
        /// prompt appears once, and accepting opens the downloads page plus any configured http or
        /// https package link.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // check new version...
            string strCurVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            if (this.ci.hasNewVersion)
            {
                this.ci.hasNewVersion = false;
                DialogResult dres = MessageBox.Show(this, "GalraNo已经有发布新版本" + this.ci["new_package_version"] + "（当前版本：" + strCurVersion + "），是否下载更新？", "新版本提示！", MessageBoxButtons.YesNo);
                if (dres == System.Windows.Forms.DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start("http://code.google.com/p/galrano/downloads/list");
                    string strurl = this.ci["new_package_url", ""];
                    if (strurl != "" && (strurl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || strurl.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
                        System.Diagnostics.Process.Start(strurl);
                }
            }

            // 发出信号，表示正在运行软件，
            if(notifyCount > 30000 / timer1.Interval)
            {
                this.ci.notifyWorking(true);
                notifyCount = 0;
            }
            else
                notifyCount++;
        }
        int notifyCount = 0;

        #endregion

        #region MaxCheck 试做状态检测
        /// <summary>
        /// Every two seconds, a finished rating name is moved into the title once the rating thread
        /// has ended, then cleared. Focus returns to mybutton.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (this.strLvlInfo.Length > 0)
            {
                if (chkLvlThread == null || !chkLvlThread.IsAlive)
                {
                    this.Text = this.strLvlInfo + " " + this.Text;
                    this.strLvlInfo = "";
                }
            }
            this.mybutton.Focus();
        }
        #endregion

        #region 多行状态栏消息
        /// <summary>
        /// Status messages by slot. Only slot 0 is ever shown; setStatusText first pads the list
        /// with empty strings up to idx.
        /// </summary>
        private List<string> strStatusText = new List<string>();
        public void setStatusText(string str, int idx)
        {
            while (this.strStatusText.Count < idx + 1)
            {
                strStatusText.Add("");
            }
            strStatusText[idx] = str;
            this.statusBar.Text = this.strStatusText[0];
        }
        #endregion

        #region 统计数据
        /// <summary>
        /// Every second, counts each digit from the cell texts and reports how many of each are
        /// still missing, grouped in threes. If nine 1s and seven 2s are placed, the list starts
        /// "02". It skips the status line while a hint is shown so the hint text stays. It also
        /// copies the clock and the remaining count for the selected number into the menu-bar
        /// labels.
        /// </summary>
        private void timerStatistics_Tick(object sender, EventArgs e)
        {
            int[] stat = new int[9];
            foreach (cellset cs in m_cellsets)
            {
                foreach (cell c in cs.m_cells)
                {
                    int t = pubfun.str2int(c.Text);
                    if (t > 0)
                    {
                        stat[t - 1] += 1;
                    }
                }
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("未填数情况：");
            int total = 0;
            for (int i = 0; i < 9; i++)
            {
                total += stat[i];
                sb.Append(9 - stat[i]);
                if ((i + 1) % 3 == 0)
                {
                    sb.Append(" ");
                }
            }
            if(this.sta != State.SHOWHINT)
                this.setStatusText("初始数" + this.nClueNumber + "个，已填" + (total - this.nClueNumber) + "未填" + (81 - total) + "个，" + sb.ToString(), 0);
            this.lblMenuTimer.Text = this.staLabelTimer.Text;

            if (hotnum > 0)
            {
                int cnt = 9 - stat[hotnum - 1];
                if (cnt > 0)
                {
                    this.lblMenuInfo.Text = hotnum + "还余" + cnt + "个未填";
                }
                else
                    this.lblMenuInfo.Text = hotnum + "已经全部标注填写";
            }
            else
                this.lblMenuInfo.Text = "";
        }
        /// <summary>
        /// Recomputes elapsed whole seconds from dtstart instead of counting ticks, so a late tick
        /// does not make the clock drift.
        /// </summary>
        private void timerGameWatch_Tick(object sender, EventArgs e)
        {
            this.dtsecs = (int)(DateTime.Now - this.dtstart).TotalSeconds;
            this.staLabelTimer.Text = pubfun.getSecondStr(this.dtsecs);
        }
        #endregion

        /// <summary>
        /// Starts a manual update check only when the background check thread is not already
        /// running.
        /// </summary>
        private void toolStripMenuItemCheckUpdate_Click(object sender, EventArgs e)
        {
            if (this.ci.chkNewVersionThread.IsAlive)
                return;
            ci.checkUpdate(true);
        }

        /// <summary>
        /// These menu items open external sudoku sites through the shell.
        /// </summary>
        private void menuItemVisitVellarelBlog_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.cnblogs.com/vellarel");
        }

        private void toolStripMenuItemSudokuFansOrg_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.sudokufans.org.cn/");
        }

        private void toolStripMenuItemSudokuChina_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.sudokuchina.com/");
        }

        private void toolStripMenuChenCen_Click(object sender, EventArgs e)
        {
            Process.Start("http://blog.sina.com.cn/chencensudoku");
        }

        private void toolStripMenuItemOUBK_Click(object sender, EventArgs e)
        {
            Process.Start("http://sudoku.oubk.com/index.html");
        }

        /// <summary>
        /// Shows the score list modally. An empty strSudokuReplay means nothing was chosen and
        /// returns false. "New" starts a fresh puzzle. Any other value is replayed as a puzzle
        /// string, and its level from the dialog goes into the title. Any non-empty choice returns
        /// true, even if the replay was rejected.
        /// </summary>
        private bool showScoreListDialog()
        {
            ScoreList score = new ScoreList();
            score.ShowDialog();
            
            // 根据 strSudokuReplay 检查重玩、换题
            if (score.strSudokuReplay != "")
            {
                if (score.strSudokuReplay == "New")
                {
                    startNewPuzzle();
                    return true;
                }
                if (this.startPuzzle(score.strSudokuReplay))
                {
                    nLvlInfo = score.nLvlInfo;
                    if (nLvlInfo > 0 && nLvlInfo <= ConfigInfo.lvlList.Length)
                        this.Text = get_lvl_str(nLvlInfo) + " " + this.Text;
                }
                return true;
            }
            return false;
        }
        private void toolStripMenuItemScoreList_Click(object sender, EventArgs e)
        {
            showScoreListDialog();
        }

        /// <summary>
        /// Mirrors the status text into the tooltip, so the full text can be read on hover.
        /// </summary>
        private void statusBar_TextChanged(object sender, EventArgs e)
        {
            this.statusBar.ToolTipText = this.statusBar.Text;
        }
    }
}
