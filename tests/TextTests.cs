/*
 * Checks drawn text, scrolling and a canvas callback by reading widget pixels through
 * Session.Pixels and locating where black text starts. TextStarts turns a pixel grid into the x
 * offsets of words or columns, which the tests compare with tab stops and header columns.
 * TextOutSize wraps XfwfComputeTextOutSize. The canvas test creates a frame and canvas at run
 * time, passes a managed delegate as the expose procedure, and keeps it alive until the run ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using X11;
using Xt;
using Xunit;

namespace Xfwf.Tests
{

/// <summary>
/// Jobs 4 (SampleLabel and TextOut), 20 (Scrolled window), 21 (Scrolled window 3), 29
/// (XfwfEraseText, XfwfComputeTextOutSize) and 30 (Canvas exposeProc, XfwfFrame as a parent,
/// test ()).
/// </summary>
public class TextTests
{
	[DllImport ("libX11.so.6")]
	static extern int XTextWidth (IntPtr font, string text, int count);
	[DllImport ("libXt.so.6")]
	static extern IntPtr XtWindow (IntPtr widget);

	/// <summary>
	/// The columns from x0 where black text starts in rows y0..y1 (after a gap of over 6 pixels).
	/// </summary>
	static List<int> TextStarts (uint[,] p, int x0, int x1, int y0, int y1)
	{
		List<int> starts = new List<int> ();
		// Because last starts at -100, the first dark column always counts. Each column counts
		// once, at its first zero pixel, and a new start needs a gap of more than 6 columns.
		// Example: dark columns 10 to 40 and from 47 on give starts 10 and 47 (a gap of 7); a
		// column at 46 would have joined the first word.
		for (int x = x0, last = -100; x < x1; x++)
			for (int y = y0; y < y1; y++)
				if (p[x, y] == 0)
				{
					if (x - last > 6)
						starts.Add (x);
					last = x;
					break;
				}
		return starts;
	}

	static (int, int) TextOutSize (IntPtr textOut)
	{
		XDimension width = default, height = default;
		Xfwflib.XfwfComputeTextOutSize (textOut, ref width, ref height);
		return (width, height);
	}

	[Fact]
	public void SampleLabelUsesTabStopsAndTextOutItsFontsAndColours ()
	{
		Session.Run (s =>
		{
			IntPtr label = s.Widget ("SampleLabel");
			Assert.Equal ("Hello\ttabed\tlabel!", s.Label ("SampleLabel"));
			Assert.Equal ("50 95", Marshal.PtrToStringAnsi (s.Pointer (label, "tablist")));
			// This scans the label's 180 by 50 area minus a 4-pixel edge. The words must start at
			// the first word plus 50 and plus 95, matching the tablist resource.
			List<int> words = TextStarts (s.Pixels (label), 4, 176, 4, 46);
			Assert.Equal (new[] { words[0], words[0] + 50, words[0] + 95 }, words);
			IntPtr textOut = s.Widget ("TextOut");
			// Every pixel value of TextOut is collected, and the four given colour values must all
			// appear among them.
			HashSet<uint> colours = new HashSet<uint> (s.Pixels (textOut).Cast<uint> ());
			Assert.Superset (new HashSet<uint> { 0x000000, 0xFF0000, 0x0000FF, 0x006400 }, colours);
			// The four font resources must be four distinct pointers.
			Assert.Equal (4, new[] { "font1", "font2", "font3", "font4" }.Select (f => s.Pointer (textOut, f)).Distinct ().Count ());
			var size = TextOutSize (textOut);
			Assert.True (size.Item1 > 0 && size.Item2 > 0);
		});
	}

	[Fact]
	public void EraseTextClearsTextOutAndComputeTextOutSizeMeasuresItsText ()
	{
		IntPtr textOut = IntPtr.Zero;
		Session.Run (s =>
		{
			textOut = s.Widget ("TextOut");
			// Right after erasing, the measured size must be zero. The next step checks that the
			// redrawn window holds a single pixel value.
			Xfwflib.XfwfEraseText (textOut);
			Assert.Equal ((0, 0), TextOutSize (textOut));
		}, s =>
		{
			Assert.Single (new HashSet<uint> (s.Pixels (textOut).Cast<uint> ()));
			Xfwflib.XfwfAddText (textOut, "Hello", 4, 2, 0);
			var size = TextOutSize (textOut);
			// The measured width must equal the X width of "Hello" in the font4 resource. The
			// following step checks that colour value 0xFF0000 now appears in the window.
			Assert.Equal (XTextWidth (s.Pointer (textOut, "font4"), "Hello", 5), size.Item1);
			Assert.True (size.Item2 > 0);
		}, s => Assert.Contains (0xFF0000u, s.Pixels (textOut).Cast<uint> ()));
	}

	[Fact]
	public void ScrolledWindowScrollsTheLongTextWithBothScrollbars ()
	{
		IntPtr win = IntPtr.Zero, child = IntPtr.Zero, slider = IntPtr.Zero;
		(int x, int y, int width, int height) start = default;
		Session.Run (s => s.Click ("MenuButtonD"), s =>
		{
			win = s.Widget ("ScrollWin");
			child = s.Widget ("ScrollWinChild");
			slider = Xtlib.XtNameToWidget (win, "vscroll.slider");
			start = s.Box (child);
			// One click on each bar's arrow2 must move the child left and up.
			s.Click (Xtlib.XtNameToWidget (win, "hscroll.arrow2"));
			s.Click (Xtlib.XtNameToWidget (win, "vscroll.arrow2"));
		}, s =>
		{
			var now = s.Box (child);
			Assert.True (now.x < start.x && now.y < start.y);
			// The press, move and release are separate steps, so each is handled before the next.
			// The drag must reach the bottom, where the child sits (child height minus clip
			// height) above its start: a 400-pixel child in a 150-pixel clip ends 250 higher.
			s.Press (slider, 8, 40);
		}, s => s.MoveTo (slider, 8, 131), s => s.Release (), s =>
		{
			int clipHeight = s.Box (Xtlib.XtNameToWidget (win, "clip")).height;
			Assert.Equal (start.y - (start.height - clipHeight), s.Box (child).y);
		});
	}

	[Fact]
	public void ScrolledWindow3ScrollsItsHeadersAndSelectsOnlySensitiveRows ()
	{
		IntPtr header = IntPtr.Zero, content = IntPtr.Zero;
		int headerX = 0, contentX = 0;
		string output = Session.Run (s => s.Click ("MenuButtonD"), s =>
		{
			Assert.Equal ("login", s.Label ("ScrollWin3_Corner"));
			header = s.Widget ("ScrollWin3_ColumnHeader");
			content = s.Widget ("ScrollWin3_Content");
			headerX = s.Box (header).x;
			contentX = s.Box (content).x;
			// Header columns are converted to screen x and must start at the first column plus 0,
			// 50, 100 and 280. Content text in the row from 15 to 30 must start only at those
			// columns.
			List<int> columns = TextStarts (s.Pixels (header), 0, 330, 0, 18).Select (x => x + headerX).ToList ();
			Assert.Equal (new[] { columns[0], columns[0] + 50, columns[0] + 100, columns[0] + 280 }, columns);
			Assert.Subset (TextStarts (s.Pixels (content), 0, 330, 15, 30).Select (x => x + contentX).ToHashSet (), columns.ToHashSet ());
			// With the pointer over the horizontal bar, End scrolls to the far right, and the
			// header and content must move by the same amount.
			s.MoveTo (Xtlib.XtNameToWidget (s.Widget ("ScrollWin3"), "hscroll"), 50, 8);
			s.Key ("End");
		}, s =>
		{
			int moved = headerX - s.Box (header).x;
			Assert.True (moved > 0);
			Assert.Equal (moved, contentX - s.Box (content).x);
			// Rows are taken as 15 pixels high and clicked at their middles. Only the click at y
			// 22 (row 1) may be reported, since the single expected MultiList line shows one
			// string selected.
			for (int row = 7; row <= 9; row++)
				s.Click (content, 30, row * 15 + 7);
			s.Click (content, 30, 22);
		});
		Assert.Equal (new[] { "MultiList action: HIGHLIGHT; 1 string(s) selected; Recent entry: 400\t1\tKim Sample\t/bin/ksh; Complete selection: 1" },
			output.Split ('\n').Where (line => line.StartsWith ("MultiList")));
	}

	[Fact]
	public void CanvasInAFrameCallsItsExposeProcAndTestAnswers ()
	{
		IntPtr frame = IntPtr.Zero, canvas = IntPtr.Zero, called = IntPtr.Zero, data = IntPtr.Zero;
		XExposeEvent expose = default;
		// Records the widget, the event and the data the canvas passes to its expose procedure.
		XfwfCanvasExposeProc proc = (nint w, ref XExposeEvent e, XRegion r, nint d) =>
		{
			(called, expose, data) = (w, e, d);
		};
		Session.Run (s =>
		{
			// A 60 by 40 frame is created at x 420 in the MenuBoard, and a 40 by 30 canvas inside
			// it, with 4711 passed as the expose data.
			frame = Xtlib.XtCreateManagedWidget ("TestFrame", Xfwflib.Xt_XfwfFrameWidgetClass (), s.Widget ("MenuBoard"),
				new[] { new Arg (XtNames.XtNx, 420), new Arg (XtNames.XtNwidth, 60), new Arg (XtNames.XtNheight, 40) }, 3);
			canvas = Xtlib.XtCreateManagedWidget ("TestCanvas", Xfwflib.Xt_XfwfCanvasWidgetClass (), frame,
				new[] { new Arg (XfwfNames.XfwfNexposeProc, Marshal.GetFunctionPointerForDelegate (proc)),
					new Arg (XfwfNames.XfwfNexposeProcData, (IntPtr)4711), new Arg (XtNames.XtNwidth, 40), new Arg (XtNames.XtNheight, 30) }, 4);
		}, s =>
		{
			Assert.True (s.Viewable (canvas));
			// The canvas must sit 1 pixel inside the frame on both axes.
			Assert.Equal ((s.Box (frame).x + 1, s.Box (frame).y + 1), (s.Box (canvas).x, s.Box (canvas).y));
			// The callback must have received this canvas, an event of type 12 for the canvas's
			// own window, and the data given at creation.
			Assert.Equal ((canvas, 12, (nuint)(long)XtWindow (canvas), (IntPtr)4711), (called, expose.type, expose.window, data));
			Assert.Equal (0, Xfwflib.test ());
		});
		// Xt holds only the delegate's function pointer, so the delegate is kept reachable until
		// the run has finished.
		GC.KeepAlive (proc);
	}
}

}
