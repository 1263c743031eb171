using System;
using System.Text;

using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;


namespace LanmeVo.i18n
{
    /// <summary>
    /// Allows user to edit the enabled languages string - provides a dropdown list of checkboxes
    /// </summary>
    public class RalriZaEnabledLanguagesEditor : System.Drawing.Design.UITypeEditor
    {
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
            IWindowsFormsEditorService frmsvr = (IWindowsFormsEditorService)provider.GetService
                               (typeof(IWindowsFormsEditorService));

            if (frmsvr == null)
            {
                return value;
            }
            System.Windows.Forms.CheckedListBox cb = new System.Windows.Forms.CheckedListBox();
            cb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            cb.CheckOnClick = true;

            // All languages are offered, the enabled ones checked.
            RalriZaTranslatorCore.FillLanguagesList(cb.Items);
            for (int i = 0; i < cb.Items.Count; i++)
                cb.SetItemChecked(i, ((RalriZaLanguage)cb.Items[i]).Enabled);

            // Blocks until the dropdown closes.
            frmsvr.DropDownControl(cb);

            // The same comma-separated form that EnabledLanguagesString reads.
            StringBuilder StrBuilder = new StringBuilder(64);
            foreach (RalriZaLanguage Language in cb.CheckedItems)
            {
                if (StrBuilder.Length > 0)
                    StrBuilder.Append(",");
                StrBuilder.Append(Language.ShortName);
            }

            // Nothing checked keeps the original value.
            if (StrBuilder.Length == 0)
                return value;
            return StrBuilder.ToString();
        }
    }

}
