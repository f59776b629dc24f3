using System;
using System.Runtime.InteropServices;
using System.Text;

namespace X11
{

/// <summary>
/// One byte of a native C string. Arrays of it are pinned and handed to native code as char*.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct TChar
{
	private sbyte _value;
}

/// <summary>
/// A C int. It converts to and from int, so it can be counted, compared and used as an index.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct TInt
{
	private int _value;

	public static implicit operator TInt (int value)
	{
		TInt result;
		result._value = value;
		return result;
	}

	public static implicit operator int (TInt value)
	{
		return value._value;
	}

	public static TInt operator ++ (TInt value)
	{
		return value._value + 1;
	}

	public static TInt operator -- (TInt value)
	{
		return value._value - 1;
	}

	public override string ToString ()
	{
		return _value.ToString ();
	}
}

/// <summary>
/// An X pixel value (C unsigned long).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct TPixel
{
	private nuint _value;

	internal nuint Value
	{
		get { return _value; }
	}

	public static implicit operator TPixel (long value)
	{
		TPixel result;
		result._value = (nuint)value;
		return result;
	}
}

/// <summary>
/// Xt's Boolean, one unsigned byte.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct TBoolean
{
	private byte _value;

	public static explicit operator int (TBoolean value)
	{
		return value._value;
	}
}

/// <summary>
/// An Xfwf alignment value (a C int).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct TAlignment
{
	private int _value;

	internal int Value
	{
		get { return _value; }
	}

	public static explicit operator TAlignment (int value)
	{
		TAlignment result;
		result._value = value;
		return result;
	}
}

/// <summary>
/// Xt's Cardinal (C unsigned int).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct XCardinal
{
	private uint _value;
}

/// <summary>
/// Xt's Dimension (C unsigned short).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct XDimension
{
	private ushort _value;

	public static implicit operator int (XDimension value)
	{
		return value._value;
	}
}

/// <summary>
/// The X event types, as in X.h.
/// </summary>
public enum XEventName
{
	KeyPress = 2,
	KeyRelease,
	ButtonPress,
	ButtonRelease,
	MotionNotify,
	EnterNotify,
	LeaveNotify,
	FocusIn,
	FocusOut,
	KeymapNotify,
	Expose,
	GraphicsExpose,
	NoExpose,
	VisibilityNotify,
	CreateNotify,
	DestroyNotify,
	UnmapNotify,
	MapNotify,
	MapRequest,
	ReparentNotify,
	ConfigureNotify,
	ConfigureRequest,
	GravityNotify,
	ResizeRequest,
	CirculateNotify,
	CirculateRequest,
	PropertyNotify,
	SelectionClear,
	SelectionRequest,
	SelectionNotify,
	ColormapNotify,
	ClientMessage,
	MappingNotify,
	GenericEvent
}

/// <summary>
/// Xlib's XButtonEvent.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct XButtonEvent
{
	public int	type;
	public nuint	serial;
	public int	send_event;
	public IntPtr	display;
	public nuint	window;
	public nuint	root;
	public nuint	subwindow;
	public nuint	time;
	public int	x;
	public int	y;
	public int	x_root;
	public int	y_root;
	public uint	state;
	public uint	button;
	public int	same_screen;
}

/// <summary>
/// Xlib's XExposeEvent.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct XExposeEvent
{
	public int	type;
	public nuint	serial;
	public int	send_event;
	public IntPtr	display;
	public nuint	window;
	public int	x;
	public int	y;
	public int	width;
	public int	height;
	public int	count;
}

/// <summary>
/// Xlib's XEvent union (24 longs). Every member starts with the event type.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 192)]
public struct XEvent
{
	[FieldOffset(0)]
	public int		type;

	[FieldOffset(0)]
	public XButtonEvent	ButtonEvent;
}

public static class X11Utils
{
	/// <summary>
	/// One Latin-1 byte per character. No terminator is added; callers end their text in "\0".
	/// </summary>
	public static TChar[] StringToSByteArray (string text)
	{
		TChar[] result = new TChar[Encoding.Latin1.GetByteCount (text)];
		Encoding.Latin1.GetBytes (text, MemoryMarshal.AsBytes (result.AsSpan ()));
		return result;
	}
}

public static class X11lib
{
	private const string libX11 = "libX11.so.6";

	[StructLayout(LayoutKind.Sequential)]
	private struct XColor
	{
		public nuint	pixel;
		public ushort	red;
		public ushort	green;
		public ushort	blue;
		public byte	flags;
		public byte	pad;
	}

	[DllImport(libX11)]
	public static extern int XDefaultScreen (IntPtr display);

	[DllImport(libX11)]
	private static extern nuint XDefaultColormap (IntPtr display, int screen);

	[DllImport(libX11)]
	private static extern int XParseColor (IntPtr display, nuint colormap, string spec, ref XColor color);

	[DllImport(libX11)]
	private static extern int XAllocColor (IntPtr display, nuint colormap, ref XColor color);

	/// <summary>
	/// Parses the colour name (e.g. "black" or "#F0F0F0") and allocates it in the screen's default
	/// colormap. Returns its pixel, or 0 if the name is unknown or the colormap is full.
	/// </summary>
	public static TPixel XAllocParsedColorByName (IntPtr display, int screen, string name)
	{
		nuint colormap = XDefaultColormap (display, screen);
		XColor color = new XColor ();
		if (XParseColor (display, colormap, name, ref color) == 0 ||
		    XAllocColor (display, colormap, ref color) == 0)
			return 0L;
		return (long)color.pixel;
	}
}

}
