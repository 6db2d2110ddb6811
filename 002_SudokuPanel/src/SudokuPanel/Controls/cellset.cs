/*
 * Builds one 3×3 box of the board as a flat button that sits behind nine cell squares laid out in
 * a 3×3 grid. The whole box is shaded in one colour chosen from its index. Apart from creating and
 * placing controls it has no behaviour, because its click handler is empty.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SudokuPanel
{
    public class cellset : Button
    {
        public int idx;
        public int id { get { return idx; } set { idx = value; } }
        public cell[] m_cells;

        public cellset(SudokuPanel panel, Point p, int idx)
        {
            this.idx = idx;

            this.FlatAppearance.BorderSize = 1;
            this.UseVisualStyleBackColor = true;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("黑体", 12F,System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Location = p;
            this.Name = "cellset_" + idx;
            this.Click += new System.EventHandler(this.button_Click);

            this.m_cells = new cell[9];
            // Uses the same layout formula as cell: cell i+1 goes to column (i+1)%3 and row
            // (i+1)/3, one pixel inside the border.
            Point p2 = new Point(p.X + 1, p.Y + 1);
            for (int i = 0; i < 9; ++i)
			{
                this.m_cells[i] = new cell(panel, p2, i + 1);
                p2 = new Point(p.X + 1 + (i + 1) % 3 * this.m_cells[i].Width, p.Y + 1 + (i + 1) / 3 * this.m_cells[i].Height);
            }
            // With 63×63 cells the box becomes 3×63+2 = 191 pixels per side.
            this.Size = new Size(this.m_cells[0].Width * 3 + 2, this.m_cells[0].Height * 3 + 2);

            // Boxes with an even index are LightGray and odd ones are White. The colour is stored
            // in every cell and subcell, including their bkcolor and ml_bkcolor fields.
            Color c = idx % 2 == 0 ? Color.LightGray : Color.White;
            foreach(cell x in this.m_cells)
            {
                foreach (subcell y in x.m_subcells)
                {
                    y.BackColor = c;
                    y.bkcolor = c;
                    y.ml_bkcolor = c;
                }
                x.BackColor = c;
                x.bkcolor = c;
                x.ml_bkcolor = c;
            }
            // Added after its cells, so WinForms draws this button behind them.
            panel.Controls.Add(this);
        }

        private void button_Click(object sender, System.EventArgs e)
        {

        }

    }
}
