/*
 * A Windows Forms design-time designer for a control. It makes the control sizeable on every edge,
 * then locks one axis when a boolean property is true, using an orientation property to choose the
 * axis. It also hides a set of properties and events from the designer's grids. All property and
 * event names come from a resource lookup by integer key.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

internal class CustomControlDesigner : ControlDesigner
{
	static CustomControlDesigner()
	{
		Bootstrap.StaticInitializer.Initialize();
	}

	public CustomControlDesigner()
	{
		Startup.StartupHelper.Run();
		AutoResizeHandles = true;
	}

	public override SelectionRules SelectionRules
	{
		get
		{
			// Adds AllSizeable to the base rules so every edge starts with a handle, and the
			// checks below only take handles away.
			SelectionRules selectionRules = base.SelectionRules;
			object component = Component;
			selectionRules |= SelectionRules.AllSizeable;
			PropertyDescriptor flagProperty = TypeDescriptor.GetProperties(component)[(string)GetResourceString(7380)];
			// If the control has no such flag property, it stays sizeable on all edges.
			if (flagProperty == null)
			{
				return selectionRules;
			}
			bool flag = (bool)flagProperty.GetValue(component);
			PropertyDescriptor orientationProperty = TypeDescriptor.GetProperties(component)[(string)GetResourceString(15346)];
			// Horizontal is the default when the orientation property is missing.
			Orientation orientation = Orientation.Horizontal;
			if (orientationProperty != null)
			{
				orientation = (Orientation)orientationProperty.GetValue(component);
			}
			if (!flag)
			{
				return selectionRules;
			}
			switch (orientation)
			{
			case Orientation.Horizontal:
				// For example, with the flag true and horizontal orientation, the top and bottom
				// handles are cleared, so only the width can be dragged.
				return selectionRules & ~(SelectionRules.TopSizeable | SelectionRules.BottomSizeable);
			case Orientation.Vertical:
				return selectionRules & ~(SelectionRules.LeftSizeable | SelectionRules.RightSizeable);
			}
			return selectionRules;
		}
	}

	protected override void PostFilterProperties(IDictionary a)
	{
		// Removing a key the dictionary lacks leaves it unchanged, so absent names are harmless.
		a.Remove(GetResourceString(6980));
		a.Remove(GetResourceString(7014));
		a.Remove(GetResourceString(15372));
		a.Remove(GetResourceString(15384));
		a.Remove(GetResourceString(7140));
		a.Remove(GetResourceString(15406));
		a.Remove(GetResourceString(15424));
	}

	protected override void PostFilterEvents(IDictionary a)
	{
		a.Remove(GetResourceString(15436));
		a.Remove(GetResourceString(15472));
		a.Remove(GetResourceString(15520));
		a.Remove(GetResourceString(15534));
		a.Remove(GetResourceString(15558));
		a.Remove(GetResourceString(15584));
		a.Remove(GetResourceString(15620));
		a.Remove(GetResourceString(15646));
		a.Remove(GetResourceString(15682));
		a.Remove(GetResourceString(15714));
		a.Remove(GetResourceString(15746));
		a.Remove(GetResourceString(15760));
		// The base filtering runs after the removals here.
		base.PostFilterEvents(a);
	}

	internal static object GetResourceString(int a)
	{
		// Returns object, so callers cast the result to string where a name is needed.
		return Resources2.ResourceLookup.GetString(a);
	}
}
