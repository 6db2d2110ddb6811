#region using
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;

#endregion

namespace SudokuPanel
{
    #region PuzzleGrid
    [Serializable]
    public class puzzle
    {
        #region variables
        public number[,] m_numbers;
        public EventPuzzleChanged puzzleChanged;
        public enum Status
        {
            ZERO, READY, PLAYING, SUCCESS, ERROR
        };
        public bool validate_set = true;
        #endregion

        #region construct
        public puzzle()
        {
            m_numbers = new number[9, 9];
            for (int y = 0; y < 9; ++y)
            {
                for (int x = 0; x < 9; ++x)
                {
                    Point p = new Point(x + 1, y + 1);
                    m_numbers[x, y] = new number(p, 0);
                }
            }
        }
        #endregion
        //清楚决局的数字，保留候选数
        public void Clear()
        {
            for (int y = 0; y < 9; ++y)
            {
                for (int x = 0; x < 9; ++x)
                {
                    m_numbers[x, y].value = 0;
                }
            }
        }
        //导出局数据
        public string exportPuzzleCompact()
        {
            return pubfun.deflatePuzzle(exportPuzzle());
        }
        public string exportPuzzle()
        {
            StringBuilder sb = new StringBuilder();
            for (int y = 1; y <= 9; ++y)
            {
                for (int x = 1; x <= 9; ++x)
                {
                    sb.Append(this[x, y]);
                }
                sb.Append("\r\n");
            }
            return sb.ToString().Replace("0", ".");
        }
        public string exportPuzzle(bool matrix)
        {
            StringBuilder sb = new StringBuilder();
            for (int y = 1; y <= 9; ++y)
            {
                for (int x = 1; x <= 9; ++x)
                {
                    sb.Append(this[x, y]);
                }
                if (matrix)
                    sb.Append("\r\n");
            }
            return sb.ToString();
        }
        //装载局数据
        public bool loadPuzzle(string str)
        {
            return loadPuzzle(str.ToCharArray());
        }
        public bool loadPuzzle(Char[] pa)
        {
            Clear();

            int pos = 0;
            String oldpuzzle = exportPuzzle();
            foreach (char c in pa)
            {
                if (c == '\r' || c == '\n' || c == ',' || c == ';')
                    continue;
                {
                    int v = c - '0';
                    if (pubfun.isValidValue(v))
                    {
                        int X = pos % 9 + 1;
                        int Y = pos / 9 + 1;
                        if (Y > 9)
                            break;
                        if (this[X, Y, v] == pubfun.Flag.none)
                        {
                            loadPuzzle(oldpuzzle.ToCharArray());
                            return false;
                        }
                        this[X, Y] = v;
                    }
                    pos++;
                }
            }
            return true;
        }
        #region access
        public number get_number(Point p)
        {
            return get_number(p.X, p.Y);
        }
        public number get_number(int x, int y)
        {
            return m_numbers[x - 1, y - 1];
        }
        public List<number> get_group(Point p)
        {
            List<number> vg = new List<number>();
            iterator[] itors =
			{
				new iteratorX(m_numbers,p),
				new iteratorY(m_numbers,p),
				new iteratorZ(m_numbers,p)
			};
            foreach (iterator itor in itors)
            {
                foreach (number num in itor)
                {
                    if (num.xy == p) continue;
                    bool b = false;
                    foreach (number num2 in vg)
                    {
                        if (num2.xy == num.xy) //not same object
                        {
                            b = true;
                            break;
                        }
                    }

                    if (!b) vg.Add(num);
                }
            }
            return vg;
        }
        public Status getPuzzleStatus()
        {
            int zero_cnt = 0;
            foreach (number _num in m_numbers)
            {
                if (_num.value == 0)
                {
                    zero_cnt++;
                    if (_num.candidates().Length == 0)
                        return Status.ERROR;
                }
            }
            //get number qty
            if (zero_cnt == 81)
                return Status.ZERO;
            if (zero_cnt == 0)
            {
                for (int i = 1; i <= 9; i++)
                {

                    iterator[] itorList = new iterator[3];
                    itorList[0] = (new iteratorX(m_numbers, new Point(1, i)));
                    itorList[1] = (new iteratorY(m_numbers, new Point(i, 1)));
                    itorList[2] = (new iteratorX(m_numbers, pubfun.basepoints[i - 1]));
                    foreach (iterator i_itor in itorList)
                    {
                        int[] ss = new int[9];
                        foreach (number _num in i_itor)
                        {
                            if (_num.value > 0)
                                ss[_num.value - 1]++;
                        }
                        foreach (int ii in ss)
                        {
                            if (ii != 1)
                                return Status.ERROR;
                        }
                    }
                }
                return Status.SUCCESS;
            }
            return Status.PLAYING;
        }

