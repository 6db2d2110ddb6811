/*
 * Solves a 9x9 sudoku as exact cover with dancing links. Each public call rebuilds the full matrix
 * of 324 constraint columns and 729 candidate rows, covers the columns of every given digit, then
 * runs a recursive search that counts solutions up to a limit. The first solution is written into
 * answer from cells plus the rows held in stack. do_solve asks for one solution and returns its 81
 * digits; solution_count stops at two, so callers can tell none, unique and several apart.
 */
namespace SudokuPanel
{
    // 数独作为精确覆盖问题，用舞蹈链(Dancing Links)求解
    public class dlx_solver
    {
        // 列：0 根结点；1..81 数格；82..162 行+数字；163..243 列+数字；244..324 九宫+数字
        int[] L, R, U, D, C, S, row;
        int[] cells = new int[81];
        int[] stack = new int[81];
        char[] answer = new char[81];
        /// <summary>
        /// count is the number of solutions found so far; limit ends the branch loop in search once
        /// count reaches it.
        /// </summary>
        int count, limit;

        // 求一个解，81个数字；无解时为 ""
        public string do_solve(string str)
        {
            return search_all(str, 1) > 0 ? new string(answer) : "";
        }

        // 解的个数：0，1，或 2 表示不止一个
        public int solution_count(string str)
        {
            return search_all(str, 2);
        }

        private int search_all(string str, int max)
        {
            // 同 puzzle.loadPuzzle 读题：'1'..'9' 是已知数，跳过换行和 , ;，其他字符是空格
            int n = 0;
            cells = new int[81];
            foreach (char c in str)
            {
                if (c == '\r' || c == '\n' || c == ',' || c == ';')
                    continue;
                // Characters past the 81st cell are ignored; a shorter string leaves the remaining
                // cells empty.
                if (n >= 81)
                    break;
                cells[n++] = c >= '1' && c <= '9' ? c - '0' : 0;
            }
            build();
            bool[] used = new bool[325];
            for (int i = 0; i < 81; ++i)
            {
                if (cells[i] == 0)
                    continue;
                foreach (int col in columns(i, cells[i] - 1))
                {
                    // Two givens sharing a column, such as two 5s in one row, make the puzzle
                    // unsolvable.
                    if (used[col])
                        return 0;   // 已知数冲突
                    used[col] = true;
                    cover(col);
                }
            }
            count = 0;
            limit = max;
            search(0);
            return count;
        }

        /// <summary>
        /// Example: cell 10 (row 1, column 1) with d 4, the digit 5, gives columns 11, 95, 176 and
        /// 248.
        /// </summary>
        private static int[] columns(int cell, int d)
        {
            int y = cell / 9, x = cell % 9;
            return new int[] { 1 + cell, 82 + y * 9 + d, 163 + x * 9 + d, 244 + (y / 3 * 3 + x / 3) * 9 + d };
        }

        private void build()
        {
            // 325 headers plus four nodes for each of 729 rows; row r stands for cell r / 9 and
            // digit r % 9 + 1.
            int size = 325 + 729 * 4;
            L = new int[size]; R = new int[size]; U = new int[size]; D = new int[size];
            C = new int[size]; S = new int[325]; row = new int[size];
            for (int i = 0; i < 325; ++i)
            {
                L[i] = i - 1; R[i] = i + 1; U[i] = i; D[i] = i; C[i] = i;
            }
            L[0] = 324; R[324] = 0;
            int node = 325;
            for (int r = 0; r < 729; ++r)
            {
                int first = node;
                foreach (int col in columns(r / 9, r % 9))
                {
                    C[node] = col; row[node] = r;
                    // Appends the node at the bottom of its column's vertical ring.
                    U[node] = U[col]; D[node] = col; D[U[col]] = node; U[col] = node;
                    L[node] = node - 1; R[node] = node + 1;
                    ++S[col];
                    ++node;
                }
                // Closes the row's four nodes into a horizontal ring.
                L[first] = node - 1; R[node - 1] = first;
            }
        }

        /// <summary>
        /// Unlinks the header from the header ring, then every other node of each row in this
        /// column from its own column, keeping S as the live row count.
        /// </summary>
        private void cover(int c)
        {
            L[R[c]] = L[c]; R[L[c]] = R[c];
            for (int i = D[c]; i != c; i = D[i])
                for (int j = R[i]; j != i; j = R[j])
                {
                    U[D[j]] = U[j]; D[U[j]] = D[j]; --S[C[j]];
                }
        }

        /// <summary>
        /// Relinks in exactly the reverse order of cover; covers must therefore be undone
        /// last-covered-first.
        /// </summary>
        private void uncover(int c)
        {
            for (int i = U[c]; i != c; i = U[i])
                for (int j = L[i]; j != i; j = L[j])
                {
                    ++S[C[j]]; U[D[j]] = j; D[U[j]] = j;
                }
            L[R[c]] = c; R[L[c]] = c;
        }

        private void search(int k)
        {
            // An empty header ring means every constraint is met.
            if (R[0] == 0)
            {
                // Only the first solution is recorded; later ones only raise count.
                if (count++ == 0)
                {
                    for (int i = 0; i < 81; ++i)
                        answer[i] = (char)('0' + cells[i]);
                    for (int i = 0; i < k; ++i)
                        answer[row[stack[i]] / 9] = (char)('1' + row[stack[i]] % 9);
                }
                return;
            }
            // Branches on the column with the fewest remaining rows.
            int c = R[0];
            for (int j = R[c]; j != 0; j = R[j])
                if (S[j] < S[c])
                    c = j;
            cover(c);
            for (int r = D[c]; r != c && count < limit; r = D[r])
            {
                stack[k] = r;
                for (int j = R[r]; j != r; j = R[j])
                    cover(C[j]);
                search(k + 1);
                // Walks left so the row's covers are undone in reverse order.
                for (int j = L[r]; j != r; j = L[j])
                    uncover(C[j]);
            }
            uncover(c);
        }
    }
}
