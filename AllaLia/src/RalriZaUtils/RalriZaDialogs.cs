using System;
using System.Windows.Forms;

namespace LanmeVo.RalriZaUtils
{
    /// <summary>
    /// Standard message boxes of the application
    /// </summary>
    public static class RalriZaDialogs
    {
        /// <summary>
        /// Shows the formatted text with the error icon
        /// </summary>
        public static void ShowError(string aFormat, params object[] aArgs)
        {
            MessageBox.Show(string.Format(aFormat, aArgs), Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the formatted text with the warning icon
        /// </summary>
        public static void ShowWarning(string aFormat, params object[] aArgs)
        {
            MessageBox.Show(string.Format(aFormat, aArgs), Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