        public bool checkCell(Point p, int n)
        {
            iteratorX itorx = new iteratorX(m_numbers, p);
            iteratorY itory = new iteratorY(m_numbers, p);
            iteratorZ itorz = new iteratorZ(m_numbers, p);
            foreach (number _num in itorx)
            {
                if (_num.value == n)
                    return true;
            }
            foreach (number _num in itory)
            {
                if (_num.value == n)
                    return true;
            }
            foreach (number _num in itorz)
            {
                if (_num.value == n)
                    return true;
            }
            return false;
        }
        public pubfun.Flag this[int x, int y, int cand]
        {
            get
            {
                return m_numbers[x - 1, y - 1][cand - 1];
            }
            set
            {
                if (validate_set == true && value != pubfun.Flag.none && m_numbers[x - 1, y - 1][cand - 1] == pubfun.Flag.none)
                {

                    Point ppp = new Point(x, y);
                    iterator[] itors = new iterator[3];
                    itors[0] = new iteratorX(m_numbers, ppp);
                    itors[1] = new iteratorY(m_numbers, ppp);
                    itors[2] = new iteratorZ(m_numbers, ppp);
                    foreach (iterator itor in itors)
                    {
                        foreach (number num in itor)
                        {
                            if (num.value == cand)
                                return;
                        }
                    }

                }

                List<int[]> ai = new List<int[]>();

                if (m_numbers[x - 1, y - 1][cand - 1] != value)
                    ai.Add(new int[] { 1, x, y, cand });
                m_numbers[x - 1, y - 1][cand - 1] = value;
                if (puzzleChanged != null && ai.Count > 0)
                    puzzleChanged(ai);
            }
        }
        public pubfun.Flag this[Point p, int cand]
        {
            get
            {
                return this[p.X, p.Y, cand];
            }
            set
            {
                this[p.X, p.Y, cand] = value;
            }
        }
        public int this[Point p]
        {
            get
            {
                return this[p.X, p.Y];
            }
            set
            {
                this[p.X, p.Y] = value;
            }
        }
        //最初级AI功能属性,注意:数值范围1<->9
        public int this[int x, int y]
        {
            get
            {
                return m_numbers[x - 1, y - 1].value;
            }
            set
            {
                if (validate_set == true && value != 0 && this[x, y, value] == pubfun.Flag.none)
                {
                    return;
                }
                int lastvalue = this.m_numbers[x - 1, y - 1].value;
                if (lastvalue == value) return;

                List<int[]> changelist = new List<int[]>();

                changelist.Add(new int[] { 0, x, y, value });
                this.m_numbers[x - 1, y - 1].value = value; //set the value free;

                Point p = new Point(x, y);
                iteratorX itorx = new iteratorX(m_numbers, p);
                iteratorY itory = new iteratorY(m_numbers, p);
                iteratorZ itorz = new iteratorZ(m_numbers, p);
                if (value > 0)
                {
                    iterator[] itors = new iterator[3];
                    itors[0] = itorx;
                    itors[1] = itory;
                    itors[2] = itorz;
                    foreach (iterator itor in itors)
                    {
                        foreach (number num in itor)
                        {
                            if (num[value - 1] != pubfun.Flag.none)
                                changelist.Add(new int[] { 1, num.xy.X, num.xy.Y, value });
                            num[value - 1] = pubfun.Flag.none;
                        }

                    }
                }
                else
                {
                    iterator[] itors = new iterator[3];
                    itors[0] = itorx;
                    itors[1] = itory;
                    itors[2] = itorz;
                    foreach (iterator itor in itors)
                    {
                        foreach (number num in itor)
                        {
                            if (num.value != 0)
                                m_numbers[x - 1, y - 1][num.value - 1] = pubfun.Flag.none;
                            else if (!checkCell(num.xy, lastvalue))
                            {
                                changelist.Add(new int[] { 1, num.xy.X, num.xy.Y, lastvalue });
                                num[lastvalue - 1] = pubfun.Flag.normal;
                            }

                        }
                    }
                }
                if (puzzleChanged != null && changelist.Count > 0)
                    puzzleChanged(changelist);
            }
        }
        #endregion
    }
    #endregion
}
