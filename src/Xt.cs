using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using X11;

namespace Xt
{

public delegate void XtCallbackProc (IntPtr widget, IntPtr clientData, IntPtr callData);

public delegate void XtActionProc (IntPtr widget, ref XEvent xevent, IntPtr parameters, ref XCardinal numParams);

/// <summary>
/// An Xlib Region (an opaque pointer).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct XRegion
{
	private IntPtr _region;
}

/// <summary>
/// Xt's XtArgVal, a long that holds either a value or a pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct XtArgVal
{
	private nint _value;

	public static explicit operator XtArgVal (long value)
	{
		XtArgVal result;
		result._value = (nint)value;
		return result;
	}
}

/// <summary>
/// Native NUL-terminated copies of managed text.
/// </summary>
internal static class NativeText
{
	private sealed class CachedCopy
	{
		public readonly IntPtr Pointer;

		public CachedCopy (IntPtr pointer)
		{
			Pointer = pointer;
		}

		~CachedCopy ()
		{
			Marshal.FreeHGlobal (Pointer);
		}
	}

	private static readonly ConditionalWeakTable<TChar[], CachedCopy> _cache = new ConditionalWeakTable<TChar[], CachedCopy> ();

	/// <summary>
	/// A copy that is never freed. A terminator is added unless the text already ends in one.
	/// </summary>
	public static IntPtr Copy (TChar[] text)
	{
		ReadOnlySpan<byte> bytes = MemoryMarshal.AsBytes (text.AsSpan ());
		int length = bytes.Length > 0 && bytes[bytes.Length - 1] == 0 ? bytes.Length - 1 : bytes.Length;
		IntPtr copy = Marshal.AllocHGlobal (length + 1);
		Marshal.Copy (bytes.Slice (0, length).ToArray (), 0, copy, length);
		Marshal.WriteByte (copy, length, 0);
		return copy;
	}

	public static IntPtr Copy (string text)
	{
		return Copy (X11Utils.StringToSByteArray (text));
	}

	/// <summary>
	/// One copy per array instance, freed once the array has been collected.
	/// </summary>
	public static IntPtr Cached (TChar[] text)
	{
		return _cache.GetValue (text, key => new CachedCopy (Copy (key))).Pointer;
	}

	/// <summary>
	/// A NULL-terminated char* array of copies. Release it with Xtlib.TransformFreeArrayOfCharArray.
	/// </summary>
	public static IntPtr CopyArray (IList<string> parts)
	{
		IntPtr array = Marshal.AllocHGlobal ((parts.Count + 1) * IntPtr.Size);
		for (int i = 0; i < parts.Count; i++)
			Marshal.WriteIntPtr (array, i * IntPtr.Size, Copy (parts[i]));
		Marshal.WriteIntPtr (array, parts.Count * IntPtr.Size, IntPtr.Zero);
		return array;
	}
}

/// <summary>
/// Xt's Arg: a resource name and its value.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct Arg
{
	private IntPtr		_name;
	private XtArgVal	_value;

	public static readonly Arg[] Zero = new Arg[0];

	/// <summary>
	/// The offset of the value, which Xt expects right after the name pointer.
	/// </summary>
	public static readonly int ElementOffset = (int)Marshal.OffsetOf (typeof (Arg), nameof (_value));

	public Arg (TChar[] name, XtArgVal value)
	{
		_name = NativeText.Cached (name);
		_value = value;
	}

	public Arg (TChar[] name, int value) : this (name, (XtArgVal)value)
	{
	}

	/// <summary>
	/// Xt copies a 4-byte resource out of the low 32 bits of the XtArgVal, so a float travels
	/// as its bit pattern.
	/// </summary>
	public Arg (TChar[] name, float value) : this (name, (XtArgVal)BitConverter.SingleToInt32Bits (value))
	{
	}

	public Arg (TChar[] name, TPixel value) : this (name, (XtArgVal)(long)value.Value)
	{
	}

	public Arg (TChar[] name, TAlignment value) : this (name, (XtArgVal)value.Value)
	{
	}

	public Arg (TChar[] name, IntPtr value) : this (name, (XtArgVal)(long)value)
	{
	}

	/// <summary>
	/// The widget may keep the string, so its native copy is never freed.
	/// </summary>
	public Arg (TChar[] name, TChar[] value) : this (name, NativeText.Copy (value))
	{
	}

	public Arg (TChar[] name, XtString value) : this (name, value.Data)
	{
	}

	/// <summary>
	/// A NULL-terminated array of string copies, never freed. An empty string ends the list.
	/// </summary>
	public Arg (TChar[] name, string[] value)
		: this (name, NativeText.CopyArray (value.TakeWhile (s => s.Length > 0).ToList ()))
	{
	}
}

/// <summary>
/// A native NUL-terminated copy of a string that lives as long as the process.
/// </summary>
public class XtString
{
	public IntPtr Data { get; }

