// Obfuscator leftover: PushPanelDesigner's base, a plain ControlDesigner.
using System.Windows.Forms.Design;

namespace PNxxyesyn5G88B78Ij
{
    internal class ControlDesignerBase : ControlDesigner
    {
    }
}
