/*
 * A button that treats the four arrow keys as input keys, so they reach its own key events instead
 * of moving focus between controls.
 */
using System.Windows.Forms;

namespace SudokuPanel
{
    public class MyButton : Button
    {
        protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Right:
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }
    }
}
