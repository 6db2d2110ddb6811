/*
 * Gathers 81-character puzzle lines from GB2312 text files. Puzzles with exactly one solution are
 * added to the per-level library files, placed by the rating from SudokuPanel.solver.get_lvl. Open
 * only fills the list, and Import processes it later. Import From File checks and imports one file
 * in a single step, logging rejected lines into the same list. Creating the form also creates
 * ConfigInfo, which starts its background generator.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using SudokuPanel;

namespace SudokuImporter
{
    public partial class ImportForm : Form
    {

        private  ConfigInfo  ci = ConfigInfo.Instance();

        public ImportForm()
        {
            InitializeComponent();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            listStrSudoku.Items.Clear();
            buttonImport.Enabled = false;
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            if (ofd.ShowDialog() != DialogResult.OK)
                return;
            String fileName = ofd.FileName;
            // Carriage returns become line feeds so CRLF, CR and LF files all split into lines;
            // the resulting empty strings fail the exact 81-character test. Items are appended to
            // any already listed, and the count shown is the list total.
            StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("GB2312"));
            String content = sr.ReadToEnd();
            content = content.Replace("\r", "\n");
            String[] sarr = content.Split(new char[] {'\n'});
            sr.Close();
            foreach (String s in sarr)
            {
                if (s.Length == 81)
                {
                    listStrSudoku.Items.Add(s);
                }
            }
            if (listStrSudoku.Items.Count > 0)
                buttonImport.Enabled = true;
            labelInfo.Text = "一共发现" + listStrSudoku.Items.Count + "个题目";
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            SudokuPanel.dlx_solver ds = new SudokuPanel.dlx_solver();
            // Library files are reopened from disk on every click, using the names stored in
            // ConfigInfo.
            SudokuLibrary[] sslibL = new SudokuLibrary[ConfigInfo.lvlList.Length];
            for (int i = 1; i <= ConfigInfo.lvlList.Length; i++)
            {
                string strXML = ci["lvl_" + i + "_xml", ("lvl" + i + ".xml")];
                sslibL[i - 1] = new SudokuLibrary(Path.Combine(ci["workpath"], strXML), i);
            }
            int c = 0;
            int lvl;
            foreach (string _s in listStrSudoku.Items)
            {
                // Puzzles with zero or several solutions, and those rated 0, are skipped silently.
                // Ratings above the level count are clamped, so with five levels rating 7 goes to
                // sslibL[4] while rating 3 goes to sslibL[2]; each insert saves the whole file.
                if (ds.solution_count(_s) != 1)
                    continue;
                lvl = get_lvl(_s);
                if (lvl == 0)
                    continue;
                if (lvl > ConfigInfo.lvlList.Length)
                    lvl = ConfigInfo.lvlList.Length;
                sslibL[lvl - 1].insertSudoku(_s, true);
                c++;
            }
            labelInfo.Text = "一共成功导入" + c + "个题目"; 
        }


        private void listStrSudoku_ValueMemberChanged(object sender, EventArgs e)
        {
            // Import is enabled only while the list's Text is non-empty.
            if (listStrSudoku.Text.Length > 0)
                buttonImport.Enabled = true;
            else 
                buttonImport.Enabled = false;
        }

        private int get_lvl(string str)
        {
            return SudokuPanel.solver.get_lvl(str);
        }

        private string get_lvl_str(int i)
        {
            // Maps ratings 1 to 5 to lvlList names, and anything else to an empty string.
            if (i > 0 && i <= ConfigInfo.lvlList.Length)
                return (ConfigInfo.lvlList[i - 1]);
            else
                return "";
        }

        private string get_lvl_str(string str)
        {
            int _lvl = get_lvl(str);
            if (_lvl > 0 && _lvl <= ConfigInfo.lvlList.Length)
                return (ConfigInfo.lvlList[_lvl - 1]);
            else
                return "";
        }

        private void buttonImportFromFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            if (ofd.ShowDialog() != DialogResult.OK)
                return;

            SudokuPanel.dlx_solver ds = new SudokuPanel.dlx_solver();
            SudokuLibrary[] sslibL = new SudokuLibrary[ConfigInfo.lvlList.Length];
            for (int i = 1; i <= ConfigInfo.lvlList.Length; i++)
            {
                string strXML = ci["lvl_" + i + "_xml", ("lvl" + i + ".xml")];
                sslibL[i - 1] = new SudokuLibrary(Path.Combine(ci["workpath"], strXML), i);
            }
            int c = 0;
            String fileName = ofd.FileName;
            listStrSudoku.Items.Add(DateTime.Now.ToShortTimeString());
            listStrSudoku.Items.Add("导入文件" + fileName + "包含错误：");
            StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("GB2312"));
            String content = sr.ReadToEnd();
            sr.Close();
            // Each CRLF pair ends as one line feed. Empty strings that remain, such as after a
            // final newline, are logged as ErrorLength like any line whose length is not 81.
            content = content.Replace("\r", "\n").Replace("\n\n","\n");
            String[] sarr = content.Split(new char[] { '\n' });
            foreach (String s in sarr)
            {
                if (s.Length != 81)
                {
                    listStrSudoku.Items.Add("ErrorLength:" + s);
                    continue;
                }
                // Only uniquely solvable puzzles are imported; rating 0 is skipped without a log
                // entry, and rating N goes to sslibL[N - 1].
                switch (ds.solution_count(s))
                {
                    case 1:
                        int lvl = get_lvl(s);
                        if (lvl == 0)
                            break;
                        sslibL[lvl - 1].insertSudoku(s,true);
                        c++;
                        break;
                    // Every other count, including zero solutions, is logged as MultiSolutions.
                    default:
                        listStrSudoku.Items.Add("MultiSolutions:" + s);
                        continue;
                }
            }
            labelInfo.Text = "一共成功导入" + c + "个题目";
            listStrSudoku.Items.Add("一共成功导入" + c + "个题目");
            listStrSudoku.Items.Add(DateTime.Now.ToShortTimeString());
        }
    }
}
