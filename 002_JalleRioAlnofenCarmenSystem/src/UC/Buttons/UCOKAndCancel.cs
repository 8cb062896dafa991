/*
 * Wraps one fill-docked OK button and passes its click to the user control's own OnClick, so hosts
 * handle the standard Click event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace JalleRio.Alnofen.CarmenSystem.UC.Buttons
{
    [DefaultEvent("Click")]
    public partial class UCOKAndCancel : UserControl
    {
        public UCOKAndCancel()
        {
            InitializeComponent();
           
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }
    }
}