	public XtString (string text)
	{
		Data = NativeText.Copy (text);
	}
}

/// <summary>
/// A native NULL-terminated char* array of the parts of a string split at a separator.
/// </summary>
public class XtStringArray : IDisposable
{
	public IntPtr Data { get; private set; }

	public XtStringArray (string text, char separator)
	{
		Data = Xtlib.TransformToArrayOfCharArray (text, separator);
	}

	public void Dispose ()
	{
		Xtlib.TransformFreeArrayOfCharArray (Data);
		Data = IntPtr.Zero;
	}
}

/// <summary>
/// A native array of one byte per whitespace separated number, e.g. "1 1 0".
/// </summary>
public class XtByteArray : IDisposable
{
	public IntPtr Data { get; private set; }

	public XtByteArray (string numbers)
	{
		byte[] bytes = numbers.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries).Select (byte.Parse).ToArray ();
		Data = Marshal.AllocHGlobal (Math.Max (bytes.Length, 1));
		Marshal.Copy (bytes, 0, Data, bytes.Length);
	}

	public void Dispose ()
	{
		Marshal.FreeHGlobal (Data);
		Data = IntPtr.Zero;
	}
}

/// <summary>
/// Xt resource names. Each string ends in "\0".
/// </summary>
public static class XtNames
{
	public static TChar[] XtNbackground = X11Utils.StringToSByteArray ("background\0");
	public static TChar[] XtNborderColor = X11Utils.StringToSByteArray ("borderColor\0");
	public static TChar[] XtNborderWidth = X11Utils.StringToSByteArray ("borderWidth\0");
	public static TChar[] XtNcallback = X11Utils.StringToSByteArray ("callback\0");
	public static TChar[] XtNdefaultDistance = X11Utils.StringToSByteArray ("defaultDistance\0");
	public static TChar[] XtNforeground = X11Utils.StringToSByteArray ("foreground\0");
	public static TChar[] XtNfromHoriz = X11Utils.StringToSByteArray ("fromHoriz\0");
	public static TChar[] XtNfromVert = X11Utils.StringToSByteArray ("fromVert\0");
	public static TChar[] XtNheight = X11Utils.StringToSByteArray ("height\0");
	public static TChar[] XtNlabel = X11Utils.StringToSByteArray ("label\0");
	public static TChar[] XtNvalue = X11Utils.StringToSByteArray ("value\0");
	public static TChar[] XtNwidth = X11Utils.StringToSByteArray ("width\0");
	public static TChar[] XtNx = X11Utils.StringToSByteArray ("x\0");
	public static TChar[] XtNy = X11Utils.StringToSByteArray ("y\0");
}

/// <summary>
/// Keeps callback delegates alive while native code holds their function pointers.
/// </summary>
public static class CallBackMarshaler
{
	private static readonly List<XtCallbackProc> _callbacks = new List<XtCallbackProc> ();

	/// <summary>
	/// Returns the function pointer to pass to XtAddCallback.
	/// </summary>
	public static IntPtr Add (IntPtr widget, XtCallbackProc callback)
	{
		_callbacks.Add (callback);
		return Marshal.GetFunctionPointerForDelegate (callback);
	}
}

/// <summary>
/// Routes the one registered Xt action, ActionProc, to the managed action added for the widget
/// and the event type.
/// </summary>
public static class ActionMarshaler
{
	private static readonly Dictionary<(IntPtr, int), XtActionProc> _actions = new Dictionary<(IntPtr, int), XtActionProc> ();

	public static readonly XtActionProc ActionProc = Dispatch;

	public static void Add (IntPtr widget, XEventName eventType, XtActionProc action)
	{
		_actions[(widget, (int)eventType)] = action;
	}

