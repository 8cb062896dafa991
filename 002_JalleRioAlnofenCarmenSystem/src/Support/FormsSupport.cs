/*
 * Centres a modal form over its parent from both forms' positions and sizes.
 */
using System.Windows.Forms;
using System.Drawing;

namespace JalleRio.Alnofen.CarmenSystem.Support
{
    public class FormsSupport
    {
        public static void SetCenterOfParent(Form pParent, Form pModalToCenter)
        {
            pModalToCenter.StartPosition = FormStartPosition.Manual;
            // Parent at (100,50) sized 800x600 with a 200x100 modal gives (100+400-100, 50+300-50)
            // = (400,300).
            pModalToCenter.Location = new Point((pParent.Location.X + (pParent.Width / 2)) - (pModalToCenter.Width / 2)
                , (pParent.Location.Y + (pParent.Height / 2) - (pModalToCenter.Height / 2)));
        }
    }
}
