using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing;


namespace LanmeVo.i18n
{
    /// <summary>
    /// Receives form and translates all checked strings with current
    /// i18n-client language
    /// </summary>
    /// <remarks>
    /// Usage: drag it from toolbox to your form - the form is translated
    /// when it is loaded.
    /// </remarks>
    [ToolboxItemFilter("System.Windows.Forms")]
    [System.Drawing.ToolboxBitmap(typeof(RalriZaFormTranslator), "RalriZaFormTranslator.bmp")]
    [Designer(typeof(RalriZaFormTranslatorDesigner))]
    [ToolboxItem(true)]

    public class RalriZaFormTranslator : Component
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Inner fields

        /// <summary>
        /// Maximum recursion depth.
        /// </summary>
        /// <remarks>
        /// Recursion analyzes structure of all components owned by the form.
        /// 20 levels is enough for the user interface objects that we have.
        /// </remarks>
        private const int MaxRecursionLevel = 20;

        /// <summary>
        /// Parent form
        /// </summary>
        private Form FParentForm = null;

        /// <summary>
        /// Parent control
        /// </summary>
        private Control FParentControl = null;

        /// <summary>
        /// Data containing all form tooltips
        /// </summary>
        /// <remarks>
        /// It's time consuming to get them
        /// </remarks>
        private List<ToolTip> FFormToolTips;

        /// <summary>
        /// Recursion depth
        /// </summary>
        private int RecursionLevel;

        /// <summary>
        /// Objects that already have been translated. 
        /// Used to avoid repeating when processing
        /// forms
        /// </summary>
        private List<System.ComponentModel.Component> AlreadyTranslated;

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Parent control (that may be typecasted to form)
        /// </summary>
        /// <remarks>
        /// This property is mandring for this wizard to work.
        /// </remarks>
        [Browsable(false)]
        public Control ParentControl
        {
            get
            {
                return FParentControl;
            }
            set
            {
                // A non-Form value shows a message box and leaves events unhooked. A null value
                // shows nothing.
                FParentControl = value;
                
                // if we've get parent form - let's process events
                if (FParentControl is Form)
                {
                    // The previous form is unhooked first, so reassigning a form keeps exactly one
                    // Load handler and the form is not translated twice.
                    if (FParentForm != null)
                    {
                        FParentForm.Load -= new EventHandler(FParentForm_Load);
                        FParentForm.FormClosed -= new FormClosedEventHandler(FParentForm_FormClosed);
                    }
                    FParentForm = (Form)FParentControl;
                    FParentForm.Load += new EventHandler(FParentForm_Load);
                    FParentForm.FormClosed += new FormClosedEventHandler(FParentForm_FormClosed);
                }
                else if (FParentControl != null)
                    MessageBox.Show(string.Format("RalriZaFormStateSaver can work only with Form class or it descedants. It can't work with {0}",
                        FParentControl.GetType().Name));
            }
        }

        /// <summary>
        /// To allow in design-time conversion to form
        /// </summary>
        [Browsable(false)]
        public Control ParentForm
        {
            get
            {
                return FParentForm;
            }
        }




        public RalriZaFormTranslator()
        {
            Init();
            // Init runs before InitializeComponent, so the tooltip list exists before anything
            // else touches the component.
            InitializeComponent();
        }

        public RalriZaFormTranslator(System.ComponentModel.IContainer container)
        {
            // Same order as the parameterless constructor, plus registration with the designer
            // container.
            Init();

            container.Add(this);

            InitializeComponent();
        }

        #region Special methods

        private void Init()
        {
            FFormToolTips = new List<ToolTip>();
        }

        /// <summary>
        /// Translates current form
        /// </summary>
        private void TranslateForm()
        {
            // The depth counter and the visited list are reset on every translation pass.
            RecursionLevel = 0;
            AlreadyTranslated = new List<System.ComponentModel.Component>();

            Type t = FParentForm.GetType();

            // first - find ALL the ToolTip fields within this class. we need it
            FieldInfo[] fi = t.GetFields(BindingFlags.Public |
                                          BindingFlags.NonPublic |
                                          BindingFlags.Instance);
            // Tooltip fields are found by exact type name, so ToolTip subclasses are not matched.
            // The list is refilled on each Load, so a tooltip is translated once per pass.
            FFormToolTips.Clear();
            for (int i = 0; i < fi.Length; i++)
            {
                if (fi[i].FieldType.FullName.Equals("System.Windows.Forms.ToolTip"))
                {
                    FFormToolTips.Add((ToolTip)fi[i].GetValue(FParentForm));
                }
            }

            TranslateComponent(FParentForm);

            AlreadyTranslated = null;
        }