	private static void Dispatch (IntPtr widget, ref XEvent xevent, IntPtr parameters, ref XCardinal numParams)
	{
		XtActionProc action;
		if (_actions.TryGetValue ((widget, xevent.type), out action))
			action (widget, ref xevent, parameters, ref numParams);
	}
}

/// <summary>
/// Xt's XtActionsRec: an action name and its procedure.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct XtActionsRec
{
	private static readonly List<XtActionProc> _procs = new List<XtActionProc> ();

	private IntPtr _string;
	private IntPtr _proc;

	public XtActionsRec (TChar[] name, XtActionProc proc)
	{
		_procs.Add (proc);
		_string = NativeText.Cached (name);
		_proc = Marshal.GetFunctionPointerForDelegate (proc);
	}
}

/// <summary>
/// Fallback resource lines, handed to Xt as a NULL-terminated char* array.
/// </summary>
public class XtFallbackRessources : IDisposable
{
	private readonly List<string> _resources = new List<string> ();
	private IntPtr _data;

	public void Add (string resource)
	{
		_resources.Add (resource);
		Free ();
	}

	/// <summary>
	/// The native array. It stays valid until the next Add or Dispose.
	/// </summary>
	public IntPtr Data
	{
		get
		{
			if (_data == IntPtr.Zero)
				_data = NativeText.CopyArray (_resources);
			return _data;
		}
	}

	public void Dispose ()
	{
		Free ();
	}

	private void Free ()
	{
		Xtlib.TransformFreeArrayOfCharArray (_data);
		_data = IntPtr.Zero;
	}
}

public static class Xtlib
{
	private const string libXt = "libXt.so.6";
	private const string libXaw = "libXaw.so.7";

	private static readonly TChar[] _numChildren = X11Utils.StringToSByteArray ("numChildren\0");
	private static readonly TChar[] _children = X11Utils.StringToSByteArray ("children\0");

	/// <summary>
	/// Reads a pointer that a library exports as data, such as a widget class.
	/// </summary>
	internal static IntPtr ReadDataSymbol (string library, string symbol)
	{
		return Marshal.ReadIntPtr (NativeLibrary.GetExport (NativeLibrary.Load (library), symbol));
	}

	public static IntPtr XawBoxWidgetClass ()
	{
		return ReadDataSymbol (libXaw, "boxWidgetClass");
	}

	public static IntPtr XawCommandWidgetClass ()
	{
		return ReadDataSymbol (libXaw, "commandWidgetClass");
	}

	public static IntPtr XawFormWidgetClass ()
	{
		return ReadDataSymbol (libXaw, "formWidgetClass");
	}

	public static IntPtr XawLabelWidgetClass ()
	{
		return ReadDataSymbol (libXaw, "labelWidgetClass");
	}

	[DllImport(libXt)]
	public static extern void XtAddCallback (IntPtr widget, TChar[] name, IntPtr callback, IntPtr clientData);

	[DllImport(libXt)]
	public static extern void XtAppAddActions (IntPtr appContext, XtActionsRec[] actions, int count);

	[DllImport(libXt)]
	public static extern IntPtr XtCreateManagedWidget (string name, IntPtr widgetClass, IntPtr parent, Arg[] args, int numArgs);

	[DllImport(libXt)]
	public static extern IntPtr XtCreatePopupShell (string name, IntPtr widgetClass, IntPtr parent, Arg[] args, int numArgs);

	[DllImport(libXt)]
	public static extern IntPtr XtDisplay (IntPtr widget);

	[DllImport(libXt)]
	public static extern TBoolean XtIsSubclass (IntPtr widget, IntPtr widgetClass);

	[DllImport(libXt)]
	private static extern IntPtr XtName (IntPtr widget);

	[DllImport(libXt)]
	public static extern IntPtr XtNameToWidget (IntPtr reference, string names);

	[DllImport(libXt)]
	public static extern void XtOverrideTranslations (IntPtr widget, IntPtr translations);

	[DllImport(libXt)]
	public static extern IntPtr XtParent (IntPtr widget);

	[DllImport(libXt)]
	public static extern IntPtr XtParseTranslationTable (string table);

	[DllImport(libXt)]
	public static extern void XtSetValues (IntPtr widget, Arg[] args, int numArgs);

	[DllImport(libXt)]
	private static extern void XtGetValues (IntPtr widget, Arg[] args, int numArgs);

