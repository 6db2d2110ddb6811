/*
 * Holds a 9×9 grid of number objects addressed by 1-based column x and row y. It keeps each cell's
 * candidate flags consistent with the digits in its row, column and box. Placing or clearing a
 * digit through the [x,y] indexer rewrites the peers' flags using iteratorX, iteratorY and
 * iteratorZ. Every change is collected as int[4] nodes and passed to puzzleChanged in one call.
 * Text import and export use row-major order, and getPuzzleStatus derives the game state from the
 * values and remaining candidates.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Drawing;

namespace SudokuPanel
{
    [Serializable]
    public class puzzle
    {
        /// <summary>
        /// getPuzzleStatus returns ZERO for an empty board, ERROR for a contradiction, PLAYING and
        /// SUCCESS. READY is not produced in this class.
        /// </summary>
        public enum Status
        {
            ZERO,READY,PLAYING,SUCCESS,ERROR
        }

        public number[,] m_numbers;
        /// <summary>
        /// Invoked only when at least one node was recorded. Kind 0 marks a digit change and kind 1
        /// a candidate flag change.
        /// </summary>
        public EventPuzzleChanged puzzleChanged=null;

        /// <summary>
        /// While true, the indexers silently drop assignments that clash with a digit already
        /// placed in the same row, column or box.
        /// </summary>
        public bool validate_set = true;


        public puzzle()
        {
            m_numbers = new number[9, 9];
            for (int i = 0; i < 9; ++i)
            {
                for (int j = 0; j < 9; ++j)
                {
                    Point p = new Point(j + 1, i + 1);
                    // Slot [j, i] gets point (j+1, i+1), so the first array index is the column
                    // minus one.
                    m_numbers[j, i] = new number(p, 0);
                }
            }
        }

        /// <summary>
        /// Goes through number.value, so every cell's flags return to normal. It skips the
        /// indexers, so no event fires.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < 9; ++i)
                for (int j = 0; j < 9; ++j)
                    this.m_numbers[j, i].value = 0;
        }

        public string exportPuzzleCompact()
        {
            return pubfun.deflatePuzzle(this.exportPuzzle());
        }

        public string exportPuzzle()
        {
            StringBuilder tmps = new StringBuilder();
            // The outer variable walks rows and the inner one columns, since this[y, x] is column
            // y of row x. For example, a board holding only 5 at column 2, row 1 starts
            // ".5.......".
            for (int x = 1; x <= 9; ++x)
            {
                for (int y = 1; y <= 9; ++y)
                    tmps.Append(this[y, x]);
                tmps.Append("\r\n");
            }
            return tmps.ToString().Replace("0", ".");

        }
        /// <summary>
        /// Blanks stay as '0'. With matrix false the result is one 81-character string.
        /// </summary>
        public string exportPuzzle(bool matrix)
        {
            StringBuilder tmps = new StringBuilder();
            for (int x = 1; x <= 9; ++x)
            {
                for (int y = 1; y <= 9; ++y)
                    tmps.Append(this[y, x]);
                if (matrix)  tmps.Append("\r\n");
            }
            return tmps.ToString();
        }

        public bool loadPuzzle(string str)
        {
            return this.loadPuzzle(str.ToCharArray());
        }

        public bool loadPuzzle(char[] pa)
        {
            // Snapshot of the current board, used to roll back when the new text conflicts.
            string oripuzzle = this.exportPuzzle();
            this.Clear();
            int cellsn = 0;
            foreach (char c in pa)
            {
                // Separators do not use up a cell position.
                if (c == '\r' || c == '\n' || c == ',' || c == ';')
                    continue;
                int r = c - '0';
                if (pubfun.isValidValue(r))
                {
                    int x = cellsn % 9 + 1;
                    int y = cellsn / 9 + 1;
                    // Stops once 81 cells have been read.
                    if (y > 9)
                        break;

                    // A flag of none means a peer already holds r. For example, "11" fails at
                    // (2,1) because (1,1) holds 1. The snapshot is then reloaded and the call
                    // returns false.
                    if (this[x, y, r] == pubfun.Flag.none)
                    {
                        this.loadPuzzle(oripuzzle.ToCharArray());
                        return false;
                    }
                    // Goes through the value indexer, so peer candidates update and puzzleChanged
                    // fires for each placed digit.
                    this[x, y] = r;
                }
                ++cellsn;
            }
            return true;
        }

        public number get_number(Point p)
        {
            return get_number(p.X, p.Y);
        }

        public number get_number(int x, int y)
        {
            return m_numbers[x - 1, y - 1];
        }

        /// <summary>
        /// The union of p's row, column and box without p itself, deduplicated by position. For a
        /// valid point this gives 8 + 8 + 4 = 20 cells.
        /// </summary>
        public List<number> get_group(Point p)
        {
            List<number> list = new List<number>();

            iterator[] itors = { new iteratorX(m_numbers, p), new iteratorY(m_numbers, p), new iteratorZ(m_numbers, p) };
            foreach (iterator i in itors)
                foreach (number n in i)
                {
                    bool b=false;
                    if (n.xy == p)
                        continue;

                    foreach (number vn in list)
                        if (vn.xy == n.xy)
                        {
                            b = true;
                            break;
                        }

                    if (!b)
                        list.Add(n);
                }
            return list;
        }

        public Status getPuzzleStatus()
        {
            int blanks = 0;
            foreach (number n in m_numbers)
            {
                if (n.value == 0)
                {
                    ++blanks;
                    // An empty cell with no normal candidate cannot be filled, so the board is
                    // reported as ERROR straight away.
                    if (n.candidates().Length == 0)
                        return Status.ERROR;
                }
            }
            if (blanks == 81) return Status.ZERO;
            if (blanks == 0)
            {
                for (int i = 1; i <= 9; ++i)
                {
                    // For each i, checks row i, column i and box i, the last one starting from
                    // basepoints[i-1].
                    iterator[] itor={new iteratorX(m_numbers,new Point(1,i)),
                                     new iteratorY(m_numbers,new Point(i,1)),
                                     new iteratorZ(m_numbers,pubfun.basepoints[i-1])};
                    foreach (iterator itorX in itor)
                    {
                        int[] mark = new int[9];
                        foreach (number n in itorX)
                        {
                            if (n.value > 0)
                                mark[n.value - 1]++;
                        }
                        // Every digit must appear exactly once; a missing or repeated digit gives
                        // ERROR.
                        foreach (int x in mark)
                            if (x != 1)
                                return Status.ERROR;
                    }
                }
                return Status.SUCCESS;
            }
            return Status.PLAYING;
        }

        /// <summary>
        /// Returns true when any cell in p's row, column or box, p included, holds n.
        /// </summary>
        public bool checkCell(Point p,int n)
        {
            iteratorX iterX = new iteratorX(this.m_numbers, p);
            iteratorY iterY = new iteratorY(this.m_numbers, p);
            iteratorZ iterZ = new iteratorZ(this.m_numbers, p);
            foreach (number x in iterX)
                if (x.value == n) 
                    return true; 

            foreach (number x in iterY)
                if (x.value == n)
                    return true;
            foreach (number x in iterZ)
                if (x.value == n) 
                    return true;

            return false;
        }

        /// <summary>
        /// x, y and cand are all 1-based.
        /// </summary>
        public pubfun.Flag this[int x, int y,int cand]
        {
            get
            {
                return this.m_numbers[x - 1, y - 1][cand - 1];
            }
            set
            {
                // Only raising a flag from none is checked. If a peer already holds cand, the set
                // is dropped with no change and no event.
                if (validate_set && value != pubfun.Flag.none && this.m_numbers[x - 1, y - 1][cand - 1]== pubfun.Flag.none)
                {
                    Point p = new Point(x, y);
                    iterator[] itors = { new iteratorX(m_numbers, p), new iteratorY(m_numbers, p), new iteratorZ(m_numbers, p) };
                    foreach (iterator i in itors)
                    {
                        foreach (number n in i)
                            if (n.value == cand)
                                return;
                    }
                }

                List<int[]> nodes = new List<int[]>();

                // Only a real change of the flag is recorded and reported.
                if (this.m_numbers[x - 1, y - 1][cand - 1] != value)
                    nodes.Add(new int[4]{1,x,y,cand});
                
                this.m_numbers[x - 1, y - 1][cand - 1] = value;
                if (puzzleChanged != null && nodes.Count > 0)
                    puzzleChanged(nodes);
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

        public int this[int x, int y]
        {
            get
            {
                return this.m_numbers[x - 1, y - 1].value;
            }
            set
            {
                // A filled cell has all flags at none, so while validate_set is on, a filled cell
                // cannot be changed straight to another digit. It must be cleared to 0 first. A
                // digit held by a peer is refused the same way.
                if (this.validate_set && value!=0 && this[x,y,value] == pubfun.Flag.none)
				{
                    return;
				}

                int  oldvalue = this.m_numbers[x - 1, y - 1].value;
                // Writing the current value again does nothing and raises no event.
                if (oldvalue == value) return;

                List<int[]> nodes = new List<int[]>();// 0:1-numedit/un-numedit edit;2:1-x,2-y,3-value
                nodes.Add(new int[4] { 0, x, y, value });

                // The number.value setter also resets this cell's own flags.
                this.m_numbers[x - 1, y - 1].value = value;

                Point p = new Point(x, y);
                iteratorX iterX = new iteratorX(this.m_numbers, p);
                iteratorY iterY = new iteratorY(this.m_numbers, p);
                iteratorZ iterZ = new iteratorZ(this.m_numbers, p);

                // Placing a digit removes it as a candidate from every cell in the row, column and
                // box, this one included. A kind-1 node is added only where the flag was not
                // already none.
                if (value > 0)
                {
                    iterator[] itors = { iterX, iterY, iterZ };
                    foreach (iterator i in itors)
                        foreach (number n in i)
                        {
                            if (n[value - 1]!=pubfun.Flag.none)                            
                                nodes.Add(new int[4] { 1, n.xy.X, n.xy.Y, value });
                            n[value - 1] = pubfun.Flag.none;
                        }
                }
                else
				{
                    // Clearing a digit: filled peers knock their digits out of this cell's freshly
                    // reset flags. Empty cells, including this one, get oldvalue back as normal
                    // when checkCell finds no cell in their own row, column or box holding it.
                    iterator[] itors = { iterX, iterY, iterZ };
                    foreach (iterator i in itors)
                        foreach (number n in i)
                        {
                            if (n.value != 0)
                                this.m_numbers[x - 1, y - 1][n.value - 1] = pubfun.Flag.none;
                            else if(!checkCell(n.xy, oldvalue))
							{	
                                // For example, clearing 5 at (1,1) gives (1,2) back candidate 5
                                // unless row 2, column 1 or the first box still holds a 5.
                                nodes.Add(new int[4] { 1, n.xy.X, n.xy.Y, oldvalue });
                                n[oldvalue - 1] = pubfun.Flag.normal;
							}
                        }
				}
                if (puzzleChanged != null && nodes.Count > 0)
                    puzzleChanged(nodes);
            }
        }
    }
}
