/*
 * Builds a skinned form whose instance constructor sets colours, control-box sizes and offsets,
 * title placement and start position. Each control-box image is loaded from a
 * ComponentResourceManager, keyed by a name that an integer id resolves through a string lookup.
 * Each static helper casts its object argument to the WinForms or resource type it needs, so a
 * wrong argument type fails at run time with an InvalidCastException. The static constructor runs
 * its initializer before any instance is built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CCWin
{
    /// <summary>
    /// Form skin that fixes caption colours, control-box images and sizes, and border colours, then
    /// opens centred on the screen.
    /// </summary>
    public class Skin_Mac : TalteNiaMain
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Skin_Mac()
        {
            // This runs after the static constructor, so the initializer has finished before any
            // resource id is resolved here.
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the component container, and a null container is
            // skipped.
            if (disposing && this.components != null)
            {
                // The IDisposable cast succeeds because IContainer extends IDisposable.
                DisposeObject(this.components);
            }
            // Base disposal runs on both the managed and the finalizer path, after the container
            // is released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended before the properties are set and resumed with false at the end, so
        /// no layout pass runs while the sizes are changing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Skin_Mac));
            SuspendControlLayout(this);
            SetAutoScaleDimensions(this, new SizeF(6f, 12f));
            SetAutoScaleMode(this, AutoScaleMode.Font);
            SetBackColor(this, MakeColor(240, 240, 240));
            this.BackRectangle = new Rectangle(5, 36, 5, 5);
            this.BorderColor = MakeColor(87, 87, 87);
            this.CaptionBackColorBottom = MakeColor(205, 205, 205);
            this.CaptionBackColorTop = MakeColor(230, 230, 230);
            this.CaptionHeight = 28;
            SetClientSize(this, new Size(292, 263));
            this.CloseBoxSize = new Size(19, 17);
            this.CloseDownBack = (Image)GetResourceObject(componentResourceManager, GetResourceString(3260));
            this.CloseMouseBack = (Image)GetResourceObject(componentResourceManager, GetResourceString(3302));
            this.CloseNormlBack = (Image)GetResourceObject(componentResourceManager, GetResourceString(3346));
            this.ControlBoxOffset = new Point(6, 6);
            this.ControlBoxSpace = 4;
            this.InnerBorderColor = GetWhiteColor();
            this.MaxDownBack = (Image)GetResourceObject(componentResourceManager, GetResourceString(2452));
            this.MaxMouseBack = (Image)GetResourceObject(componentResourceManager, GetResourceString(2490));
            this.MaxNormlBack = (Image)GetResourceObject(componentResourceManager, GetResourceString(2530));
            this.MaxSize = new Size(19, 17);
            this.MiniDownBack = (Image)GetResourceObject(componentResourceManager, GetResourceString(3390));
            this.MiniMouseBack = (Image)GetResourceObject(componentResourceManager, GetResourceString(3430));
            this.MiniNormlBack = (Image)GetResourceObject(componentResourceManager, GetResourceString(3472));
            this.MiniSize = new Size(19, 17);
            SetControlName(this, GetResourceString(3514));
            this.RestoreDownBack = (Image)GetResourceObject(componentResourceManager, GetResourceString(2602));
            this.RestoreMouseBack = (Image)GetResourceObject(componentResourceManager, GetResourceString(2648));
            this.RestoreNormlBack = (Image)GetResourceObject(componentResourceManager, GetResourceString(2696));
            SetStartPosition(this, FormStartPosition.CenterScreen);
            this.TitleCenter = true;
            this.TitleOffset = new Point(0, 2);
            ResumeControlLayout(this, false);
        }

        /// <summary>
        /// The static constructor runs the bootstrap initializer once, before the first instance is
        /// built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Skin_Mac()
        {
            InitializeDependencies();
        }

        /// <summary>
        /// Throws if the argument does not implement IDisposable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object A_0)
        {
            ((IDisposable)A_0).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveType(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object A_0)
        {
            ((Control)A_0).SuspendLayout();
        }

        /// <summary>
        /// With AutoScaleMode.Font, the 6 by 12 dimensions record the font size the layout was
        /// designed at, so the form rescales when the run-time font differs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object A_0, SizeF A_1)
        {
            ((ContainerControl)A_0).AutoScaleDimensions = A_1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object A_0, AutoScaleMode A_1)
        {
            ((ContainerControl)A_0).AutoScaleMode = A_1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color MakeColor(int red, int green, int blue)
        {
            // Alpha is fixed at 255, and a component outside 0 to 255 makes FromArgb throw
            // ArgumentException; for example, (240, 240, 240) gives an opaque light grey.
            return Color.FromArgb(red, green, blue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object A_0, Color A_1)
        {
            ((Control)A_0).BackColor = A_1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object A_0, Size A_1)
        {
            ((Form)A_0).ClientSize = A_1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(int id)
        {
            // The name comes back boxed as object, and GetResourceObject and SetControlName cast
            // it back to string.
            return Resources2.ResourceLookup.GetString(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object A_0, object A_1)
        {
            // For a name absent from the resources, GetObject returns null, and the caller's Image
            // cast passes that null into the property.
            return ((ResourceManager)A_0).GetObject((string)A_1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object A_0, object A_1)
        {
            ((Control)A_0).Name = (string)A_1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartPosition(object A_0, FormStartPosition A_1)
        {
            ((Form)A_0).StartPosition = A_1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object A_0, bool A_1)
        {
            ((Control)A_0).ResumeLayout(A_1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDependencies()
        {
            // Reached from the static constructor, which the runtime runs once per application
            // domain.
            global::Bootstrap.StaticInitializer.Initialize();
        }

        /// <summary>
        /// Dispose releases this container only while it is not null.
        /// </summary>
        private IContainer components;
    }
}
