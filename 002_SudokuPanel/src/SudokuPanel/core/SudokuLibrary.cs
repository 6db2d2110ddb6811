/*
 * Keeps a collection of puzzles in an XML file. The root element lvl carries the level value and a
 * library_version attribute, and each puzzle is a child element named KLSUDOKU followed by the
 * puzzle text. The constructor loads the file through Reload. Insert and remove change only the
 * in-memory document, and nothing is written until Save runs or insertSudoku is called with save
 * set. Count and enumeration work on the root's child elements.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;

namespace SudokuPanel
{
    public class SudokuLibrary : IEnumerable
    {
        XmlDocument xmlDoc = new XmlDocument();
        XmlNode root;
        string strLibraryFile = "";
        Int32 _lvl;


        /// <summary>
        /// Reload discards a file whose root has a different or missing library_version and starts
        /// an empty library instead.
        /// </summary>
        public readonly int library_version = 1;

        public SudokuLibrary(string strLibraryFile, Int32 lvl)
        {
            this.strLibraryFile = strLibraryFile;
            _lvl = lvl;
            Reload();
        }

        public static void removeSudokuPrefix(ref string strSudoku)
        {
            // TrimStart with a character array removes the whole leading run of characters taken
            // from that letter set, not just one copy of the prefix.
            if (strSudoku.StartsWith("KLSUDOKU"))
                strSudoku=strSudoku.TrimStart(@"KLSUDOKU".ToCharArray());
        }

        public void Save()
        {
            xmlDoc.Save(strLibraryFile);
        }

        public void Reload()
        {
            if (File.Exists(strLibraryFile))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strLibraryFile);
                    xmlDoc = doc;
                }
                catch (Exception)
                {
                    // 读不出来时（例如别的程序正在写）保留已载入的题目，免得保存时清空题库
                }
            }
            else
                xmlDoc = new XmlDocument();

            root = xmlDoc.SelectSingleNode("lvl");
            if (root != null)
            {
                string strVersion=((XmlElement)root).GetAttribute("library_version");
                // For example, a file marked library_version="2" is replaced in memory by an empty
                // document. The file on disk stays unchanged until Save is called.
                if (strVersion == "" || pubfun.str2int(strVersion) != library_version)               
                {
                    xmlDoc = new XmlDocument();
                    root = null;
                }
            }

            if (root == null)
            {
                XmlElement root = xmlDoc.CreateElement("lvl");
                // The value attribute is written only when a fresh root is created, so a loaded
                // file keeps the level it already holds.
                root.SetAttribute("value", _lvl.ToString());
                root.SetAttribute("library_version", library_version.ToString());
                this.root = root;
                xmlDoc.AppendChild(this.root);
            }
        }

        public XmlNode insertSudoku(string strSudoku, bool save)
        {
            // The prefix turns the puzzle text into the element name. No duplicate check is made,
            // so getSudoku finds the first of any repeats.
            XmlNode node = xmlDoc.CreateElement("KLSUDOKU" + strSudoku);
            root.AppendChild(node);
            if (save)
                Save();
            return node;
        }

        public XmlNode getSudoku(string strSudoku)
        {
            return root.SelectSingleNode("KLSUDOKU"+strSudoku);
        }

        public XmlNode randGetSudoku()
        {
            Random rnd= new Random(); 
            // r falls in [0, Count). With an empty library, ChildNodes[0] returns null.
            int r = rnd.Next(0, this.Count);
            return root.ChildNodes[r];
        }

        /// <summary>
        /// Returns false when the puzzle is not found or removal throws. The change is not saved.
        /// </summary>
        public bool removeSudoku(string strSudoku)
        {
            try
            {
                XmlNode node=getSudoku(strSudoku);
                if (node == null) return false;
                root.RemoveChild(node);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool removeSudoku(XmlNode xn)
        {
            try
            {
                // RemoveChild throws when xn is not a child of root; that case returns false.
                root.RemoveChild(xn);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public int Count
        {
            get
            {
                return root.ChildNodes.Count;
            }
        }

        /// <summary>
        /// Returns false only when there is no root.
        /// </summary>
        public bool removeAll()
        {
            if (root != null)
            {
                root.RemoveAll();
                return true;
            }
            return false;
        }

        public IEnumerator GetEnumerator()
        {
            foreach (XmlNode xn in root)
                yield return xn;
        }
    }

}
