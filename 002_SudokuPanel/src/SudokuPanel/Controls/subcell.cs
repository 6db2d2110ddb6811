/*
 * Shows one candidate digit of a square as a 20×20 label whose text is that digit, and reports
 * mouse activity to the panel. Entering the label saves its background and highlights it in dark
 * gray; leaving restores the saved colour unless the hot point has moved elsewhere. Left and right
 * clicks go to the panel's subcell handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SudokuPanel
{
    public class subcell : Label
    {
        public Color bkcolor;
        public Color ml_bkcolor;
        /// <summary>
        /// Holds the background saved on MouseEnter so that MouseLeave can put it back after the
        /// DarkGray highlight.
        /// </summary>
        private Color m_ml_bkcolor;

        private int idx;
        private Point pos;

        /// <summary>
        /// The candidate digit this label stands for, as passed to the constructor.
        /// </summary>
        public int id { get { return idx; } }
        /// <summary>
        /// Position of the owning square; the cell.xy setter keeps it in sync.
        /// </summary>
        public Point xy { get { return pos; } set { pos = value; } }
        SudokuPanel panel;
        ConfigInfo ci = ConfigInfo.Instance();
        public subcell(SudokuPanel panel, Point p, int idx)
        {
            this.panel = panel;
            this.idx = idx;
            this.Size = new Size(20, 20);
            bkcolor = this.BackColor;
            ml_bkcolor = this.BackColor;
            m_ml_bkcolor = this.BackColor;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Location = p;
            // The name is built from the pixel position, not from the digit.
            this.Name = "subcell_" + p.X + "_" + p.Y;
            this.TabIndex = 0;
            this.Text = idx.ToString();
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button_MouseClick);
            this.MouseEnter += new EventHandler(this.subcell_MouseEnter);
            this.MouseLeave += new EventHandler(this.subcell_MouseLeave);
            this.VisibleChanged += new EventHandler(subcell_VisibleChanged);
            panel.Controls.Add(this);
        }

        void subcell_VisibleChanged(object sender, System.EventArgs e)
        {
            // On becoming visible, the label takes the hot colour when show_hot_number (default
            // "1") parses above 0, and the solid colour otherwise.
            if (this.Visible)
                this.ForeColor = pubfun.str2int(ci["show_hot_number", "1"]) > 0 ? panel.HotNumberForeColor : panel.SolidNumberForeColor;
        }

        private void subcell_MouseLeave(object sender, System.EventArgs e)
        {
            // With the hotspot following the mouse, the highlight is left in place when
            // panel.hotpoint no longer equals this square's position.
            if (ci.bHotspotWithMouse && panel.hotpoint!=this.xy)//hotspot follow mouse
                return;

            this.BackColor = m_ml_bkcolor;
        }

        private void subcell_MouseEnter(object sender, System.EventArgs e)
        {
            if (ci.bHotspotWithMouse)//hotspot follow mouse
                panel.hotpoint = this.xy;

            // Saves the current colour before the highlight overwrites it, so MouseLeave can
            // restore it.
            m_ml_bkcolor = this.BackColor;
            this.BackColor = Color.DarkGray;
            ci.notifyWorking(false);
        }

        private void button_MouseClick(object sender, MouseEventArgs e)
        {
            // Buttons other than left and right are ignored.
            if (e.Button == MouseButtons.Right)
                panel.doRClickSubCell(this);
            if (e.Button == MouseButtons.Left)
                panel.doClickSubCell(this);
        }
    }

}
