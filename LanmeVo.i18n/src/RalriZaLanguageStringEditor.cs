using System;

using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;


namespace LanmeVo.i18n
{
    /// <summary>
    /// Allows user to edit RalriZaLanguage property - provides a dropdown editor
    /// </summary>
    public class RalriZaLanguageStringEditor : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// Service object for showing dropdown lists
        /// </summary>
        private IWindowsFormsEditorService frmsvr;

        public override UITypeEditorEditStyle GetEditStyle(
                    ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(
                         System.ComponentModel.ITypeDescriptorContext context,
                         IServiceProvider provider,
                         object value)
        {
            // The service is kept in a field so the selection handler can close the dropdown. It
            // is cleared once DropDownControl returns.
            frmsvr = (IWindowsFormsEditorService)provider.GetService
                               (typeof(IWindowsFormsEditorService));

            if (frmsvr == null)
            {
                // Without the service the old value is kept.
                return value;
            }
            System.Windows.Forms.ListBox cb = new System.Windows.Forms.ListBox();
            cb.BorderStyle = System.Windows.Forms.BorderStyle.None;

            // Only enabled languages are offered. ListBox.Items implements IList, so the core can
            // fill it directly.
            RalriZaTranslatorCore.FillEnabledLanguagesList(cb.Items);
            cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
            // Blocks until the dropdown closes. Picking an item closes it at once through
            // cb_SelectedIndexChanged.
            frmsvr.DropDownControl(cb);
            frmsvr = null;

            // When the dropdown is dismissed without a selection, the original value is kept.
            if (cb.SelectedItem != null)
            {
                return ((RalriZaLanguage)cb.SelectedItem).ShortName;
            }
            else
                return value;
        }


        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (frmsvr != null)
                frmsvr.CloseDropDown();
        }
    }

}
