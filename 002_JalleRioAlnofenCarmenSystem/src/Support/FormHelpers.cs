using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.Support
{
    // Summary:
    //     Class with helpers for forms 
    public class FormHelpers
    {
        /// <summary>
        ///  Center the form onto its parent
        /// </summary>
        /// <param name="Form">The form to center onto its owner</param>
        public static void SetCenterOnParent(Form Form)
        {
            // Without an owner the form is left where it is. Unlike SetCenterOfParent,
            // StartPosition is not changed here, so the caller must make sure the location is kept
            // when the form is shown.
            if (Form.Owner != null)
            {
                Form.Location = new System.Drawing.Point(Form.Owner.Location.X + Form.Owner.Width / 2 - Form.Width / 2, Form.Owner.Location.Y + Form.Owner.Height / 2 - Form.Height / 2);
            }
        }
    }
}
