/*
 * Designer for PushPanelItem controls on the design surface. It locks the item against moving and
 * resizing. It turns a left-button press on the item's caption into the owner panel's
 * caption-click event and then selects that item. It also strips a fixed list of properties from
 * the Properties grid, each named by a resource lookup on a numeric id.
 */
using System;
using System.ComponentModel.Design;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using CCWin.SkinControl;

namespace PushPanelDesign {
    internal class PushPanelDesigner : ControlDesigner {
        /// <summary>
        /// Returning only Locked gives the item no move or resize grips on the design surface.
        /// </summary>
        public override SelectionRules SelectionRules {
            get {
                return (SelectionRules.Locked);
            }
        }
        protected override void WndProc(ref Message m) {
            // 513 is the Win32 left-button-down message; every other message goes straight to the
            // base handler.
            if (m.Msg == 513) {
                // Cursor.Position is in screen coordinates, so it is converted to the control's
                // client coordinates before being tested against CaptionRect.
                Point point = Control.PointToClient(Cursor.Position);
                // If the designed control is not a PushPanelItem, the click is passed on
                // untouched.
                PushPanelItem item = Control as PushPanelItem;
                if (item != null) {
                    Rectangle captionRect = item.CaptionRect;
                    if (captionRect.Contains(point)) {
                        // The owner is cast directly, so it must be a SkinPushPanel; an item with
                        // no owner skips the event but is still selected.
                        if (item.GetOwnerPanel() != null) {
                            ((SkinPushPanel)item.GetOwnerPanel()).OnItemCaptionClick(new PushPanelItemCaptionClickEventArgs(item));
                        }
                        // SetSelectedComponents takes a collection, so a one-element list is built
                        // to make the clicked item the designer's selection.
                        ISelectionService selectionService = (ISelectionService)GetService(typeof(ISelectionService));
                        ArrayList selection = new ArrayList();
                        selection.Add(item);
                        selectionService.SetSelectedComponents(selection, SelectionTypes.Add | SelectionTypes.Remove);
                    }
                }
            }
            // This runs for every message, handled clicks included, so the default designer
            // behaviour is kept.
            base.WndProc(ref m);
        }
        /// <summary>
        /// Each removal looks up a property name by resource id; IDictionary.Remove leaves the
        /// dictionary unchanged when the key is absent, so names not present are skipped without
        /// error.
        /// </summary>
        protected override void PostFilterProperties(IDictionary properties) {
            PreFilterAttributes(properties);
            properties.Remove(GetLocalizedString(6922));
            properties.Remove(GetLocalizedString(6948));
            properties.Remove(GetLocalizedString(6504));
            properties.Remove(GetLocalizedString(6546));
            properties.Remove(GetLocalizedString(6618));
            properties.Remove(GetLocalizedString(6664));
            properties.Remove(GetLocalizedString(6696));
            properties.Remove(GetLocalizedString(6964));
            properties.Remove(GetLocalizedString(6728));
            properties.Remove(GetLocalizedString(6756));
            properties.Remove(GetLocalizedString(6780));
            properties.Remove(GetLocalizedString(6816));
            properties.Remove(GetLocalizedString(6980));
            properties.Remove(GetLocalizedString(7014));
            properties.Remove(GetLocalizedString(7060));
            properties.Remove(GetLocalizedString(7096));
            properties.Remove(GetLocalizedString(7108));
            properties.Remove(GetLocalizedString(7140));
            properties.Remove(GetLocalizedString(7158));
            properties.Remove(GetLocalizedString(7184));
            properties.Remove(GetLocalizedString(7210));
            properties.Remove(GetLocalizedString(7244));
            properties.Remove(GetLocalizedString(7290));
            properties.Remove(GetLocalizedString(7306));
            properties.Remove(GetLocalizedString(7326));
            properties.Remove(GetLocalizedString(7344));
            properties.Remove(GetLocalizedString(7362));
            properties.Remove(GetLocalizedString(7380));
            properties.Remove(GetLocalizedString(7400));
        }
        /// <summary>
        /// Returns whatever the resource lookup gives for the id, typed as object so it can be used
        /// directly as a dictionary key.
        /// </summary>
        internal static object GetLocalizedString(int id) {
            return Resources2.ResourceLookup.GetString(id);
        }
    }
}
