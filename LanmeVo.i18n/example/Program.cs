using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace LanmeVo.i18n.Example
{
    /// <summary>
    /// Plays the forms designer's part for the library's design-time pieces, and no more.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            // A RalriZaFormTranslator dropped from the toolbox on a designed form: its designer
            // makes that form the translator's parent. The overload with default values is the
            // one that calls the designer's InitializeNewComponent under Mono.
            using (DesignSurface Surface = new DesignSurface(typeof(Form)))
            {
                IDesignerHost Host = (IDesignerHost)Surface.GetService(typeof(IDesignerHost));
                RalriZaFormTranslator Translator = (RalriZaFormTranslator)new ToolboxItem(typeof(RalriZaFormTranslator)).CreateComponents(Host, new Hashtable())[0];
                Console.WriteLine("The designer set the root form as the translator's ParentForm: {0}",
                    Translator.ParentForm == Host.RootComponent);
            }

            // The common translator's properties, edited through their editors as in a designer.
            Form GridForm = new Form();
            GridForm.Text = "RalriZaCommonTranslator";
            GridForm.ClientSize = new System.Drawing.Size(400, 360);
            PropertyGrid Grid = new PropertyGrid();
            Grid.Dock = DockStyle.Fill;
            Grid.SelectedObject = new RalriZaCommonTranslator();
            GridForm.Controls.Add(Grid);
            Application.Run(GridForm);
        }
    }
}
