/*
 * xUnit tests that play the game panel through its public handlers (doClickSubCell, doKeyUp,
 * startPuzzle) and through its menus with Home.Click. They check the puzzle state, the window
 * title, Config.xml, the level library files and the score files. Points are 1-based, with X as
 * the column and Y as the row. The helpers map a point to an index in the 81-character strings and
 * a value to the matching sub-cell. Several tests rewrite a lvlN.xml file after the panel has
 * started, so that the next game or removal acts on the new contents.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SudokuPanel;
using Xunit;

public class GameTests
{
    static readonly Point Blank = new Point(3, 1), Blank2 = new Point(4, 1);   // Easy 里 A3=4，A4=6

    /// <summary>
    /// The index is (Y-1)*9+X-1. For Blank (3,1) that is index 2, which gives 4 from EasySolved.
    /// </summary>
    static int Solution(Point p)
    {
        return Home.EasySolved[(p.Y - 1) * 9 + p.X - 1] - '0';
    }

    /// <summary>
    /// Sub-cells are stored 0-based for the values 1 to 9, so clicking sub-cell v-1 enters v in
    /// that cell.
    /// </summary>
    static void Enter(SudokuPanel.SudokuPanel f, Point p, int v)
    {
        f.doClickSubCell(f.getCell(p).m_subcells[v - 1]);
    }

    static SudokuPanel.SudokuPanel Easy()
    {
        SudokuPanel.SudokuPanel f = Home.Panel();
        Assert.True(f.startPuzzle(Home.Easy));
        return f;
    }

    static void Key(SudokuPanel.SudokuPanel f, Keys k)
    {
        // Shortcuts are handled on key-up with the panel as sender, which is how these tests send
        // Ctrl and Shift combinations.
        f.doKeyUp(f, new KeyEventArgs(k));
    }

    [Fact]
    public void Start_takes_the_configured_level_from_its_library_and_keeps_the_window_place()
    {
        Home.Ready();
        // The panel reads the library of the configured level while it is being built, so the
        // level and the lvl2.xml file must exist before Panel().
        ConfigInfo.Instance()["lvl"] = "2";
        Home.Library("lvl2.xml", Home.Easy);
        SudokuPanel.SudokuPanel f = Home.Panel();
        Assert.Equal(Home.Easy, f.m_puzzle.exportPuzzleCompact());
        // The title is the level name, then the product name, then the compact puzzle.
        Assert.Equal("普通 GalraNo" + Home.Easy, f.Text);
        // Closing the panel writes the current window size to Config.xml.
        f.Size = new Size(700, 720);
        f.Close();
        Assert.Contains("<last_size_width value=\"700\" />", Home.Read("Config.xml"));
    }

    [Fact]
    public void New_game_by_level_sets_the_level_and_takes_that_library()
    {
        Home.Ready();
        ConfigInfo.Instance()["lvl"] = "1";
        SudokuPanel.SudokuPanel f = Home.Panel();
        Home.Library("lvl3.xml", Home.Easy);
        // Picking a level from the new-game menu stores it as lvl and starts a game from that
        // level's library.
        Home.Click(f, "新游戏[容易]", "困难");
        Assert.Equal("3", ConfigInfo.Instance()["lvl"]);
        Assert.Equal(Home.Easy, f.m_puzzle.exportPuzzleCompact());
        Assert.Equal("困难 GalraNo" + Home.Easy, f.Text);
        // The library now holds only Other, so Ctrl+N must take that one.
        Home.Library("lvl3.xml", Home.Other);
        Key(f, Keys.Control | Keys.N);
        Assert.Equal(Home.Other, f.m_puzzle.exportPuzzleCompact());
        f.Dispose();
    }

    [Fact]
    public void New_random_game_has_one_solution_and_its_graded_level_comes_into_the_title()
    {
        SudokuPanel.SudokuPanel f = Home.Panel();
        Home.Click(f, "游戏", "新随机游戏");
        string p = f.m_puzzle.exportPuzzleCompact();
        Assert.Equal(1, new dlx_solver().solution_count(p));
        // The title changes only after the new game has been graded, so Wait pumps messages until
        // some level name appears.
        Home.Wait(() => ConfigInfo.lvlList.Any(l => f.Text == l + " GalraNo" + p));
        f.Dispose();
    }

    [Fact]
    public void New_game_while_a_pasted_game_is_still_graded_keeps_its_own_level()
    {
        Home.Ready();
        ConfigInfo.Instance()["lvl"] = "1";
        Home.Library("lvl1.xml", Home.Easy);
        SudokuPanel.SudokuPanel f = Home.Panel();
        // This puzzle takes several seconds to grade. Ctrl+N then starts a library game while that
        // grading is still running.
        Clipboard.SetText("42.8..6.....67..2.3.7......1...6.2...7.....512.4....8..3...59....598........1.87.");   // 评级要几秒
        Key(f, Keys.Control | Keys.V);
        Key(f, Keys.Control | Keys.N);
        ((System.Threading.Thread)typeof(SudokuPanel.SudokuPanel).GetField("chkLvlThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Join();
        System.Threading.Thread.Sleep(2500);
        Application.DoEvents();                 // 计时器把评级结果写进标题
        Assert.Equal("容易 GalraNo" + Home.Easy, f.Text);
        f.Dispose();
    }

    [Fact]
    public void Start_on_an_empty_library_grades_the_generated_game_and_files_its_score_under_that_level()
    {
        Home.Ready();
        ConfigInfo.Instance()["lvl"] = "4";
        // The level-4 library is empty, so the panel generates a puzzle and grades it in the
        // background, which can take up to 60 s.
        Home.Library("lvl4.xml");
        SudokuPanel.SudokuPanel f = Home.Panel();
        string p = f.m_puzzle.exportPuzzleCompact(), solved = new dlx_solver().do_solve(p);
        int lvl = 0;
        // The level is taken from the first word of the title: its index in lvlList plus 1. The
        // loop exits once it is above 0.
        Home.Wait(() => (lvl = System.Array.IndexOf(ConfigInfo.lvlList, f.Text.Split(' ')[0]) + 1) > 0, 60);
        Assert.Equal(ConfigInfo.lvlList[lvl - 1] + " GalraNo" + p, f.Text);
        // Every blank is filled from the DLX solution, which finishes the game and files the score
        // under the graded level.
        for (int i = 0; i < 81; ++i)
            if (p[i] == '.')
                Enter(f, new Point(i % 9 + 1, i / 9 + 1), solved[i] - '0');
        Assert.Contains("<KLSUDOKU" + p.Replace('.', '0') + " seconds=", Home.Read("top" + lvl + ".xml"));   // 生成的题以 0 表示空格
        f.Dispose();
    }

    [Fact]
    public void Restart_clears_the_entries_and_keeps_the_givens()
    {
        SudokuPanel.SudokuPanel f = Easy();
        Enter(f, Blank, Solution(Blank));
        Assert.Equal(Solution(Blank), f.m_puzzle[Blank]);
        Home.Click(f, "游戏", "重新开始");
        Assert.Equal(Home.Easy, f.m_puzzle.exportPuzzleCompact());
        f.Dispose();
    }

    [Fact]
    public void Manual_input_starts_the_typed_puzzle()
    {
        SudokuPanel.SudokuPanel f = Home.Panel();
        Home.Click(f, "游戏", "手动输入游戏");
        for (int i = 0; i < 81; ++i)
            if (Home.Easy[i] != '.')
                Enter(f, new Point(i % 9 + 1, i / 9 + 1), Home.Easy[i] - '0');
        Home.Click(f, "游戏", "结束手动输入");
        // A manually entered game has no level name in front of the title.
        Assert.Equal("GalraNo" + Home.Easy, f.Text);
        Assert.True(f.getCell(new Point(1, 1)).solid);
        f.Dispose();
    }

    [Fact]
    public void Save_and_load_a_game_as_a_text_file()
    {
        SudokuPanel.SudokuPanel f = Easy();
        Enter(f, Blank, Solution(Blank));
        string file = Path.Combine(Home.Dir, "saved.txt");
        // exportPuzzle keeps the entered value as well as the givens. Saving and then loading must
        // reproduce exactly that text.
        string position = f.m_puzzle.exportPuzzle();
        Home.AnswerFileDialog(file);
        Home.Click(f, "游戏", "保存游戏");
        Assert.Equal(position, File.ReadAllText(file));
        // Restarting from Easy discards the entry, so the load below has to bring it back.
        f.startPuzzle(Home.Easy);
        Home.AnswerFileDialog(file);
        Home.Click(f, "游戏", "载入游戏");
        Assert.Equal(position, f.m_puzzle.exportPuzzle());
        f.Dispose();
    }

    [Fact]
    public void Copy_current_and_initial_position_and_paste_in_the_chosen_format()
    {
        SudokuPanel.SudokuPanel f = Easy();
        f.formatType = pubfun.PuzzleStringFormat.FormatTableAscii;
        Enter(f, Blank, Solution(Blank));
        Key(f, Keys.Control | Keys.C);
        // Ctrl+C copies the current position in the chosen format, here the ASCII table that
        // starts with a border line.
        Assert.Equal(pubfun.formatPuzzleString(f.m_puzzle.exportPuzzle(), pubfun.PuzzleStringFormat.FormatTableAscii), Clipboard.GetText());
        Assert.StartsWith("+---+---+---+", Clipboard.GetText());
        // Copying the initial position and pasting it back drops the entered value, so the result
        // equals Easy again.
        Home.Click(f, "编辑", "复制初始局面");
        Key(f, Keys.Control | Keys.V);
        Assert.Equal(Home.Easy, f.m_puzzle.exportPuzzleCompact());
        f.Dispose();
    }

    [Fact]
    public void Copy_the_solving_steps()
    {
        SudokuPanel.SudokuPanel f = Easy();
        // A single step writes its deduction into the status bar. The copied steps must contain
        // that line, the puzzle and the header.
        Home.Click(f, "操作", "单步解题");
        Home.Click(f, "编辑", "复制解题过程");
        string steps = Clipboard.GetText();
        Assert.Contains("解题步骤：", steps);
        Assert.Contains(Home.Easy, steps);
        Assert.Contains(Status(f), steps);
        Assert.DoesNotContain("[注意：当前解题步骤存在错误！]", steps);
        Enter(f, Blank2, 2);                 // A4 应为 6
        Home.Click(f, "编辑", "复制解题过程");
        Assert.Contains("[注意：当前解题步骤存在错误！]", Clipboard.GetText());
        f.Dispose();
    }

    static string Status(SudokuPanel.SudokuPanel f)
    {
        return Home.Status(f);
    }

    [Fact]
    public void Play_with_keyboard_and_mouse_and_see_the_fill_statistics()
    {
        SudokuPanel.SudokuPanel f = Easy();
        // Shift+digit enters the digit at hotpoint and also makes that digit the highlighted
        // number.
        f.hotpoint = Blank;
        Key(f, Keys.Shift | (Keys.D0 + Solution(Blank)));
        Assert.Equal(Solution(Blank), f.m_puzzle[Blank]);
        Assert.Equal(Solution(Blank), f.hotnum);
        // A right-click on sub-cell 1 tags candidate 2 instead of entering it.
        f.doRClickSubCell(f.getCell(Blank2).m_subcells[1]);
        Assert.Equal(pubfun.Flag.tag, f.m_puzzle[Blank2, 2]);
        // The counts are 30 givens, 1 entered and 81-30-1=50 empty. The status updates later, so
        // the test polls for it.
        Home.Wait(() => Status(f).StartsWith("初始数30个，已填1未填50个"));
        f.Dispose();
    }

    [Fact]
    public void Finishing_a_library_game_files_it_in_the_score_list_and_starts_the_next()
    {
        Home.Ready();
        ConfigInfo.Instance()["lvl"] = "1";
        // With auto_play_next on, finishing a game starts the next game from the same library.
        ConfigInfo.Instance()["auto_play_next"] = "1";
        Home.Library("lvl1.xml", Home.Easy);
        SudokuPanel.SudokuPanel f = Home.Panel();
        // The library is rewritten after the panel has loaded Easy. The removal and the next game
        // act on this two-puzzle file.
        Home.Library("lvl1.xml", Home.Easy, Home.Other);
        for (int i = 0; i < 81; ++i)
            if (Home.Easy[i] == '.')
                Enter(f, new Point(i % 9 + 1, i / 9 + 1), Home.EasySolved[i] - '0');
        // The setting is turned off again so that later tests sharing the singleton are not
        // affected.
        ConfigInfo.Instance()["auto_play_next"] = "0";
        Assert.DoesNotContain(Home.Easy, Home.Read("lvl1.xml"));
        Assert.Contains("<KLSUDOKU" + Home.Easy + " seconds=", Home.Read("top1.xml"));
        Assert.Equal(Home.Other, f.m_puzzle.exportPuzzleCompact());
        f.Dispose();
    }

    [Fact]
    public void Candidates_are_shown_and_hidden()
    {
        SudokuPanel.SudokuPanel f = Easy();
        bool shown = f.bShowCandidates;
        // Toggling candidates flips the flag and the sub-cell visibility, and stores 1 or 0 in
        // show_candidates.
        Home.Click(f, "候选数");
        Assert.Equal(!shown, f.bShowCandidates);
        Assert.Equal(!shown, f.getCell(Blank).m_subcells[Solution(Blank) - 1].Visible);
        Assert.Equal(!shown ? "1" : "0", ConfigInfo.Instance()["show_candidates"]);
        Home.Click(f, "候选数");
        Assert.Equal(shown, f.getCell(Blank).m_subcells[Solution(Blank) - 1].Visible);
        f.Dispose();
    }

    [Fact]
    public void Hint_writes_the_next_deduction_and_colours_its_cell()
    {
        SudokuPanel.SudokuPanel f = Easy();
        // A separate puzzle and solver give the first tip independently, to compare with what the
        // hint shows.
        puzzle copy = new puzzle();
        copy.loadPuzzle(Home.Easy);
        operation op = new solver(copy).getTip()[0];
        Home.Click(f, "操作", "提示");
        Assert.Equal(op.info, Status(f));
        // The hint shows the tip's info in the status bar and colours the tip's first cell yellow.
        Assert.Equal(Color.Yellow, f.getCell(op.m_points[0]).BackColor);
        f.Dispose();
    }

    [Fact]
    public void Single_step_then_show_the_result()
    {
        SudokuPanel.SudokuPanel f = Easy();
        Home.Click(f, "操作", "单步解题");
        Assert.NotEqual(Home.Easy, f.m_puzzle.exportPuzzleCompact());
        Home.Click(f, "操作", "解出答案");
        Assert.Equal(Home.EasySolved, f.m_puzzle.exportPuzzleCompact());
        f.Dispose();
    }

    [Fact]
    public void Undo_redo_and_undo_all_errors()
    {
        SudokuPanel.SudokuPanel f = Easy();
        Enter(f, Blank, Solution(Blank));
        // Ctrl+U undoes the last entry and Ctrl+R redoes it.
        Key(f, Keys.Control | Keys.U);
        Assert.Equal(0, f.m_puzzle[Blank]);
        Key(f, Keys.Control | Keys.R);
        Assert.Equal(Solution(Blank), f.m_puzzle[Blank]);
        Enter(f, Blank2, 2);                 // A4 应为 6
        // Undo-all-errors removes only the wrong A4 and keeps the correct A3.
        Home.Click(f, "操作", "撤销所有错误");
        Assert.Equal(0, f.m_puzzle[Blank2]);
        Assert.Equal(Solution(Blank), f.m_puzzle[Blank]);
        Point a6 = new Point(6, 1);
        Enter(f, Blank2, 2);
        Enter(f, a6, Solution(a6));
        Key(f, Keys.Control | Keys.U);
        Home.Click(f, "操作", "撤销所有错误");  // 已撤销的 A6 不再撤销，这次撤销只计一次
        Assert.Equal(0, f.m_puzzle[Blank2]);
        Assert.Equal(Solution(Blank), f.m_puzzle[Blank]);
        // Ctrl+U, the first undo-all, the second Ctrl+U and the second undo-all each undo one
        // entry, so both counters reach 4.
        Assert.Equal(new[] { 4, 4 }, new[] { "undo_count", "undo_step_count" }.Select(n =>
            (int)typeof(SudokuPanel.SudokuPanel).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)));
        f.Dispose();
    }

    [Fact]
    public void Background_library_files_generated_unique_puzzles_while_the_player_is_idle()
    {
        string dir = Path.Combine(Home.Dir, "library");
        // A second ConfigInfo runs in its own directory with a 500 ms check interval. Its stored
        // workpath points at a directory that does not exist.
        ConfigInfo ci = (ConfigInfo)Home.StartIn(typeof(ConfigInfo), dir, "<sl_check_interval value=\"500\" />" +
            "<workpath value=\"" + Path.Combine(Home.Dir, "moved") + "\" />");   // 上次运行时的目录已不在了
        ci.notifyWorking(true);
        string[] files = Enumerable.Range(1, 5).Select(i => Path.Combine(dir, "lvl" + i + ".xml")).ToArray();
        // Waits up to 120 s until the background thread has written a puzzle to any level file.
        Home.Wait(() => files.Any(p => File.Exists(p) && File.ReadAllText(p).Contains("KLSUDOKU")), 120);
        string written = "<lvl value=\"0\" library_version=\"1\"><KLSUDOKU" + Home.Easy + " /></lvl>";
        foreach (string p in files)
            File.WriteAllText(p, written);      // 线程工作时导入工具写入题库
        // Once the thread changes a file again, every file must still hold Easy. The thread merges
        // the puzzles already on disk and does not replace them.
        Home.Wait(() => files.Any(p => File.ReadAllText(p) != written), 120);
        Assert.All(files, p => Assert.Contains(Home.Easy, File.ReadAllText(p)));
        ci.notifyWorking(false);
        System.Threading.Thread.Sleep(8000);    // 等正在生成的题目做完
        string other = files[0];
        File.WriteAllText(other, "<lvl value=\"0\" library_version=\"1\"><KLSUDOKU" + Home.Other + " /></lvl>");
        System.Threading.Thread.Sleep(3000);    // 后台线程不能用它的旧内容覆盖别人写入的题库
        Assert.Contains(Home.Other, File.ReadAllText(other));
        ci.notifyExit();
        // This library is loaded before the file is corrupted, so it holds Other in memory.
        SudokuLibrary kept = new SudokuLibrary(other, 1);
        File.WriteAllText(other, "<lvl");        // 另一个程序正写到一半
        // Reload over a half-written file followed by Save must keep the earlier contents instead
        // of writing an empty library.
        kept.Reload();
        kept.Save();
        Assert.Contains(Home.Other, File.ReadAllText(other));
        foreach (string p in files.Where(File.Exists))
        {
            SudokuLibrary lib = new SudokuLibrary(p, 0);
            foreach (System.Xml.XmlNode n in lib)
                Assert.Equal(1, new dlx_solver().solution_count(n.Name.Substring("KLSUDOKU".Length)));
        }
    }
}