	/// <summary>
	/// libc's exit: the process ends with this status.
	/// </summary>
	[DllImport("libc.so.6")]
	public static extern void exit (int status);

	public static string XtNameAsString (IntPtr widget)
	{
		return Marshal.PtrToStringAnsi (XtName (widget));
	}

	/// <summary>
	/// Reads a resource of at most pointer size (int, Cardinal, pointer ...) into a long.
	/// </summary>
	private static unsafe long GetValue (IntPtr widget, TChar[] name)
	{
		long value = 0;
		XtGetValues (widget, new Arg[] { new Arg (name, (IntPtr)(&value)) }, 1);
		return value;
	}

	public static TInt XtGetValueOfInt (IntPtr widget, TChar[] name)
	{
		return (int)GetValue (widget, name);
	}

	/// <summary>
	/// The number of children of a Composite widget.
	/// </summary>
	public static int XtCountChildren (IntPtr widget)
	{
		return (int)(uint)GetValue (widget, _numChildren);
	}

	/// <summary>
	/// The index-th child of a Composite widget, or IntPtr.Zero if there is none.
	/// </summary>
	public static IntPtr XtGetChild (IntPtr widget, int index)
	{
		if (index < 0 || index >= XtCountChildren (widget))
			return IntPtr.Zero;
		return Marshal.ReadIntPtr ((IntPtr)GetValue (widget, _children), index * IntPtr.Size);
	}

	/// <summary>
	/// Splits the text at the separator into a native NULL-terminated char* array.
	/// </summary>
	public static IntPtr TransformToArrayOfCharArray (string text, char separator)
	{
		return NativeText.CopyArray (text.Split (separator));
	}

	public static void TransformFreeArrayOfCharArray (IntPtr array)
	{
		if (array == IntPtr.Zero)
			return;
		for (int i = 0; Marshal.ReadIntPtr (array, i * IntPtr.Size) != IntPtr.Zero; i++)
			Marshal.FreeHGlobal (Marshal.ReadIntPtr (array, i * IntPtr.Size));
		Marshal.FreeHGlobal (array);
	}
}

/// <summary>
/// An application context with one application shell on the display named by $DISPLAY.
/// </summary>
public class XtApplicationShell : IDisposable
{
	private const string libXt = "libXt.so.6";
	private const string libX11 = "libX11.so.6";

	private const int ZPixmap = 2;
	private const uint XtIMAll = 15;
	private const int XtAddress = 0;
	private const int XtCacheNone = 1;

	public const int TRUE = 1;
	public const int FALSE = 0;

	private static bool _toolkitInitialized = false;
	private static readonly TChar[] _iconPixmapName = X11Utils.StringToSByteArray ("iconPixmap\0");

	protected IntPtr _shell = IntPtr.Zero;
	private IntPtr _displayCell = IntPtr.Zero;
	private string _iconPath = null;

	public IntPtr AppContext { get; private set; }

	[StructLayout(LayoutKind.Sequential)]
	private struct XtConvertArgRec
	{
		public int	addressMode;
		public IntPtr	addressId;
		public uint	size;
	}

	[DllImport(libXt)]
	private static extern void XtToolkitInitialize ();

	[DllImport(libXt)]
	private static extern IntPtr XtCreateApplicationContext ();

	[DllImport(libXt)]
	private static extern void XtDestroyApplicationContext (IntPtr appContext);

	[DllImport(libXt)]
	private static extern void XtAppSetFallbackResources (IntPtr appContext, IntPtr specifications);

	[DllImport(libXt)]
	private static extern IntPtr XtOpenDisplay (IntPtr appContext, string displayName, string applicationName, string applicationClass,
						    IntPtr options, uint numOptions, ref int argc, IntPtr argv);

	[DllImport(libXt)]
	private static extern void XtAppSetTypeConverter (IntPtr appContext, string fromType, string toType, IntPtr converter,
							  ref XtConvertArgRec convertArgs, uint numArgs, int cacheType, IntPtr destructor);

	[DllImport(libXt)]
	private static extern IntPtr XtAppCreateShell (string applicationName, string applicationClass, IntPtr widgetClass,
						       IntPtr display, IntPtr args, uint numArgs);

	[DllImport(libXt)]
	private static extern void XtRealizeWidget (IntPtr widget);

