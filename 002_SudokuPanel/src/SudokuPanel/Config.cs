/*
 * Lets the user edit game options held in the shared ConfigInfo instance. Config_Load builds one
 * radio button per entry of ConfigInfo.lvlList, reads each setting with a default and ticks the
 * matching controls. Each checkbox handler writes "1" or "0" back into ci as soon as the box
 * changes, including changes made by the load code. update_checkHotSpot links the keyboard,
 * hotspot and mouse-follow boxes, and buttonOK_Click stores the level and copy format before
 * closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SudokuPanel
{
    public partial class Config : Form
    {
        /// <summary>
        /// Built in Config_Load, one per difficulty level; index i holds level i + 1.
        /// </summary>
        private RadioButton[] lvlRadios;
        private ConfigInfo ci = ConfigInfo.Instance();

        public Config()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The 1-based level read at load, used by the OK handler to skip saving when the selection
        /// is unchanged.
        /// </summary>
        private int oldlvl;       //上一个选项

        //OK键按下后处理
        private void buttonOK_Click(object sender, EventArgs e)
        {
            //保存游戏难度选项
            for (int i = 1; i <= lvlRadios.Length; i++)
            {
                // Radios are 0-based while levels are 1-based, so the radio at index i - 1 stands
                // for level i.
                if (lvlRadios[i - 1].Checked)
                {
                    //选项没有变化的时候，不变动游戏难度的配置
                    if (oldlvl == i) break;
                    // Saving to XML happens only here, when the chosen level differs from oldlvl.
                    ci["lvl"] = i.ToString();
                    ci.saveConfigToXML();
                    break;
                }
            }

            // If no format radio is checked, as after loading an unknown format value, the stored
            // format stays as it was.
            if (radioFormatType91.Checked) ci["PuzzleStringFormat"] = "1";
            if (radioFormatType9x9.Checked) ci["PuzzleStringFormat"] = "2";
            if (radioFormatTypeTableAscii.Checked) ci["PuzzleStringFormat"] = "3";


            this.Close();
        }

        /// <summary>
        /// Must run before buttonOK_Click, since it creates lvlRadios and sets oldlvl.
        /// </summary>
        private void Config_Load(object sender, EventArgs e)
        {
            //选项初始化

            lvlRadios = new RadioButton[ConfigInfo.lvlList.Length];

            //游戏难度初始化
            oldlvl = pubfun.str2int(ci["lvl", "1"]);
            //如果配置的写入不正确，进行修改
            if (oldlvl < 1 || oldlvl > ConfigInfo.lvlList.Length)
            {
                // An unparsable or out-of-range level falls back to 1 and is written back; with
                // four levels, a stored "7" becomes "1".
                oldlvl = 1;
                ci["lvl"] = oldlvl.ToString();
            }

            //动态产生游戏难度按钮
            for (int i = 0; i < ConfigInfo.lvlList.Length; i++)
            {
                // Each radio sits 16 pixels below the previous one, starting at y = 14; with five
                // levels the last is at y = 78, and the group height below becomes 16 + 5 * 16 =
                // 96.
                lvlRadios[i] = new RadioButton();
                lvlRadios[i].Checked = false;
                lvlRadios[i].AutoSize = true;
                lvlRadios[i].Location = new System.Drawing.Point(7, 14 + i * 16);
                lvlRadios[i].Name = "lvlRadio" + i;
                lvlRadios[i].Size = new System.Drawing.Size(75, 16);
                lvlRadios[i].TabIndex = i + 1;
                lvlRadios[i].TabStop = true;
                lvlRadios[i].Text = ConfigInfo.lvlList[i];
                lvlRadios[i].UseVisualStyleBackColor = true;
                groupLvl.Controls.Add(lvlRadios[i]);
            }

            groupLvl.Location = new System.Drawing.Point(12, 12);
            groupLvl.Name = "groupLvl";
            groupLvl.Height = 16 + lvlRadios.Length * 16;
            groupLvl.TabIndex = 0;
            groupLvl.TabStop = false;
            groupLvl.Text = "游戏难度";

            //读取难度的选择
            lvlRadios[oldlvl - 1].Checked = true;
            lvlRadios[oldlvl - 1].Focus();

            //读取候选数是否显示的选择
            checkBoxShowCandidates.Checked = pubfun.str2int(ci["show_candidates", "1"]) == 1;

            //读取排除候选数是否显示的选择
            checkBoxShowTagCandidates.Checked = pubfun.str2int(ci["show_tag_candidates", "0"]) == 1;


            // Setting Checked fires the handlers when the value differs from the designer default,
            // so they write the same value back into ci.
            chkAutoPlayNext.Checked = pubfun.str2int(ci["auto_play_next", "0"]) == 1;


            cbShowHotNumber.Checked = pubfun.str2int(ci["show_hot_number", "1"]) == 1;


            chkUseKeyBoard.Checked = pubfun.str2int(ci["use_keyboard", "0"]) == 1;
            update_checkHotSpot();

            chkShowScoreListOnOver.Checked = pubfun.str2int(ci["game_finished_scorelist", "1"]) == 1;
            chkShowStatisticsOnOver.Checked = pubfun.str2int(ci["game_finished_statistics", "1"]) == 1;


            //初始化复制格式选项
            groupBoxCopyFormat.Top = groupLvl.Top;
            groupBoxCopyFormat.Height = groupLvl.Height;

            string puzzleFormat;

            puzzleFormat = ci["PuzzleStringFormat", "3"];
            // Any value other than "1", "2" or "3" leaves all three format radios unchecked.
            switch (puzzleFormat)
            {
                case "1":
                    radioFormatType91.Checked = true; break;
                case "2":
                    radioFormatType9x9.Checked = true; break;
                case "3":
                    radioFormatTypeTableAscii.Checked = true; break;
            }
        }

        private void checkBoxShowCandidates_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            ci["show_candidates"] = (c.Checked) ? "1" : "0";
        }

        private void checkBoxShowTagCandidates_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            ci["show_tag_candidates"] = (c.Checked) ? "1" : "0";
        }

        private void cbShowHotNumber_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            ci["show_hot_number"] = (c.Checked) ? "1" : "0";
        }

        private void chkAutoPlayNext_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            ci["auto_play_next"] = (c.Checked) ? "1" : "0";
        }

        /// <summary>
        /// With keyboard input on, show-hotspot is forced on and locked while mouse-follow is
        /// editable and loaded from ci; with it off, show-hotspot is editable and mouse-follow is
        /// locked on. These Checked changes fire the box handlers, so ci is updated too.
        /// </summary>
        private void update_checkHotSpot()
        {
            if (chkUseKeyBoard.Checked)
            {
                chkShowHotspot.Checked = true;
                chkShowHotspot.Enabled = false;
                chkHotspotWithMouse.Enabled = true;
                chkHotspotWithMouse.Checked = pubfun.str2int(ci["hotspot_with_mouse", "1"]) == 1;
            }
            else
            {
                chkShowHotspot.Enabled = true;
                chkShowHotspot.Checked = pubfun.str2int(ci["show_hotspot", "1"]) == 1;

                chkHotspotWithMouse.Enabled = false;
                // On a change this fires chkHotspotWithMouse_CheckedChanged, storing "1" for
                // hotspot_with_mouse.
                chkHotspotWithMouse.Checked = true;
            }
        }

        private void chkUseKeyBoard_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            ci["use_keyboard"] = (c.Checked) ? "1" : "0";
            update_checkHotSpot();
        }

        /// <summary>
        /// Re-entering update_checkHotSpot sets the same values on the second pass, so no further
        /// change events fire and the recursion stops.
        /// </summary>
        private void chkShowHotspot_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            ci["show_hotspot"] = (c.Checked) ? "1" : "0";
            update_checkHotSpot();
        }

        private void chkHotspotWithMouse_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            ci["hotspot_with_mouse"] = (c.Checked) ? "1" : "0";
        }


        private void chkShowStatisticsOnOver_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            ci["game_finished_statistics"] = (c.Checked) ? "1" : "0";
        }

        private void chkShowScoreListOnOver_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            ci["game_finished_scorelist"] = (c.Checked) ? "1" : "0";
        }


    }
}
