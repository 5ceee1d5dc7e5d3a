/*
 * A designer for SkinTextBox that, after standard initialization, makes its inner SkinTxt control
 * editable at design time under a name looked up from resources.
 */
using CCWin.SkinControl;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms.Design;
using Resources2;


namespace TextBoxDesign
{
	internal class SkinTextBoxDesigner : ParentControlDesigner
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			SkinTextBox skinTextBox = component as SkinTextBox;
			this.EnableDesignMode(skinTextBox.SkinTxt, (string)ResourceLookup.GetString(5198));
		}
	}
}
