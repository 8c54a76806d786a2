/*
 * Represents one equalizer band for a Windows Forms control through the IItem contract, with a
 * private backing field beside each public property. Callers read and write the band only through
 * these properties. In the code shown, every getter returns a constant, and every setter leaves
 * the object as it was. So a value written is never read back, and the order of calls has no
 * effect. The band parameters differ from the rest: any caller can read them, but only code in the
 * same assembly can write them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace AppControl
{
	public class EqItem : IItem
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int eqIndex;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isSelect;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private object tag;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string text;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private RectangleF rectangle;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Rectangle rect;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ControlState mouseState;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private uint fc;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private float gain;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private float q;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private byte type;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private byte bypass;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool visible;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private LockType lockParameter;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Color backColor;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Image norImage;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Image hoverImage;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Image selectedImage;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Image selectedHoverImage;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public int EqIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public bool IsSelect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public object Tag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// DefaultValue only tells the Windows Forms designer and property grid which value counts
		/// as unchanged and need not be serialized; it neither initializes the field nor affects
		/// what the getter returns.
		/// </summary>
		[DefaultValue("EqItem")]
		public string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Bounds in floating-point coordinates; Rect below holds a separate integer Rectangle, and
		/// neither is derived from the other. Both getters return an empty rectangle at the origin.
		/// </summary>
		public RectangleF Rectangle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(RectangleF);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public Rectangle Rect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Rectangle);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ControlState MouseState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(ControlState);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// From here through Bypass, the band parameters can be read by any caller, but their
		/// setters are internal. Only code in this assembly can change them.
		/// </summary>
		public uint Fc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(uint);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
			}
		}

		public float Gain
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0f;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
			}
		}

		public float Q
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0f;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
			}
		}

		/// <summary>
		/// A raw byte code rather than an enum, so its range is 0 to 255 and its meaning is fixed
		/// by whatever code writes it.
		/// </summary>
		public byte Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
			}
		}

		/// <summary>
		/// Stored as a byte, not a bool, so any of 256 values can be held.
		/// </summary>
		public byte Bypass
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
			}
		}

		/// <summary>
		/// The getter returns true, which matches the declared default, so the designer sees
		/// Visible as unchanged and does not serialize it.
		/// </summary>
		[DefaultValue(true)]
		public bool Visible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DefaultValue(LockType.None)]
		public LockType LockParameter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(LockType);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The designer default is given as the string Red, which the Color type converter turns
		/// into a Color when the attribute is read.
		/// </summary>
		[DefaultValue(typeof(Color), "Red")]
		public Color BackColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Color);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// One image for each drawing state: normal, hover, selected, and selected while hovered.
		/// All four getters return null, so drawing code that reads them receives no image.
		/// </summary>
		public Image NorImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public Image HoverImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public Image SelectedImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public Image SelectedHoverImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The constructor sets nothing, so every backing field starts at its type's default: null
		/// for strings, objects and images, zero for numbers, false for flags, and empty for
		/// colours and rectangles.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EqItem()
		{
		}
	}
}
