/*
 * Window-free tests of the game logic: the combination tables and string helpers, the DLX
 * exact-cover solver, candidate bookkeeping and status in puzzle, and the step solver checked
 * deduction by deduction against the DLX answer. They also cover grading, the generator and the
 * XML library. Each test builds its own objects, apart from a temporary library file.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SudokuPanel;
using Xunit;

public class RuleTests
{
    [Fact]
    public void Combinations_list_every_set_of_indexes_once()
    {
        // The row counts 36, 84 and 126 are C(9,2), C(9,3) and C(9,4). Each row must be strictly
        // increasing, made of valid indexes, and appear only once.
        foreach (var (comb, k, rows) in new[] { (pubfun.comb2, 2, 36), (pubfun.comb3, 3, 84), (pubfun.comb4, 4, 126) })
        {
            Assert.Equal(rows, comb.GetLength(0));
            Assert.Equal(k, comb.GetLength(1));
            HashSet<string> seen = new HashSet<string>();
            for (int r = 0; r < rows; ++r)
            {
                int[] row = Enumerable.Range(0, k).Select(c => comb[r, c]).ToArray();
                Assert.True(row.Zip(row.Skip(1), (a, b) => a < b).All(x => x) && row.All(pubfun.isValidIndex));
                Assert.True(seen.Add(string.Join(",", row)));
            }
        }
    }

    [Fact]
    public void Puzzle_strings_and_names()
    {
        puzzle p = new puzzle();
        p.loadPuzzle(Home.Easy);
        // The library form writes blanks as 0, and FormatLine91 keeps whichever blank character it
        // is given.
        string library = Home.Easy.Replace('.', '0');
        Assert.Equal(Home.Easy, pubfun.formatPuzzleString(p.exportPuzzle(), pubfun.PuzzleStringFormat.FormatLine91));
        Assert.Equal(library, pubfun.formatPuzzleString(library, pubfun.PuzzleStringFormat.FormatLine91));
        string[] matrix = pubfun.formatPuzzleString(Home.Easy, pubfun.PuzzleStringFormat.FormatMatrix9x9).Split(new[] { "\r\n" }, 0);
        Assert.Equal(Enumerable.Range(0, 9).Select(i => Home.Easy.Substring(i * 9, 9)), matrix);
        string table = pubfun.formatPuzzleString(Home.Easy, pubfun.PuzzleStringFormat.FormatTableAscii);
        // Nine rows of digits plus four border lines make 13 lines. Dropping the border characters
        // leaves the 81 characters of the puzzle.
        Assert.Equal(13, table.Split('\n').Length);
        Assert.Equal(Home.Easy, new string(table.Where(c => "+-|\r\n".IndexOf(c) < 0).ToArray()));
        Assert.Equal(30, pubfun.getClueNumber(Home.Easy));
        // 3700 s is 1 h, 1 min and 40 s.
        Assert.Equal("01:01:40", pubfun.getSecondStr(3700));
        // The row is named by a letter from Y (9 gives I) and the column by the number X.
        Assert.Equal("I3", pubfun.strPoint(new Point(3, 9)));
        number[,] n = p.m_numbers;
        // For (8,5), column 8 falls in the third box column and row 5 in the second band, so the
        // box is 3+3=6.
        Assert.Equal(new[] { "第E行", "第5列", "第6宫" }, new iterator[] { new iteratorX(n, new Point(5, 5)), new iteratorY(n, new Point(5, 5)), new iteratorZ(n, new Point(8, 5)) }.Select(pubfun.strIteratorName));
        // Combining {3,1} with {2,3} lists 3 once and comes out in order as {1,2,3}.
        Assert.Equal("{1,2,3}", pubfun.strListInt(pubfun.combin(new List<int> { 3, 1 }, new[] { 2, 3 })));
        Assert.Equal(0, pubfun.str2int("abc"));
    }

    [Fact]
    public void Exact_cover_counts_one_several_or_no_solutions_in_every_input_form()
    {
        dlx_solver dlx = new dlx_solver();
        puzzle p = new puzzle();
        p.loadPuzzle(Home.Easy);
        // The compact form, the form without candidates and the full export must all give the same
        // count and the same solution.
        foreach (string s in new[] { Home.Easy, p.exportPuzzle(false), p.exportPuzzle() })
        {
            Assert.Equal(1, dlx.solution_count(s));
            Assert.Equal(Home.EasySolved, dlx.do_solve(s));
        }
        // An empty grid has far more than two solutions, so a result of 2 shows that counting
        // stops at two.
        Assert.Equal(2, dlx.solution_count(new string('.', 81)));                         // 不止一个解
        p.loadPuzzle(dlx.do_solve(new string('.', 81)));
        Assert.Equal(puzzle.Status.SUCCESS, p.getPuzzleStatus());
        Assert.Equal(0, dlx.solution_count("11" + new string('.', 79)));                   // 已知数冲突
        Assert.Equal(0, dlx.solution_count("12345678." + "........9" + new string('.', 63))); // A9 无数可填
        // do_solve returns an empty string when there is no solution.
        Assert.Equal("", dlx.do_solve("12345678." + "........9" + new string('.', 63)));
    }

    [Fact]
    public void Setting_a_number_removes_it_from_the_peers_and_the_status_follows()
    {
        puzzle p = new puzzle();
        Assert.Equal(puzzle.Status.ZERO, p.getPuzzleStatus());
        // Setting 7 at (5,5) removes candidate 7 from its column (5,1), its row (1,5) and its box
        // (6,6), but not from (1,1).
        p[5, 5] = 7;
        Assert.Equal(pubfun.Flag.none, p[5, 1, 7]);
        Assert.Equal(pubfun.Flag.none, p[1, 5, 7]);
        Assert.Equal(pubfun.Flag.none, p[6, 6, 7]);
        Assert.Equal(pubfun.Flag.normal, p[1, 1, 7]);
        p[5, 1] = 7;                                 // 同列已有 7，不能设置
        Assert.Equal(0, p[5, 1]);
        // Clearing the cell gives the candidate back to its peers.
        p[5, 5] = 0;
        Assert.Equal(pubfun.Flag.normal, p[5, 1, 7]);
        Assert.False(p.loadPuzzle("11"));
        Assert.True(p.loadPuzzle(Home.EasySolved));
        Assert.Equal(puzzle.Status.SUCCESS, p.getPuzzleStatus());
        // With validate_set off, a conflicting value is stored, and the status reports ERROR.
        p.validate_set = false;
        p[1, 1] = 3;
        Assert.Equal(puzzle.Status.ERROR, p.getPuzzleStatus());
        p.loadPuzzle(Home.Easy);
        Assert.Equal(puzzle.Status.PLAYING, p.getPuzzleStatus());
        Assert.False(p.loadPuzzle("11"));            // 载入失败时留下原来的题目
        Assert.Equal(Home.Easy, p.exportPuzzleCompact());
    }

    // 题目由程序自己的生成器产生，解题过程依次用到所列的技巧
    [Theory]
    [InlineData(".5.2.9...7........1.......5...4.6.97.....32....98....63...2...9.1..65.........82.", "IntersectionRemoval NakedPair XY_Wing")]
    [InlineData("67...3.9..........8..56...4..7...4.2....4...33....5...2.1.38..6.....2.58..39...2.", "NakedTriple X_Chain XY_Chain")]
    [InlineData("3......8.9.....53......16.7.........8..346.....78...2.4...7....6.1.....3.5....8.2", "NakedQuad Forcing_Chain")]
    [InlineData(".5.........73.628.4..25..6...2.94..773.6..5.......................9..32.....8.7.1", "X_Wing XYZ_Wing")]
    [InlineData("..26.47....1..58...9..8..1.9........46..7...5.7.....928........25..49........6...", "HiddenQuad")]
    [InlineData("..4.9........8425...51..6..67....8.9.....7.2....3..5.....8...618...32....9.......", "XYZ_Wing XY_Wing")]      // 翅膀含枢纽的第二个共有候选数
    [InlineData(".9.6.........1..5.36...5...5..9...2...67.8..9.3......4..9.3.8.2..4...9..7..1.....", "SwordFish")]
    [InlineData("7...1...2..6....91.1.5.34..16.........4.....8.3.4.6....72.4..1...5...7..4..8...3.", "BUG1")]
    [InlineData(".7..............4...6..31.8.4........1...7.6...9.1658....5....2..5.619.39...3....", "HiddenPair")]
    [InlineData("..........8.....5.4.38..16...728....6.......4.....3..2.5..9.6.....17..2...26..98.", "UniqueRectangle1")]
    [InlineData("...6.43....21.....7...3..8.316.4....4.5.6.92.........357...18..........9..4...27.", "UniqueRectangle2")]
    [InlineData("..9.4.1....2..3.8.17......6.2.4.1......6...5..6..9.3.......6.....5.2.8.....5.7.42", "UniqueRectangle3")]
    [InlineData("......4.2...7..3....9.12..741..6..2.8....7.....6.8....3...5...8.9.4.1.35..1......", "UniqueRectangle4")]
    [InlineData(".4.8.............51.564...........6442836.5..9.....7...8...5..9..9.....8.....314.", "UniqueRectangle6")]
    [InlineData(".5......9..7..91......4.6.....19.38.6..4.....8.5.2...4.2..8...54.........819..4..", "UniqueRectangle7")]
    [InlineData("...42..9..1..5..48..9..86.5..........84.1....2.17.58..7.6..............1...96...4", "XYZ_Wing X_Chain")]     // B1,B4,E1,E4 占四个九宫，不是唯一矩形
    public void Every_deduction_of_the_named_techniques_agrees_with_the_solution(string str, string helpers)
    {
        // The DLX answer is handed to the solver as strResult, and the solver must still solve the
        // puzzle completely by its techniques.
        string answer = new dlx_solver().do_solve(str);
        puzzle p = new puzzle();
        p.loadPuzzle(str);
        solver s = new solver(p);
        s.strResult = answer;
        Assert.True(s.do_solve());
        Assert.Equal(answer, p.exportPuzzle(false));
        // For every point of every operation: a set_number must include the cell's answer digit,
        // and any other operation must not remove it.
        foreach (operation op in s.ops)
            foreach (Point pt in op.m_points)
            {
                int v = answer[(pt.Y - 1) * 9 + pt.X - 1] - '0';
                if (op.m_op == operation.opname.set_number)
                    Assert.Contains(v, op.values);
                else
                    Assert.DoesNotContain(v, op.values);
            }
        // Every technique used must be one of those listed for that puzzle.
        Assert.Subset(new HashSet<string>(s.ops.Select(o => o.helper.ToString())), new HashSet<string>(helpers.Split(' ')));
    }

    [Fact]
    public void Grading_puts_harder_techniques_on_higher_levels()
    {
        Assert.Equal(1, solver.get_lvl(Home.Easy));
        Assert.True(solver.get_lvl(".5......9..7..91......4.6.....19.38.6..4.....8.5.2...4.2..8...54.........819..4..") >= 3);
        // A puzzle with conflicting givens is graded 0.
        Assert.Equal(0, solver.get_lvl("11" + new string('.', 79)));
    }

    [Fact]
    public void Generator_digs_a_puzzle_with_one_solution_and_hands_back_that_solution()
    {
        string answer = "";
        // The generator returns the puzzle and passes its solution back through the ref argument.
        string str = new SudokuGenerator().do_dlx_generator(ref answer);
        dlx_solver dlx = new dlx_solver();
        Assert.Equal(1, dlx.solution_count(str));
        Assert.Equal(answer, dlx.do_solve(str));
    }

    [Fact]
    public void Library_of_another_version_starts_empty_and_keeps_what_is_inserted()
    {
        string file = Path.Combine(Path.GetTempPath(), "galrano-library.xml");
        // A library_version other than the one the code expects makes the library start empty.
        File.WriteAllText(file, "<lvl value=\"1\" library_version=\"0\"><KLSUDOKU" + Home.Easy + " /></lvl>");
        SudokuLibrary lib = new SudokuLibrary(file, 1);
        Assert.Equal(0, lib.Count);
        lib.insertSudoku(Home.Other, true);
        // Reopening the file shows that insertSudoku with true saved Other.
        lib = new SudokuLibrary(file, 1);
        string name = lib.randGetSudoku().Name;
        // randGetSudoku returns the node, whose name carries the KLSUDOKU prefix until it is
        // stripped here.
        SudokuLibrary.removeSudokuPrefix(ref name);
        Assert.Equal(Home.Other, name);
        Assert.True(lib.removeSudoku(Home.Other));
        Assert.Equal(0, lib.Count);
    }
}
