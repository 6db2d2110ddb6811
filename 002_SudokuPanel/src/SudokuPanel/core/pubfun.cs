/*
 * Holds helpers shared by the solver and the interface: candidate flags and puzzle text layouts,
 * range checks for digits and 1-based coordinates, precomputed index combinations, list set
 * operations, display names for cells and units, puzzle string layout, and time text. Points are
 * 1-based, with X the column and Y the row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace SudokuPanel
{
    // 各部分共用的辅助函数
    public static class pubfun
    {
        public enum Flag
        {
            none = 0,   // 不是候选数
            normal = 1, // 候选数
            /// <summary>
            /// Takes the value 2.
            /// </summary>
            tag         // 玩家标记排除的候选数
        }

        public enum PuzzleStringFormat
        {
            FormatLine91,       // 一行81个字符
            FormatMatrix9x9,    // 9行，每行9个字符
            FormatTableAscii    // 用 + - | 画出的表格
        }

        /// <summary>
        /// Maps the option text "2" and "3" to the matrix and table layouts; any other text, null
        /// included, gives the one-line layout.
        /// </summary>
        public static PuzzleStringFormat getFormatType(string str)
        {
            switch (str)
            {
                case "2":
                    return PuzzleStringFormat.FormatMatrix9x9;
                case "3":
                    return PuzzleStringFormat.FormatTableAscii;
                default:
                    return PuzzleStringFormat.FormatLine91;
            }
        }

        public static int str2int(string str)
        {
            int v;
            // Null or non-numeric text gives 0.
            return int.TryParse(str, out v) ? v : 0;
        }

        public static bool isValidValue(int v)
        {
            return v >= 1 && v <= 9;
        }

        public static bool isValidIndex(int idx)
        {
            return idx >= 0 && idx <= 8;
        }

        public static bool isValidPoint(Point p)
        {
            // Both coordinates must be 1..9, not 0-based indexes.
            return isValidValue(p.X) && isValidValue(p.Y);
        }

        // 每个九宫左上角的数格，下标为 九宫列 + 3 * 九宫行
        public static readonly Point[] basepoints = {
            new Point(1, 1), new Point(4, 1), new Point(7, 1),
            new Point(1, 4), new Point(4, 4), new Point(7, 4),
            new Point(1, 7), new Point(4, 7), new Point(7, 7) };

        // 下标0..8中每次取2、3、4个的所有组合，每行一个
        public static readonly int[,] comb2 = combination(2);
        public static readonly int[,] comb3 = combination(3);
        public static readonly int[,] comb4 = combination(4);

        /// <summary>
        /// Lists k-subsets of 0..8 in lexicographic order: after each row, the rightmost index
        /// still below its maximum 9 - k + j is raised and the indexes after it follow
        /// consecutively. Example for k 2: {0,8} becomes {1,2}, and {7,8} is the last row. The
        /// tables have 36, 84 and 126 rows for k 2, 3 and 4.
        /// </summary>
        private static int[,] combination(int k)
        {
            List<int[]> rows = new List<int[]>();
            int[] idx = new int[k];
            for (int i = 0; i < k; ++i)
                idx[i] = i;
            while (true)
            {
                rows.Add((int[])idx.Clone());
                int j = k - 1;
                while (j >= 0 && idx[j] == 9 - k + j)
                    --j;
                if (j < 0)
                    break;
                ++idx[j];
                for (int i = j + 1; i < k; ++i)
                    idx[i] = idx[i - 1] + 1;
            }
            int[,] r = new int[rows.Count, k];
            for (int i = 0; i < rows.Count; ++i)
                for (int j = 0; j < k; ++j)
                    r[i, j] = rows[i][j];
            return r;
        }

        // 并集，从小到大排列
        public static List<int> combin(List<int> a, IEnumerable<int> b)
        {
            // Keeps a as given, repeats included, and adds only values of b not already present.
            List<int> r = new List<int>(a);
            foreach (int v in b)
                if (!r.Contains(v))
                    r.Add(v);
            r.Sort();
            return r;
        }

        // 交集
        public static List<int> intersection_int(IEnumerable<int> a, IEnumerable<int> b)
        {
            // Keeps a's order and drops repeats.
            List<int> r = new List<int>();
            foreach (int v in a)
                if (find<int>(b, v) && !r.Contains(v))
                    r.Add(v);
            return r;
        }

        /// <summary>
        /// Keeps a's order and any repeats in a; matching uses the default equality of number.
        /// </summary>
        public static List<number> numbers_intersection(number[] a, number[] b)
        {
            List<number> r = new List<number>();
            foreach (number n in a)
                if (find<number>(b, n))
                    r.Add(n);
            return r;
        }

        public static bool find<T>(IEnumerable<T> list, T item)
        {
            foreach (T t in list)
                if (EqualityComparer<T>.Default.Equals(t, item))
                    return true;
            return false;
        }

        public static void swap<T>(ref T a, ref T b)
        {
            T t = a;
            a = b;
            b = t;
        }

        public static bool isSameBlock(Point a, Point b)
        {
            // Works on 1-based coordinates: X 3 and X 4 fall in block columns 0 and 1.
            return (a.X - 1) / 3 == (b.X - 1) / 3 && (a.Y - 1) / 3 == (b.Y - 1) / 3;
        }

        // 单位里候选数 cand 所在的数格
        public static List<Point> get_cand_pos(iterator itor, int cand)
        {
            // cand is a digit 1..9, read at index cand - 1.
            List<Point> r = new List<Point>();
            foreach (number n in itor)
                if (n[cand - 1] == Flag.normal)
                    r.Add(n.xy);
            return r;
        }

        // 链结点 x,y,cand[,强弱]：同一数格的同一候选数即同一结点
        public static bool is_same_chain_node(int[] a, int[] b)
        {
            // Only x, y and cand are compared, so an optional strength at index 3 is ignored.
            return a[0] == b[0] && a[1] == b[1] && a[2] == b[2];
        }

        public static string strRowName(int y)
        {
            // Row 1 gives "A".
            return ((char)('A' + y - 1)).ToString();
        }

        // 数格名：行字母 + 列数字，同面板的标尺
        public static string strPoint(Point p)
        {
            // Example: Point(5, 3) gives "C5".
            return strRowName(p.Y) + p.X;
        }

        public static string strPoints(IEnumerable<Point> points)
        {
            List<string> r = new List<string>();
            foreach (Point p in points)
                r.Add(strPoint(p));
            return string.Join(",", r.ToArray());
        }

        public static string strListInt(List<int> list)
        {
            // Example: 1, 2, 3 gives "{1,2,3}".
            return "{" + string.Join(",", list.ConvertAll(v => v.ToString()).ToArray()) + "}";
        }

        public static string strIteratorName(iterator itor)
        {
            // Names the unit from its first cell; the box number is block column + 3 * block row +
            // 1, so (4, 7) is box 8.
            Point p = itor.begin().value().xy;
            if (itor is iteratorX)
                return "第" + strRowName(p.Y) + "行";
            if (itor is iteratorY)
                return "第" + p.X + "列";
            // Any iterator that is neither iteratorX nor iteratorY is named as a box.
            return "第" + ((p.X - 1) / 3 + (p.Y - 1) / 3 * 3 + 1) + "宫";
        }

        // 去掉换行，得到一行81个数格
        public static string deflatePuzzle(string str)
        {
            return str.Replace("\r", "").Replace("\n", "");
        }

        public static string formatPuzzleString(string str, PuzzleStringFormat format)
        {
            string s = deflatePuzzle(str);
            // Text that is not exactly 81 characters after removing line breaks is returned as
            // that single line.
            if (format == PuzzleStringFormat.FormatLine91 || s.Length != 81)
                return s;
            StringBuilder sb = new StringBuilder();
            string line = "+---+---+---+\r\n";
            for (int y = 0; y < 9; ++y)
            {
                if (format == PuzzleStringFormat.FormatMatrix9x9)
                {
                    sb.Append(s.Substring(y * 9, 9));
                    // The ninth row gets no line break.
                    if (y < 8)
                        sb.Append("\r\n");
                    continue;
                }
                // A border goes before rows 1, 4 and 7 and once more at the end, and each row is
                // drawn as "|abc|def|ghi|".
                if (y % 3 == 0)
                    sb.Append(line);
                for (int x = 0; x < 3; ++x)
                    sb.Append("|" + s.Substring(y * 9 + x * 3, 3));
                sb.Append("|\r\n");
            }
            if (format == PuzzleStringFormat.FormatTableAscii)
                sb.Append(line.TrimEnd());
            return sb.ToString();
        }

        // 初始数的个数
        public static int getClueNumber(string str)
        {
            // Only digits 1..9 count; any other character, such as '0' or '.', is an empty cell.
            int n = 0;
            foreach (char c in str)
                if (c >= '1' && c <= '9')
                    ++n;
            return n;
        }

        public static string getSecondStr(int secs)
        {
            // Hours do not wrap: 3725 gives "01:02:05".
            return string.Format("{0:00}:{1:00}:{2:00}", secs / 3600, secs / 60 % 60, secs % 60);
        }

        public static string getSecondsDesc(int secs)
        {
            TimeSpan ts = TimeSpan.FromSeconds(secs);
            // Zero hours and minutes are left out: 61 gives "1分1秒" and 0 gives "0秒".
            return (ts.Hours > 0 ? ts.Hours + "个小时" : "") + (ts.Minutes > 0 ? ts.Minutes + "分" : "") + ts.Seconds + "秒";
        }
    }
}