	[DllImport(libXt)]
	private static extern void XtDestroyWidget (IntPtr widget);

	[DllImport(libXt)]
	private static extern byte XtAppGetExitFlag (IntPtr appContext);

	[DllImport(libXt)]
	private static extern void XtAppProcessEvent (IntPtr appContext, nuint mask);

	[DllImport(libX11)]
	private static extern nuint XRootWindow (IntPtr display, int screen);

	[DllImport(libX11)]
	private static extern int XDefaultDepth (IntPtr display, int screen);

	[DllImport(libX11)]
	private static extern IntPtr XDefaultVisual (IntPtr display, int screen);

	[DllImport(libX11)]
	private static extern nuint XCreatePixmap (IntPtr display, nuint drawable, uint width, uint height, uint depth);

	[DllImport(libX11)]
	private static extern IntPtr XCreateImage (IntPtr display, IntPtr visual, uint depth, int format, int offset, IntPtr data,
						   uint width, uint height, int bitmapPad, int bytesPerLine);

	[DllImport(libX11)]
	private static extern int XPutPixel (IntPtr image, int x, int y, nuint pixel);

	[DllImport(libX11)]
	private static extern int XDestroyImage (IntPtr image);

	[DllImport(libX11)]
	private static extern IntPtr XCreateGC (IntPtr display, nuint drawable, nuint valueMask, IntPtr values);

	[DllImport(libX11)]
	private static extern int XPutImage (IntPtr display, nuint drawable, IntPtr gc, IntPtr image,
					     int srcX, int srcY, int destX, int destY, uint width, uint height);

	[DllImport(libX11)]
	private static extern int XFreeGC (IntPtr display, IntPtr gc);

	/// <summary>
	/// Creates the application context and opens the display from $DISPLAY under the
	/// application name and class appName. The shell is named shellName, so resources starting
	/// with shellName apply to it and its children. The fallback resources are read before this
	/// returns, so the caller may dispose them afterwards.
	/// </summary>
	public XtApplicationShell (string appName, string shellName, XtFallbackRessources fallbackResources)
	{
		if (!_toolkitInitialized)
		{
			XtToolkitInitialize ();
			_toolkitInitialized = true;
		}
		AppContext = XtCreateApplicationContext ();
		XtAppSetFallbackResources (AppContext, fallbackResources != null ? fallbackResources.Data : IntPtr.Zero);

		IntPtr argv = NativeText.CopyArray (new string[] { appName });
		int argc = 1;
		IntPtr display = XtOpenDisplay (AppContext, null, appName, appName, IntPtr.Zero, 0, ref argc, argv);
		Xtlib.TransformFreeArrayOfCharArray (argv);
		if (display == IntPtr.Zero)
		{
			XtDestroyApplicationContext (AppContext);
			AppContext = IntPtr.Zero;
			throw new InvalidOperationException
			(
				"Cannot open the X display \"" + Environment.GetEnvironmentVariable ("DISPLAY") +
				"\". Check that DISPLAY is set and the X server is running."
			);
		}

		// Xaw installs Xmu's old-style String-to-Cursor converter, whose results Xt keeps for the
		// whole process, keyed on the Screen pointer. A display opened after an earlier one was
		// closed often gets the same Screen address and would be handed cursor ids of the closed
		// connection (BadCursor). So this context uses Xt's own converter, uncached.
		_displayCell = Marshal.AllocHGlobal (IntPtr.Size);
		Marshal.WriteIntPtr (_displayCell, display);
		XtConvertArgRec displayArg = new XtConvertArgRec ();
		displayArg.addressMode = XtAddress;
		displayArg.addressId = _displayCell;
		displayArg.size = (uint)IntPtr.Size;
		XtAppSetTypeConverter
		(
			AppContext, "String", "Cursor",
			NativeLibrary.GetExport (NativeLibrary.Load (libXt), "XtCvtStringToCursor"),
			ref displayArg, 1, XtCacheNone, IntPtr.Zero
		);

		_shell = XtAppCreateShell
			 (
				shellName,
				appName,
				Xtlib.ReadDataSymbol (libXt, "applicationShellWidgetClass"),
				display,
				IntPtr.Zero,
				0
			 );
		// The resource database has been built from the fallback resources by now; do not let Xt
		// keep a pointer to an array the caller is about to free.
		XtAppSetFallbackResources (AppContext, IntPtr.Zero);
	}

