/*
 * xUnit tests that drive the game panel's modal dialogs: options, score list, update check and
 * about box. Each test arms Home.OnModal before it clicks the menu item, because the click blocks
 * inside ShowDialog and the timer callback does its work from within that modal loop. Values are
 * captured into locals in the callback and asserted only after Click returns, when the dialog has
 * closed. The tests share state through the ConfigInfo singleton and the Config.xml, level library
 * and score files in Home.Dir.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using SudokuPanel;
using Xunit;

public class DialogTests
{
    [Fact]
    public void Options_are_kept_in_the_config_file()
    {
        SudokuPanel.SudokuPanel f = Home.Panel();
        // Resetting the level first means the saved value 4 can only come from this dialog's
        // lvlRadio3 choice.
        ConfigInfo.Instance()["lvl"] = "1";   // 其他测试可能已把难度设为 4
        // The callback must be armed before Home.Click, because that click does not return until
        // the dialog is closed.
        Home.OnModal(d =>
        {
            Home.Find<RadioButton>(d, "lvlRadio3").Checked = true;
            Home.Find<RadioButton>(d, "radioFormatType9x9").Checked = true;
            Home.Find<CheckBox>(d, "chkUseKeyBoard").Checked = true;
            Home.Find<Button>(d, "buttonOK").PerformClick();
        });
        Home.Click(f, "编辑", "选项");
        Assert.Equal(pubfun.PuzzleStringFormat.FormatMatrix9x9, f.formatType);
        Assert.True(ConfigInfo.Instance().bUseKeyboard);
        // The check runs right after the dialog closes, so accepting the options writes the level
        // to Config.xml at once.
        Assert.Contains("<lvl value=\"4\" />", Home.Read("Config.xml"));
        f.Dispose();
    }

    [Fact]
    public void Score_list_sorts_removes_and_replays()
    {
        // The score file for the fifth tab gets two records. Easy takes 75 s with 1 undo and 0
        // undo steps. Other takes 3700 s with 2 undos and 3 steps and has the later datetime. The
        // newest-first order therefore puts Other on top.
        File.WriteAllText(Path.Combine(Home.Dir, "top5.xml"), "<lvl value=\"0\" library_version=\"1\">" +
            "<KLSUDOKU" + Home.Easy + " seconds=\"75\" tips=\"1\" undo_count=\"1\" undo_steps=\"0\" datetime=\"2026-01-02 10:00:00.000\" />" +
            "<KLSUDOKU" + Home.Other + " seconds=\"3700\" tips=\"0\" undo_count=\"2\" undo_steps=\"3\" datetime=\"2026-03-04 10:00:00.000\" /></lvl>");
        // With top1.xml gone, the tab shown first is empty, which is what emptyFirstTabReplays
        // checks.
        File.Delete(Path.Combine(Home.Dir, "top1.xml"));
        ConfigInfo.Instance()["lvl"] = "1";
        SudokuPanel.SudokuPanel f = Home.Panel();
        string[] newestFirst = null, byTitle = null, byTitleReversed = null;
        string time = null, undo = null;
        bool emptyFirstTabReplays = true;
        Home.OnModal(d =>
        {
            emptyFirstTabReplays = Home.Find<Button>(d, "btnReplay").Enabled;
            ((TabControl)d.Controls.Find("tabControl1", true)[0]).SelectedIndex = 4;
            ListView lv = Home.Find<ListView>(d, "listView4");
            Func<string[]> rows = () => lv.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            newestFirst = rows();
            // The first click on column 0 sorts the titles ascending and the second click reverses
            // that order.
            ListViewHelper.ListView_ColumnClick(lv, new ColumnClickEventArgs(0));
            byTitle = rows();
            ListViewHelper.ListView_ColumnClick(lv, new ColumnClickEventArgs(0));
            byTitleReversed = rows();
            // After the reversal, row 1 is Other: 3700 s is 1 h 1 min 40 s. Row 0 is Easy, whose
            // undo cell shows only the count.
            time = lv.Items[1].SubItems[2].Text.Trim();
            undo = lv.Items[0].SubItems[4].Text.Trim();
            // Removing the checked row must also delete Other from top5.xml. Replaying the
            // selected Easy row then loads it into the panel under the fifth level's name.
            lv.Items[1].Checked = true;
            Home.Find<Button>(d, "btnRemove").PerformClick();
            lv.Items[0].Selected = true;
            Home.Find<Button>(d, "btnReplay").PerformClick();
        });
        Home.Click(f, "操作", "查看游戏记录");
        Assert.Equal(new[] { Home.Other, Home.Easy }, newestFirst);
        Assert.Equal(new[] { Home.Other, Home.Easy }, byTitle);     // '.' < '3' < '5'
        Assert.Equal(new[] { Home.Easy, Home.Other }, byTitleReversed);
        Assert.Equal("1个小时1分40秒", time);
        Assert.Equal("1次", undo);              // 撤销步数为 0 时不显示步数
        Assert.False(emptyFirstTabReplays);
        Assert.DoesNotContain(Home.Other, Home.Read("top5.xml"));
        Assert.Equal(Home.Easy, f.m_puzzle.exportPuzzleCompact());
        Assert.StartsWith("骨灰 ", f.Text);
        f.Dispose();
    }

    [Fact]
    public void Check_for_updates_offers_the_stand_in_servers_newer_version_and_is_quiet_without_it()
    {
        SudokuPanel.SudokuPanel f = Home.Panel();
        ConfigInfo ci = ConfigInfo.Instance();
        // Binding to port 0 makes the OS choose a free port. The listener is stopped again so that
        // HttpListener can take that port.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
        free.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add(url);
        server.Start();
        // Only one request is answered, after a one-second delay, so the check is still running
        // when the form closes below. The reply is the stub PackageList.xml.
        server.BeginGetContext(r =>
        {
            HttpListenerContext c = server.EndGetContext(r);
            System.Threading.Thread.Sleep(1000);
            byte[] b = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/PackageList.xml"));
            c.Response.OutputStream.Write(b, 0, b.Length);
            c.Response.Close();
        }, null);
        // The update check reads its package list from this URL, which points at the local server.
        ci["packagelist"] = url + "PackageList.xml";
        Home.Click(f, "帮助", "检查GalraNo更新");
        f.Close();                              // 检查还没做完就退出：等它做完再保存设置
        // Both asserts hold right after Close returns, which shows that closing waited for the
        // check to finish.
        Assert.True(ci.hasNewVersion);
        Assert.Contains("<new_package_version value=\"9.9.0.0\" />", Home.Read("Config.xml"));
        // With the server stopped, the second check gets no answer. It must end with hasNewVersion
        // still false, and Join waits until it has.
        server.Stop();

        f = Home.Panel();
        ci.hasNewVersion = false;
        ci["new_package_version"] = "";
        Home.Click(f, "帮助", "检查GalraNo更新");
        ci.chkNewVersionThread.Join();
        Assert.False(ci.hasNewVersion);
        f.Dispose();
    }

    [Fact]
    public void About_box_shows_the_programs_own_values_and_OK_closes_it()
    {
        SudokuPanel.SudokuPanel f = Home.Panel();
        string product = null, version = null;
        Home.OnModal(d =>
        {
            product = Home.Find<Label>(d, "labelProductName").Text;
            version = Home.Find<Label>(d, "labelVersion").Text;
            // The designer sets AcceptButton to okButton, whose DialogResult is OK, so this click
            // closes the box and lets Click return.
            d.AcceptButton.PerformClick();
        });
        Home.Click(f, "帮助", "关于GalraNo");
        Assert.Equal("GalraNo", product);
        // The version label is filled at runtime and contains the panel's AssemblyVersion.
        Assert.Contains(f.AssemblyVersion, version);
        f.Dispose();
    }
}
