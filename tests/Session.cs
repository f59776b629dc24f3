using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Xt;
using X11;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Xfwf.Tests
{

/// <summary>
/// Runs the real XfwfWindow in this process on the X server of $DISPLAY and plays a user's
/// steps inside its own main loop, one Xt timer apart, with pointer and key events sent through
/// XTest. Run returns what the program printed.
/// </summary>
public sealed class Session : XfwfWindow
{
	delegate void XtTimerCallbackProc (IntPtr clientData, ref IntPtr id);
	delegate void XtErrorMsgHandler (IntPtr name, IntPtr type, IntPtr cls, IntPtr message, IntPtr parameters, IntPtr count);

	[DllImport ("libXt.so.6")]
	static extern IntPtr XtAppAddTimeOut (IntPtr app, nuint interval, XtTimerCallbackProc proc, IntPtr data);
	[DllImport ("libXt.so.6")]
	static extern void XtAppSetExitFlag (IntPtr app);
	[DllImport ("libXt.so.6")]
	static extern IntPtr XtAppSetWarningMsgHandler (IntPtr app, XtErrorMsgHandler handler);
	[DllImport ("libXt.so.6")]
	static extern void XtTranslateCoords (IntPtr widget, short x, short y, out short rootX, out short rootY);
	[DllImport ("libXt.so.6")]
	static extern void XtGetValues (IntPtr widget, Arg[] args, int count);
	[DllImport ("libXt.so.6")]
	static extern IntPtr XtWindow (IntPtr widget);
	[DllImport ("libX11.so.6")]
	static extern IntPtr XGetImage (IntPtr display, IntPtr drawable, int x, int y, uint width, uint height, nuint planes, int format);
	[DllImport ("libX11.so.6")]
	static extern nuint XGetPixel (IntPtr image, int x, int y);
	[DllImport ("libX11.so.6")]
	static extern int XDestroyImage (IntPtr image);
	[DllImport ("libX11.so.6")]
	static extern int XGetWindowAttributes (IntPtr display, IntPtr window, byte[] attributes);
	[DllImport ("libXtst.so.6")]
	static extern int XTestFakeMotionEvent (IntPtr display, int screen, int x, int y, nuint delay);
	[DllImport ("libXtst.so.6")]
	static extern int XTestFakeButtonEvent (IntPtr display, uint button, int press, nuint delay);
	[DllImport ("libXtst.so.6")]
	static extern int XTestFakeKeyEvent (IntPtr display, uint keycode, int press, nuint delay);
	[DllImport ("libX11.so.6")]
	static extern byte XKeysymToKeycode (IntPtr display, nuint keysym);
	[DllImport ("libX11.so.6")]
	static extern nuint XStringToKeysym (string name);
	[DllImport ("libX11.so.6")]
	static extern int XFlush (IntPtr display);

	readonly Queue<Action<Session>> _steps;
	readonly XtTimerCallbackProc _tick;
	readonly XtErrorMsgHandler _warning;
	readonly StringWriter _output = new StringWriter ();
	Exception _failure;

	/// <summary>
	/// The pause before the next step, in milliseconds; a step may lengthen it.
	/// </summary>
	public int Pause = 150;

	Session (XtFallbackRessources fallbackResources, Action<Session>[] steps)
		: base (AppName, AppShellName, fallbackResources)
	{
		_steps = new Queue<Action<Session>> (steps);
		_tick = Tick;
		_warning = Warning;
	}

	/// <summary>
	/// Xt's warnings are printed among the program's output.
	/// </summary>
	void Warning (IntPtr name, IntPtr type, IntPtr cls, IntPtr message, IntPtr parameters, IntPtr count)
	{
		_output.WriteLine ("Xt warning: {0}", Marshal.PtrToStringAnsi (message));
	}

	/// <summary>
	/// Starts the program, plays the steps 150 ms apart after a first wait for the window, then
	/// ends its main loop. Returns what it printed.
	/// </summary>
	public static string Run (params Action<Session>[] steps)
	{
		XtFallbackRessources fallbackResources = CreateFallbackResources ();
		Session session = new Session (fallbackResources, steps);
		fallbackResources.Dispose ();
		TextWriter saved = Console.Out;
		Console.SetOut (session._output);
		try
		{
			XtAppSetWarningMsgHandler (session.AppContext, session._warning);
			XtAppAddTimeOut (session.AppContext, 800, session._tick, IntPtr.Zero);
			session.Run (new string[0]);
		}
		finally
		{
			Console.SetOut (saved);
			session.DisposeByParent ();
		}
		if (session._failure != null)
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw (session._failure);
		return session._output.ToString ();
	}

	void Tick (IntPtr clientData, ref IntPtr id)
	{
		Pause = 150;
		if (_steps.Count == 0)
		{
			XtAppSetExitFlag (AppContext);
			return;
		}
		try
		{
			_steps.Dequeue () (this);
		}
		catch (Exception e)
		{
			// An exception must not cross the native main loop: it ends the run and is thrown
			// again by Run.
			_failure = e;
			_steps.Clear ();
		}
		XFlush (Display);
		XtAppAddTimeOut (AppContext, (nuint)Pause, _tick, IntPtr.Zero);
	}

	public IntPtr Display => Xtlib.XtDisplay (_shell);

	public IntPtr Shell => _shell;

	/// <summary>
	/// What the program printed so far.
	/// </summary>
	public string Output => _output.ToString ();

	/// <summary>
	/// The index-th widget of that name, depth first from the shell, popups included.
	/// </summary>
	public IntPtr Widget (string name, int index = 0)
	{
		List<IntPtr> found = new List<IntPtr> ();
		Collect (_shell, name, found);
		return index < found.Count ? found[index] : Xtlib.XtNameToWidget (_shell, "*" + name);
	}

	void Collect (IntPtr widget, string name, List<IntPtr> found)
	{
		if (Xtlib.XtNameAsString (widget) == name)
			found.Add (widget);
		if ((int)Xtlib.XtIsSubclass (widget, CompositeClass) != 0)
			for (int i = 0; i < Xtlib.XtCountChildren (widget); i++)
				Collect (Xtlib.XtGetChild (widget, i), name, found);
	}

	static readonly IntPtr CompositeClass = Marshal.ReadIntPtr (NativeLibrary.GetExport (NativeLibrary.Load ("libXt.so.6"), "compositeWidgetClass"));

	public int Int (IntPtr widget, string resource)
	{
		return Xtlib.XtGetValueOfInt (widget, X11Utils.StringToSByteArray (resource + "\0"));
	}

	/// <summary>
	/// The label of the widget of that name.
	/// </summary>
	public string Label (string name)
	{
		return Text (Widget (name), "label");
	}

	/// <summary>
	/// A string resource of a widget.
	/// </summary>
	public string Text (IntPtr widget, string resource)
	{
		return Marshal.PtrToStringAnsi (Pointer (widget, resource));
	}

	/// <summary>
	/// A resource of pointer size (a string, a font ...) of a widget.
	/// </summary>
	public unsafe IntPtr Pointer (IntPtr widget, string resource)
	{
		IntPtr value = IntPtr.Zero;
		XtGetValues (widget, new Arg[] { new Arg (X11Utils.StringToSByteArray (resource + "\0"), (IntPtr)(&value)) }, 1);
		return value;
	}

	/// <summary>
	/// The pixels of the widget's window, [x, y].
	/// </summary>
	public uint[,] Pixels (IntPtr widget)
	{
		var box = Box (widget);
		IntPtr image = XGetImage (Display, XtWindow (widget), 0, 0, (uint)box.width, (uint)box.height, ~(nuint)0, 2);
		uint[,] pixels = new uint[box.width, box.height];
		for (int x = 0; x < box.width; x++)
			for (int y = 0; y < box.height; y++)
				pixels[x, y] = (uint)XGetPixel (image, x, y);
		XDestroyImage (image);
		return pixels;
	}

	/// <summary>
	/// x and y on the screen (outside its border) and the width of the widget of that name.
	/// </summary>
	public (int x, int y, int width) Left (string name)
	{
		var box = Box (Widget (name));
		int border = Int (Widget (name), "borderWidth");
		return (box.x - border, box.y - border, box.width);
	}

	/// <summary>
	/// x, y (on the screen), width and height of a widget.
	/// </summary>
	public (int x, int y, int width, int height) Box (IntPtr widget)
	{
		XtTranslateCoords (widget, 0, 0, out short x, out short y);
		return (x, y, (ushort)Int (widget, "width"), (ushort)Int (widget, "height"));
	}

	/// <summary>
	/// Is the widget's window on the screen (its own and its ancestors' windows mapped)?
	/// </summary>
	public bool Viewable (IntPtr widget)
	{
		byte[] attributes = new byte[136];
		if (XtWindow (widget) == IntPtr.Zero || XGetWindowAttributes (Display, XtWindow (widget), attributes) == 0)
			return false;
		return BitConverter.ToInt32 (attributes, 92) == 2;
	}

	public void MoveTo (IntPtr widget, int dx, int dy)
	{
		XtTranslateCoords (widget, (short)dx, (short)dy, out short x, out short y);
		XTestFakeMotionEvent (Display, -1, x, y, 0);
	}

	public void Press (IntPtr widget, int dx, int dy, uint button = 1)
	{
		MoveTo (widget, dx, dy);
		XTestFakeButtonEvent (Display, button, 1, 0);
	}

	public void Release (uint button = 1)
	{
		XTestFakeButtonEvent (Display, button, 0, 0);
	}

	/// <summary>
	/// A click at dx, dy in the widget, or in its middle.
	/// </summary>
	public void Click (IntPtr widget, int dx = -1, int dy = -1)
	{
		var box = Box (widget);
		Press (widget, dx < 0 ? box.width / 2 : dx, dy < 0 ? box.height / 2 : dy);
		Release ();
	}

	public void Click (string name, int index = 0)
	{
		Click (Widget (name, index));
	}

	/// <summary>
	/// Presses and releases a key by its keysym name ("Left", "Home", "1"), holding the modifier
	/// keys given ("Control_L", "Shift_L", "Alt_L").
	/// </summary>
	public void Key (string key, params string[] modifiers)
	{
		foreach (string modifier in modifiers)
			Hold (modifier, true);
		Hold (key, true);
		Hold (key, false);
		for (int i = modifiers.Length - 1; i >= 0; i--)
			Hold (modifiers[i], false);
	}

	/// <summary>
	/// Presses (down) or releases a key by its keysym name, such as "Shift_L" around a click.
	/// </summary>
	public void Hold (string key, bool down)
	{
		XTestFakeKeyEvent (Display, XKeysymToKeycode (Display, XStringToKeysym (key)), down ? 1 : 0, 0);
	}

	/// <summary>
	/// Runs the program as a user starts it, in a child process with stdout and stderr read.
	/// </summary>
	public static Process Start ()
	{
		ProcessStartInfo info = new ProcessStartInfo ("dotnet", Path.Combine (System.AppContext.BaseDirectory, "XfwfWindow.dll"))
		{
			RedirectStandardOutput = true,
			RedirectStandardError = true,
		};
		return Process.Start (info);
	}
}

}
