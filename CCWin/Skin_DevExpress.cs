/*
 * A skinned form that is hidden from the toolbox and configured entirely by its designer settings.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace CCWin
{
    [ToolboxItem(false)]
    public partial class Skin_DevExpress : TalteNiaMain
    {
        public Skin_DevExpress()
        {
            // Applies the blue border, the 30-pixel centered caption and the control-box button
            // images.
            InitializeComponent();
        }
    }
}
