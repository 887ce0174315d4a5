using System.Windows.Forms;

namespace TORTEZA.PrinoVex.Recovery.XLSXRecovery.ExcelRecoveryUI
{
    /// <summary>
    /// The small window shown while a file is read or saved; the caller sets its caption and
    /// closes it when the work completes.
    /// </summary>
    public partial class FrmProgress : Form
    {
        public FrmProgress()
        {
            InitializeComponent();
        }
    }
}
