using System.Windows.Forms;

namespace ElviTec
{
    /// <summary>
    /// Shows the splash image with the product name and version; OK closes it.
    /// </summary>
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();

            lProductName.Text = Application.ProductName;
            lVersion.Text = string.Format("Version {0}", Application.ProductVersion);
        }
    }
}