        /// <summary>
        /// Translates properties of the Control given (and all owned components)
        /// </summary>
        private void TranslateComponent(System.ComponentModel.Component aObject)
        {   
            // Depth is counted before the check. The form is level 1, so with MaxRecursionLevel at
            // 20, objects nested at level 20 or deeper are skipped.
            RecursionLevel++;
            if (RecursionLevel < MaxRecursionLevel)
            {
                // The object is marked before descending, so a field that points back to it does
                // not recurse into it again.
                AlreadyTranslated.Add(aObject);
                Type t;

                // finding all properties
                t = aObject.GetType();
                PropertyInfo[] pi = t.GetProperties();

                for (int i = 0; i < pi.Length; i++)
                {
                    // first - check if the property should be translated
                    if (RalriZaTranslatorCore.CanTranslateProperty(aObject, t, pi[i].Name))
                    {
                        // Only String-typed properties are rewritten: the value is read, passed
                        // through the core's Get, and written back.
                        if (pi[i].PropertyType.FullName.Equals("System.String"))
                        {
                            pi[i].SetValue(aObject, RalriZaTranslatorCore.Get((string)pi[i].GetValue(aObject, null)), null);
                        }
                        else
                        {
                            // считаем, что все что не строки - переводу не поддается (за исключением коллекций - их обработка ниже)

                            // Hack that allows translating collections
                            foreach (Type CurInterface in pi[i].PropertyType.GetInterfaces())
                            {
                                // Collections are recognised by implementing IList. Only elements
                                // that are Components are recursed into, such as columns; plain
                                // strings inside Items are left as they are. These elements are
                                // not checked against AlreadyTranslated.
                                if (CurInterface.FullName.Equals("System.Collections.IList"))
                                {
                                    IList e = ((IList)pi[i].GetValue(aObject, null));
                                    for (int j = 0; j < e.Count; j++)
                                    { 
                                        // if there is any component (e.g. a column) - let the recursion do the rest
                                        if (e[j] is System.ComponentModel.Component)
                                            TranslateComponent((System.ComponentModel.Component)e[j]);
                                    }
                                }
                            }
                            // end of hack
                        }
                    }

                }

                // processing tooltips
                if (aObject is Control)
                {
                    Control c = (Control)aObject;

                    // checking all tooltips - because of .NET code that does
                    // binding to the specified tooltip we cannot use function overload like
                    // GetToolTip(Font) and then take its output
                    for (int i = 0; i < FFormToolTips.Count; i++)
                    {
                        // Each tooltip collected from the form is tried on every control.
                        // CanExtend limits this to controls the tooltip can serve.
                        if (FFormToolTips[i].CanExtend(c))
                        {
                            FFormToolTips[i].SetToolTip(c, RalriZaTranslatorCore.Get(FFormToolTips[i].GetToolTip(c)));
                        }
                    }
                }

                // let's process all owned objects here
                // those may be classes inherited from Component class
                t = aObject.GetType();

                // Instance fields of the runtime type, public and non-public. Private fields
                // declared in base classes are not returned by this call.
                FieldInfo[] fi = t.GetFields(BindingFlags.Public |
                                              BindingFlags.NonPublic |
                                              BindingFlags.Instance);
                for (int i = 0; i < fi.Length; i++)
                {
                    // Only fields whose declared type derives from Component are followed. A field
                    // declared exactly as Component is skipped.
                    if (fi[i].FieldType.IsSubclassOf(typeof(System.ComponentModel.Component)))
                    {
                        System.ComponentModel.Component c = (System.ComponentModel.Component)fi[i].GetValue(aObject);
                        // not to process the same object few, if any, times
                        if ((c != null) && (!AlreadyTranslated.Contains(c)))
                            TranslateComponent(c);
                    }
                }
            }

            // The decrement sits outside the depth check, so the counter stays balanced even when
            // the limit stops processing.
            RecursionLevel--;
        }
        #endregion

        #region Event procedures

        private void FParentForm_Load(object sender, EventArgs e)
        {
            // Translation happens once per Load. Text set after Load is not passed through the
            // translator.
            TranslateForm();
        }

        private void FParentForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        #endregion





    }
}
