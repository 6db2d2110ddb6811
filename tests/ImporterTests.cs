/*
 * xUnit tests of the importer window and its background library thread. Files are opened or
 * imported through Home.AnswerFileDialog, and the list box and info label are then checked.
 * Imported puzzles land in the lvlN.xml file whose number solver.get_lvl returns, which is where
 * the game panel reads them from.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SudokuImporter;
using Xunit;

public class ImporterTests
{
    static ImportForm Importer()
    {
        Home.Ready();
        ImportForm f = new ImportForm();
        f.Show();
        return f;
    }

    static string[] List(ImportForm f)
    {
        return Home.Find<ListBox>(f, "listStrSudoku").Items.Cast<string>().ToArray();
    }

    static void Press(ImportForm f, string button, string file = null)
    {
        if (file != null)
            Home.AnswerFileDialog(file);
        Home.Find<Button>(f, button).PerformClick();
    }

    [Fact]
    public void Opened_lines_are_imported_into_the_library_the_game_starts_from()
    {
        ImportForm f = Importer();
        string file = Path.Combine(Home.Dir, "open.txt");
        // Only the 81-character line is listed; the short line is dropped.
        File.WriteAllText(file, Home.Easy + "\r\n12345\r\n");
        // The level files are deleted so that the imported puzzle is the only one the game panel
        // can start from.
        for (int i = 1; i <= 5; ++i)
            File.Delete(Path.Combine(Home.Dir, "lvl" + i + ".xml"));
        Press(f, "buttonOpen", file);
        Assert.Equal(new[] { Home.Easy }, List(f));
        Assert.Equal("一共发现1个题目", Home.Find<Label>(f, "labelInfo").Text);
        Press(f, "buttonImport");
        Assert.Equal("一共成功导入1个题目", Home.Find<Label>(f, "labelInfo").Text);
        int lvl = SudokuPanel.solver.get_lvl(Home.Easy);
        Assert.Contains(Home.Easy, Home.Read("lvl" + lvl + ".xml"));
        f.Close();

        // Setting lvl to the graded level makes the new panel start with the imported puzzle.
        SudokuPanel.ConfigInfo.Instance()["lvl"] = lvl.ToString();
        SudokuPanel.SudokuPanel game = Home.Panel();
        Assert.Equal(Home.Easy, game.m_puzzle.exportPuzzleCompact());
        game.Dispose();
    }

    [Fact]
    public void Import_from_file_lists_the_bad_lines_and_imports_the_rest()
    {
        ImportForm f = Importer();
        string file = Path.Combine(Home.Dir, "import.txt");
        // The empty grid has many solutions, while "55" in one row has none. The list still labels
        // both as MultiSolutions.
        string several = new string('.', 81), none = "55" + new string('.', 79);
        File.WriteAllText(file, "12345\n" + several + "\n" + Home.Easy + "\n" + none + "\n");
        Press(f, "buttonImportFromFile", file);
        string[] list = List(f);
        Assert.Contains("ErrorLength:12345", list);
        Assert.Contains("MultiSolutions:" + several, list);
        Assert.Contains("MultiSolutions:" + none, list);
        // The summary line is appended to the same list as the rejected lines.
        Assert.Contains("一共成功导入1个题目", list);
        Assert.Contains(Home.Easy, Home.Read("lvl" + SudokuPanel.solver.get_lvl(Home.Easy) + ".xml"));
        f.Close();
    }

    [Fact]
    public void Background_library_thread_runs_and_keeps_what_the_tool_imports()
    {
        string dir = Path.Combine(Home.Dir, "background");
        // The importer's ConfigInfo runs in its own directory, with a 1 s check interval and a
        // stored workpath that does not exist.
        ConfigInfo ci = (ConfigInfo)Home.StartIn(typeof(ConfigInfo), dir, "<sl_check_interval value=\"1000\" />" +
            "<workpath value=\"" + Path.Combine(Home.Dir, "moved") + "\" />");   // 上次运行时的目录已不在了
        Home.Wait(() => File.Exists(Path.Combine(dir, "lvl5.xml")), 20);   // 第一轮检查已保存全部题库
        SudokuLibrary lvl1 = new SudokuLibrary(Path.Combine(dir, "lvl1.xml"), 1);
        // The insert saves at once through a separate library instance, while the thread keeps its
        // own copy.
        lvl1.insertSudoku(Home.Easy, true);
        // Two seconds span at least one more check, which must keep the inserted puzzle instead of
        // writing back the thread's older copy.
        Thread.Sleep(2000);
        ci.notifyExit();
        Assert.Contains(Home.Easy, File.ReadAllText(Path.Combine(dir, "lvl1.xml")));
        File.WriteAllText(Path.Combine(dir, "lvl1.xml"), "");    // 另一个程序正写到一半
        lvl1.Reload();
        lvl1.Save();
        Assert.Contains(Home.Easy, File.ReadAllText(Path.Combine(dir, "lvl1.xml")));
        // This Config.xml did not contain the setting; after exit it is written out as 1.
        Assert.Contains("<build_sudoku_library value=\"1\" />", File.ReadAllText(Path.Combine(dir, "Config.xml")));
    }

    [Fact]
    public void Clear_empties_the_list_and_exit_closes_the_tool()
    {
        ImportForm f = Importer();
        string file = Path.Combine(Home.Dir, "clear.txt");
        File.WriteAllText(file, Home.Easy + "\n");
        Press(f, "buttonOpen", file);
        Press(f, "buttonClear");
        Assert.Empty(List(f));
        // Clearing empties the list and disables Import; Exit disposes the form.
        Assert.False(Home.Find<Button>(f, "buttonImport").Enabled);
        Press(f, "buttonExit");
        Assert.True(f.IsDisposed);
    }
}
