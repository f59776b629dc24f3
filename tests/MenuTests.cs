/*
 * Drives the menus, alerts and hotkeys of the running window through Session.Run steps, each
 * played one Xt timer apart so that a popup is mapped before the next step looks for it. Menu rows
 * are located by arithmetic in Item, and ClickItem and Shows build on Item and Session.Widget. The
 * Quit test first measures click points in-process, then starts the program as a child process and
 * clicks the same offsets through Xlib and XTest, because answering Yes ends that process. Later
 * schedules a call on the main loop, so the steps keep playing while XfwfDialog waits for an
 * answer.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Xt;
using Xunit;

namespace Xfwf.Tests
{

/// <summary>
/// Jobs 2, 12, 16, 17, 18, 27 and 30 (XfwfCallProcessMenu, Xt_XfwfAlertWidgetClass): the Quit
/// alert, the option button, the pull-down, text and menu bar menus, XfwfDialog, and the
/// hotkeys' rules.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Has the signature Xt expects for a timer callback, so an instance can be passed to
	/// XtAppAddTimeOut.
	/// </summary>
	delegate void TimerProc (IntPtr clientData, ref IntPtr id);

	[DllImport ("libXt.so.6")]
	static extern IntPtr XtAppAddTimeOut (IntPtr app, nuint interval, TimerProc proc, IntPtr data);
	[DllImport ("libX11.so.6")]
	static extern IntPtr XOpenDisplay (string name);
	[DllImport ("libX11.so.6")]
	static extern int XCloseDisplay (IntPtr display);
	[DllImport ("libX11.so.6")]
	static extern IntPtr XDefaultRootWindow (IntPtr display);
	[DllImport ("libX11.so.6")]
	static extern int XQueryTree (IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out uint count);
	[DllImport ("libX11.so.6")]
	static extern int XFetchName (IntPtr display, IntPtr w, out IntPtr name);
	[DllImport ("libX11.so.6")]
	static extern int XFree (IntPtr data);
	[DllImport ("libX11.so.6")]
	static extern bool XTranslateCoordinates (IntPtr display, IntPtr src, IntPtr dest, int x, int y, out int rx, out int ry, out IntPtr child);
	[DllImport ("libX11.so.6")]
	static extern int XFlush (IntPtr display);
	[DllImport ("libXtst.so.6")]
	static extern int XTestFakeMotionEvent (IntPtr display, int screen, int x, int y, nuint delay);
	[DllImport ("libXtst.so.6")]
	static extern int XTestFakeButtonEvent (IntPtr display, uint button, int press, nuint delay);

	/// <summary>
	/// Keeps the timer delegate reachable while Xt holds only its native function pointer. Each
	/// Later call replaces it, so it covers one pending timer at a time.
	/// </summary>
	static TimerProc _later;

	/// <summary>
	/// Runs action from the program's main loop (or a nested one) after ms milliseconds.
	/// </summary>
	static void Later (Session s, int ms, Action action)
	{
		_later = (IntPtr data, ref IntPtr id) => action ();
		XtAppAddTimeOut (s.AppContext, (nuint)ms, _later, IntPtr.Zero);
	}

	/// <summary>
	/// The top-level window named name on display, waited for up to 30 s.
	/// </summary>
	static IntPtr TopLevel (IntPtr display, string name)
	{
		// Polls 300 times, 100 ms apart, for 30 s in all, because the child process may not have
		// mapped its window yet.
		for (int tries = 0; tries < 300; tries++, Thread.Sleep (100))
		{
			// Only the root window's direct children are searched, and a window matches only when
			// its name equals the given name exactly.
			XQueryTree (display, XDefaultRootWindow (display), out _, out _, out IntPtr children, out uint count);
			for (int i = 0; i < count; i++)
			{
				IntPtr w = Marshal.ReadIntPtr (children, i * IntPtr.Size);
				if (XFetchName (display, w, out IntPtr text) != 0)
				{
					string found = Marshal.PtrToStringAnsi (text);
					XFree (text);
					if (found == name)
					{
						XFree (children);
						return w;
					}
				}
			}
			// On a pass with no match the list is freed here; a match frees it before returning.
			if (children != IntPtr.Zero)
				XFree (children);
		}
		throw new TimeoutException (name);
	}

	/// <summary>
	/// A click at x, y inside the window w of another process.
	/// </summary>
	static void ClickIn (IntPtr display, IntPtr w, int x, int y)
	{
		// XTest motion takes absolute root coordinates, so the window-relative point is translated
		// first. Screen -1 moves the pointer on the current screen.
		XTranslateCoordinates (display, w, XDefaultRootWindow (display), x, y, out int rx, out int ry, out _);
		XTestFakeMotionEvent (display, -1, rx, ry, 0);
		// Press and then release button 1, and flush so the server receives both before the next
		// sleep.
		XTestFakeButtonEvent (display, 1, 1, 0);
		XTestFakeButtonEvent (display, 1, 0, 0);
		XFlush (display);
	}

	/// <summary>
	/// The middle of item row of a menu of rows items and, after row separatorAfter, at most
	/// one separator (7 pixels high; rows are 2 pixels from the top).
	/// </summary>
	static (int x, int y) Item (Session s, IntPtr menu, int row, int rows, int separatorAfter = 99)
	{
		var box = s.Box (menu);
		// A value of 99 means no separator; otherwise 7 pixels come off before dividing. Example:
		// a menu 144 high with 5 rows and a separator after row 3 gives a row height of (144 - 4 -
		// 7) / 5 = 26. Row 2's middle is then 2 + 52 + 13 = 67, and row 4's is 2 + 104 + 13 + 7 =
		// 126.
		int separator = separatorAfter < 99 ? 7 : 0;
		int height = (box.height - 4 - separator) / rows;
		return (box.width / 2, 2 + row * height + height / 2 + (row > separatorAfter ? separator : 0));
	}

	static void ClickItem (Session s, string menu, int row, int rows)
	{
		// No separator is passed here, so ClickItem suits only menus without one.
		var item = Item (s, s.Widget (menu), row, rows);
		s.Click (s.Widget (menu), item.x, item.y);
	}

	/// <summary>
	/// Is the popup of that name created and on the screen?
	/// </summary>
	static bool Shows (Session s, string name)
	{
		IntPtr w = s.Widget (name);
		// Widget can return zero for a popup that has not been created yet, and that counts as not
		// shown.
		return w != IntPtr.Zero && s.Viewable (w);
	}

	static bool IsAlert (IntPtr w)
	{
		// XtIsSubclass returns a one-byte Boolean, so it is widened and tested for non-zero.
		return (int)Xtlib.XtIsSubclass (w, Xfwflib.Xt_XfwfAlertWidgetClass ()) != 0;
	}

	[Fact]
	public void QuitAsksNoGoesOnYesEndsWithStatusZero ()
	{
		(int x, int y) quit = (0, 0), yes = (0, 0);
		// The in-process run records the Quit button's middle relative to the shell and the Yes
		// button's middle relative to the alert. The child's windows are later clicked at those
		// offsets. Choosing No must leave the program working, which opening page 4 then proves.
		string output = Session.Run (s => s.Click ("MenuButtonA"), s =>
		{
			IntPtr alert = s.Widget ("AlerModalDialog");
			Assert.True (s.Viewable (alert) && IsAlert (alert));
			Assert.Equal ("Do you really want\nto quit the application?", s.Label ("AlerModalDialog*message"));
			Assert.Equal ((" Yes ", "  No  "), (s.Label ("AlerModalDialog*_ok"), s.Label ("AlerModalDialog*_cancel")));
			var shell = s.Box (s.Shell);
			var button = s.Box (s.Widget ("MenuButtonA"));
			quit = (button.x - shell.x + button.width / 2, button.y - shell.y + button.height / 2);
			var ok = s.Box (s.Widget ("AlerModalDialog*_ok"));
			yes = (ok.x - s.Box (alert).x + ok.width / 2, ok.y - s.Box (alert).y + ok.height / 2);
			s.Click ("AlerModalDialog*_cancel");
		}, s => s.Click ("MenuButtonD"), s =>
		{
			// After No, the alert widget must be gone, not merely unmapped.
			Assert.Equal (IntPtr.Zero, Xtlib.XtNameToWidget (s.Shell, "*AlerModalDialog"));
			Assert.True (s.Viewable (s.Widget ("SampleBox4")));
		});
		Assert.Equal ("", output);

		using Process program = Session.Start ();
		IntPtr display = XOpenDisplay (null);
		try
		{
			// The sleeps let each window map and settle before XTest clicks into it.
			IntPtr window = TopLevel (display, "AppShell");
			Thread.Sleep (1500);
			ClickIn (display, window, quit.x, quit.y);
			IntPtr alert = TopLevel (display, "AlertTester");
			Thread.Sleep (500);
			ClickIn (display, alert, yes.x, yes.y);
			// Yes must end the child within 20 s. The finally block kills a child that is still
			// running, so a hang does not leave it behind.
			Assert.True (program.WaitForExit (20000));
		}
		finally
		{
			XCloseDisplay (display);
			if (!program.HasExited)
				program.Kill ();
		}
		Assert.Equal (0, program.ExitCode);
		// Standard error is read only after exit, and it must not contain a warning.
		Assert.DoesNotContain ("Warning", program.StandardError.ReadToEnd ());
	}

	[Fact]
	public void OptionButtonPutsTheChoiceOnItAndPrintsIt ()
	{
		// Clicking the title closes the option menu without a choice and leaves the placeholder
		// label. Row 1 of 3 then sets "second-choice" and is printed as index 1.
		string output = Session.Run (s => s.Click ("OptButton"), s =>
		{
			Assert.True (s.Viewable (s.Widget ("OptButton.textMenu")));
			s.Click ("MenuBoardTitle");
		}, s =>
		{
			Assert.False (s.Viewable (s.Widget ("OptButton.textMenu")));
			Assert.Equal ("<please select>", s.Label ("OptButton"));
			s.Click ("OptButton");
		}, s => ClickItem (s, "OptButton.textMenu", 1, 3), s =>
		{
			Assert.Equal ("second-choice", s.Label ("OptButton"));
			Assert.False (s.Viewable (s.Widget ("OptButton.textMenu")));
		});
		// Only one line is expected, so closing without a choice prints nothing.
		Assert.Equal ("OptionButton OptButton changed to 1.\n", output);
	}

	[Fact]
	public void PullDownMenusOpenByClickOrAltKeyAndPrintTheChoice ()
	{
		// Alt+2 opens PullDown2 without a click, and Alt+1 reopens PullDown1, which is then closed
		// by clicking outside it.
		string output = Session.Run (s => s.Click ("MenuButtonD"), s => s.Click ("PullDown1"), s =>
		{
			Assert.True (Shows (s, "PullDown1.textMenu"));
			ClickItem (s, "PullDown1.textMenu", 0, 1);
		}, s =>
		{
			Assert.False (Shows (s, "PullDown1.textMenu"));
			s.Key ("2", "Alt_L");
		}, s => ClickItem (s, "PullDown2.textMenu", 1, 4), s => s.Key ("1", "Alt_L"), s =>
		{
			Assert.True (Shows (s, "PullDown1.textMenu"));
			s.Click ("MenuBoardTitle");
		}, s => s.Click ("PullDown2"), s => ClickItem (s, "PullDown2.textMenu", 3, 4));
		// The lines follow the steps in order. The third line has no item name because PullDown1
		// was closed by a click outside it.
		Assert.Equal ("Pulldown PullDown1 selected File\nPulldown PullDown2 selected second item\n"
			+ "Pulldown PullDown1 selected\nPulldown PullDown2 selected fourth item\n", output);
	}

	[Fact]
	public void TextMenusPopUpTenPixelsUpLeftOfThePressAndDownOnRelease ()
	{
		(int x, int y) press = (0, 0);
		string output = Session.Run (s => s.Click ("MenuButtonD"), s =>
		{
			// The press point is kept in screen coordinates, and the menu's outer corner must
			// appear 10 pixels up and left of it.
			s.Press (s.Widget ("TextMenuStarter1"), 30, 12);
			press = (s.Box (s.Widget ("TextMenuStarter1")).x + 30, s.Box (s.Widget ("TextMenuStarter1")).y + 12);
		}, s =>
		{
			Assert.True (Shows (s, "TextMenu1"));
			Assert.Equal ((press.x - 10, press.y - 10), (s.Left ("TextMenu1").x, s.Left ("TextMenu1").y));
			// Row 2 of 5, with a separator after row 3. Releasing there closes the menu, yet the
			// run expects no printed output at all.
			var item = Item (s, s.Widget ("TextMenu1"), 2, 5, 3);
			s.MoveTo (s.Widget ("TextMenu1"), item.x, item.y);
			s.Release ();
		}, s =>
		{
			Assert.False (Shows (s, "TextMenu1"));
			s.Press (s.Widget ("TextMenuStarter2"), 40, 8);
			press = (s.Box (s.Widget ("TextMenuStarter2")).x + 40, s.Box (s.Widget ("TextMenuStarter2")).y + 8);
		}, s =>
		{
			Assert.True (Shows (s, "TextMenu2"));
			Assert.Equal ((press.x - 10, press.y - 10), (s.Left ("TextMenu2").x, s.Left ("TextMenu2").y));
			// Releasing with the pointer outside the menu must also close it.
			s.MoveTo (s.Widget ("MenuBoardTitle"), 5, 5);
			s.Release ();
		}, s => Assert.False (Shows (s, "TextMenu2")));
		Assert.Equal ("", output);
	}

	[Fact]
	public void MenuBarMenusOpenByClickOrCtrlKeyAndPrintTheItemUnderThePointer ()
	{
		string output = Session.Run (s => s.Click ("MenuButtonD"), s => s.Click ("TextMenu3"), s =>
		{
			// Moving the pointer over a row of the seven-row menu, which has a separator after row
			// 5, prints that row; row 0 and then row 6 give Monday and Sunday.
			var item = Item (s, s.Widget ("TextMenu3.textMenu"), 0, 7, 5);
			s.MoveTo (s.Widget ("TextMenu3.textMenu"), item.x, item.y);
		}, s =>
		{
			var item = Item (s, s.Widget ("TextMenu3.textMenu"), 6, 7, 5);
			s.MoveTo (s.Widget ("TextMenu3.textMenu"), item.x, item.y);
		}, s => s.Click ("MenuBoardTitle"), s => s.Key ("2", "Control_L"), s =>
		{
			Assert.True (Shows (s, "TextMenu4.textMenu"));
			// TextMenu4 has 8 rows and no separator, so row 2 is found without a separator offset
			// and prints March.
			var item = Item (s, s.Widget ("TextMenu4.textMenu"), 2, 8);
			s.MoveTo (s.Widget ("TextMenu4.textMenu"), item.x, item.y);
		}, s => s.Click ("MenuBoardTitle"), s => s.Key ("1", "Control_L"), s =>
		{
			Assert.True (Shows (s, "TextMenu3.textMenu"));
			s.Click ("MenuBoardTitle");
		});
		// Each close by clicking the title adds an "item -1" line. The final reopen of TextMenu3
		// with Ctrl+1, and its close, add no line.
		Assert.Equal ("Text menu TextMenu3 changed to item 0 named Monday\nText menu TextMenu3 changed to item 6 named Sunday\n"
			+ "Text menu TextMenu3 changed to item -1\nText menu TextMenu4 changed to item 2 named March\n"
			+ "Text menu TextMenu4 changed to item -1\n", output);
	}

	[Fact]
	public void HotkeysNeedTheirModifiersAShownButtonAndIgnoreCapsLock ()
	{
		// Alt+1 must do nothing before page 4 shows PullDown1, and Ctrl+1 must open TextMenu3
		// without also opening PullDown1.
		string output = Session.Run (s => s.Key ("1", "Alt_L"), s =>
		{
			Assert.False (Shows (s, "PullDown1.textMenu"));
			s.Click ("MenuButtonD");
		}, s => s.Key ("1", "Control_L"), s =>
		{
			Assert.True (Shows (s, "TextMenu3.textMenu"));
			Assert.False (Shows (s, "PullDown1.textMenu"));
			s.Click ("MenuBoardTitle");
		}, s =>
		{
			s.Key ("Caps_Lock");
			s.Key ("1", "Alt_L");
		}, s =>
		{
			// Caps Lock is toggled back off before the assertion, so a failure does not leave the
			// lock on for later tests.
			s.Key ("Caps_Lock");
			Assert.True (Shows (s, "PullDown1.textMenu"));
			s.Click ("MenuBoardTitle");
		});
		// Session routes Xt warnings into the output, so this checks that the key handling raised
		// none.
		Assert.DoesNotContain ("Xt warning", output);
	}

	[Fact]
	public void XfwfDialogShowsIconMessageButtonsModallyAndReturnsTheIndexPressed ()
	{
		int result = -2;
		// XfwfDialog is started from a timer so that it runs inside the main loop. The result
		// keeps its -2 marker while the dialog waits, and becomes the index of the button pressed.
		Session.Run (s => Later (s, 0, () => result = Xfwflib.XfwfDialog ("DialogTest", s.Shell, "QUESTION", "Save the file?", "Yes|No|Cancel")), s =>
		{
			IntPtr dialog = s.Widget ("DialogTest");
			Assert.True (s.Viewable (dialog) && IsAlert (dialog));
			Assert.NotEqual (IntPtr.Zero, Xtlib.XtNameToWidget (dialog, "*icon"));
			Assert.Equal ("Save the file?", s.Label ("DialogTest*message"));
			Assert.Equal (("Yes", "No", "Cancel"), (s.Label ("DialogTest*button0"), s.Label ("DialogTest*button1"), s.Label ("DialogTest*button2")));
			s.Click ("MenuButtonD");
		}, s =>
		{
			// While the dialog is up, the click on MenuButtonD must not reach the window, so page
			// 4 stays hidden.
			Assert.False (s.Viewable (s.Widget ("SampleBox4")));
			Assert.Equal (-2, result);
			s.Click ("DialogTest*button1");
		}, s =>
		{
			Assert.Equal (1, result);
			// After the answer, the dialog widget must be destroyed.
			Assert.Equal (IntPtr.Zero, Xtlib.XtNameToWidget (s.Shell, "*DialogTest"));
		});
	}

	[Fact]
	public void CallProcessMenuPopsTheMenuUpAtThePointerOnlyForAMenuBar ()
	{
		Session.Run (s =>
		{
			// On a MenuBoard the call returns 0 and shows nothing. The pointer is then moved to
			// the title's (5, 5), where the MenuBar call in the next step must pop the menu up.
			Assert.Equal (0, (int)Xfwflib.XfwfCallProcessMenu (s.Widget ("MenuBoard"), s.Widget ("TextMenu1"), IntPtr.Zero));
			s.MoveTo (s.Widget ("MenuBoardTitle"), 5, 5);
		}, s =>
		{
			Assert.False (Shows (s, "TextMenu1"));
			Assert.Equal (1, (int)Xfwflib.XfwfCallProcessMenu (s.Widget ("MenuBar"), s.Widget ("TextMenu1"), IntPtr.Zero));
		}, s =>
		{
			Assert.True (Shows (s, "TextMenu1"));
			var title = s.Box (s.Widget ("MenuBoardTitle"));
			Assert.Equal ((title.x + 5, title.y + 5), (s.Left ("TextMenu1").x, s.Left ("TextMenu1").y));
			// A click elsewhere must close the menu again.
			s.Click ("MenuBoardDesc1");
		}, s => Assert.False (Shows (s, "TextMenu1")));
	}
}

}
