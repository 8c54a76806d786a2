/*
 * Represents one equalizer band for a Windows Forms control through the IItem contract, with a
 * private backing field beside each public property. Callers read and write the band only through
 * these properties; each getter returns its field and each setter stores the value, with no
 * check or notification. It is the twin of MyEqItem under the IItem/LockType naming. The band
 * parameters differ from the rest: any caller can read them, but only code in the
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
				return name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				name = value;
			}
		}

		public int EqIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return eqIndex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				eqIndex = value;
			}
		}

		public bool IsSelect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isSelect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isSelect = value;
			}
		}

		public object Tag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return tag;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				tag = value;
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
				return text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				text = value;
			}
		}

		/// <summary>
		/// Bounds in floating-point coordinates; Rect below holds a separate integer Rectangle, and
		/// neither is derived from the other. Both start as an empty rectangle at the origin.
		/// </summary>
		public RectangleF Rectangle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return rectangle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				rectangle = value;
			}
		}

		public Rectangle Rect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return rect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				rect = value;
			}
		}

		public ControlState MouseState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mouseState;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				mouseState = value;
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
				return fc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				fc = value;
			}
		}

		public float Gain
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return gain;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				gain = value;
			}
		}

		public float Q
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return q;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				q = value;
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
				return type;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				type = value;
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
				return bypass;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				bypass = value;
			}
		}

		/// <summary>
		/// Starts true, which matches the declared default, so the designer sees Visible as
		/// unchanged and does not serialize it.
		/// </summary>
		[DefaultValue(true)]
		public bool Visible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return visible;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				visible = value;
			}
		}

		[DefaultValue(LockType.None)]
		public LockType LockParameter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return lockParameter;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				lockParameter = value;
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
				return backColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				backColor = value;
			}
		}

		/// <summary>
		/// One image for each drawing state: normal, hover, selected, and selected while hovered.
		/// All four start null.
		/// </summary>
		public Image NorImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return norImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				norImage = value;
			}
		}

		public Image HoverImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return hoverImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				hoverImage = value;
			}
		}

		public Image SelectedImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return selectedImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				selectedImage = value;
			}
		}

		public Image SelectedHoverImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return selectedHoverImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				selectedHoverImage = value;
			}
		}

		/// <summary>
		/// The constructor sets the same starting values as MyEqItem's field initialisers; the
		/// other fields start at their type's default.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EqItem()
		{
			name = string.Empty;
			eqIndex = -1;
			isSelect = true;
			text = "EqItem";
			mouseState = ControlState.Normal;
			gain = 10;
			q = 1;
			visible = true;
			lockParameter = LockType.None;
			backColor = Color.Red;
		}
	}
}