	/// <summary>
	/// A 24-bit uncompressed BMP file shown as the shell's icon. A relative path that is not
	/// found as given is looked up beside the program.
	/// </summary>
	public string IconPath
	{
		get { return _iconPath; }
		set
		{
			string path = value;
			if (!File.Exists (path) && !Path.IsPathRooted (path))
				path = Path.Combine (System.AppContext.BaseDirectory, path);
			nuint pixmap = LoadBmpPixmap (path);
			Xtlib.XtSetValues (_shell, new Arg[] { new Arg (_iconPixmapName, (XtArgVal)(long)pixmap) }, 1);
			_iconPath = value;
		}
	}

	private unsafe nuint LoadBmpPixmap (string path)
	{
		byte[] bmp = File.ReadAllBytes (path);
		if (bmp.Length < 54 || bmp[0] != 'B' || bmp[1] != 'M' ||
		    BitConverter.ToUInt16 (bmp, 28) != 24 || BitConverter.ToInt32 (bmp, 30) != 0)
			throw new InvalidDataException (path + " is not an uncompressed 24-bit BMP file.");

		int offset = BitConverter.ToInt32 (bmp, 10);
		int width = BitConverter.ToInt32 (bmp, 18);
		int height = BitConverter.ToInt32 (bmp, 22);
		bool bottomUp = height > 0;
		height = Math.Abs (height);
		int stride = (width * 3 + 3) & ~3;
		if (width <= 0 || height == 0 || offset < 0 || (long)offset + (long)stride * height > bmp.Length)
			throw new InvalidDataException (path + " is truncated or has an invalid size.");

		IntPtr display = Xtlib.XtDisplay (_shell);
		int screen = X11lib.XDefaultScreen (display);
		int depth = XDefaultDepth (display, screen);
		nuint pixmap = XCreatePixmap (display, XRootWindow (display, screen), (uint)width, (uint)height, (uint)depth);
		// At most 32 bits per pixel; XDestroyImage frees the data with free().
		IntPtr data = (IntPtr)NativeMemory.Alloc ((nuint)width * (nuint)height * 4);
		IntPtr image = XCreateImage (display, XDefaultVisual (display, screen), (uint)depth, ZPixmap, 0, data,
					     (uint)width, (uint)height, 32, 0);

		Dictionary<int, TPixel> pixels = new Dictionary<int, TPixel> ();
		for (int y = 0; y < height; y++)
		{
			int row = offset + (bottomUp ? height - 1 - y : y) * stride;
			for (int x = 0; x < width; x++)
			{
				int i = row + x * 3;
				int rgb = (bmp[i + 2] << 16) | (bmp[i + 1] << 8) | bmp[i];
				TPixel pixel;
				if (!pixels.TryGetValue (rgb, out pixel))
				{
					pixel = X11lib.XAllocParsedColorByName (display, screen, "#" + rgb.ToString ("X6"));
					pixels[rgb] = pixel;
				}
				XPutPixel (image, x, y, pixel.Value);
			}
		}

		IntPtr gc = XCreateGC (display, pixmap, 0, IntPtr.Zero);
		XPutImage (display, pixmap, gc, image, 0, 0, 0, 0, (uint)width, (uint)height);
		XFreeGC (display, gc);
		XDestroyImage (image);
		return pixmap;
	}

	/// <summary>
	/// Realizes the shell and processes events until the application context's exit flag is set.
	/// </summary>
	public void Run ()
	{
		XtRealizeWidget (_shell);
		while (XtAppGetExitFlag (AppContext) == 0)
			XtAppProcessEvent (AppContext, XtIMAll);
	}

	public virtual void Dispose ()
	{
		DisposeByParent ();
	}

	/// <summary>
	/// Destroys the shell and the application context, which closes the display.
	/// </summary>
	public virtual void DisposeByParent ()
	{
		if (_shell != IntPtr.Zero)
		{
			XtDestroyWidget (_shell);
			_shell = IntPtr.Zero;
		}
		if (AppContext != IntPtr.Zero)
		{
			XtDestroyApplicationContext (AppContext);
			AppContext = IntPtr.Zero;
		}
		Marshal.FreeHGlobal (_displayCell);
		_displayCell = IntPtr.Zero;
	}
}

}
