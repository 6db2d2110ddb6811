/*
 * Wraps one difficulty level's puzzle file, an XML document whose lvl root carries the level and a
 * library_version. Each puzzle is a child element named KLSUDOKU followed by the puzzle string.
 * Reload, run by the constructor, loads the file or starts an empty document and discards content
 * of another version. Changes stay in memory until Save writes the file.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Xml;
using SudokuPanel;

namespace SudokuImporter
{
    public class SudokuLibrary : IEnumerable
    {

        XmlNode root = null;
        int _lvl = 0;
        XmlDocument xmlDoc = new XmlDocument();
        String strLibraryFile = "";
        public readonly int library_version = 1;
        public SudokuLibrary(String strLibraryFile, int lvl)
        {
            this.strLibraryFile = strLibraryFile;
            this._lvl = lvl;
            Reload();
        }
        public static void removeSudokuPrefix(ref String strSudoku)
        {
            if (strSudoku.StartsWith("KLSUDOKU"))
            {
                // TrimStart drops any leading run of the characters K, L, S, U, D and O, which
                // equals removing the prefix when the puzzle itself starts with none of them.
                strSudoku = strSudoku.TrimStart("KLSUDOKU".ToCharArray());
            }
        }
        public void Save()
        {
            xmlDoc.Save(this.strLibraryFile);
        }
        public void Reload()
        {
            //check file exist
            if (File.Exists(strLibraryFile))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strLibraryFile);
                    xmlDoc = doc;
                }
                catch (Exception )
                {
                    // 读不出来时（例如别的程序正在写）保留已载入的题目，免得保存时清空题库
                }
            }
            else
            {
                xmlDoc = new XmlDocument();
            }

            //check version
            root = xmlDoc.SelectSingleNode("lvl");
            if (root != null)
            {
                String strVersion = ((XmlElement)root).GetAttribute("library_version");
                // A missing or different version empties the document, so the next Save overwrites
                // the file without its old puzzles.
                if (strVersion == "" || SudokuPanel.pubfun.str2int(strVersion) != library_version)
                {
                    xmlDoc = new XmlDocument();
                    root = null;
                }
            }

            //if not exist init it
            if (root == null)
            {
                XmlElement xe = xmlDoc.CreateElement("lvl");
                xe.SetAttribute("value", _lvl.ToString());
                xe.SetAttribute("library_version", library_version.ToString());
                root = xe;
                xmlDoc.AppendChild(root);
            }
        }

        public XmlNode insertSudoku(String strSudoku,bool save)
        {
            // The prefix keeps the name a valid XML element name, which cannot begin with a digit;
            // nothing checks for an existing copy, so duplicates are stored.
            XmlNode node = xmlDoc.CreateElement("KLSUDOKU" + strSudoku);
            root.AppendChild(node);
            if (save)
                Save();
            return node;
        }

        public XmlNode getSudoku(String strSudoku)
        {
            // Throws on an empty library; otherwise returns null when the puzzle is absent.
            if (Count < 1)
                throw (new Exception("sudoku library has no sudoku!"));
            return root.SelectSingleNode("KLSUDOKU" + strSudoku);
        }
        public XmlNode randGetSudoku()
        {
            if (Count < 1)
                throw (new Exception("sudoku library has no sudoku!"));
            Random r = new Random();
            // Picks a child index in [0, Count) using a new Random on each call.
            int index = r.Next(0, Count);
            return (root.ChildNodes[index]);
        }
        public bool removeSudoku(XmlNode xn)
        {
            try
            {
                // RemoveChild throws when xn is not a child of root, which is reported as false;
                // the file changes only on a later Save.
                root.RemoveChild(xn);
                return true;
            }
            catch (Exception )
            {
                return false;
            }
        }
        public int Count
        {
            get
            {
                return (root.ChildNodes.Count);
            }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (XmlNode xn in this.root)
            {
                yield return xn;
            }
        }
    }
}
