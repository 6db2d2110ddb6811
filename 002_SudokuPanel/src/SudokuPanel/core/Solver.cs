/*
 * Solves a 9x9 Sudoku held in a puzzle object one human-style deduction at a time, and rates how
 * hard that was. Each getTip call runs the thirteen helpers chained into the findTip delegate in a
 * fixed order: singles, intersections, naked and hidden sets, wings, fish, unique rectangles,
 * BUG+1, chains and finally guessing. Every helper returns at once if an earlier one already put
 * an operation in the shared list, so only the first helper that finds something contributes. run
 * applies the returned operations to the puzzle by placing values or clearing candidate flags, and
 * logs them in ops, opsteps and logstr until the puzzle is solved, stuck or in error. get_lvl
 * replays a full solve and grades the puzzle from the helpers used and the distance between
 * placements; the chain helpers share a node cache, and the guess helper solves cloned puzzles
 * with nested solver instances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Collections;

namespace SudokuPanel
{
	public class solver
	{
		/// <summary>
		/// Cell grid read from pz.m_numbers at construction, indexed [x-1, y-1] with 1-based x as
		/// column and y as row, the same layout the this[x, y] indexer uses for its string.
		/// </summary>
		private number[,] nums;
		private puzzle pz;
		/// <summary>
		/// When true, most helpers stop after their first finding. getTip forces it to true for the
		/// duration of each search and restores the caller's value afterwards, so during solving it
		/// is effectively always true.
		/// </summary>
		public bool isSingleStep = true;
		/// <summary>
		/// Every operation applied by run, in order, flattened across steps.
		/// </summary>
		public List<operation> ops = new List<operation>();
		/// <summary>
		/// One entry per step that found something, holding the whole list getTip returned for it;
		/// get_lvl grades the first operation of each entry.
		/// </summary>
		public List<List<operation>> opsteps = new List<List<operation>>();
		/// <summary>
		/// Depth limit for find_chain, which starts counting at 1; chains that would need more
		/// nodes than this are abandoned.
		/// </summary>
		public int max_recursion = 15;
		/// <summary>
		/// Text of every applied operation, one per CRLF-terminated line.
		/// </summary>
		public string logstr = "";
		/// <summary>
		/// Cleared by helper_Guess when more than one candidate of a guessed cell leads to a solved
		/// grid, or when a nested solver has cleared its own flag; run stops at its next check once
		/// this is false.
		/// </summary>
		public bool single_solution = true;
		/// <summary>
		/// Returns 0 when dlx_solver counts no solution or this solver cannot finish, and 5 as soon
		/// as a placing step uses a helper whose operation.lvl is above 4. Otherwise it returns a
		/// grade from 1 to 4. Between consecutive set_number steps the loop tracks the highest
		/// helper level seen, including the placing step itself, and the number of steps in
		/// between; these two values pick the grade, and ret only ever rises.
		/// </summary>
		public static int get_lvl(string str)
		{
			dlx_solver dlxs = new dlx_solver();
			dlxs.do_solve(str);
			int num_sol = dlxs.solution_count(str);
			if (num_sol == 0)
				return 0;
			puzzle pz = new puzzle();
			pz.loadPuzzle(str);
			solver s = new solver(pz);
			s.isSingleStep = true;
			if (!s.do_solve())
				return 0;
			// Thresholds: a stretch of more than 3, 6 or 11 steps between placements, or helper
			// levels of 2, 3 or 4, lift the grade to 2, 3 or 4.
			int[] step_group = { 3, 6, 11 };
			int[] lvl_group = { 1, 2, 3, 4 };
			int ret = 1;
			// Index of the most recent placing step; key_tip_max_h_lvl holds the highest helper
			// level seen since then, starting at 1.
			int key_step = 0;
			int key_tip_max_h_lvl = 1;
			for (int i = 0; i < s.opsteps.Count; i++)
			{
				var t = s.opsteps[i];
				// Only the first operation of each step is graded, so a singles step that places
				// several cells counts as one step.
				operation op = t[0];
				int cur_lvl = operation.lvl(op.helper);

				// Updated before the placement test, so a placing step's own level is included in
				// the stretch that ends with it.
				if (cur_lvl > key_tip_max_h_lvl)
					key_tip_max_h_lvl = cur_lvl;
				if (op.m_op == operation.opname.set_number)
				{
					int old_key_step = key_step;
					int old_key_cur_lvl = key_tip_max_h_lvl;

					// Starts a new stretch at this placement; the old values saved just above
					// describe the stretch that has just ended.
					key_step = i;
					key_tip_max_h_lvl = 1;

					// A placing helper above level 4 rates the puzzle 5 immediately, without
					// looking at later steps.
					if (cur_lvl > lvl_group[3])
						return 5;
					// Grade 4 if the finished stretch reached level 4, or if it spanned more than
					// 11 steps and reached level 3. For example, a previous placement at step 2
					// and this one at step 15 with a level-3 helper between them gives 2 < 15 -
					// 11, so the grade becomes 4.
					if ((old_key_cur_lvl == lvl_group[3]) ||
						(old_key_step < (i - step_group[2]) && old_key_cur_lvl >= lvl_group[2]))
					{
						ret = 4;
					}
					else if (ret != 4)
					{
						// Grade 3 for a gap of more than 6 steps or a level-3 helper. This branch
						// is skipped once the grade is 4, and the inner one once it is 3, so the
						// grade never drops.
						if (old_key_step < (i - step_group[1]) || old_key_cur_lvl >= lvl_group[2])
						{
							ret = 3;
						}
						else if (ret != 3)
						{
							// Grade 2 for a gap of more than 3 steps or any level-2 helper; for
							// example, placements at steps 4 and 9 give 4 < 9 - 3.
							if (old_key_step < (i - step_group[0]) || old_key_cur_lvl >= lvl_group[1])
							{
								ret = 2;
							}
						}
					}
				}
			}
			// Stays 1 when every placement followed closely after the previous one using only
			// level-1 helpers.
			return ret;
		}

		/// <summary>
		/// The subscription order below is the order in which getTip tries the helpers. Because
		/// each helper quits when the list already has entries, reordering these lines changes
		/// which technique is reported and applied at each step.
		/// </summary>
		public solver(puzzle pz)
		{
			this.pz = pz;
			this.nums = pz.m_numbers;
			_strResult = "";
			findTip += helper_SingleNumber;
			findTip += helper_IntersectionRemoval;
			findTip += helper_NakedNumberSet;
			findTip += helper_HiddenNumberSet;
			findTip += helper_XY_Wing;
			findTip += helper_XYZ_Wing;
			findTip += helper_Fish;
			findTip += helper_UniqueRectangle;
			findTip += helper_bug_1;
			findTip += helper_X_Chain;
			findTip += helper_XY_Chain;
			findTip += helper_Forcing_Chain;
			findTip += helper_Guess;
		}

		/// <summary>
		/// run returns true after the step that solves the grid, so this loop only ends on a later
		/// step that finds no tip, on an error, or on a lost single solution. The result therefore
		/// comes from the final status and not from run.
		/// </summary>
		public bool do_solve()
		{
			while (run(1)) ;
			return pz.getPuzzleStatus() == puzzle.Status.SUCCESS;
		}

		/// <summary>
		/// When set, each step sleeps 10 ms before searching.
		/// </summary>
		public bool background = false;
		/// <summary>
		/// Performs up to the given number of deduction steps. Returns false when no helper finds
		/// anything, when a guess has found several solutions, or when the puzzle reaches ERROR.
		/// Returns true when it reaches SUCCESS or when the step budget runs out.
		/// </summary>
		public bool run(int steps)
		{
			while (steps-- > 0)
			{
				if (background)
					System.Threading.Thread.Sleep(10);
				List<operation> ops = getTip();
				// Checked after getTip because helper_Guess can clear single_solution during the
				// search; in that case the operations it returned are dropped without being
				// applied.
				if (!single_solution)
					return false;
				if (ops.Count == 0)
					return false;
				opsteps.Add(ops);
				foreach (operation op in ops)
				{
					this.ops.Add(op);
					logstr += op.info + "\r\n";
					switch (op.m_op)
					{
						case operation.opname.set_number:
							// A guess operation can list several digits that each led to a
							// solution, so only its first point and first digit are placed.
							if (op.helper == operation.SolveHelper.Guess)
							{
								pz[op.m_points[0]] = op.values[0];
							}
							else
							{
								// Other placements assign each listed value in turn, so when more
								// than one value is listed the last one stays in the cell.
								foreach (System.Drawing.Point p in op.m_points)
								{
									foreach (int value in op.values)
									{
										pz[p] = value;
									}
								}
							}
							break;

						case operation.opname.set_candidate_none:
							foreach (System.Drawing.Point p in op.m_points)
							{
								foreach (int value in op.values)
								{
									// Clearing sets the candidate's flag to none, which the
									// Flag.normal tests throughout the helpers then skip.
									pz[p, value] = pubfun.Flag.none;
								}
							}
							break;
					}
				}
				// Status is checked after every step, so a contradiction stops the run at once
				// instead of letting later steps build on it.
				puzzle.Status status = pz.getPuzzleStatus();
				if (status == puzzle.Status.SUCCESS)
				{
					return true;
				}
				if (status == puzzle.Status.ERROR)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Collects the next step's operations without applying them; an empty list means no helper
		/// found anything.
		/// </summary>
		public List<operation> getTip()
		{
			List<operation> ops = new List<operation>();
			bool bk = isSingleStep;
			// Forced on so the helpers that honour it report one finding per call. The singles
			// helper and helper_bug_1 do not test it and can return several operations.
			isSingleStep = true;
			findTip(ops);
			isSingleStep = bk;
			return ops;
		}

		private delegate void delegateFindTip(List<operation> ops);

		/// <summary>
		/// Multicast chain built in the constructor. Invoking it runs every subscribed helper on
		/// the same list, in subscription order.
		/// </summary>
		private delegateFindTip findTip;

		//**********************************************Single Number**********************************************
		private void helper_SingleNumber(List<operation> ops)
		{
			// Every helper begins with this guard, which is what lets the first productive helper
			// win.
			if (ops.Count > 0) return;
			// 27 units: iteratorX at (1,i) is row i, iteratorY at (i,1) is column i, and iteratorZ
			// at basepoints[i-1] is box i.
			List<iterator> iterators = new List<iterator>();
			for (int i = 1; i <= 9; ++i)
			{
				iterators.Add(new iteratorX(nums, new Point(1, i)));
				iterators.Add(new iteratorY(nums, new Point(i, 1)));
				iterators.Add(new iteratorZ(nums, pubfun.basepoints[i - 1]));
			}

			// Naked singles: any cell left with exactly one candidate gets that digit.
			foreach (number n in nums)
			{
				int[] candidates = n.candidates();

				if (candidates.Length == 1)
				{
					int value = candidates[0];

					//判断这个单候选数是不是已经在前面的求解步骤中被设置
					bool bFound = false;
					// A cell is reported once even if several rules qualify it; the scan compares
					// against every point of the operations already gathered.
					if (ops.Count > 0)
					{
						foreach (operation op in ops)
						{
							if (pubfun.find<Point>(op.m_points, n.xy))
							{
								bFound = true;
								break;
							}
						}
					}
					if (!bFound)
					{
						operation.SolveHelper helper = operation.SolveHelper.NakedSingleNumber;
						string str = pubfun.strPoint(n.xy) + "=" + value +
							"：单元格" + pubfun.strPoint(n.xy) + "的候选数" + value + "是唯一显式候选数";
						operation op = new operation(helper, operation.opname.set_number, new Point[] { n.xy }, new int[] { value }, str);
						ops.Add(op);
					}
				}

			}

			// Hidden singles: for each unit and digit, collect the cells whose flag for that digit
			// is normal. Exactly one such cell means the digit must go there.
			foreach (iterator itor in iterators)
			{
				for (int i = 1; i <= 9; ++i)
				{
					//在iterator中寻找当前候选数
					List<int> found = new List<int>();
					for (int j = 0; j < 9; ++j)
					{
						if (itor[j][i - 1] == pubfun.Flag.normal)
						{
							found.Add(j);
						}
					}

					if (found.Count == 1)
					{
						number n = itor[found[0]];

						// Cells that are naked singles were already handled by the first pass and
						// are skipped. Inside this branch the cell has more than one candidate, so
						// the operation is labelled HiddenSingleNumber.
						bool bExplicit = n.candidates().Length == 1;
						if (!bExplicit)
						{
							//判断这个单候选数是不是已经在前面的求解步骤中被设置
							bool bFound = false;
							if (ops.Count > 0)
							{
								foreach (operation op in ops)
								{
									if (pubfun.find<Point>(op.m_points, n.xy))
									{
										bFound = true;
										break;
									}
								}
							}
							if (!bFound)
							{
								operation.SolveHelper helper =
									bExplicit ? operation.SolveHelper.NakedSingleNumber : operation.SolveHelper.HiddenSingleNumber;
								string str = pubfun.strPoint(n.xy) + "=" + i +
									"：单元格" + pubfun.strPoint(n.xy) + "的候选数" + i + "是" + pubfun.strIteratorName(itor) + "唯一" +
									(bExplicit ? "显式" : "隐式") + "候选数";
								operation op = new operation(helper, operation.opname.set_number, new Point[] { n.xy }, new int[] { i }, str);
								// The unit is kept so the hint can show where the digit is unique.
								op.tip_itor = new List<iterator>();
								op.tip_itor.Add(itor);
								ops.Add(op);
							}
						}
					}
				}
			}
			
		}

		//**********************************************Intersection Removal**********************************************
		private void helper_IntersectionRemoval(List<operation> ops)
		{
			if (ops.Count > 0) return;
			// For each z, checks row z, column z and box z. In a row or column, a digit confined
			// to one third of the line lies in a single box and can be removed from that box's
			// other cells. In a box, a digit confined to one row or column of the box can be
			// removed from the rest of that line.
			operation.SolveHelper helper = operation.SolveHelper.IntersectionRemoval;

			for (int z = 1; z <= 9; ++z)
			{
				System.Drawing.Point rowp = new System.Drawing.Point(z, 1);
				System.Drawing.Point colp = new System.Drawing.Point(1, z);
				System.Drawing.Point pntzp = pubfun.basepoints[z - 1];

				iteratorZ itzc = new iteratorZ(pz.m_numbers, pntzp);
				iteratorX itxc = new iteratorX(pz.m_numbers, colp);
				iteratorY ityc = new iteratorY(pz.m_numbers, rowp);

				// counts_x[s, d] counts cells in segment s (cells 3s to 3s+2) of row z that hold
				// digit d+1; counts_y does the same for column z.
				int[,] counts_x = new int[3, 9];
				int[,] counts_y = new int[3, 9];

				for (int i = 0; i < 9; ++i)
				{
					for (int j = 0; j < 9; ++j)
					{
						counts_y[i / 3, j] += ityc[i][j] == pubfun.Flag.normal ? 1 : 0;
						counts_x[i / 3, j] += itxc[i][j] == pubfun.Flag.normal ? 1 : 0;
					}
				}

				for (int i = 1; i <= 9; ++i)
				{
					//发现候选数i在行z中唯一的段
					int r;
					// Exactly one segment may be non-zero; a digit with no candidates anywhere in
					// the row falls through to continue.
					if (counts_x[0, i - 1] > 0 && counts_x[1, i - 1] == 0 && counts_x[2, i - 1] == 0)
					{
						r = 0;
					}
					else if (counts_x[0, i - 1] == 0 && counts_x[1, i - 1] > 0 && counts_x[2, i - 1] == 0)
					{
						r = 1;
					}
					else if (counts_x[0, i - 1] == 0 && counts_x[1, i - 1] == 0 && counts_x[2, i - 1] > 0)
					{
						r = 2;
					}
					else
					{
						continue;
					}
					// The segment's first cell identifies the box. For example, digit 5 found in
					// row 4 only in columns 4 to 6 gives r = 1 and pr = (4,4), and 5 is removed
					// from the cells of that box outside row 4.
					Point pr = itxc[r * 3].xy;
					iteratorZ zz = new iteratorZ(pz.m_numbers, pr);
					List<Point> list = new List<Point>();
					foreach (number n in zz)
					{
						// Cells of the box on the row itself are the ones that hold the digit, so
						// they are excluded.
						if (n.xy.Y != pr.Y && n[i - 1] == pubfun.Flag.normal)
						{
							list.Add(n.xy);
						}
					}

					if (list.Count > 0)
					{
						//成果排除一部分侯选数
						string str = "第" + pubfun.strRowName(z) + "行，候选数" + i + "只存在于第" + (r + 1) + "段，排除所在方块" + pubfun.strIteratorName(zz) + "里的数格" + pubfun.strPoints(list) +
							"里的侯选数 " + i + "";

						operation op = new operation(helper,
							operation.opname.set_candidate_none,
							list.ToArray(),
							new int[] { i },
							str);
						op.tip_itor = new List<iterator>();
						op.tip_itor.Add(new iteratorX(nums, new Point(1, z)));
						op.tip_itor.Add(zz);
						ops.Add(op);
						// Returns after the first elimination that removes something.
						if (isSingleStep)
							return;
					}
				}

				//验证列
				for (int i = 1; i <= 9; ++i)
				{
					//发现候选数i在列z中唯一的段
					int r;
					if (counts_y[0, i - 1] > 0 && counts_y[1, i - 1] == 0 && counts_y[2, i - 1] == 0)
					{
						r = 0;
					}
					else if (counts_y[0, i - 1] == 0 && counts_y[1, i - 1] > 0 && counts_y[2, i - 1] == 0)
					{
						r = 1;
					}
					else if (counts_y[0, i - 1] == 0 && counts_y[1, i - 1] == 0 && counts_y[2, i - 1] > 0)
					{
						r = 2;
					}
					else
					{
						continue;
					}
					// Same as the row case with X and Y swapped: only cells of the box outside
					// column z are candidates for removal.
					Point pr = ityc[r * 3].xy;
					iteratorZ zz = new iteratorZ(pz.m_numbers, pr);
					List<Point> list = new List<Point>();
					foreach (number n in zz)
					{
						if (n.xy.X != pr.X && n[i - 1] == pubfun.Flag.normal)
						{
							list.Add(n.xy);
						}
					}

					if (list.Count > 0)
					{
						//成果排除一部分侯选数
						string str = "第" + z + "列，候选数" + i + "只存在于第" + (r + 1) + "段，排除所在方块" + pubfun.strIteratorName(zz) + "里的数格" + pubfun.strPoints(list) +
							"里的侯选数 " + i + "";

						operation op = new operation(helper,
							operation.opname.set_candidate_none,
							list.ToArray(),
							new int[] { i },
							str);
						op.tip_itor = new List<iterator>();
						op.tip_itor.Add(new iteratorY(nums, new Point(z, 1)));
						op.tip_itor.Add(zz);
						ops.Add(op);
						if (isSingleStep)
							return;
					}
				}

				{
					// counts_box[r, d] counts digit d+1 in box cells 3r to 3r+2, one row of the
					// box in row-major cell order. counts_section[c, d] counts cells c, c+3 and
					// c+6, one column of the box.
					int[,] counts_box = new int[3, 9];
					int[,] counts_section = new int[3, 9];

					//检验box
					for (int j = 0; j < 9; ++j)
					{
						counts_box[0, j] = (itzc[0, j] == pubfun.Flag.normal ? 1 : 0) + (itzc[1, j] == pubfun.Flag.normal ? 1 : 0) + (itzc[2, j] == pubfun.Flag.normal ? 1 : 0);
						counts_box[1, j] = (itzc[3, j] == pubfun.Flag.normal ? 1 : 0) + (itzc[4, j] == pubfun.Flag.normal ? 1 : 0) + (itzc[5, j] == pubfun.Flag.normal ? 1 : 0);
						counts_box[2, j] = (itzc[6, j] == pubfun.Flag.normal ? 1 : 0) + (itzc[7, j] == pubfun.Flag.normal ? 1 : 0) + (itzc[8, j] == pubfun.Flag.normal ? 1 : 0);

						counts_section[0, j] = (itzc[0, j] == pubfun.Flag.normal ? 1 : 0) + (itzc[3, j] == pubfun.Flag.normal ? 1 : 0) + (itzc[6, j] == pubfun.Flag.normal ? 1 : 0);
						counts_section[1, j] = (itzc[1, j] == pubfun.Flag.normal ? 1 : 0) + (itzc[4, j] == pubfun.Flag.normal ? 1 : 0) + (itzc[7, j] == pubfun.Flag.normal ? 1 : 0);
						counts_section[2, j] = (itzc[2, j] == pubfun.Flag.normal ? 1 : 0) + (itzc[5, j] == pubfun.Flag.normal ? 1 : 0) + (itzc[8, j] == pubfun.Flag.normal ? 1 : 0);
					}

					//检验box
					for (int i = 1; i <= 9; ++i)
					{
						//发现候选数i在方块z中唯一的行段
						int r;
						if (counts_box[0, i - 1] > 0 && counts_box[1, i - 1] == 0 && counts_box[2, i - 1] == 0)
						{
							r = 0;
						}
						else if (counts_box[0, i - 1] == 0 && counts_box[1, i - 1] > 0 && counts_box[2, i - 1] == 0)
						{
							r = 1;
						}
						else if (counts_box[0, i - 1] == 0 && counts_box[1, i - 1] == 0 && counts_box[2, i - 1] > 0)
						{
							r = 2;
						}
						else
						{
							continue;
						}
						// itzc[r*3] is the first cell of that box row. Cells of the full row in
						// columns pr.X to pr.X+2 belong to the box and are skipped.
						Point pr = itzc[r * 3].xy;
						iteratorX dd = new iteratorX(pz.m_numbers, pr);
						List<Point> list = new List<Point>();
						foreach (number n in dd)
						{
							if (n.xy.X >= pr.X && n.xy.X <= pr.X + 2)
								continue;
							if (n[i - 1] == pubfun.Flag.normal)
							{
								list.Add(n.xy);
							}
						}

						if (list.Count > 0)
						{
							//成果排除一部分侯选数
							char rowname = (char)('A' + pr.Y - 1);
							string str = "矩形方块" + pubfun.strIteratorName(itzc) + "只在" + rowname + "行存在候选数" + i + "，" +
								"排除第" + rowname + "行第" + ((pr.X - 1) / 3 + 1) + "段以外的数格" + pubfun.strPoints(list) + "里的候选数 " + i + "";

							operation op = new operation(helper,
								operation.opname.set_candidate_none,
								list.ToArray(),
								new int[] { i },
								str);
							op.tip_itor = new List<iterator>();
							op.tip_itor.Add(itzc);
							op.tip_itor.Add(new iteratorX(nums, new Point(1, pr.Y)));
							ops.Add(op);
							if (isSingleStep)
								return;
						}
					}

					for (int i = 1; i <= 9; ++i)
					{
						//发现候选数i在方块z中唯一的列段
						int r;
						if (counts_section[0, i - 1] > 0 && counts_section[1, i - 1] == 0 && counts_section[2, i - 1] == 0)
						{
							r = 0;
						}
						else if (counts_section[0, i - 1] == 0 && counts_section[1, i - 1] > 0 && counts_section[2, i - 1] == 0)
						{
							r = 1;
						}
						else if (counts_section[0, i - 1] == 0 && counts_section[1, i - 1] == 0 && counts_section[2, i - 1] > 0)
						{
							r = 2;
						}
						else
						{
							continue;
						}
						// For a box column the top cell is itzc[r], not itzc[r*3], because the
						// column's cells are r, r+3 and r+6.
						Point pr = itzc[r ].xy;
						iteratorY dd = new iteratorY(pz.m_numbers, pr);
						List<Point> list = new List<Point>();
						foreach (number n in dd)
						{
							// Cells of the column in rows pr.Y to pr.Y+2 belong to the box and are
							// skipped.
							if (n.xy.Y >= pr.Y && n.xy.Y <= pr.Y + 2)
								continue;
							if (n[i - 1] == pubfun.Flag.normal)
							{
								list.Add(n.xy);
							}
						}

						if (list.Count > 0)
						{
							//成果排除一部分侯选数
							string str = "矩形方块" + pubfun.strIteratorName(itzc) + "只在" + pr.X + "列存在候选数" + i + "，" +
								"排除第" + pr.X + "列第" + ((pr.Y - 1) / 3 + 1) + "段以外的数格" + pubfun.strPoints(list) + "里的候选数 " + i + "";

							operation op = new operation(helper,
								operation.opname.set_candidate_none,
								list.ToArray(),
								new int[] { i },
								str);
							op.tip_itor = new List<iterator>();
							op.tip_itor.Add(itzc);
							op.tip_itor.Add(new iteratorY(nums, new Point( pr.X , 1)));
							ops.Add(op);
							if (isSingleStep)
								return;
						}
					}
				}
			}
		}

		//**********************************************Naked Set**********************************************
		private void helper_NakedNumberSet(List<operation> ops)
		{
			// Naked sets: a group of dim cells in one unit whose candidates together cover exactly
			// dim digits. Those digits can then be removed from every other cell of the unit.
			// Pairs are tried first, then triples, then quads.
			if (ops.Count > 0) return;
			operation.SolveHelper helper = operation.SolveHelper.NakedPair;

			//在行,列,方块里求数集
			foreach (int dim in new int[] { 2, 3, 4 })
			{
				int[,] lattices = null;
				switch (dim)
				{
					case 2:
						helper = operation.SolveHelper.NakedPair;
						// Each row of the combination table is used as one group of cell indices
						// within the unit.
						lattices = pubfun.comb2;
						break;
					case 3:
						helper = operation.SolveHelper.NakedTriple;
						lattices = pubfun.comb3;
						break;
					case 4:
						helper = operation.SolveHelper.NakedQuad;
						lattices = pubfun.comb4;
						break;
				}

				for (int i = 1; i <= 9; ++i)
				{
					System.Drawing.Point rowp = new System.Drawing.Point(i, 1);
					System.Drawing.Point colp = new System.Drawing.Point(1, i);
					System.Drawing.Point pntzp = pubfun.basepoints[i - 1];

					iterator[] iterators = { new iteratorX(pz.m_numbers, colp), new iteratorY(pz.m_numbers, rowp), new iteratorZ(pz.m_numbers, pntzp) };
					foreach (iterator itor in iterators)
					{
						// Created per unit rather than per combination, and filled with cells
						// outside the set that still hold a set digit.
						List<number> others = new List<number>();
						List<int>[] cands = new List<int>[9];
						for (int index = 0; index < 9; ++index)
						{
							List<int> lst = new List<int>();
							foreach (int value in itor[index].candidates())
							{
								lst.Add(value);
							}
							cands[index] = lst;
						}

						for (int row = 0; row <= lattices.GetUpperBound(0); ++row)
						{
							List<int> found_indexes = new List<int>();
							List<int> combin_cands = new List<int>();
							bool bfound = true;
							int count_found = 0;
							for (int col = 0; col <= lattices.GetUpperBound(1); ++col)
							{
								int index = lattices[row, col];
								found_indexes.Add(index);
								count_found++;
								// pubfun.combin merges the cell's digits into the running set. A
								// cell with no candidates, a cell with more than dim candidates,
								// or a merged set larger than dim rejects the combination.
								combin_cands = pubfun.combin(combin_cands, cands[index]);
								if (cands[index].Count == 0 || cands[index].Count > dim || combin_cands.Count > dim)
								{
									bfound = false;
									break;
								}
							}
							// An early break leaves count_found below dim, so partial combinations
							// are dropped here.
							if (count_found < dim)
								continue;
							// For example, two cells with {2,7} and {2,7} give combin_cands {2,7},
							// and 2 and 7 are cleared from any other cell of the unit that still
							// has them.
							if (bfound && combin_cands.Count == dim)
							{
								List<number> ok_nums = new List<number>();
								foreach (number n in itor)
								{
									bool bfound2 = false;
									foreach (int index in found_indexes)
									{
										if (n == itor[index])
										{
											bfound2 = true;
											ok_nums.Add(n);
											break;
										}
									}
									if (!bfound2)
									{
										foreach (int cd in combin_cands)
										{
											if (n[cd - 1] == pubfun.Flag.normal)
											{
												others.Add(n);
												break;
											}
										}
									}
								}
								// Nothing is reported when no other cell holds a set digit, so a
								// set whose eliminations were already applied is not found again.
								if (others.Count > 0)
								{
									List<Point> p1 = new List<Point>();
									List<Point> p2 = new List<Point>();

									foreach (number n in ok_nums)
										p1.Add(n.xy);
									foreach (number n in others)
										p2.Add(n.xy);

									//成果排除一部分侯选数
									string str = "在" + pubfun.strPoints(p1) + "发现" + dim + "数集，清除" + pubfun.strPoints(p2) + "里的候选数" +
										pubfun.strListInt(combin_cands);

									operation op = new operation(helper,
										operation.opname.set_candidate_none,
										p2.ToArray(),
										combin_cands.ToArray(),
										str);
									op.tip_itor = new List<iterator>();
									op.tip_itor.Add(itor);
									op.tip_points = p1;
									ops.Add(op);
									if (isSingleStep)
										return;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Hidden sets: dim digits whose positions in a unit together span exactly dim cells. Those
		/// cells can hold nothing but these digits, so every other digit is removed from them.
		/// </summary>
		private void helper_HiddenNumberSet(List<operation> ops)
		{
			if (ops.Count > 0) return;
			operation.SolveHelper helper = operation.SolveHelper.HiddenPair;

			int[] dim_sets = { 2, 3, 4 };
			foreach (int dim in dim_sets)
			{
				int[,] lattices = null;
				switch (dim)
				{
					case 2:
						helper = operation.SolveHelper.HiddenPair;
						lattices = pubfun.comb2;
						break;
					case 3:
						helper = operation.SolveHelper.HiddenTriple;
						lattices = pubfun.comb3;
						break;
					case 4:
						helper = operation.SolveHelper.HiddenQuad;
						lattices = pubfun.comb4;
						break;
				}

				for (int i = 1; i <= 9; ++i)
				{
					System.Drawing.Point rowp = new System.Drawing.Point(i, 1);
					System.Drawing.Point colp = new System.Drawing.Point(1, i);
					System.Drawing.Point pntzp = pubfun.basepoints[i - 1];
					iterator[] itors = { new iteratorX(pz.m_numbers, colp), new iteratorY(pz.m_numbers, rowp), new iteratorZ(pz.m_numbers, pntzp) };

					foreach (iterator itor in itors)
					{
						// Here cands[d] lists the cell positions holding digit d+1, the transpose
						// of the table the naked-set helper builds.
						List<int>[] cands = new List<int>[9];
						for (int index = 0; index < 9; ++index)
						{
							cands[index] = new List<int>();
							for (int f = 0; f < 9; ++f)
							{
								if (itor[f][index] == pubfun.Flag.normal)
								{
									cands[index].Add(f);
								}
							}
						}
						for (int row = 0; row <= lattices.GetUpperBound(0); ++row)
						{
							bool bfound = true;
							List<int> combin_indexes = new List<int>();
							List<int> combin_cands = new List<int>();
							int count_found = 0;
							for (int col = 0; col <= lattices.GetUpperBound(1); ++col)
							{
								// The combination now picks digits (index+1), and the merged list
								// collects positions.
								int index = lattices[row, col];
								combin_cands.Add(index + 1);
								count_found++;
								combin_indexes = pubfun.combin(combin_indexes, cands[index]);
								if (cands[index].Count == 0 || cands[index].Count > dim || combin_indexes.Count > dim)
								{
									bfound = false;
									break;
								}
							}

							if (count_found < dim)
								continue;

							if (bfound && combin_indexes.Count == dim)
							{
								//交集，至少有dim是待排除的候选数
								List<Point> p1 = new List<Point>();
								// Reported only if some set cell holds a digit outside the set:
								// merging the set digits with that cell's candidates then gives
								// more than dim entries. The check stops at the first such cell.
								bfound = false;
								foreach (int index in combin_indexes)
								{
									p1.Add(itor[index].xy);
									//判断存在至少有dim个待排除的候选数
									if (!bfound)
									{
										List<int> tmp = new List<int>();
										tmp = pubfun.combin(tmp, combin_cands);
										tmp = pubfun.combin(tmp, itor[index].candidates());
										bfound = tmp.Count > dim;
									}
								}
								if (bfound)
								{
									string str = pubfun.strIteratorName(itor) +
										"在数格" + pubfun.strPoints(p1) + "找到隐式数集" + pubfun.strListInt(combin_cands);
									// lst2 is every digit from 1 to 9 not in the set, and all of
									// them are cleared from the set cells. For example, digits 3
									// and 8 found only in cells 2 and 5 of a column leave those
									// two cells with just 3 and 8.
									List<int> lst2 = new List<int>();
									for (int t = 1; t <= 9; ++t)
									{
										lst2.Add(t);
									}
									foreach (int t in combin_cands)
									{
										lst2.Remove(t);
									}
									str += "排除候选数" + pubfun.strListInt(lst2);

									operation op = new operation(helper,
										operation.opname.set_candidate_none,
										p1.ToArray(),
										lst2.ToArray(),
										str);
									op.tip_itor = new List<iterator>();
									op.tip_itor.Add(itor);
									op.tip_points = p1;
									op.tip_number = lst2;
									ops.Add(op);
									if (isSingleStep)
										return;
								}
							}
						}
					}

				}
			}
		}

		//**********************************************Fish**********************************************
		private void helper_Fish(List<operation> ops)
		{
			if (ops.Count > 0) return;

			// For each digit, rowcands[j] lists the 1-based columns of row j+1 that hold it, and
			// colcands[j] lists the rows of column j+1.
			for (int i = 1; i <= 9; ++i)
			{
				List<int>[] rowcands = new List<int>[9];
				List<int>[] colcands = new List<int>[9];
				for (int j = 0; j < 9; ++j)
				{
					iterator rowitor = new iteratorX(nums, new Point(1, j + 1));
					iterator coltor = new iteratorY(nums, new Point(j + 1, 1));
					rowcands[j] = new List<int>();
					colcands[j] = new List<int>();

					for (int k = 1; k <= 9; ++k)
					{
						if (rowitor[k - 1][i - 1] == pubfun.Flag.normal)
						{
							rowcands[j].Add(k);
						}
						if (coltor[k - 1][i - 1] == pubfun.Flag.normal)
						{
							colcands[j].Add(k);
						}
					}
				}

				List<int[,]> comb_groups = new List<int[,]>();
				comb_groups.Add( pubfun.comb2);
				comb_groups.Add(pubfun.comb3);
				comb_groups.Add( pubfun.comb4);
				operation.SolveHelper helper = operation.SolveHelper.X_Wing;
				// dim values 2, 3 and 4 give X-Wing, Swordfish and Jellyfish. Direction 0 takes
				// base rows and eliminates along columns; direction 1 does the reverse.
				foreach (int dim in new int[] { 2, 3, 4 })
				{
					foreach (int direction in new int[] { 0, 1})//0:rows , 1:columns
					{
						
						
						switch (dim)
						{
							case 2:
								helper = operation.SolveHelper.X_Wing;
								break;
							case 3:
								helper = operation.SolveHelper.SwordFish;
								break;
							case 4:
								helper = operation.SolveHelper.JellyFish;
								break;
						}

						int[,] lattices = comb_groups[dim - 2];

						for (int row = 0; row <= lattices.GetUpperBound(0); ++row)
						{
							List<int> combin_candidates = new List<int>();
							List<int> found_indexes = new List<int>();
							bool bfound = true;
							int count_found = 0;
							for (int col = 0; col <= lattices.GetUpperBound(1); ++col)
							{
								int index = lattices[row, col];
								found_indexes.Add(index + 1);
								List<int> candidates = direction == 0 ? rowcands[index] : colcands[index];
								combin_candidates = pubfun.combin(combin_candidates, candidates);
								count_found++;
								if (candidates.Count == 0 || candidates.Count > dim || combin_candidates.Count > dim)
								{
									bfound = false;
									break;
								}
							}
							// Every chosen line must hold the digit, and together their positions
							// must cover exactly dim cross lines.
							if (!bfound || count_found <= 1 || combin_candidates.Count != dim)
							{
								continue;
							}
							else
							{
								List<number> others = new List<number>();
								List<number> ok_nums = new List<number>();
								List<iterator> itors = new List<iterator>();
								// The cross lines are the lines numbered in combin_candidates. Any
								// cell on them that holds the digit outside the base lines loses
								// it; for example, digit 4 in rows 2 and 7 only at columns 3 and 8
								// is removed from the rest of columns 3 and 8.
								foreach (int n in combin_candidates)
								{
									itors.Add(direction == 0 ?
										new iteratorY(nums, new System.Drawing.Point(n, 1)) :
										new iteratorX(nums, new System.Drawing.Point(1, n)));
								}
								foreach (iterator itor in itors)
								{
									foreach (number n in itor)
									{
										if (n[i - 1] == pubfun.Flag.normal)
										{
											bool bfound2 = false;
											// k is the cell's line number in the base direction,
											// compared against the chosen base lines.
											int k = direction == 0 ? n.xy.Y : n.xy.X;
											foreach (int p in found_indexes)
											{
												if (p == k)
												{
													bfound2 = true;
													break;
												}
											}
											if (!bfound2)
											{
												others.Add(n);
											}
										}
									}
								}
								if (others.Count > 0)
								{
									List<Point> p1 = new List<Point>();
									List<Point> p2 = new List<Point>();

									// p2 lists the fish cells themselves for the hint. nums is
									// indexed [column-1, row-1], which is why the index order
									// differs between the two directions.
									if (direction == 0)
									{
										foreach (int j in found_indexes)
										{
											foreach (int j2 in combin_candidates)
											{
												if (nums[j2 - 1, j - 1][i - 1] == pubfun.Flag.normal)
												{
													p2.Add(new Point(j2, j));
												}
											}
										}
									}
									else
									{
										foreach (int j in found_indexes)
										{
											foreach (int j2 in combin_candidates)
											{
												if (nums[j - 1, j2 - 1][i - 1] == pubfun.Flag.normal)
												{
													p2.Add(new Point(j , j2 ));
												}
											}
										}
									}
									foreach (number n in others)
									{
										p1.Add(n.xy);
									}
									
									//成果排除一部分侯选数
									string str = "找到了" + helper.ToString() + (direction == 0 ? "横向" : "纵向") +
										"(dim="+dim+",cand="+i+")[" + pubfun.strPoints(p2) +
										"]排除" + pubfun.strPoints(p1) + "的候选数" + i;

									operation op = new operation(helper,
										operation.opname.set_candidate_none,
										p1.ToArray(),
										new int[] { i },
										str
										);
									op.tip_points = p2;
									op.tip_number = new List<int>();
									// tip_number carries the direction here, not a digit.
									op.tip_number.Add(direction);
									ops.Add(op);
									if (isSingleStep)
										return;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// XYZ-Wing: a pivot with three candidates, a bivalue box wing using two of them, and a
		/// bivalue wing in the pivot's row or column outside its box. The digit common to all three
		/// cells is removed from the box cells that see every one of them.
		/// </summary>
		private void helper_XYZ_Wing(List<operation> ops)
		{
			if (ops.Count > 0) return;
			operation.SolveHelper helper = operation.SolveHelper.XYZ_Wing;

			foreach (number n in nums)//找枢纽
			{
				int[] candidatesA = n.candidates();
				if (candidatesA.Length != 3)
					continue;//不是XYZ数格

				iteratorZ itor = new iteratorZ(nums, n.xy);

				foreach (number n2 in itor)
				{
					if (n2.xy == n.xy)
						continue;
					int[] candidatesB = n2.candidates();
					if (candidatesB.Length != 2)
						continue;//不是XY数格
					int count_same_candidates = 0;
					// tmp_cands[0] and [1] collect the pivot digits the box wing also has, and
					// tmp_cands[2] the one it lacks. A pivot digit counts as shared when both
					// cells have the same flag for it.
					int[] tmp_cands = new int[3];
					for (int i = 0; i < 3; ++i)
					{
						int j = candidatesA[i];
						if (n[j - 1] == n2[j - 1])
						{
							tmp_cands[count_same_candidates] = j;
							count_same_candidates++;
						}
						else
						{
							tmp_cands[2] = j;
						}
					}
					// Exactly two shared digits means the box wing's pair is a subset of the
					// pivot's three.
					if (count_same_candidates != 2)
						continue;
					// cand and cand2 are the two wing pairs that can complete the pattern: the
					// digit missing from the box wing plus one shared digit, in ascending order.
					int[] cand = tmp_cands[0] < tmp_cands[2] ? new int[] { tmp_cands[0], tmp_cands[2] } : new int[] { tmp_cands[2], tmp_cands[0] };
					int[] cand2 = tmp_cands[1] < tmp_cands[2] ? new int[] { tmp_cands[1], tmp_cands[2] } : new int[] { tmp_cands[2], tmp_cands[1] };

					//找翅膀
					foreach (iterator rowcol in new iterator[] { new iteratorX(nums, n.xy), new iteratorY(nums, n.xy) })
					{
						foreach (number n3 in rowcol)
						{
							if (pubfun.isSameBlock(n3.xy, n.xy))
								continue;//要求翅膀和枢纽所在的唯一矩形不一样
							if (n3.candidates().Length != 2)//翅膀必须是XY数格
								continue;
							int shared_cand = 0;
							if (n3[cand[0] - 1] == pubfun.Flag.normal && n3[cand[1] - 1] == pubfun.Flag.normal)
							{
								// shared_cand is the matched pair's other digit, which all three
								// cells hold. For example, pivot {1,2,5}, box wing {1,2} and row
								// wing {1,5} give tmp_cands {1,2,5}, cand {1,5}, and shared_cand
								// 1.
								shared_cand = cand[0] == tmp_cands[2] ? cand[1] : cand[0];
							}
							else if (n3[cand2[0] - 1] == pubfun.Flag.normal && n3[cand2[1] - 1] == pubfun.Flag.normal)
							{
								shared_cand = cand2[0] == tmp_cands[2] ? cand2[1] : cand2[0];
							}
							else
								continue;


							//找所有同时能看见它们的数格
							List<Point> lsts = new List<Point>();
							// Removal targets lie in the pivot's box, are neither the pivot nor
							// the box wing, and sit on the line the pivot shares with the outer
							// wing.
							foreach (number n5 in itor)
							{
								if (n5.xy == n.xy || n5.xy == n2.xy)
									continue;
								if (n.xy.X == n3.xy.X && n5.xy.X == n.xy.X ||
									n.xy.Y == n3.xy.Y && n5.xy.Y == n.xy.Y)
								{
									if (n5[shared_cand - 1] == pubfun.Flag.normal)
									{
										lsts.Add(n5.xy);
									}
								}
							}

							if (lsts.Count > 0)
							{
								string str = "找到XYZ-Wing数格" + pubfun.strPoints(new Point[] { n.xy, n2.xy, n3.xy }) + "，将从数格" +
									pubfun.strPoints(lsts) + "里排除候选数" + shared_cand;
								operation op = new operation(helper,
									operation.opname.set_candidate_none,
									lsts.ToArray(),
									new int[] { shared_cand },
									str);
								op.tip_itor = new List<iterator>();
								op.tip_itor.Add(itor);
								op.tip_points = new List<Point>();
								op.tip_points.Add(n.xy);
								op.tip_points.Add(n2.xy);
								op.tip_points.Add(n3.xy);
								ops.Add(op);
								if (isSingleStep)
									return;
							}
						}
					}

				}
			}
		}

		//**********************************************BUG+1**********************************************
		private void helper_bug_1(List<operation> ops)
		{
			// BUG+1: every unsolved cell is bivalue except exactly one cell with three candidates.
			// That cell must take the digit that would otherwise leave its row with three places
			// for it.
			if (ops.Count > 0) return;
			operation.SolveHelper helper = operation.SolveHelper.BUG1;

			bool bfound = false;
			Point p = new Point(0, 0);
			foreach (number n in nums)
			{
				int[] candidates = n.candidates();
				// Any cell with more than three candidates, or a second three-candidate cell,
				// rules the pattern out at once.
				if (candidates.Length > 3)
					return;//存在超过三个候选数的数格
				if (candidates.Length == 3)
				{
					if (bfound)
						return;//只能有一个三候选数的数格
					bfound = true;
					p = n.xy;
				}
			}
			if (!bfound)
				return;

			int[] cands = nums[p.X - 1, p.Y - 1].candidates();
			iteratorX rowitor = new iteratorX(nums, p);
			foreach (int cand in cands)
			{
				int count = 0;
				foreach (number n in rowitor)
				{
					if (n[cand - 1] == pubfun.Flag.normal)
						count++;
				}
				// A count of 3 means the row holds the digit in this cell and two others. Every
				// candidate that meets this test adds its own placement.
				if (count == 3)
				{
					string str = "找到BUG+1数格，" + pubfun.strPoint(p) + "=" + cand;
					operation op = new operation(helper, operation.opname.set_number, new Point[] { p }, new int[] { cand }, str);
					op.tip_points = new List<Point>();
					op.tip_points.Add(p);
					op.tip_number = new List<int>();
					op.tip_number.Add(cand);
					ops.Add(op);
				}
			}
		}

		/// <summary>
		/// Known solution as 81 digit characters. Line breaks are stripped first, and a value of
		/// any other length is ignored, keeping the old one.
		/// </summary>
		public string strResult
		{
			get
			{
				return _strResult;
			}
			set
			{
				string str = value.Replace("\r\n", "");
				if (str.Length != 81)
					return;
				_strResult = str;
			}
		}
		private string _strResult = "";

		/// <summary>
		/// Reads or writes the solution digit at 1-based column x and row y, stored row by row, so
		/// (3,2) is character 9+2 = 11. Reading invalid coordinates returns -1; writes to invalid
		/// coordinates, or to a result that is not 81 characters long, are ignored.
		/// </summary>
		public int this[int x, int y]
		{
			get
			{
				if (!pubfun.isValidValue(x) || !pubfun.isValidValue(y))
					return -1;
				return _strResult.ToCharArray()[(y - 1) * 9 + (x - 1)] - '0';
			}
			set
			{
				if (!pubfun.isValidValue(x) || !pubfun.isValidValue(y))
					return;
				if (_strResult.Length != 81)
					return;
				// Strings are immutable, so the character array is edited and then rebuilt into a
				// new string.
				char[] strs = _strResult.ToCharArray();
				strs[(y - 1) * 9 + (x - 1)] = (char)('0' + value);
				StringBuilder sb = new StringBuilder();
				foreach (char c in strs)
					sb.Append(c);
				_strResult = sb.ToString();
			}
		}

		//**********************************************XY Wing**********************************************
		private void helper_XY_Wing(List<operation> ops)
		{
			if (ops.Count > 0) return;

			//找枢纽
			foreach (number n in nums)
			{
				List<int> candidatesA = new List<int>();
				candidatesA.InsertRange(0, n.candidates());
				if (candidatesA.Count != 2)
					continue;//只有两个候选数才可能构成XY_Wing

				List<number> itor = pz.get_group(n.xy);//数格周围形成的所有单位，行，列，九宫

				//找所有的翅膀
				for (int i = 0; i < itor.Count - 1; ++i)
				{
					number wing1 = itor[i];

					List<int> ALL = new List<int>();
					ALL.InsertRange(0, wing1.candidates());
					if (ALL.Count != 2)
						continue;//翅膀数格只有两个候选数
					List<int> ix = pubfun.intersection_int(candidatesA, ALL);
					if (ix.Count != 1)
						continue;//两个数格有且只有一个相同的候选数

					for (int j = i + 1; j < itor.Count; ++j)
					{
						number wing2 = itor[j];
						List<int> BLL = new List<int>();
						BLL.InsertRange(0, wing2.candidates());
						if (BLL.Count != 2)
							continue;//翅膀数格只有两个候选数
						List<int> iy = pubfun.intersection_int(candidatesA, BLL);
						if (iy.Count != 1)
							continue;

						List<int> ixy = pubfun.intersection_int(ALL, BLL);
						if (ixy.Count != 1)//两个翅膀公共的候选数是1个
							continue;
						// The wings' common digit must differ from both pivot digits. For example,
						// pivot {3,6} with wings {3,9} and {6,9} gives ix {3}, iy {6} and z = 9.
						if (ixy[0] == ix[0] || ixy[0] == iy[0])
							continue;

						List<number> lst1 = pz.get_group(wing1.xy);
						List<number> lst2 = pz.get_group(wing2.xy);

						List<Point> lstp = new List<Point>();
						// pubfun.numbers_intersection keeps the cells found in both wings' groups.
						foreach (number n2 in pubfun.numbers_intersection(lst1.ToArray(), lst2.ToArray()))
						{
							if (n2[ixy[0] - 1] == pubfun.Flag.normal)
							{
								lstp.Add(n2.xy);
							}
						}
						if (lstp.Count > 0)
						{
							operation.SolveHelper h = operation.SolveHelper.XY_Wing;
							List<Point> lstp2 = new List<Point>();
							lstp2.Add(wing1.xy);
							lstp2.Add(n.xy);
							lstp2.Add(wing2.xy);
							string str = "在" + pubfun.strPoints(lstp2) + "发现了" + h.ToString() + "，在可以被" +
									pubfun.strPoints(new Point[] { wing1.xy, wing2.xy }) + "看到的" + pubfun.strPoints(lstp) + "排除" + ixy[0];
							operation op = new operation(h,
								operation.opname.set_candidate_none,
								lstp.ToArray(),
								ixy.ToArray(),
								str);
							op.tip_points = lstp2;
							ops.Add(op);
							if (isSingleStep)
								return;
						}
					}
				}
			}
		}

		//**********************************************Unique Rectangle**********************************************
		private void helper_UniqueRectangle(List<operation> ops)
		{
			// Unique rectangles: four unsolved corners in two rows and two columns, spanning
			// exactly two boxes and sharing a pair of digits. Extra candidates on some corners
			// then force eliminations. Types 1, 2 and 5 (one extra digit), 4 and 3 (two extra
			// digits), and 6 and 7 (strong links on the pair) are checked in that order.
			if (ops.Count > 0) return;
			operation.SolveHelper helper;

			foreach (number n in nums)
			{
				if (n.value > 0)
					continue;
				// p is the box column and box row (1 to 3) of the first corner.
				System.Drawing.Point p = new System.Drawing.Point((n.xy.X - 1) / 3 + 1, (n.xy.Y - 1) / 3 + 1);//startpoint id
				
				for (int x = n.xy.X + 1; x <= 9; ++x)
				{
					for (int y = n.xy.Y + 1; y <= 9; ++y)
					{
						// Skips rectangles inside one box, where both tests are true, and
						// rectangles across four boxes, where both are false.
						if (((x - 1) / 3 + 1 == p.X) == ((y - 1) / 3 + 1 == p.Y))  // 矩形必须正好占两个九宫
							continue;
						if (nums[x - 1, y - 1].value > 0)
							continue;
						//4点围成长方行
						List<Point> lsp = new List<Point>();
						// Corner order is fixed: n, then the same-row corner, the same-column
						// corner and the diagonal. The swaps further down depend on this order.
						lsp.Add(n.xy);
						lsp.Add(new Point(x, n.xy.Y));
						lsp.Add(new Point(n.xy.X, y));
						lsp.Add(new Point(x, y));

						
						List<number> lstn = new List<number>();// 4点围成的长方行的4个角的number

						bool bfound = false;// 只要发现已经有确定的结果，就排除
						List<int> ALL = new List<int>();//该长方形依次的两种结果
						List<int> cc = new List<int>();
						foreach (Point p2 in lsp)
						{
							number n2 = nums[p2.X - 1, p2.Y - 1];
							if (n2.value > 0)
							{
								bfound = true;
								break;
							}
							lstn.Add(n2);
							int[] candidates = n2.candidates();
							// cc becomes the union of all corner candidates and ALL their
							// intersection, with ALL starting from the first corner's digits. A
							// solved corner, or a common set smaller than two digits, abandons the
							// rectangle.
							cc = pubfun.combin(cc, candidates);// 长方行的每个结果

							if (ALL.Count == 0)
								ALL = cc;
							ALL = pubfun.intersection_int(ALL, candidates);//结果求交集,必须是二数集（相同的2个数）
							if (ALL.Count < 2)
							{
								bfound = true;
								break;
							}
						}
						if (bfound)
							continue;

						// Only an intersection of exactly two digits forms the rectangle's pair.
						if (ALL.Count == 2)//相同的两个数
						{
							number n1 = lstn[0];
							number n2 = lstn[1];
							number n3 = lstn[2];
							number n4 = lstn[3];
							bool b2,b3,b4;

							b2 = false; b3 = false; b4 = false;
							// Rearranges so a diagonal carrying extra digits sits at n2 and n3,
							// with b2 recording that case. n1 is then swapped with n4 if needed so
							// that n1 holds only the pair.
							if (n1.candidates().Length > 2 && n4.candidates().Length > 2)//n1 n4 都有特殊结果
							{
								b2 = true;
								pubfun.swap<number>(ref n1, ref n3);
								pubfun.swap<number>(ref n2, ref n4);
							}
							else if (n3.candidates().Length > 2 && n2.candidates().Length > 2)
							{
								b2 = true;
							}
							
							if (n1.candidates().Length > 2)
							{
								pubfun.swap<number>(ref n1, ref n4);
							}
							if (n1.candidates().Length <= 2)//n1 是简单数集 naked pair
							{
								//////////////////////////////////关键数格是n4//////////////////////////

								if (b2)//要求非特殊结果的数格为同行
								{
									// Diagonal extras: when n4 also has extras this is type 7,
									// otherwise type 6.
									iterator baseitor = new iteratorX(nums, n4.xy);
									if (n4.candidates().Length > 2)//深入判断
									{
										
										// Type 7: for each pair digit k, if k is strongly linked
										// (exactly two places in a shared unit) from n4 to both n3
										// and n2, the other pair digit is removed from n4.
										for (int i = 0; i < ALL.Count;++i)
										{
											int k = ALL[i];
											int others = ALL[(i+1)%2];//保证另外一个数能排除k

											iterator colum = baseitor;
											iterator row = baseitor;
											b2 = is_strong_link(n3, n4, k, ref colum);//k必须构成强链
											b3 = is_strong_link(n2, n4, k, ref row);
											if (b3 && b2)
											{
												helper = operation.SolveHelper.UniqueRectangle7;
												string str = "在唯一矩形" + pubfun.strPoints(lsp) + pubfun.strListInt(ALL) + "(" + helper.ToString() + ")里，" + k +
													"在" + pubfun.strIteratorName(colum) + "和" + pubfun.strIteratorName(row) + "形成强链，移除" + pubfun.strPoint(n4.xy) + "的候选数" + others;
												
												//成果排除
												operation op = new operation(helper,
													operation.opname.set_candidate_none,
													new Point[]{n4.xy},
													new int[] { others },
													str
													);
												op.tip_itor = new List<iterator>();
												op.tip_itor.Add(colum);
												op.tip_itor.Add(row);
												op.tip_points = lsp;
												op.tip_number = ALL;
												ops.Add(op);
												
												if (isSingleStep)
													return;
											}
										}
									}
									else
									{
										// Type 6: if k is strongly linked on two sides of the
										// rectangle (n1-n2 with n3-n4, n1-n3 with n2-n4, or the
										// adjacent combinations tried below), k is removed from n3
										// and n2.
										foreach (int k in ALL)
										{
											// Every iterator starts as the base row, so a failed
											// is_strong_link still leaves a usable value.
											iterator collumitor = baseitor;
											iterator rowitor = baseitor;
											iterator c1 = baseitor;
											iterator c2 = baseitor;
											b2 = is_strong_link(n1, n2, k, ref collumitor);//行是强链，k必须构成强链
											b3 = is_strong_link(n3, n4, k, ref rowitor);
											b4 = is_strong_link(n1, n3, k, ref c1);
											bool b5 = is_strong_link(n2, n4, k, ref c2);
											iterator colum = collumitor;
											iterator row = rowitor;
											bool bfound3 = false;
											if (b2 && b3 != false)
											{
												bfound3=true;
											}
											else if (b4 && b5 != false)
											{
												bfound3 = true;
												colum = c1;
												row = c2;
											}
											else if (b2 && b4 != false)
											{
												bfound3 = true;
												colum = collumitor;
												row = c1;
											}
											else if (b5 && b3 )
											{
												bfound3 = true;
												colum = c2;
												row = rowitor;
											}
											if (bfound3)
											{
												Point[] pp = new Point[2];
												pp[0] = n3.xy;
												pp[1] = n2.xy;

												helper = operation.SolveHelper.UniqueRectangle6;
												string str = "在唯一矩形" + pubfun.strPoints(lsp) + pubfun.strListInt(ALL) + "(" + helper.ToString() + ")里，" + k +
													"在" + pubfun.strIteratorName(colum) + "和" + pubfun.strIteratorName(row) + "形成强链，移除" + pubfun.strPoints(pp) + "的候选数" + k;

												//成果排除
												operation op = new operation(helper,
													operation.opname.set_candidate_none,
													pp,
													new int[] { k },
													str
													);
												op.tip_itor = new List<iterator>();
												op.tip_itor.Add(colum);
												op.tip_itor.Add(row);
												op.tip_points = lsp;
												op.tip_number = ALL;
												ops.Add(op);

												if (isSingleStep)
													return;
											}

											
										}
									}
								}
								// Exactly one digit outside the pair across all corners; it is
								// stored in var.
								if (cc.Count == 3)
								{
									int var = 0;//找出里面第3个变量
									foreach (int i in cc)
									{
										bool bfound3 = false;
										foreach (int j in ALL)
										{
											if (i == j)
											{
												bfound3 = true;
												break;
											}
										}
										if (!bfound3)
										{
											var = i;
											break;
										}
									}
									// ns narrows to the cells found in the groups of every corner
									// with extras that still hold var. count is the number of such
									// corners and selects type 1, 2 or 5.
									List<number> ns = null;//存在的
									int count = 0;
									foreach (number n5 in lstn)
									{
										if (n5.candidates().Length > 2)
										{
											count++;
											if (ns == null)
												ns = pz.get_group(n5.xy);
											else
												ns = pubfun.numbers_intersection(ns.ToArray(), pz.get_group(n5.xy).ToArray());
											for (int i = ns.Count - 1; i >= 0; --i)
											{
												if (ns[i][var - 1] != pubfun.Flag.normal)
													ns.RemoveAt(i);
											}
										}
									}
									if (ns.Count == 0)
										continue;
									//count 就是特殊数格的数量
									helper = operation.SolveHelper.Manual;
									switch (count)
									{
										case 1:
											helper = operation.SolveHelper.UniqueRectangle1;
											break;
										case 2:
											helper = operation.SolveHelper.UniqueRectangle2;
											break;
										case 3:
											helper = operation.SolveHelper.UniqueRectangle5;
											break;
										default:
											continue;
									}
									List<Point> tips = new List<Point>();
									foreach (number n5 in lstn)
									{
										if (n5.candidates().Length > 2)
										{
											tips.Add(n5.xy);
										}
									}
									// A single extra corner holds the pair plus var, so it must be
									// var; otherwise the pair could swap between the corners.
									if (count == 1)
									{
										iterator blockiterator = new iteratorZ(nums, n1.xy);
										if (blockiterator.ContainPoint(n2.xy) || blockiterator.ContainPoint(n3.xy) || blockiterator.ContainPoint(n4.xy))//在同一个九宫里
										{
											string str = pubfun.strPoint(tips[0]) + "=" + var + "：因为唯一矩形" + pubfun.strPoints(lsp) + pubfun.strListInt(ALL) +
												"(" + helper.ToString() + ")里只有" + pubfun.strPoint(tips[0]) + "有多余唯一数" + var + "！";

											operation op = new operation(helper,
												operation.opname.set_number,
												tips.ToArray(),
												new int[]{ var},
												str
												);
											op.tip_points = lsp;
											op.tip_number = ALL;
											ops.Add(op);
											if (isSingleStep)
												return;
										}
									}
									else
									{
										// Otherwise one of the extra corners must be var, so var
										// is removed from every cell that sees them all.
										List<Point> tips2 = new List<Point>();
										foreach (number n5 in ns)
										{
											tips2.Add(n5.xy);
										}

										string str = "唯一矩形" + pubfun.strPoints(lsp) + pubfun.strListInt(ALL) + "(" + helper.ToString() + ")里只有" +
											pubfun.strPoints(tips) + "有多余唯一数" + var + "，所以从其可同时看见的数格" + pubfun.strPoints(tips2) + "排除" + var;

										operation op = new operation(helper,
												operation.opname.set_candidate_none,
												tips2.ToArray(),
												new int[]{var},
												str
												);
										op.tip_points = lsp;
										op.tip_number = ALL;
										ops.Add(op);
										if (isSingleStep)
											return;
									}
								}
								// Two digits beyond the pair: ltp1 collects the corners with
								// extras and ltp2 the corners holding only the pair.
								if (cc.Count == 4)//n4的两个变量 cc,ALL
								{
									List<Point> ltp1 = new List<Point>();//特殊
									List<Point> ltp2 = new List<Point>();//简单数格
									foreach (number n5 in lstn)
									{
										if (n5.candidates().Length > 2)
										{
											ltp1.Add(n5.xy);
										}
										else
										{
											ltp2.Add(n5.xy);
										}
									}
									//special are naked
									if (ltp1.Count == 2)
									{
										// Type 4: in a unit holding both extra corners, if one
										// pair digit appears there only twice, it must go in one
										// of those corners. The other pair digit is then removed
										// from both.
										List<iterator> itors = new List<iterator>();//两个结果所在的块
										foreach (iterator itor in new iterator[]{new iteratorX(nums, ltp1[0]),
										new iteratorY(nums, ltp1[0]), new iteratorZ(nums, ltp1[0])})
										{
											if (itor.ContainPoint(ltp1[1]))
												itors.Add(itor);
											
										}
										foreach (iterator itor in itors)
										{
											//检验是否只有两个cc[0],cc[1]
											bool bfound4 = false;
											int cell1 = -1, cell2 = -1;
											if (pubfun.get_cand_pos(itor, ALL[0]).Count == 2)
											{
												bfound4 = true;
												cell1 = 0;
												cell2 = 1;
											}
											else if (pubfun.get_cand_pos(itor, ALL[1]).Count == 2)
											{
												bfound4 = true;
												cell1 = 1;
												cell2 = 0;
											}
											if (bfound4 && cell1 != -1)
											{
												//激活
												helper = operation.SolveHelper.UniqueRectangle4;
												string str = "唯一矩形" + pubfun.strPoints(lsp) + pubfun.strListInt(ALL) + "(" + helper.ToString() + ")里，" +
													pubfun.strPoints(ltp1) + "的矩形候选数" + ALL[cell1] + "在" + pubfun.strIteratorName(itor) + "只出现了两次，所以排除" +
													pubfun.strPoints(ltp1) + "里的" + ALL[cell2];

												operation op = new operation(helper,
												operation.opname.set_candidate_none,
												ltp1.ToArray(),
												new int[] { ALL[cell2] },
												str
												);
												op.tip_points = lsp;
												op.tip_number = ALL;
												op.tip_itor = new List<iterator>();
												op.tip_itor.Add(itor);
												ops.Add(op);
												if (isSingleStep)
													return;
											}
										}
									}
									// Type 3: the extra digits of the extra corners act as one
									// pseudo cell. A unit containing all extra corners is searched
									// for other cells that complete a naked set with it.
									foreach (iterator itor in new iterator[]{new iteratorX(nums, ltp1[0]),
									new iteratorY(nums, ltp1[0]), new iteratorZ(nums, ltp1[0])})
									{
										bool bmatch = true;
										for (int i = 1; i < ltp1.Count; ++i)
										{
											if (!itor.ContainPoint(ltp1[i]))
											{
												bmatch = false; break;
											}
										}
										if (!bmatch)
											continue;
										
										//联合已知数格到itor中，寻找其他数格的组合，设置逐一的数格为已知数格
										List<number> numbers = new List<number>();
										// Cells of the unit that are not rectangle corners; at
										// least two are needed.
										int count = 0;
										foreach (number n5 in itor)
										{
											if (!pubfun.find<number>(lstn, n5))
											{
												numbers.Add(n5);
											}
										}
										if (numbers.Count < 2)
											continue;
										foreach (int num in new int[]{2,3})
										{
											int[,] comb = pubfun.comb2;
											switch (num)
											{
												case 2:
													// For size 2 the table pairs index 0 with each index
													// from 0 to 8; size 3 uses pubfun.comb2.
													comb = new int[,]{{0,0},{0,1},{0,2},{0,3},{0,4},{0,5},{0,6},{0,7},{0,8}};
													break;
												case 3:
													comb = pubfun.comb2;
													break;
											}
											if(num > numbers.Count)
												break;
											for (int row = 0; row <= comb.GetUpperBound(0); ++row)
											{
												List<int> comb2 = new List<int>();
												List<int> vargroup = new List<int>();
												vargroup.InsertRange(0, cc);
												// count starts at 1 for the pseudo cell, and
												// vargroup starts as the extra digits (cc minus the
												// pair).
												count = 1;
												foreach (int uu in ALL)
												{
													vargroup.Remove(uu);
												}
												bmatch = true;
												for (int col = 0; col <= comb.GetUpperBound(1); ++col)
												{
													int index = comb[row, col];
													if (index < numbers.Count && !pubfun.find<Point>(ltp1, numbers[index].xy))
													{
														comb2.Add(index);
														count++;
														int[] cc2 = numbers[index].candidates();
														vargroup = pubfun.combin(vargroup,cc2);
														if (cc2.Length == 0 || cc2.Length > num || vargroup.Count > num)
														{
															bmatch = false;
															break;
														}
													}
												}
												if (comb2.Count == 0 || count < num)
													continue;
												//判断出来的变量的个数等于另外数格消除的变量个数,不存在的话，就认定是isolate subset
												if (bmatch && vargroup.Count == num)
												{
													List<Point> p2 = new List<Point>();
													List<number> tmp = new List<number>();
													foreach (number n6 in numbers)
													{
														if (n6.value <= 0)
														{
															bool notfound = true;
															foreach (int cc3 in comb2)
															{
																if (n6.xy == numbers[cc3].xy)
																	notfound = false;
															}
															if (notfound)
															{
																bool bfound2 = false;
																foreach (int cc3 in vargroup)
																{
																	if (n6[cc3 - 1] == pubfun.Flag.normal)
																	{
																		bfound2 = true;
																		break;
																	}
																}
																if (bfound2)
																{
																	tmp.Add(n6);
																}

															}
														}
													}
													if (tmp.Count > 0)
													{
														List<Point> tmpa = new List<Point>();
														foreach (number n6 in tmp)
														{
															tmpa.Add(n6.xy);
														}
														List<Point> tmpb = new List<Point>();
														foreach (int cc3 in comb2)
														{
															tmpb.Add(numbers[cc3].xy);
														}
														helper = operation.SolveHelper.UniqueRectangle3;
														string str = "唯一矩形" + pubfun.strPoints(lsp) + pubfun.strListInt(ALL) + "(" + helper.ToString() + ")里，数格" + pubfun.strPoints(ltp1) +
															"与" + pubfun.strPoints(tmpb) + "形成数集" + pubfun.strListInt(vargroup) + "排除" + pubfun.strPoints(tmpa) + "里的候选数" + pubfun.strListInt(vargroup);

														operation op = new operation(helper,
														operation.opname.set_candidate_none,
														tmpa.ToArray(),
														vargroup.ToArray(),
														str
														);
														// The chosen cells are appended to lsp for the hint;
														// lsp is rebuilt for every corner pair.
														lsp.InsertRange(lsp.Count, tmpb);
														op.tip_points = lsp;
														op.tip_number = ALL;
														ops.Add(op);
														if (isSingleStep)
															return;
													}
												}


											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		//**********************************************X Chain**********************************************

		public class chain_node //每一个数格中，对应于某一个侯选数的结点
		{
			public System.Drawing.Point p;
			public int cand;

			/// <summary>
			/// Links out of this cell/digit node, each an {x, y, digit} triple. A strong target is
			/// true when this node is false; a weak target is false when this node is true.
			/// </summary>
			public List<int[]> strong_nodes;//强链数格，必须是x,y,value三元组
			public List<int[]> weak_nodes;//弱链数格，必须是x,y,value三元组
			public chain_node()
			{
				strong_nodes = new List<int[]>();
				weak_nodes = new List<int[]>();
			}
			/// <summary>
			/// Rejects triples with fewer than three entries and duplicates of the same cell and
			/// digit, returning false. add_strong_node works the same way.
			/// </summary>
			public bool add_weak_node(int[] node)
			{
				if (node.Length < 3)
					return false;
				foreach (int[] t in weak_nodes)
				{
					if (t[0] == node[0] && t[1] == node[1] && t[2] == node[2])
						return false;
				}
				weak_nodes.Add(node);
				return true;
			}
			public bool add_strong_node(int[] node)
			{
				if (node.Length < 3)
					return false;
				foreach (int[] t in strong_nodes)
				{
					if (t[0] == node[0] && t[1] == node[1] && t[2] == node[2])
						return false;
				}
				strong_nodes.Add(node);
				return true;
			}
		}

		/// <summary>
		/// Cache of built nodes indexed [x, y, digit], all 1-based so slot 0 is unused. Each chain
		/// helper replaces it before searching, because the links built depend on the helper.
		/// </summary>
		chain_node[,,] nodes = new chain_node[10, 10, 10];

		/// <summary>
		/// Builds and caches the links of one cell/digit node. In each of its box, row and column,
		/// a lone other cell with the digit gets a strong link (except for XY_Chain) and a weak
		/// one; if there are several such cells, each gets a weak link. X_Chain stops after this,
		/// while the other chain helpers also link to the cell's other digits, strongly in a
		/// bivalue cell and weakly otherwise, except that XY_Chain keeps only the bivalue strong
		/// link.
		/// </summary>
		private chain_node build_Forcing_Node(operation.SolveHelper helper,
			int x, int y, int cand, int link_type)
		{
			chain_node cn = nodes[x, y, cand];

			if (cn != null)
				return cn;

			number n = nums[x - 1, y - 1];

			cn = new chain_node();
			// Cached before the links are built; the same slot is assigned again below through
			// cn.p.
			nodes[x, y, cand] = cn; 
			cn.p = n.xy;
			cn.cand = cand;
			nodes[cn.p.X, cn.p.Y, cand] = cn;

			//要不要建立强链：链式类推
			//要不要建立弱链：唯一值所在的单位判断
			bool bStrong = (link_type == 0 || link_type == 1);
			bool bWeak = (link_type == 0 || link_type == 2);

			foreach (iterator itor in new iterator[] { 
					new iteratorZ(nums,cn.p),
					new iteratorX(nums,cn.p),
					new iteratorY(nums,cn.p) })
			{
				List<number> cand_found = new List<number>();
				foreach (number nn in itor)
				{
					if (nn.xy == cn.p)
						continue;
					if (nn[cand - 1] == pubfun.Flag.normal)
					{
						cand_found.Add(nn);
					}
				}
				// A unit with no other cell holding the digit adds no link.
				if (cand_found.Count == 1)
				{
					//强连接在unique单位里数格
					int[] connect_node = new int[3] { cand_found[0].xy.X, cand_found[0].xy.Y, cand };
					if (bStrong && helper != operation.SolveHelper.XY_Chain) //XY_Chain 是边对顶点网络
					{
						cn.add_strong_node(connect_node);
					}
					if (bWeak)
					{
						cn.add_weak_node(connect_node);
					}
				}
				else
				{
					foreach (number nn in cand_found)
					{
						//就是弱数格
						int[] connect_node = new int[3] { nn.xy.X, nn.xy.Y, cand };
						cn.add_weak_node(connect_node);
					}
				}
			}
			if (helper == operation.SolveHelper.X_Chain)
			{
				//X_Chain 不再继续寻找网络中的其他连接，就是边对边的网络
				return cn; 
			}

			//最后检查是否是双侯选数
			int[] cands = n.candidates();
			if (cands.Length == 2)
			{
				foreach (int cand2 in cands)
				{
					int[] connect_node = { cn.p.X, cn.p.Y, cand2 };
					if (cand2 == cand)//排除本身
						continue;
					//另一个侯选数的连接
					if (bStrong)
					{
						cn.add_strong_node(connect_node);
					}
					if (bWeak)
					{
						if (helper != operation.SolveHelper.XY_Chain)
							cn.add_weak_node(connect_node);
					}
				}
			}
			else //以输入cand开头的弱链
			{
				if (helper != operation.SolveHelper.XY_Chain)
					foreach (int cand2 in cands)
					{
						if (cand2 != cand)
						{
							cn.add_weak_node(new int[] { cn.p.X, cn.p.Y, cand2 });
						}
					}
			}
			return cn;
		}


		/*
		 * @params bFindStrongLink
		 *		if bFindStrongLink == true, build strong links that end with cand. 
		 *		else, build weak links that start with cand.
		 *
		 */
		private bool find_chain(operation.SolveHelper helper,
			List<int[]> chain, int recur, System.Drawing.Point p, int cand, List<operation> ops,
			bool bFindStrongLink)
		{
			// Depth-first search for an alternating chain that loops back on itself. Each pushed
			// entry is {x, y, digit, flag}, where flag 1 means the node is assumed false and a
			// strong link is sought next, and flag 0 means it is assumed true and a weak link is
			// sought. The flag alternates at each level.
			if (recur > max_recursion)//递归深度超过上限，退出递归
				return false;
			int[] parent = new int[] { p.X, p.Y, cand, bFindStrongLink ? 1 : 0 };
			int[] prev = new int[] { 0, 0, 0, 0 };
			chain.Add(parent);

			if (chain.Count > 1)
			{
				// prev is the entry just before this one; it is skipped as a target so the chain
				// does not step straight back.
				prev = chain[chain.Count - 2];
			}

			chain_node n = build_Forcing_Node(helper, p.X, p.Y, cand, 0);

			if (bFindStrongLink) //寻找强链
			{
				//成立连接，就是数格中，其他单位里的
				//逆着时间看。当前的情况是由连接中的更早的条件产生
				//强制链不能够有弱链出现
				foreach (int[] node in n.strong_nodes)
				{
					int[] cur = new int[] { node[0], node[1], node[2], 0 };
					if (helper == operation.SolveHelper.X_Chain && node[2] != cand)
					{
						//X_Chian
						continue;
					}
					else if (prev != null && pubfun.is_same_chain_node(prev, cur))
					{
						continue;//排除刚刚出现的node
					}
					//强弱链都能追溯到出现显式强链的时候
					int[] found = get_chain_node(chain, cur);
					System.Drawing.Point c = new System.Drawing.Point(cur[0], cur[1]);
					if (found != null)//找到重复的链
					{
						if (found[3] == 1)
						{
							//强连接
							string str = helper.ToString() + "假设" + dump_inference(chain, cur) + "所以" + pubfun.strPoint(c) + "=" + cur[2];
							operation op = new operation(helper, operation.opname.set_number, new System.Drawing.Point[] { c },
								new int[] { cur[2] }, str);
							// The live chain list is stored and left unpopped on success, so the
							// operation keeps the whole path; tip_chain_head marks where the loop
							// begins.
							op.tip_chain = chain;
							op.tip_chain_head = cur;
							ops.Add(op);
							return true;
						}
					}
					else if (find_chain(helper, chain, recur + 1, c, cur[2], ops, false))
					{
						return true;
					}
				}
			}
			else //寻找弱链
			{
				foreach (int[] node in n.weak_nodes)
				{
					int[] cur = new int[] { node[0], node[1], node[2], 1 };
					if (helper == operation.SolveHelper.X_Chain && node[2] != cand)
					{
						//X_Chian
						continue;
					}
					else if (prev != null && pubfun.is_same_chain_node(prev, cur))
					{
						continue;//排除刚刚出现的node
					}
					//强弱链都能追溯到出现显式强链的时候
					int[] found = get_chain_node(chain, cur);
					System.Drawing.Point c = new System.Drawing.Point(cur[0], cur[1]);
					if (found != null)//找到重复的链
					{
						// A weak link onto an entry with flag 0 shows that assuming that node true
						// makes it false, so its digit is removed.
						if (found[3] == 0)
						{
							//弱连接
							string str = helper.ToString() + "假设" + dump_inference(chain, cur) + "所以" + pubfun.strPoint(c) + "!=" + cur[2];
							operation op = new operation(helper, operation.opname.set_candidate_none, new System.Drawing.Point[] { c },
								new int[] { cur[2] }, str);
							op.tip_chain = chain;
							op.tip_chain_head = cur;
							ops.Add(op);
							return true;
						}
					}
					else if (find_chain(helper, chain, recur + 1, c, cur[2], ops, true))
					{
						return true;
					}
				}
			}
			// Pops on failure so the caller's chain is exactly as it was.
			chain.RemoveAt(chain.Count - 1);//参数回溯
			return false;
		}
		private void helper_Forcing_Chain(List<operation> ops)
		{
			// Tries every cell and candidate as a chain start, first seeking a strong link and
			// then a weak one, and stops at the first conclusion.
			if (ops.Count > 0) return;

			operation.SolveHelper helper = operation.SolveHelper.Forcing_Chain;

			// Reset because the cached links depend on the helper that built them.
			nodes = new chain_node[10, 10, 10];

			foreach (number n in nums)
			{
				int[] cands = n.candidates();
				foreach (int cand in cands)
				{
					List<int[]> chain = new List<int[]>();

					// The same list is reused for the second search; a failed find_chain has
					// already popped it back to empty.
					if (find_chain(helper, chain, 1, n.xy, cand, ops, true))//cand处于头部
					{
						return;
					}
					if (find_chain(helper, chain, 1, n.xy, cand, ops, false))//cand处于尾部
					{
						return;
					}
					
				}
			}
		}

		private void helper_X_Chain(List<operation> ops)
		{
			// Same search as the forcing chain, but its nodes only link cells holding the same
			// digit through units, never to other digits.
			if (ops.Count > 0) return;

			operation.SolveHelper helper = operation.SolveHelper.X_Chain;

			nodes = new chain_node[10, 10, 10];

			foreach (number n in nums)
			{
				int[] cands = n.candidates();
				foreach (int cand in cands)
				{
					List<int[]> chain = new List<int[]>();
					if (find_chain(helper, chain, 1, n.xy, cand, ops, true))//cand处于头部
					{
						return;
					}
					if (find_chain(helper, chain, 1, n.xy, cand, ops, false))//cand处于尾部
					{
						return;
					}
				}
			}
		}

		//**********************************************XY Chain**********************************************
		private void helper_XY_Chain(List<operation> ops)
		{
			// Starts only with weak-link searches; nodes link across units weakly and within
			// bivalue cells strongly.
			if (ops.Count > 0) return;

			operation.SolveHelper helper = operation.SolveHelper.XY_Chain;

			nodes = new chain_node[10, 10, 10];

			foreach (number n in nums)
			{
				int[] cands = n.candidates();
				foreach (int cand in cands)
				{
					List<int[]> chain = new List<int[]>();
					if (find_chain(helper, chain, 1, n.xy, cand, ops, false))//cand处于尾部
					{
						return;
					}
				}
			}
		}

		//********************helpers**********************
		private int[] get_chain_node(List<int[]> chain, int[] node)
		{
			// Linear search for an entry that pubfun.is_same_chain_node matches; returns null if
			// there is none.
			foreach (int[] t in chain)
			{
				if (pubfun.is_same_chain_node(t, node))
					return t;
			}
			return null;
		}

		private string dump_chain(List<int[]> chain, int[] head)
		{
			// Text form of the chain from head onward, or of all of it when head is null. Each
			// entry is written as [point_digit], followed by = after strong-flag entries and -
			// otherwise.
			StringBuilder x = new StringBuilder();
			bool ss = false;
			for (int i = 0; i < chain.Count; ++i)
			{
				var t = chain[i];
				if (head != null)
				{
					if (pubfun.is_same_chain_node(head, t))
						ss = true;
					if (!ss)
						continue;
				}
				Point p = new Point(t[0], t[1]);
				int v = t[2];
				x.Append("[");
				x.Append(pubfun.strPoint(p));
				x.Append("_" + v + "]");
				if (t[3] > 0)
					x.Append(" = ");
				else
					x.Append(" - ");
			}
			return x.ToString();
		}

		private string dump_inference(List<int[]> chain, int[] head)
		{
			// Renders the loop starting at head: flag-1 entries as p!=v =>, flag-0 entries as p=v
			// ->, then the head again with the opposite of its own flag. For example, [A,3,1],
			// [B,3,0] with head A gives A!=3 => B=3 -> A=3.
			StringBuilder x = new StringBuilder();
			bool ss = false;
			int need_free_point = 0;
			for (int i = 0; i < chain.Count; ++i)
			{
				var t = chain[i];
				if (pubfun.is_same_chain_node(head, t))
				{
					ss = true;
					need_free_point = i;
				}
				if (ss)
				{
					Point p = new Point(t[0], t[1]);
					int v = t[2];

					x.Append(pubfun.strPoint(p));
					x.Append(t[3] == 1 ? "!=" : "=");
					x.Append(v);
					x.Append(t[3] == 1 ? " => " : " -> ");
				}
			}
			x.Append(pubfun.strPoint(new Point(head[0], head[1])));
			x.Append(chain[need_free_point][3] == 1 ? "=" : "!=");
			x.Append(head[2]);
			return x.ToString();
		}

		//**********************************************Unique Rectangle**********************************************
		private bool is_strong_link(number na, number nb, int cand, ref iterator itout)
		{
			
			// Checks na's row, column and box, in that order, for a unit that also holds nb and in
			// which cand occurs in exactly two cells. The first such unit is returned through
			// itout; on false itout is left untouched, so callers pass in a default.
			foreach (iterator itor in new iterator[] { 
				new iteratorX(nums, na.xy),
				new iteratorY(nums, na.xy),
				new iteratorZ(nums, na.xy)
			})
			{
				if (itor.ContainPoint(nb.xy))
				{
					if (pubfun.get_cand_pos(itor, cand).Count == 2)
					{
						itout = itor;
						return true;
					}
				}
			}

			return false;
		}

		//**********************************************Guess**********************************************

		private Random rand = new Random();

		private void helper_Guess(List<operation> ops)
		{
			// Last resort, reached only when every other helper found nothing.
			if (ops.Count > 0) return;

			operation.SolveHelper helper = operation.SolveHelper.Guess;

			operation op = null;
			// With a known solution, the first bivalue cell gets its solution digit directly,
			// without any trial solving.
			if (this._strResult.Length == 81)
			{
				foreach (number n in nums)
				{
					if (n.candidates().Length == 2)
					{
						string str = "假设" + pubfun.strPoint(n.xy) + "为" + this[n.xy.X, n.xy.Y] + "，可以推导出答案！";

						op = new operation(helper, operation.opname.set_number, new System.Drawing.Point[] { n.xy },
							new int[] { this[n.xy.X, n.xy.Y] }, str);
						ops.Add(op);
						return;
					}
				}
			}
			
			//随便蒙一个数
			number gn = nums[0,0];
			int try_count = 0;
			// Up to 100 random draws. k from 1 to 81 maps to nums[(k-1)/9, (k-1)%9], so k = 10
			// gives nums[1,0]. If every draw hits an unusable cell, the last one drawn is kept and
			// the candidate check below decides.
			while (try_count++ < 100)
			{
				int k = rand.Next(1, 82);
				gn = nums[(k - 1) / 9, (k - 1) % 9] ;
				if (gn.value == 0 && gn.candidates().Length > 0)
					break;
			}

			if (gn.candidates().Length > 0)
			{
				//尝试所有可能的候选数
				Hashtable t1 = new Hashtable();//有惟一解的
				Hashtable t2 = new Hashtable();//无解的
				
				// Every candidate of the chosen cell is tried on its own copy of the puzzle.
				foreach (int cand in gn.candidates())
				{
					puzzle tpz = new puzzle();
					// Each trial works on a new puzzle loaded from pz's exported text, with the
					// candidate placed and a fresh solver that may itself guess again.
					tpz.loadPuzzle(pz.exportPuzzle().ToCharArray());
					tpz[gn.xy] = cand;
					solver s = new solver(tpz);

					bool bsuc = true;
					// Steps the nested solver until it stops. If it has lost single_solution, that
					// is passed up here and the whole search ends.
					while(bsuc)
					{
						bsuc = s.run(1);
						if(!s.single_solution)
						{
							single_solution = false;
							return;
						}
					}
					puzzle.Status st = tpz.getPuzzleStatus();
					if (st == puzzle.Status.SUCCESS)
					{
						t1[cand] = s;

						// A second candidate that also solves the puzzle means it has more than
						// one solution, so the search stops.
						if (s.single_solution && (t1.Count <= 1)) //有多解的就不考虑了
						{
							continue;
						}
						else
						{
							single_solution = false;
							break;
						}
					}
					else
					{
						t2[cand] = s;
					}
				}
				// run places only the first listed digit of a Guess operation.
				if (t1.Count > 0)
				{
					List<solver> lst = new List<solver>();
					List<int> cand_lst = new List<int>();
					foreach (DictionaryEntry de in t1)
					{
						cand_lst.Add((int)de.Key);
						lst.Add((solver)de.Value);
					}

					string str = "假设" + pubfun.strPoint(gn.xy) + "为" + pubfun.strListInt(cand_lst) + "，可以推导出答案！";

					op = new operation(helper, operation.opname.set_number, new System.Drawing.Point[] { gn.xy },
						cand_lst.ToArray(), str);
					ops.Add(op);
					return;
					}
				else
				{
					//没有可用的结果
					List<int> cand_lst = new List<int>();
					foreach (DictionaryEntry de in t2)
					{
						int n = (int)de.Key;
						cand_lst.Add(n);
					}

					string str = "假设" + pubfun.strPoint(gn.xy) + "为" + pubfun.strListInt(cand_lst) + "，无法推导出答案！";

					op = new operation(helper, operation.opname.set_candidate_none, new System.Drawing.Point[] { gn.xy },
						cand_lst.ToArray(), str);
					ops.Add(op);
				}
			}
		}
	};
};
