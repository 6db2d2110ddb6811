/*
 * Generates a puzzle with a single solution and passes its solution back through the ref
 * parameter. It seeds 17 shuffled cells with random candidates until the dlx solver finds a
 * solution, fills the grid with it, then clears cells in the same order, keeping each removal only
 * while exactly one solution remains.
 */
using System;

namespace SudokuPanel
{
    public class SudokuGenerator
    {
        Random rnd = new Random();

        public string do_dlx_generator(ref string solution)
        {
            puzzle p;
            dlx_solver ds = new dlx_solver();
            int[] a = new int[81];

            //产生无序点阵列
            for (int i = 0; i < 81; ++i) a[i] = i;
            // Swaps each position with a random one; a[i] encodes row a[i] / 9 and column a[i] %
            // 9, so 40 is row 4, column 4 (0-based).
            for (int i = 0; i < 81; ++i)
            {
                int j = rnd.Next(0, 81);
                if (j != i)
                {
                    int t = a[j];
                    a[j] = a[i];
                    a[i] = t;
                }
            }

            do
            {
                //产生随机的包含不唯一解的题目;
                p = new puzzle();
                for (int i = 0; i < 17; ++i)
                {
                    int x, y;
                    x = a[i] / 9;
                    y = a[i] % 9;
                    int[] cand = p.m_numbers[x, y].candidates();
                    p[x + 1, y + 1] = cand[rnd.Next(0, cand.Length)];
                }
                solution = ds.do_solve(p.exportPuzzle(false));
            }
            while (ds.solution_count(p.exportPuzzle(false)) <= 0);

            //生成单个解题目
            //先把获得的不唯一解的题目获得到
            p.loadPuzzle(solution.ToCharArray());

            for (int i = 0; i < 81; ++i)
            {
                int x, y, t;
                x = a[i] / 9 + 1;
                y = a[i] % 9 + 1;
                t = p[x, y];
                p[x, y] = 0;
                ds.do_solve(p.exportPuzzle(false));
                // Restores the digit when clearing it leaves zero or several solutions.
                if (ds.solution_count(p.exportPuzzle(false)) != 1)
                    p[x, y] = t;
            }
            return p.exportPuzzle(false);
        }
    }

}
