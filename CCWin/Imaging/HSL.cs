using System;
using System.Runtime.CompilerServices;

namespace CCWin.Imaging
{
	public partial class HSL
	{
		/// <summary>
		/// Holds 0 to 360 once set through Hue; the parameterless constructor leaves it at 0.
		/// </summary>
		private int hue;

		/// <summary>
		/// Kept within 0 to 1 by the Saturation setter.
		/// </summary>
		private double saturation;

		private double luminance;

		public int Hue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.hue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Negative hues become 0 rather than wrapping. Only values above 360 wrap, so 360
				// stays 360, 361 becomes 1 and 720 becomes 0.
				if (value < 0)
				{
					this.hue = 0;
					return;
				}
				if (value > 360)
				{
					this.hue = value % 360;
					return;
				}
				this.hue = value;
			}
		}

		public double Saturation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.saturation;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value < 0.0)
				{
					this.saturation = 0.0;
					return;
				}
				// Negatives are already handled, so capping at 1.0 keeps saturation within 0 to 1.
				this.saturation = HSL.Minimum(value, 1.0);
			}
		}

		public double Luminance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.luminance;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Clamped like Saturation: -0.3 is stored as 0.0, 1.2 as 1.0 and 0.4 as 0.4.
				if (value < 0.0)
				{
					this.luminance = 0.0;
					return;
				}
				this.luminance = HSL.Minimum(value, 1.0);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HSL()
		{
			// Only the shared Initialize step runs here, so hue, saturation and luminance keep
			// their default of 0.
			HSL.Initialize();
			InitializeInstance(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HSL(int hue, double saturation, double luminance)
		{
			HSL.Initialize();
			InitializeInstance(this);
			// Going through the properties applies the same wrapping and clamping as later
			// assignments, so a saturation of 1.5 is stored as 1.0.
			this.Hue = hue;
			this.Saturation = saturation;
			this.Luminance = luminance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// The format string comes from a resource lookup by number, and the raw fields fill
			// its placeholders 0, 1 and 2 in hue, saturation, luminance order.
			return string.Format((string)HSL.BoxInt(2758), this.hue, this.saturation, this.luminance);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static HSL()
		{
			// Runs once, before the first use of the type, so InitializeStatics precedes every
			// constructor call.
			HSL.InitializeStatics();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double Minimum(double a, double b)
		{
			// Both property setters use this as their upper cap of 1.0.
			return Math.Min(a, b);
		}

		/// <summary>
		/// Ignores its argument, so the constructors get nothing from this call.
		/// </summary>
		internal static void InitializeInstance(object a) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
			Bootstrap2.StartupHelper.EnsureLoaded();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BoxInt(int a)
		{
			// Returns whatever the lookup gives for the number, as an object, which ToString casts
			// to string.
			return Resources2.ResourceLookup.GetString(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeStatics()
		{
			Bootstrap3.StaticInitializer.EnsureInitialized();
		}
	}
}
