/*
 * Holds the program's string settings in one shared instance backed by Config.xml in the startup
 * folder. It also runs a background thread that keeps each difficulty level's puzzle library
 * topped up. Instance creates the object, sets workpath, loads the XML and starts the thread;
 * settings flow through the two indexers and are written back by Save. The thread reloads each
 * library, generates and rates puzzles until a level reaches its target count, and derives easier
 * puzzles for the first level. notifyWorking gates generation, and notifyExit stops the thread
 * before saving.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Xml;



namespace SudokuImporter
{
	public class ConfigInfo
	{
        /// <summary>
        /// One entry per difficulty level; its length fixes how many library files are opened and
        /// which array index is last.
        /// </summary>
        public static readonly String[] lvlList = { "容易", "普通", "困难", "极难", "骨灰" };

        /// <summary>
        /// Maps setting names to string values; every key becomes an XML element name on save, so
        /// keys must be valid XML names.
        /// </summary>
        private Hashtable m_props = new Hashtable();
        private Hashtable m_toplist = new Hashtable();
        private static ConfigInfo m_instance = null;

        XmlDocument xmlDoc;
        /// <summary>
        /// This is the Config element of xmlDoc, and saveConfigToXML appends to it, so Load must
        /// have run first.
        /// </summary>
        XmlNode root;
        String strXmlFilename;

        System.Threading.Thread chkThread;
        /// <summary>
        /// Set by notifyExit or by threadMain itself, and polled between short sleeps so the thread
        /// can leave within about 100 ms of a request.
        /// </summary>
        volatile bool stopThread;
        public volatile bool working = false;

        private ConfigInfo() { }

        /// <summary>
        /// The first call sets workpath before Load, because Load builds the Config.xml path from
        /// it, and it starts the thread last so the thread sees the loaded settings.
        /// </summary>
        public static ConfigInfo Instance()
        {
            if (m_instance == null)
            {
                m_instance = new ConfigInfo();
                m_instance.m_props["workpath"] = System.Windows.Forms.Application.StartupPath;
                m_instance.Load();
                m_instance.StartThread();
            }
            return m_instance;
        }

        public void notifyWorking(bool workflag)
        {
            working = workflag;
        }
        public void notifyExit()
        {
            // Joining before Save keeps the thread from changing settings while Config.xml is
            // written; a generation step already under way finishes first.
            if (chkThread.IsAlive)
            {
                stopThread = true;
                chkThread.Join();
            }
            Save();
        }
        protected void StartThread()
        {
            chkThread = new System.Threading.Thread(this.threadMain);
            chkThread.Start();
        }

        private void threadMain()
        {
            // Writing the value back stores the default "1" when the key is absent, so the next
            // Save persists it and it can later be set to "0" to turn generation off.
            this["build_sudoku_library"] = this["build_sudoku_library", "1"];
            if (this["build_sudoku_library", "1"] == "0")
            {
                stopThread = true;
                return;
            }
            int c = 0;
            // Initial delay of up to 100 × 100 ms = 10 s, cut short by a stop request.
            while (stopThread == false && c++ < 100)
            {
                System.Threading.Thread.Sleep(100);
            }

            //检查随机题库，不足的则自动产生
            SudokuLibrary[] sslibL = new SudokuLibrary[lvlList.Length];
            for (int i = 1; i <= lvlList.Length; i++)
            {
                // File names come from lvl_1_xml to lvl_5_xml, defaulting to lvlN.xml under
                // workpath; the library at array index k is built with level k + 1.
                String strXML = this["lvl_" + i + "_xml", ("lvl" + i + ".xml")];
                sslibL[i - 1] = new SudokuLibrary(Path.Combine((String)m_props["workpath"], strXML), i);
            }
            int num = SudokuPanel.pubfun.str2int(this["sl_num", "100"]);
            // With the default 10000 ms, the pause between passes becomes 100 sleeps of 100 ms;
            // values under 100 give no pause.
            int interval = SudokuPanel.pubfun.str2int(this["sl_check_interval", "10000"]);
            int intervalGroup = interval / 100;

            SudokuPanel.SudokuGenerator sudokuGen = new SudokuPanel.SudokuGenerator();
            try
            {
                while (stopThread == false)
                {
                    for (int i = 0; i < sslibL.Length; i++)
                    {
                        sslibL[i].Reload();    // 游戏和导入工具也会改写题库文件
                        c = 0;
                        if (sslibL[i].Count < num)
                        {
                            // A new puzzle is filed by its own rating and may land in another
                            // level, so this level's count may not grow; the 50-attempt cap bounds
                            // the loop in that case.
                            while (sslibL[i].Count < num && c++ < 50)
                            {
                                if (stopThread == true)
                                {
                                    // Stop requests are raised as exceptions so they unwind all
                                    // the nested loops to the catch at the end, which also ends
                                    // the thread on any other failure.
                                    throw (new Exception("thread has recv stop signal!"));
                                }
                                System.Threading.Thread.Sleep(10);
                                // Leaving here keeps c at most 50, so the pass goes on to the next
                                // level.
                                if (working == false)
                                    break;

                                String solution = "";
                                // Fills solution with the solved grid; the logic solver receives
                                // it and records its steps in opsteps.
                                String str = sudokuGen.do_dlx_generator(ref solution);
                                SudokuPanel.puzzle p = new SudokuPanel.puzzle();
                                p.loadPuzzle(str.ToCharArray());
                                SudokuPanel.solver _solver = new SudokuPanel.solver(p);
                                _solver.strResult = solution;
                                _solver.background = true;
                                _solver.do_solve();
                                // lvl ends as the highest operation.lvl over every recorded step;
                                // the loop over SolveHelper values repeats the same scan and
                                // leaves that maximum unchanged.
                                Int32 lvl = 0;
                                //找出难度级别
                                foreach (SudokuPanel.operation.SolveHelper _helper in Enum.GetValues(typeof(SudokuPanel.operation.SolveHelper)))
                                {
                                    foreach (List<SudokuPanel.operation> _operation in _solver.opsteps)
                                    {
                                        foreach (SudokuPanel.operation _op in _operation)
                                        {
                                            if (SudokuPanel.operation.lvl(_op.helper) > lvl)
                                                lvl = SudokuPanel.operation.lvl(_op.helper);
                                        }
                                    }
                                }
                                // The rating is used directly as the index: rating 2 goes to
                                // sslibL[2], the library built with level 3, and any rating of 5
                                // or more goes to the last library.
                                if (lvl < sslibL.Length)
                                {
                                    sslibL[lvl].insertSudoku(str, true);
                                }
                                else
                                    sslibL[sslibL.Length-1].insertSudoku(str, true);

                                // While the first library is short and the puzzle rates above 1,
                                // an easier variant is derived. For each step group whose first
                                // operation rates above 1, that operation's first cell is filled
                                // from the solution. The puzzle is then re-solved, and this
                                // repeats until no such step remains, when the result goes into
                                // sslibL[0].
                                if (sslibL[0].Count < num)
                                {
                                    if ((sslibL[0].Count < num )&& lvl > 1)
                                    {

                                        SudokuPanel.dlx_solver _dlx_solver = new SudokuPanel.dlx_solver();
                                        SudokuPanel.puzzle sol_dlx = new SudokuPanel.puzzle();
                                        sol_dlx.loadPuzzle(solution);
                                        while (true)
                                        {
                                            bool foundHarder = false;
                                            // Each round restarts from the latest str, so cells
                                            // revealed in earlier rounds stay filled.
                                            p.loadPuzzle(str);
                                            foreach (List<SudokuPanel.operation> _operation in _solver.opsteps)
                                            {
                                                SudokuPanel.operation  _op = _operation[0];
                                                if (SudokuPanel.operation.lvl(_op.helper) <= 1)
                                                    continue;
                                                {
                                                    System.Drawing.Point pt = _op.m_points[0];
                                                    p[pt] = sol_dlx[pt];
                                                    foundHarder = true;
                                                }
                                            }
                                            if (foundHarder == false)
                                            {
                                                sslibL[0].insertSudoku(str, true);
                                                break;
                                            }

                                            str = p.exportPuzzleCompact();
                                            // Throwing here ends the whole generator thread
                                            // through the final catch, not just this derivation.
                                            if (_dlx_solver.solution_count(str) != 1)
                                                throw (new Exception("has error here!"));
                                            solution = _dlx_solver.do_solve(str);
                                            _solver = new SudokuPanel.solver(p);
                                            _solver.do_solve();
                                        }

                                    }
                                }

                            }
                            sslibL[i].Save();
                            // c exceeds 50 only when the cap was used up, because the last failing
                            // c++ < 50 test leaves c at 51; the pass then skips the remaining
                            // levels and goes to the wait.
                            if (c > 50)
                                break;
                        }
                        if (stopThread == true)
                        {
                            throw (new Exception("thread has recv stop signal!"));
                        }
                    }
                    for (int j = 0; j < intervalGroup; j++)
                    {
                        if (stopThread == true)
                        {
                            throw (new Exception("thread has recv stop signal!"));
                        }
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
            catch (Exception )
            {
            }
        }
      

        public String this[String index]
        {
            get
            {
                return this[index, ""];
            }
            set
            {
                this[index, ""] = value;
            }
        }

        /// <summary>
        /// Returns Default only when the key is absent, so a stored empty string is returned as is;
        /// the setter stores value and ignores Default.
        /// </summary>
        public String this[String index, String Default]
        {
            get
            {
                if (m_props.ContainsKey(index))
                    return (String)m_props[index];
                else
                    return Default;
            }
            set
            {
                m_props[index] = value;
            }

        }
        public void Save()
        {
            saveConfigToXML();
        }
        public void Load()
        {

            // A missing file leaves an empty document, which loadConfigFromXML then fills with
            // defaults.
            strXmlFilename = Path.Combine((String)m_props["workpath"], "Config.xml");
            xmlDoc = new XmlDocument();
            if (File.Exists(strXmlFilename))
            {
                xmlDoc.Load(strXmlFilename);
            }
            loadConfigFromXML();
        }

        public void saveConfigToXML()
        {
            foreach (DictionaryEntry de in m_props)
            {
                String key = (String)de.Key;
                // GetElementsByTagName searches the whole document and only the first match is
                // updated; a key with no element gets a new child of root.
                XmlNodeList nl = xmlDoc.GetElementsByTagName(key);
                if (nl.Count == 0)
                {
                    XmlElement xe = (XmlElement)xmlDoc.CreateElement(key);
                    root.AppendChild(xe);
                    xe.SetAttribute("value", (String)de.Value);
                }
                else
                {
                    foreach (XmlElement xe in nl)
                    {
                        if (xe.NodeType != XmlNodeType.Element)
                            continue;
                        xe.SetAttribute("value", (String)de.Value);
                        break;
                    }
                }
            }
            xmlDoc.Save(strXmlFilename);
        }
        private XmlNode initDefaultConfig()
        {
            // Builds a Config root holding lvl = 1 and lvl_N_xml = lvlN.xml for each level; the
            // caller saves again to write these together with m_props.
            XmlNode xn = xmlDoc.CreateElement("Config");
            xmlDoc.AppendChild(xn);

            XmlElement e = xmlDoc.CreateElement("lvl");
            xn.AppendChild(e);
            e.SetAttribute("value", "1");
            xmlDoc.Save(strXmlFilename);

            //set lvl sudoku library
            for (int i = 1; i <= lvlList.Length; i++)
            {
                String strkey = "lvl_" + i + "_xml";
                String str = "lvl" + i + ".xml";
                e = xmlDoc.CreateElement(strkey);
                xn.AppendChild(e);
                e.SetAttribute("value", str);
            }

            return xn;
        }
        public void loadConfigFromXML()
        {
            try
            {
                // SelectSingleNode returns null for an empty document or one without a top-level
                // Config element, and that null root triggers the defaults below.
                XmlNode xmlNode = xmlDoc.SelectSingleNode("Config");

                root = xmlNode;
            }
            catch (Exception)
            {
            }
            if (root == null)
            {
                root = initDefaultConfig();
                saveConfigToXML();
            }
            XmlNodeList xnl = root.ChildNodes;
            // Each child's value attribute replaces any setting of the same name; a missing
            // attribute yields an empty string. workpath is skipped, so it always keeps the
            // startup folder set by Instance.
            foreach (XmlElement xe in xnl)
            {
                if (xe.Name != "workpath")    // 工作目录总是程序启动的目录
                    m_props[xe.Name] = xe.GetAttribute("value");
            }
        }
    }
}
