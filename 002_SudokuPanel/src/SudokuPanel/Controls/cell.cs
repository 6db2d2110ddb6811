/*
 * Draws one board square as a bordered label and creates nine 20×20 candidate labels (subcell) in
 * a 3×3 grid over it. The subcells are added to the panel itself, not to this label. The square's
 * position xy is pushed down to its subcells. Text and visibility changes recolour either the
 * digit or the candidates, and any background change is passed on to the subcells by
 * UpdateBackColor. Mouse input moves the panel's hot point and forwards clicks to the panel,
 * except on cells marked solid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace SudokuPanel
{
    public class cell : Label
    {
        SudokuPanel panel;
        /// <summary>
        /// Entry i is the candidate label for digit i+1, because each subcell is built with idx
        /// i+1.
        /// </summary>
        public subcell[] m_subcells;
        private int idx;
        public Color bkcolor;
        public Color ml_bkcolor;
        /// <summary>
        /// When true, button_Click returns at once, so the square ignores both left and right
        /// clicks.
        /// </summary>
        public bool solid;
        private Point pos;
        /// <summary>
        /// The setter copies the position into every subcell, so panel lookups made from a subcell
        /// use the owning square's coordinates.
        /// </summary>
        public Point xy
        {
            get
            {
                return pos;
            }
            set
            {
                pos = value;
                foreach (subcell x in this.m_subcells)
                    x.xy = value;
            }
        }

        ConfigInfo ci = ConfigInfo.Instance();
        public cell(SudokuPanel panel, Point p, int idx)
        {
            this.idx = idx;
            this.panel = panel;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("黑体", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

            this.Location = p;
            this.Name = "cell_" + idx;
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button_Click);
            this.MouseEnter += new EventHandler(this.cell_MouseEnter);
            this.BackColorChanged += new EventHandler(cell_BackColorChanged);
            this.TextChanged += new EventHandler(cell_TextChanged);
            this.VisibleChanged += new EventHandler(cell_TextChanged);

            this.m_subcells = new subcell[9];
            // The first subcell sits one pixel inside the border. After subcell i, the next one
            // goes to column (i+1)%3 and row (i+1)/3. For example, after i=2 the next position is
            // (p.X+1, p.Y+1+20), the start of the second row.
            Point p2 = new Point(p.X + 1, p.Y + 1);
            for (int i = 0; i < 9; ++i)
            {
                this.m_subcells[i] = new subcell(panel, p2, i + 1);
                p2 = new Point(p.X + 1 + (i + 1) % 3 * this.m_subcells[i].Width, p.Y + 1 + (i + 1) / 3 * this.m_subcells[i].Height);
            }
            // With 20×20 subcells this gives a 63×63 square: three subcells per side plus the
            // border pixels.
            this.Size = new Size(this.m_subcells[0].Width * 3 + 3, this.m_subcells[0].Height * 3 + 3);
            // WinForms draws earlier-added controls in front, so the subcells added in the loop
            // above stay in front of this label.
            panel.Controls.Add(this);
        }

        /// <summary>
        /// Shared by TextChanged and VisibleChanged, so recolouring also happens when the square is
        /// shown again.
        /// </summary>
        void cell_TextChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
                return;

            // Empty text means the square is showing its candidates rather than a digit, so only
            // the subcells are recoloured.
            if (this.Text == "")
            {                
                // If the show_hot_number setting parses to 0, every visible subcell gets the solid
                // colour. Otherwise only the subcell whose text equals panel.hotnum gets the hot
                // colour.
                bool b_show_hot = pubfun.str2int(ci["show_hot_number", "1"])==0;

                foreach(subcell x in this.m_subcells)
                {
                    if (x.Visible)
                        x.ForeColor = b_show_hot || x.Text != this.panel.hotnum.ToString() ? panel.SolidNumberForeColor : panel.HotNumberForeColor;                    
                }
                return;
            }
            
            this.ForeColor = panel.getForeColor(this);
        }

        public void UpdateBackColor()
        {
            foreach (subcell x in this.m_subcells)
            {
                if (x.id == panel.hotnum)
                {
                    // A hot candidate flagged as tag is hidden by painting both its text and its
                    // background in the square's own background colour.
                    if (panel.m_puzzle[this.xy, x.id] == pubfun.Flag.tag)
                    {
                        x.BackColor = this.BackColor;
                        x.ForeColor = this.BackColor;
                    }
                    else
                        x.BackColor = panel.getBackColor(x);
                }
                else x.BackColor = this.BackColor;
            }
        }

        void cell_BackColorChanged(object sender, EventArgs e)
        {
            UpdateBackColor();
        }

        private void cell_MouseEnter(object sender, EventArgs e)
        {
            // Moving the mouse over a square makes it the panel's hot point only when the
            // hotspot-follows-mouse option is on.
            if (ci.bHotspotWithMouse)//hotspot follow mouse
                panel.hotpoint = this.xy;

            ci.notifyWorking(false);
        }

        private void button_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (solid)
                return;

            if (e.Button == MouseButtons.Right)
            {
                panel.doRClickCell(this);
                return;
            }
            panel.doClickCell(this);
        }
    }
}
