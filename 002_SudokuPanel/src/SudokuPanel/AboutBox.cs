using System.Windows.Forms;

namespace SudokuPanel
{
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();

            // 显示主窗口的程序集属性
            foreach (Form f in Application.OpenForms)
            {
                SudokuPanel panel = f as SudokuPanel;
                if (panel == null)
                    continue;
                this.Text = "关于" + panel.AssemblyProduct;
                this.labelProductName.Text = panel.AssemblyProduct;
                this.labelVersion.Text = "版本 " + panel.AssemblyVersion;
                this.labelCopyright.Text = panel.AssemblyCopyright;
                this.labelCompanyName.Text = panel.AssemblyCompany;
                this.textBoxDescription.Text = panel.AssemblyDescription;
                // Only the first matching window is used.
                break;
            }
        }
    }
}
