/*
 * Holds the program's settings as string key/value pairs in memory, backed by Config.xml in the
 * startup directory, and runs two background threads. Instance() builds the single object, loads
 * the file, bumps a run counter and starts both threads. Every read and write of a setting goes
 * through the locked indexer, so the UI and both threads share m_props. One thread keeps each
 * difficulty's puzzle library topped up by generating, grading and filing new puzzles. The other
 * checks a remote package list for a newer version at a configured interval. notifyExit stops and
 * joins both threads before writing the settings back to disk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Threading;
using System.Net;
using System.Reflection;

namespace SudokuPanel
{
    // config save&load
    public class ConfigInfo
    {
        private ConfigInfo()
        {
        }
        #region 单例
        /// <summary>
        /// Five difficulty names. The length of this array sets how many puzzle libraries exist,
        /// which lvl_N_xml keys are written by default, and which library is last and so takes any
        /// harder puzzle.
        /// </summary>
        public static readonly string[] lvlList = new string[] {
            "容易", "普通", "困难", "极难", "骨灰"};
        private static ConfigInfo m_instance = null;
        /// <summary>
        /// Creates the instance on the first call only. workpath is set before Load because Load
        /// and saveConfigToXML build file paths from it. After Load, run_count goes up by one and
        /// both background threads start, so the first call waits on file reading but not on
        /// generation or downloads.
        /// </summary>
        public static ConfigInfo Instance()
        {
            lock ("ConfigInfo")
            {
                if (m_instance == null)
                {
                    m_instance = new ConfigInfo();
                    m_instance.m_props["workpath"] = Application.StartupPath;
                    m_instance.Load();
                    // An absent run_count is read with an empty default, so the key is not stored
                    // until this write puts it into m_props.
                    m_instance["run_count"] = (pubfun.str2int(m_instance["run_count"]) + 1).ToString();
                    m_instance.StartThread();
                }
                return m_instance;
            }
        }
        #endregion

        /// <summary>
        /// xmlDoc and root are set by Load and loadConfigFromXML and reused by saveConfigToXML, so
        /// saving depends on Load having run first; Instance guarantees that order.
        /// </summary>
        XmlDocument xmlDoc;
        XmlNode root;
        string strXmlFilename;

        public Thread chkNewVersionThread = null;
        /// <summary>
        /// The version thread writes this flag while other threads read it. It is volatile so a
        /// value set on the background thread is seen elsewhere without taking a lock.
        /// </summary>
        volatile bool _hasNewVersion = false;
        /// <summary>
        /// Copied from checkUpdate's argument. When it is true, threadCheckNewVersion ignores the
        /// check interval.
        /// </summary>
        volatile bool _forceCheck = false;
        public bool hasNewVersion
        {
            set { _hasNewVersion = value; }
            get { return _hasNewVersion; }
        }
        #region 函数引用的 xml 配置文件的动态属性
        public bool bUseKeyboard
        {
            // These flags read through the defaulting indexer, so the first read stores the
            // default and it is saved with the other settings. A value that str2int turns into a
            // number above zero means on.
            get { return pubfun.str2int(this["use_keyboard", "0"]) > 0; }
        }
        public bool bShowHotspot
        {
            get { return pubfun.str2int(this["show_hotspot", "1"]) > 0; }
        }
        public bool bHotspotWithMouse
        {
            get { return pubfun.str2int(this["hotspot_with_mouse", "1"]) > 0; }
        }
        #endregion

        #region 封装 xml 属性
        /// <summary>
        /// Maps a setting name to its string value. Every key here, including workpath, is written
        /// to Config.xml by saveConfigToXML.
        /// </summary>
        private Hashtable m_props = new Hashtable();           // 属性存放
        private Hashtable m_toplist = new Hashtable();         // 宣传位置           
        #endregion

        // 在这里建立生成的线程
        Thread chkThread = null;
        /// <summary>
        /// Set by notifyExit, or by threadMain itself when library building is turned off. The
        /// generator polls it between sleeps and between generated puzzles.
        /// </summary>
        volatile bool stopThread = false;
        /// <summary>
        /// Puzzles are generated only while this is true. When it is false, the attempt loop gives
        /// up on the current library, and the thread waits for its next round.
        /// </summary>
        public volatile bool working = false;

        public void notifyWorking(bool workflag)
        {
            this.working = workflag;
        }

        /// <summary>
        /// The order matters. The generator is told to stop and joined first. Then the version
        /// check is joined, because it writes last_update_time and the new_package_* keys into the
        /// settings. Only then is everything saved.
        /// </summary>
        public void notifyExit()
        {
            if (this.chkThread.IsAlive)
            {
                stopThread = true;
                chkThread.Join();
            }
            if (chkNewVersionThread != null)
                chkNewVersionThread.Join();   // 检查更新写入的设置也要保存
            Save();
        }

        private void threadCheckNewVersion()
        {
            lock (chkNewVersionThread) // 尽量长的时间独占这个锁, 直到此线程退出的时候
            {
                try
                {
                    DateTime today = DateTime.Now;
                    DateTime last_update_time;
                    try
                    {
                        // An absent or unparsable time falls back to now. With the default
                        // interval of 7 days the check is then skipped, and only a forced call
                        // proceeds.
                        last_update_time = DateTime.Parse(this["last_update_time"]);
                    }
                    catch (Exception)
                    {
                        last_update_time = today;
                    }
                    int check_interval_days = pubfun.str2int(this["check_interval_days", "7"]);
                    last_update_time = last_update_time.AddDays(check_interval_days);  // 在原始日期上加上 x 天
                    // Example: a stored time 3 days ago plus an interval of 7 gives a date 4 days
                    // ahead. That is later than today, so nothing is checked.
                    if ((last_update_time > today) && (!_forceCheck))
                    {
                        return;
                    }
                    // 记录下此次的执行时间,
                    this["last_update_time"] = today.ToString("yyyy-MM-dd HH:mm:ss");
                    // Both the cached version and the downloaded version are compared against this
                    // version string of the running assembly.
                    string AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    // Suppose an earlier check recorded a version that still differs from the
                    // running one, together with a URL. That result is reused and the flag is
                    // raised without another download.
                    if ((this["new_package_version"] != "") && (this["new_package_version"] != AssemblyVersion))
                    {
                        if (this["new_package_url"] != "")
                        {
                            _hasNewVersion = true;
                            return;
                        }
                    }
                    // These keys are cleared before downloading. A failed download or parse ends
                    // in the catch below, so no stale announcement is left to be saved.
                    this["new_package_version"] = "";
                    this["new_package_url"] = "";
                    // 访问软件发布网站, 并读取配置列表
                    WebClient wc = new WebClient();
                    // The list is downloaded to PackageList.xml in the startup directory,
                    // replacing any earlier copy, and then read back from disk.
                    string filenamePackageList = Path.Combine((string)m_props["workpath"], "PackageList.xml");
                    Uri uriPackageList = new Uri(this["packagelist", "http://packages.example/PackageList.xml"]);
                    using (wc) wc.DownloadFile(uriPackageList, filenamePackageList);
                    if (File.Exists(filenamePackageList))
                    {
                        XmlDocument doc = new XmlDocument();
                        // With a null resolver, the document does not fetch external DTDs or
                        // entities.
                        doc.XmlResolver = null;
                        doc.Load(filenamePackageList);
                        XmlElement xmlPackageList = (XmlElement)doc.SelectSingleNode("PackageList");
                        foreach (XmlElement xmlOne in xmlPackageList.ChildNodes)
                        {
                        }
                        // 取得服务器最新版本号
                        XmlElement xmlLastVersion = (XmlElement)xmlPackageList.SelectSingleNode("last_version");
                        string lastVersion = xmlLastVersion.GetAttribute("value");
                        if (lastVersion != AssemblyVersion)
                        {
                            // The element name comes from the version string with dots replaced by
                            // underscores. For example, a last_version value a.b.c.d looks up
                            // version_a_b_c_d and takes its url attribute.
                            XmlElement xmlThisVersion = (XmlElement)xmlPackageList.SelectSingleNode("version_" + lastVersion.Replace(".", "_"));
                            string lastDownloadURL = xmlThisVersion.GetAttribute("url");
                            this["new_package_url"] = lastDownloadURL;
                            this["new_package_version"] = lastVersion;
                            _hasNewVersion = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Starts the generator thread, then an unforced version check. Both run in the background,
        /// so Instance returns without waiting for either.
        /// </summary>
        protected void StartThread()
        {
            // 创建一个线程对象与之绑定
            this.chkThread = new Thread(new ThreadStart(threadMain));

            // 通过 Start 方法通知线程对象开始执行绑定的方法
            this.chkThread.Start();
            checkUpdate(false);
        }

        /// <summary>
        /// Only one version check runs at a time. If one is still alive, the call returns at once,
        /// although the force flag has already been stored.
        /// </summary>
        public void checkUpdate(bool force)
        {
            lock (this)
            {
                this._forceCheck = force;
                if ((chkNewVersionThread != null) && chkNewVersionThread.IsAlive)
                {
                    return;
                }
                chkNewVersionThread = new Thread(new ThreadStart(threadCheckNewVersion));
                chkNewVersionThread.Start();
            }
        }

        /// <summary>
        /// Generator loop. After an initial wait it repeatedly reloads each difficulty library.
        /// While a library holds fewer than sl_num puzzles and working is true, it generates
        /// puzzles. Each new puzzle is graded by its hardest technique and filed by that grade, so
        /// the library being topped up is not necessarily the one that receives it. Any exception,
        /// including the stop signal thrown inside, ends the thread.
        /// </summary>
        private void threadMain()
        {
            this["build_sudoku_library"] = this["build_sudoku_library", "1"];
            // A value of "0" turns generation off for this run.
            if (this["build_sudoku_library", "1"] == "0")
            {
                stopThread = true;
                return;
            }

            // 从配置文件里读取数独库文件列表
            int tmp;
            // Waits up to 100 pauses of 100 ms, about 10 s, before touching the libraries. The
            // wait ends early if a stop is requested.
            for (tmp = 0; tmp < 100 && !stopThread; tmp++)
            {
                Thread.Sleep(100);
            }

            SudokuLibrary[] arrSL;
            arrSL = new SudokuLibrary[ConfigInfo.lvlList.Length];
            // Levels are 1-based in the setting keys and file names (lvl_1_xml defaults to
            // lvl1.xml) but 0-based in arrSL.
            for (int lvl = 1; lvl <= ConfigInfo.lvlList.Length; lvl++)
            {
                string lvlFilename = this["lvl_" + lvl + "_xml", "lvl" + lvl + ".xml"];
                arrSL[lvl - 1] = new SudokuLibrary(Path.Combine((string)this.m_props["workpath"], lvlFilename), lvl);
            }

            // 取得每一级难度需要的最小数量, 以及每次挑战的时间间隔
            int sl_num = pubfun.str2int(this["sl_num", "100"]);
            int sl_check_interval = pubfun.str2int(this["sl_check_interval", "10000"]);
            // Example: the default of 10000 gives 100 pauses of 100 ms below, about 10 s between
            // rounds. The stop flag is checked before each pause.
            int sl_check_delay = sl_check_interval / 100;
            #region 创建 SudokuGenerator 类
            SudokuGenerator sudokuGenerator = new SudokuGenerator();
            #endregion

            try
            {
                while (!stopThread)
                {
                    for (int lvl = 0; lvl < arrSL.Length; lvl++)
                    {
                        arrSL[lvl].Reload();    // 游戏和导入工具也会改写题库文件
                        int cnt = 0;
                        if (arrSL[lvl].Count < sl_num)
                        {
                            // Each library gets at most 50 attempts per round. After the 50th
                            // attempt, the failed test cnt++ < 50 leaves cnt at 51, which the cnt
                            // > 50 check below detects. Reaching sl_num short-circuits the test,
                            // so cnt stays at 50 or less.
                            while ((arrSL[lvl].Count < sl_num) && (cnt++ < 50))
                            {
                                if (stopThread)
                                {
                                    throw new Exception("thread has recv stop signal!");
                                }
                                Thread.Sleep(10);
                                if (!working)
                                {
                                    break;
                                }
                                #region 核心代码段
                                // 方法一为使用 dlx 算法生成的全排列, 挖洞的时候不追求对称性
                                string strInfo = "";
                                // The generator also fills strInfo with a second string. Later it
                                // is loaded as a full grid, and its cells are copied into the
                                // puzzle.
                                string strNewSudoku = sudokuGenerator.do_dlx_generator(ref strInfo);
                                puzzle dig = new puzzle();
                                dig.loadPuzzle(strNewSudoku.ToCharArray());
                                solver sol = new solver(dig);
                                sol.strResult = strInfo;
                                sol.background = true;
                                sol.isSingleStep = true;
                                // The solver runs in background, single-step mode. Its opsteps
                                // hold one list of operations per step, and the grading below
                                // reads only those.
                                sol.do_solve();
                                int iLogLvl = 0;
                                // iLogLvl ends as the highest operation.lvl over every operation
                                // in every step, a value from 1 to 6.
                                foreach (operation.SolveHelper h in Enum.GetValues(typeof(operation.SolveHelper)))
                                {
                                    foreach (List<operation> os in sol.opsteps)
                                    {
                                        foreach (operation o in os)
                                        {
                                            if (operation.lvl(o.helper) > iLogLvl)
                                            {
                                                iLogLvl = operation.lvl(o.helper);
                                            }
                                        }
                                    }
                                }
                                // The grade is used directly as an index, so grade 1 goes to
                                // arrSL[1] and grade 4 to arrSL[4]. Grades 5 and 6 lie past the
                                // last index and go to the last library.
                                if (iLogLvl < arrSL.Length)
                                {
                                    arrSL[iLogLvl].Reload();
                                    arrSL[iLogLvl].insertSudoku(strNewSudoku, true);
                                }
                                else
                                {
                                    arrSL[arrSL.Length - 1].Reload();
                                    arrSL[arrSL.Length - 1].insertSudoku(strNewSudoku, true);
                                }
                                // lvl never returns 0, so arrSL[0] cannot be reached through the
                                // index above. While it is short, a puzzle that needed more than
                                // grade 1 is also made easier by filling cells, and the result is
                                // filed here.
                                if (arrSL[0].Count < sl_num)
                                {
                                    if (iLogLvl > 1)
                                    {
                                        // 寻找在 easy 级别无法推理出来的点, 必须将其填入
                                        dlx_solver dlx = new dlx_solver();
                                        puzzle sol_dlx = new puzzle();
                                        sol_dlx.loadPuzzle(strInfo);
                                        // Each pass restarts dig from the current puzzle. For
                                        // every step whose first operation needs a grade above 1,
                                        // it fills that operation's first cell from the solution
                                        // grid. The loop ends when a solve uses only grade-1 first
                                        // operations, and that puzzle goes into arrSL[0].
                                        while (true)
                                        {
                                            bool foundHarder = false;
                                            dig.loadPuzzle(strNewSudoku);
                                            foreach (List<operation> os in sol.opsteps)
                                            {
                                                operation o = os[0];
                                                if (operation.lvl(o.helper) > 1)
                                                {
                                                    Point p = o.m_points[0];
                                                    dig[p] = sol_dlx[p];
                                                    foundHarder = true;
                                                }
                                            }
                                            if (!foundHarder)
                                            {
                                                arrSL[0].Reload();
                                                arrSL[0].insertSudoku(strNewSudoku, true);
                                                break;
                                            }
                                            strNewSudoku = dig.exportPuzzleCompact();
                                            // Adding givens from the solution should leave exactly
                                            // one solution. Any other count throws, which ends the
                                            // generator thread through the outer catch.
                                            if (dlx.solution_count(strNewSudoku) != 1)
                                            {
                                                throw new Exception("has error here!");
                                            }
                                            // The re-solve produces the steps for the next pass.
                                            // This solver is not set to background or single-step
                                            // mode like the first one.
                                            strInfo = dlx.do_solve(strNewSudoku);
                                            sol = new solver(dig);
                                            sol.do_solve();
                                        }
                                    }
                                }
                                #endregion
                            }
                            arrSL[lvl].Reload();
                            arrSL[lvl].Save();
                            // The 50 attempts for this library ran out. The remaining libraries
                            // are skipped this round, and the thread goes straight to the pause.
                            if (cnt > 50)
                            {
                                break;
                            }
                        }
                        if (stopThread)
                        {
                            throw new Exception("thread has recv stop signal!");
                        }
                    }
                    // 每次运行后休息 sl_check_delay, 1 秒钟检查一次是否有退出信号
                    for (int i = 0; i < sl_check_delay; i++)
                    {
                        if (stopThread)
                        {
                            throw new Exception("thread has recv stop signal!");
                        }
                        Thread.Sleep(100);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #region 定义的一些操作 xml 的简单方法
        /// <summary>
        /// Shorthand for the two-argument indexer with an empty default. An absent key reads as ""
        /// and is not stored.
        /// </summary>
        public string this[string index]
        {
            get { return this[index, ""]; }
            set { this[index, ""] = value; }
        }
        /// <summary>
        /// Reads and writes lock on this object, the same lock the XML save and load take. Example:
        /// this["sl_num", "100"] on a missing key stores "100" and returns it; with an empty
        /// default nothing is stored.
        /// </summary>
        public string this[ string index, string Default ]
        {
            get
            {
                lock (this)
                {
                    if (m_props.ContainsKey(index))
                    {
                        return (string)m_props[index];
                    }
                    else
                    {
                        if (Default != "")
                        {
                            m_props[index] = Default;
                        }
                        return Default;
                    }
                }
            }
            set
            {
                lock (this)
                {
                    m_props[index] = value;
                }
            }
        }
        public void Save()
        {
            saveConfigToXML();
        }
        /// <summary>
        /// Needs workpath to be set first. When Config.xml is absent, the document stays empty and
        /// loadConfigFromXML builds the defaults.
        /// </summary>
        public void Load()
        {
            const string CONSTXMLFILENAME = "Config.xml";             // 取用程序目录的下级目录
            strXmlFilename = Path.Combine((string)m_props["workpath"], CONSTXMLFILENAME); // 保存xml文件路径

            xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            if (File.Exists(strXmlFilename))
            {
                xmlDoc.Load(strXmlFilename);
            }
            loadConfigFromXML();
        }
        #endregion

        #region XML 文件保存与读取(通用)
        /// <summary>
        /// For each setting, the first element with that tag anywhere in the document receives the
        /// value. A name with no element gets a new child of root. Afterwards the whole document is
        /// written to disk.
        /// </summary>
        public void saveConfigToXML()
        {
            lock (this)
            {
                foreach (DictionaryEntry de in m_props)
                {
                    string key = (string)de.Key;
                    XmlNodeList xmlarr = xmlDoc.GetElementsByTagName(key);
                    if (xmlarr.Count == 0)
                    {
                        // 添加新的节点
                        XmlElement xmlOne = xmlDoc.CreateElement(key);
                        root.AppendChild(xmlOne);
                        xmlOne.SetAttribute("value", (string)(de.Value));
                    }
                    else
                    {
                        foreach (XmlElement nodeOne in xmlarr)
                        {
                            if (nodeOne.NodeType == XmlNodeType.Element)
                            {
                                nodeOne.SetAttribute("value", (string)(de.Value));
                                break;  // 仅修改一个节点
                            }
                        }
                    }
                }
                
                xmlDoc.Save(strXmlFilename);
            }
        }
        /// <summary>
        /// Builds a Config root holding lvl = 1 and writes the file at that point. The entries
        /// lvl_1_xml to lvl_5_xml (lvl1.xml to lvl5.xml) are added after that write. They reach
        /// disk through the saveConfigToXML call that follows in loadConfigFromXML.
        /// </summary>
        private XmlNode initDefaultConfig()
        {
            XmlNode rootLocal = xmlDoc.CreateElement("Config");
            xmlDoc.AppendChild(rootLocal);
            XmlElement xmlOne = xmlDoc.CreateElement("lvl");
            rootLocal.AppendChild(xmlOne);
            xmlOne.SetAttribute("value", "1");
            xmlDoc.Save(strXmlFilename);
            for (int i = 1; i <= ConfigInfo.lvlList.Length; i++)
            {
                string item = "lvl_" + i + "_xml";
                string value = "lvl" + i + ".xml";
                xmlOne = xmlDoc.CreateElement(item);
                rootLocal.AppendChild(xmlOne);
                xmlOne.SetAttribute("value", value);
            }
            return rootLocal;
        }
        /// <summary>
        /// Copies every child element of Config into m_props, keyed by element name, with its value
        /// attribute as the value. A key already present is overwritten by the file's value.
        /// </summary>
        public void loadConfigFromXML()
        {
            lock (this)
            {
                try
                {
                    root = xmlDoc.SelectSingleNode("Config");
                }
                catch (Exception)
                {
                }
                if (root == null)
                {
                    root = initDefaultConfig();
                    // 覆盖掉默认文件内容, 免得出现解析问题
                    saveConfigToXML();
                }
                foreach (XmlElement xmlOne in root.ChildNodes)
                {
                    // Skipping workpath keeps the startup path that Instance set, whatever the
                    // file holds.
                    if (xmlOne.Name != "workpath")    // 工作目录总是程序启动的目录
                        m_props[xmlOne.Name] = xmlOne.GetAttribute("value");
                }
            }
        }
        #endregion
    }
}
