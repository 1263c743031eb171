/*
 * At design time, links a newly added translator component to the container's first component as
 * its ParentControl.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;

namespace LanmeVo.i18n
{
  class RalriZaFormTranslatorDesigner : ComponentDesigner
  {
      public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
      {
          RalriZaFormTranslator mftComponent = (RalriZaFormTranslator)this.Component;
          // The cast throws if that component is not a Control.
          mftComponent.ParentControl = (Control)Component.Site.Container.Components[0];
      }
  }
}
