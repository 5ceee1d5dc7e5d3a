/*
 * Adds design-time behaviour to SkinTabControl. Two designer verbs create and destroy SkinTabPage
 * components through the designer host, and each change is wrapped in component-change
 * notifications so the designer records it. The removal verb is enabled only while pages exist.
 * Hit testing decides whether a click reaches the tab strip or stays with the designer, and
 * selection handles are limited when the control fills its parent. The host and selection services
 * are looked up once and cached.
 */
using CCWin.Win32.Const;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using CCWin.Win32.Struct;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using CCWin.SkinControl;
using System.Drawing.Drawing2D;
using Resources2;

namespace SkinTabControlDesigners
{
    partial class SkinTabControlDesigner : ParentControlDesigner
    {
        /// <summary>
        /// Built in the constructor with the add verb first and the remove verb at index 1, which
        /// Verbs and UpdateVerbs toggle.
        /// </summary>
        private readonly DesignerVerbCollection verbs;

        private IDesignerHost designerHost;

        private ISelectionService selectionService;


        public override SelectionRules SelectionRules
        {
            get
            {
                // When docked with Fill, only Visible is returned, so no move or resize handles
                // appear.
                if (Control.Dock != DockStyle.Fill)
                {
                    return base.SelectionRules;
                }
                return SelectionRules.Visible;
            }
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                // The remove verb is re-enabled on every read, so it is disabled whenever TabCount
                // is zero.
                if (verbs.Count == 2)
                {
                    SkinTabControl tabControl = (SkinTabControl)Control;
                    verbs[1].Enabled = tabControl.TabCount != 0;
                }
                return verbs;
            }
        }

        /// <summary>
        /// Lazily fetches the host service and caches it, so later calls reuse the first lookup.
        /// </summary>
        public IDesignerHost GetDesignerHost()
        {
            if (designerHost == null)
            {
                designerHost = (IDesignerHost)GetService(typeof(IDesignerHost));
            }
            return designerHost;
        }

        public ISelectionService GetSelectionService()
        {
            if (selectionService == null)
            {
                selectionService = (ISelectionService)GetService(typeof(ISelectionService));
            }
            return selectionService;
        }

        internal static void PrepareDesigner(object a) { }

        public SkinTabControlDesigner()
        {
            verbs = new DesignerVerbCollection();
            PrepareDesigner(this);
            DesignerVerb addVerb = new DesignerVerb((string)ResourceLookup.GetString(14824), new EventHandler(OnAddTab));
            DesignerVerb removeVerb = new DesignerVerb((string)ResourceLookup.GetString(14838), new EventHandler(OnRemoveTab));
            verbs.AddRange(new DesignerVerb[]
            {
                addVerb,
                removeVerb
            });
        }

        /// <summary>
        /// Creating the page through the designer host sites it and gives it a generated name,
        /// which is then copied into Text.
        /// </summary>
        private void OnAddTab(object sender, EventArgs e)
        {
            SkinTabControl skinTabControl = (SkinTabControl)Control;
            Control.ControlCollection controls = skinTabControl.Controls;
            // Changing must be raised before the page is added so the designer captures the state
            // before the edit; the matching Changed call passes the Controls collection as the old
            // value and TabPages as the new.
            RaiseComponentChanging(TypeDescriptor.GetProperties(skinTabControl)[(string)ResourceLookup.GetString(14852)]);
            SkinTabPage tabPage = (SkinTabPage)GetDesignerHost().CreateComponent(typeof(SkinTabPage));
            tabPage.Text = tabPage.Name;
            skinTabControl.TabPages.Add(tabPage);
            RaiseComponentChanged(TypeDescriptor.GetProperties(skinTabControl)[(string)ResourceLookup.GetString(14852)], controls, skinTabControl.TabPages);
            skinTabControl.SelectedTab = tabPage;
            UpdateVerbs();
        }

        private void OnRemoveTab(object sender, EventArgs e)
        {
            SkinTabControl skinTabControl = (SkinTabControl)Control;
            Control.ControlCollection controls = skinTabControl.Controls;
            // With no selected page there is nothing to destroy, so the verb does nothing.
            if (skinTabControl.SelectedIndex < 0)
            {
                return;
            }
            RaiseComponentChanging(TypeDescriptor.GetProperties(skinTabControl)[(string)ResourceLookup.GetString(14852)]);
            // DestroyComponent removes the selected page from the design surface as well as from
            // the control.
            GetDesignerHost().DestroyComponent(skinTabControl.TabPages[skinTabControl.SelectedIndex]);
            RaiseComponentChanged(TypeDescriptor.GetProperties(skinTabControl)[(string)ResourceLookup.GetString(14852)], controls, skinTabControl.TabPages);
            // Selection moves back to the tab control so the destroyed page is not left selected.
            GetSelectionService().SetSelectedComponents(new IComponent[]
            {
                skinTabControl
            }, SelectionTypes.Auto);
            UpdateVerbs();
        }

        private void UpdateVerbs()
        {
            SkinTabControl skinTabControl = (SkinTabControl)Control;
            if (skinTabControl.TabPages.Count != 0)
            {
                Verbs[1].Enabled = true;
            }
            else
            {
                Verbs[1].Enabled = false;
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_NCHITTEST answered with HTTRANSPARENT is turned into HTCLIENT
            if (m.Msg == 0x84 && m.Result.ToInt32() == -1)
            {
                m.Result = (IntPtr)1;
            }
        }

        protected override bool GetHitTest(Point point)
        {
            // Until the tab control is the primary selection, clicks go to the designer, so the
            // first click selects the control.
            if (GetSelectionService().PrimarySelection != Control)
            {
                return false;
            }
            TCHITTESTINFO hitTestInfo = default(TCHITTESTINFO);
            hitTestInfo.Point = Control.PointToClient(point);
            hitTestInfo.Flags = 0;
            Message message = default(Message);
            message.HWnd = Control.Handle;
            // TCM_HITTEST
            message.Msg = 0x130D;
            // The hit-test structure is copied into unmanaged memory for the message and freed
            // straight after the call.
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(hitTestInfo));
            Marshal.StructureToPtr(hitTestInfo, lParam, false);
            message.LParam = lParam;
            base.WndProc(ref message);
            Marshal.FreeHGlobal(lParam);
            // TCM_HITTEST returns -1 when no tab lies under the point, and that click is then left
            // to the designer.
            if (message.Result.ToInt32() == -1)
            {
                return false;
            }
            return !(hitTestInfo.Flags == 1);
        }

        protected override void PreFilterProperties(IDictionary properties)
        {
            // Removes one property, named by a resource string, from the designer's property list
            // before the base filtering runs.
            properties.Remove(ResourceLookup.GetString(14872));
            base.PreFilterProperties(properties);
        }
    }
}
