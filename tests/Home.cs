/*
 * Shared fixture for all the tests. It holds the sample puzzles and one working directory under
 * the test binaries, which is deleted, recreated and seeded with Config.xml once per run. That
 * directory becomes the current directory, and the ConfigInfo singletons of both programs are
 * started in it through reflection. The other helpers write level libraries, read files, open
 * panels, poll while pumping messages, click menu items by text, read the status bar and act on
 * modal dialogs. Test parallelization is turned off because every test shares these files, the
 * clipboard and the singletons.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// 测试的工作目录：两个程序共用的 Config.xml 和题库都在这里
static class Home
{
    public const string Easy = "53..7....6..195....98....6.8...6...34..8.3..17...2...6.6....28....419..5....8..79";
    public const string EasySolved = "534678912672195348198342567859761423426853791713924856961537284287419635345286179";
    public const string Other = "35......9..7.1..24..2.7.5.6..........38..5...14.....92.....4.6...98...47...2...8.";
    public static readonly string Dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "home");
    /// <summary>
    /// Set on the first call, so later calls keep the files that earlier tests have written.
    /// </summary>
    static bool ready;

    public static void Ready()
    {
        if (ready)
            return;
        ready = true;
        if (Directory.Exists(Dir))
            Directory.Delete(Dir, true);
        Directory.CreateDirectory(Dir);
        // Config.xml must exist before any ConfigInfo loads it.
        File.WriteAllText(Path.Combine(Dir, "Config.xml"), "<Config><run_count value=\"2\" /><build_sudoku_library value=\"0\" />" +
            "<game_finished_statistics value=\"0\" /><game_finished_scorelist value=\"0\" /><last_window_maximized value=\"0\" /></Config>");
        // Relative paths, such as the one AnswerFileDialog types in, resolve against this
        // directory.
        Directory.SetCurrentDirectory(Dir);
        Start(typeof(SudokuPanel.ConfigInfo), Dir);
        Start(typeof(SudokuImporter.ConfigInfo), Dir);
    }

    // 同 ConfigInfo.Instance()，只是工作目录不是测试宿主程序的目录
    public static object Start(Type t, string dir)
    {
        // Passing true allows the non-public constructor.
        object ci = Activator.CreateInstance(t, true);
        // workpath is set before Load, so the Config.xml that gets loaded is the one in dir.
        t.GetProperty("Item", new[] { typeof(string) }).SetValue(ci, dir, new object[] { "workpath" });
        t.GetMethod("Load").Invoke(ci, null);
        FieldInfo instance = t.GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);
        // Only the first instance of each type becomes the singleton. Later StartIn instances run
        // alongside it without replacing it.
        if (instance.GetValue(null) == null)
            instance.SetValue(null, ci);
        t.GetMethod("StartThread", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ci, null);
        return ci;
    }

    // 在另一个目录里按 config 启动一个 ConfigInfo 和它的后台线程
    public static object StartIn(Type t, string dir, string config)
    {
        Ready();
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "Config.xml"), "<Config>" + config + "</Config>");
        return Start(t, dir);
    }

    public static void Library(string file, params string[] puzzles)
    {
        File.WriteAllText(Path.Combine(Dir, file), "<lvl value=\"0\" library_version=\"1\">" +
            string.Concat(puzzles.Select(p => "<KLSUDOKU" + p + " />")) + "</lvl>");
    }

    public static string Read(string file)
    {
        string path = Path.Combine(Dir, file);
        return File.Exists(path) ? File.ReadAllText(path) : "";
    }

    public static SudokuPanel.SudokuPanel Panel()
    {
        Ready();
        SudokuPanel.SudokuPanel f = new SudokuPanel.SudokuPanel();
        f.Show();
        return f;
    }

    public static void Wait(Func<bool> done, int seconds = 30)
    {
        // DoEvents lets WinForms timers and marshalled calls run while the test waits. The final
        // assert checks done once more and fails after the timeout.
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
        Assert.True(done());
    }

    // 按菜单或工具栏上的文字点击
    public static void Click(Form f, params string[] path)
    {
        // Each text narrows the search to the dropdown items of the item found. First throws if no
        // item has that text, and a single text clicks a top-level item.
        var items = f.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>());
        ToolStripItem item = null;
        foreach (string text in path)
        {
            item = items.First(i => i.Text == text);
            // A leaf item gives null here, which only matters if more text follows it.
            items = (item as ToolStripDropDownItem)?.DropDownItems.Cast<ToolStripItem>();
        }
        item.PerformClick();
    }

    public static string Status(Form f)
    {
        return f.Controls.OfType<StatusStrip>().First().Items["statusBar"].Text;
    }

    // 模态窗口打开后对它做 act
    public static void OnModal(Action<Form> act)
    {
        // The WinForms timer also ticks inside a modal loop. It polls every 200 ms for the last
        // modal form and stops before act, so act runs at most once.
        System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
        t.Tick += (s, e) =>
        {
            Form d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
            if (d == null)
                return;
            t.Stop();
            act(d);
        };
        t.Start();
    }

    // 模态文件对话框打开后，填入文件名并按下打开或保存
    public static void AnswerFileDialog(string file)
    {
        OnModal(d =>
        {
            // The file name goes into the plain DropDown ComboBox, and the button is found by its
            // English caption Open or Save.
            d.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            d.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        });
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        // The search covers all descendants, and indexing [0] throws if no control has that name.
        return (T)parent.Controls.Find(name, true)[0];
    }
}
