/*
 * Represents one grid square: its 1-based position, its digit (0 for empty) and nine candidate
 * flags, one per digit, stored at index digit-1. Setting the digit resets all flags, to none when
 * a digit is placed and to normal when it is cleared. candidates lists the digits whose flag is
 * exactly normal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SudokuPanel
{   
    [Serializable]
    public class number
    {
        int num;
        Point p;
        /// <summary>
        /// Positions that pubfun.isValidPoint rejects throw instead of being stored.
        /// </summary>
        public Point xy
        {
            get
            {
                return p;
            }
            set
            {
                if (pubfun.isValidPoint(value))
                    p = value;
                else
                    throw new Exception("invalid Point value to set!");
            }
        }
        public int[] candidates()//找候选数字的集合
        {
            // For example, if only the flags for 2 and 7 are normal, the result is {2, 7}. Flags
            // set to tag are not counted.
            List<int> r = new List<int>();
            for (int i = 1; i <= 9; ++i)
                if (this[i - 1] == pubfun.Flag.normal)
                    r.Add(i);
            return r.ToArray();
        }

        public int value
        {
            get
            {
                return num;
            }
            set
            {
                // Only 0 to 9 are accepted. Any assignment, even of the same digit, rebuilds every
                // candidate flag.
                if (value >= 0 && value < 10)
                {
                    num = value;
                    for (int i = 0; i < 9; ++i)
                        m_subnum[i] = this.num != 0 ? pubfun.Flag.none : pubfun.Flag.normal;
                }
                else
                    throw new Exception("invalid number value to set!");
            }
        }

        pubfun.Flag[] m_subnum = new pubfun.Flag[9];

        public number(Point p, int v)
        {
            this.xy = p;
            this.value = v;
            for (int i = 0; i < 9; ++i)
                m_subnum[i] = v != 0 ? pubfun.Flag.none : pubfun.Flag.normal;
        }

        /// <summary>
        /// idx is the 0-based slot, that is digit-1, checked by pubfun.isValidIndex.
        /// </summary>
        public pubfun.Flag this[int idx]
        {
            get
            {
                if (!pubfun.isValidIndex(idx))
                    throw new Exception("invalid index value!");

                return m_subnum[idx];
            }
            set
            {
                if (!pubfun.isValidIndex(idx))
                    throw new Exception("invalid index value!");
                m_subnum[idx] = value;
            }
        }
    }
}
