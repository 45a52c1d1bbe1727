using System.Windows.Forms;

namespace App.Controls
{
    /// <summary>The program's push button: a standard button drawn with the system's visual style.</summary>
    public class ExtendedButton : Button
    {
        public ExtendedButton()
        {
            UseVisualStyleBackColor = true;
        }
    }
}
