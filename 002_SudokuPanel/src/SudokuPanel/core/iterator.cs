/*
 * Walks the nine cells of one row, column or 3×3 box of a puzzle's number[9,9] grid, using 1-based
 * points. Each subclass sets head and tail in its constructor. begin and end return new iterators
 * at those points, while next and last move the current point of the same object and stop at the
 * ends. The enumerator yields the begin value and then advances until isEnd, so a foreach over any
 * subclass visits nine cells. The file also declares the delegate puzzle uses to report changes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;

namespace SudokuPanel
{
    public abstract class iterator : IEnumerable
    {
        /// <summary>
        /// The caller's grid array, indexed [x-1, y-1].
        /// </summary>
        protected number[,] numbers;
        /// <summary>
        /// p is the current position; head and tail are the first and last positions of the row,
        /// column or box.
        /// </summary>
        protected Point p;
        protected Point head;
        protected Point tail;

        public abstract iterator begin();
        public abstract iterator end();
        public abstract iterator next();
        public abstract iterator last();

	    private iterator() {}
        public bool isBegin()
        {
            return this.p == this.head;
        }
        public bool isEnd()
        {
            return this.p == this.tail;
        }
        /// <summary>
        /// Rejects points that pubfun.isValidPoint refuses. Subclass constructors then set head and
        /// tail around p.
        /// </summary>
        public iterator(number[, ] numbers, Point p)
        {
            if (!pubfun.isValidPoint(p))
                throw new Exception("Bad Point value!");

            this.p = p;
            this.numbers = numbers;
        }
        /// <summary>
        /// Compares head and tail only, so two iterators over the same line or box are equal even
        /// at different positions.
        /// </summary>
        public bool isEqual(iterator itor)
        {
            if (this.head == itor.head && this.tail == itor.tail)
                return true;
            return false;
        }
        public number value()
        {
            return numbers[p.X-1,p.Y-1];
        }
        /// <summary>
        /// idx picks the cell by its offset from begin, and idx2 picks a candidate flag inside that
        /// cell.
        /// </summary>
        public pubfun.Flag this[int idx,int idx2]
        {
            get
            {
                if (!pubfun.isValidIndex(idx) || !pubfun.isValidIndex(idx2))
                    throw new Exception("Invalid Index Value");

                return this[idx][idx2];
            }
            set
            {
                if (!pubfun.isValidIndex(idx) || !pubfun.isValidIndex(idx2))
                    throw new Exception("Invalid Index Value");
                this[idx][idx2]= value;
            }
        }
        public number this[int idx]
        {
            get
            {
                if (!pubfun.isValidIndex(idx))
                    throw new Exception("Invalid Index Value");

                // The cell is reached by stepping next idx times from begin. For an iteratorZ
                // whose head is (1,1), offset 4 gives (2,2), the centre of the box.
                Point p2 = this.p;
                iterator itor=this.begin();
                while (0 < idx--)
                    itor = itor.next();
                
                number num=itor.value();
                this.p = p2;
                return num;
            }
        }

        public bool ContainPoint(Point p)
        {
            // An inclusive rectangle test; for iteratorX and iteratorY the rectangle is a single
            // row or column.
            return head.X <= p.X && head.Y <= p.Y && p.X <= tail.X && p.Y <= tail.Y;
        }
        public IEnumerator GetEnumerator()
        {
            // Enumeration advances a begin copy, so the position of the iterator being enumerated
            // is not touched.
            iterator itor=this.begin();
            number n=itor.value();
       		yield return n;
            do
			{
			    itor=itor.next();
                n=itor.value();
 		        yield return n;
            }while(!itor.isEnd());
        }
    }

    public class iteratorX : iterator
    {
        public iteratorX(number[, ] numbers, Point p)
            : base(numbers, p)
        {
            // A row walk: head and tail share p's row y, with x equal to 1 and 9.
            this.head = p;
            this.head.X = 1;
            this.tail = p;
            this.tail.X = 9;
        }

        public override iterator next()
        {
            // Clamps at column 9, so calling next at the tail leaves the position unchanged.
            if (p.X < 9)
                p.X += 1;
            return this;
        }
        public override iterator last()
        {
            if (p.X > 1)
                p.X -= 1;
            return this;
        }

        public override iterator begin()
        {
            iteratorX te = new iteratorX(numbers, head);
            return te;
        }
        public override iterator end()
        {
            iteratorX te = new iteratorX(numbers, tail);
            return te;
        }
    }
    public class iteratorY : iterator
    {
        public iteratorY(number[, ] numbers, Point p) : base(numbers,p)
        {
            // A column walk: head and tail share p's column x, with y equal to 1 and 9.
            this.head = p;
            this.head.Y = 1;
            this.tail = p;
            this.tail.Y = 9;
        }
        public override iterator next()
        {
            if (p.Y < 9)
                p.Y += 1;
            return this;
        }
        public override iterator last()
        {
            if (p.Y > 1)
                p.Y -= 1;
            return this;
        }
        public override iterator begin()
        {
            iteratorY te = new iteratorY(numbers, head);
            return te;
        }
        public override iterator end()
        {
            iteratorY te = new iteratorY(numbers, tail);
            return te;
        }
    }
    public class iteratorZ : iterator
    {
        public iteratorZ(number[, ] numbers, Point p)
            : base(numbers, p)
        {
            // Box index from the point. For example, p=(5,7) gives vx=1, vy=2 and basepoints[7].
            // tail is head plus (2,2), so the two points span a 3×3 block.
            int vx = (p.X - 1) / 3;
            int vy = (p.Y - 1) / 3;
            this.head = pubfun.basepoints[vx + 3 * vy];
            this.tail = new Point(this.head.X + 2, this.head.Y + 2);
        }
        public override iterator next()
        {
            // Moves right and wraps to head.X on the next row. For a box whose head is (4,1),
            // (6,1) steps to (4,2). At the tail it stays put.
            if (this.isEnd()) return this;
            
            p.X += 1;
            if (p.X > tail.X)
            {
                p.X = head.X; 
                p.Y += 1;
            }
            return this;
        }

        public override iterator last()
        {
            if (this.isBegin()) return this;
            
            p.X -= 1;
            if (p.X < head.X)
            {
                p.X = tail.X;
                p.Y -= 1;
            }
            return this;
        }

        public override iterator begin()
        {
            return new iteratorZ(numbers, head);
        }

        public override iterator end()
        {
            return new iteratorZ(numbers, tail);
        }
    }

    /// <summary>
    /// Each node is int[4] {kind, x, y, digit} as built by puzzle: kind 0 for a placed or cleared
    /// digit, kind 1 for a candidate flag change.
    /// </summary>
    public delegate void EventPuzzleChanged(List<int[]> nodes);
}
