using System;
using System.Windows.Forms;

namespace LanmeVo.RalriZaUtils.CommonForms
{
    /// <summary>
    /// Base of dialogs with OK and Cancel buttons: OK applies the changes and closes, Cancel
    /// closes without applying.
    /// </summary>
    public partial class CommonOkCancelForm : Form
    {
        /// <summary>
        /// Is there something to apply
        /// </summary>
        private bool FChanged;

        protected bool Changed
        {
            get
            {
                return FChanged;
            }
            set
            {
                FChanged = value;
            }
        }

        public CommonOkCancelForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the controls when the form loads; what it changes is not counted as a change.
        /// </summary>
        protected virtual void Init()
        {
        }

        /// <summary>
        /// Stores the changes, called by OK when there are any.
        /// </summary>
        protected virtual void Apply()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Init();
            FChanged = false;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            if (FChanged)
                Apply();
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
