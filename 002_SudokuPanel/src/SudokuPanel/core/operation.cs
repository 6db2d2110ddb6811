/*
 * Records one solving step: the technique that found it (SolveHelper), the kind of change
 * (opname), the affected cells, numbers and a text note, plus optional hint fields. lvl folds the
 * techniques into six difficulty grades. ConfigInfo's generator takes the highest grade over a
 * whole solve and uses it to choose the puzzle library.
 */
using System.Collections.Generic;
using System.Drawing;

namespace SudokuPanel
{
    public class operation
    {
        /// <summary>
        /// Stores the given arrays by reference. The tip_ hint fields are not set here and stay
        /// null until assigned elsewhere.
        /// </summary>
        public operation(SolveHelper helper, opname op, Point[] p, int[] values, string str)
        {
            this.m_op = op;
            this.m_points = p;
            this.values = values;
            this.info = str;
            this.helper = helper;
        }
        public opname m_op;
        /// <summary>
        /// The generator reads m_points[0] of the first operation in each step as the cell to fill,
        /// so each step it inspects needs at least one point.
        /// </summary>
        public Point[] m_points;
        public int[] values;
        public List<int[]> tip_chain;
        public int[] tip_chain_head;
        public List<iterator> tip_itor;
        public List<Point> tip_points;
        public List<int> tip_number;
        public string info;
        public SolveHelper helper;
        public enum opname
        {
            set_number,
            unset_number,
            set_candidate_none,
            set_candidate_tag,
            set_candidate_untag,
        } ;
        #region 难度级别
        /// <summary>
        /// The numbers in the trailing comments follow declaration order. lvl matches on names, so
        /// reordering the members changes no grade.
        /// </summary>
        public enum SolveHelper
        {
            Manual = 0,          // 手工输入，0
            NakedSingleNumber,   // 单候选唯余解法，1
            HiddenSingleNumber,  // 隐藏单一解法，2
            IntersectionRemoval, // 区块摒除法，3
            NakedPair,           // 数对摒除法：显性，4
            NakedTriple,         // 数对摒除法：显性，5
            NakedQuad,           // 数对摒除法：显性，6
            HiddenPair,          // 数对摒除法：隐性，7
            HiddenTriple,        // 数对摒除法：隐性，8
            HiddenQuad,          // 数对摒除法：隐性，9
            X_Wing,              // 鱼:X-Wing，10
            SwordFish,           // 鱼:SwordFish，11
            XY_Wing,             // XY-Wing，12
            JellyFish,           // 鱼:Jellyfish，13
            XYZ_Wing,            // XYZ-Wing，14
            BUG1,                // BUG+1，15
            W_WING,              // W-Wing，16
            X_Chain,             // X-Chain，17
            XY_Chain,            // XY_Chain，18
            UniqueRectangle1,    // 唯一矩形, 类型一（隐性数对摒除法），19
            UniqueRectangle2,    // 唯一矩形, 类型二（隐性数对摒除法 + W-Wing），20
            UniqueRectangle3,    // 唯一矩形, 类型三（显性数对摒除法 + X-Wing/XY-Chain），21
            UniqueRectangle4,    // 唯一矩形, 类型四（抽象显性数对摒除法 + X-Chain），22
            UniqueRectangle5,    // 唯一矩形, 类型五（相当于两个独立的显性数对摒除法），23
            UniqueRectangle6,    // 唯一矩形, 类型六（抽象显性数对摒除法），24
            UniqueRectangle7,    // 唯一矩形, 类型七？？？（相当于两个隐性数对摒除法，隐性数对位于矩形中），25
            Forcing_Chain,       // Forcing Chain，26
            Guess,               // 尝试法，最具技巧性，三重循环，27
        } ;
        /// <summary>
        /// Grade 1 covers Manual, both singles, intersection removal and both pairs. Grade 2 covers
        /// triples and quads. Grade 3 covers X-Wing, BUG+1 and every unique rectangle. Grade 4
        /// covers SwordFish, XY-Wing and XYZ-Wing. Grade 5 covers JellyFish and both chains. Guess
        /// and every unlisted technique, which includes W_WING and Forcing_Chain, get 6.
        /// </summary>
        public static int lvl(SolveHelper helper)
        {
            switch (helper)
            {
                case SolveHelper.Manual:
                case SolveHelper.NakedSingleNumber:
                case SolveHelper.HiddenSingleNumber:
                case SolveHelper.IntersectionRemoval:
                case SolveHelper.NakedPair:
                case SolveHelper.HiddenPair:
                    return 1;
                case SolveHelper.NakedTriple:
                case SolveHelper.NakedQuad:
                case SolveHelper.HiddenTriple:
                case SolveHelper.HiddenQuad:
                    return 2;
                case SolveHelper.X_Wing:
                case SolveHelper.BUG1:
                case SolveHelper.UniqueRectangle1:
                case SolveHelper.UniqueRectangle2:
                case SolveHelper.UniqueRectangle3:
                case SolveHelper.UniqueRectangle4:
                case SolveHelper.UniqueRectangle5:
                case SolveHelper.UniqueRectangle6:
                case SolveHelper.UniqueRectangle7:
                    return 3;
                case SolveHelper.SwordFish:
                case SolveHelper.XY_Wing:
                case SolveHelper.XYZ_Wing:
                    return 4;
                case SolveHelper.JellyFish:
                case SolveHelper.X_Chain:
                case SolveHelper.XY_Chain:
                    return 5;
                case SolveHelper.Guess:
                default:
                    return 6;
            }
        }
        #endregion
    }
}
