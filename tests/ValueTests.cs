/*
 * Tests that drive the value widgets through Session.Run, which receives a list of steps that each
 * get the same Session. Clicks, drags and key presses happen in one step, and the checks on their
 * effect come in a later step. Thumb, Drag and ThumbMiddle read and move slider thumbs. Lines
 * filters the printed output by its prefix. Steps pass data to one another through captured
 * locals, such as the seen lists, pixel arrays and the created wheel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Xfwf;
using Xt;
using Xunit;

namespace Xfwf.Tests
{

/// <summary>
/// Jobs 4 (ThumbWheel), 5 (Slider2), 6 (Slider4), 14 (scrollbars), 22 (circular percentage),
/// 23 (animator), 26 (percentage bars), 28 (XfwfGetThumb) and 30 (XfwfThumbWheel2): the widgets
/// that show and change a value.
/// </summary>
public class ValueTests
{
	/// <summary>
	/// Every test for the scrollbars, circular percentage, animators and percentage bars starts
	/// with this step.
	/// </summary>
	static Action<Session> NextPage = s => s.Click ("MenuButtonD");

	static XfwfScrollInfo Thumb (IntPtr w)
	{
		// The struct starts zeroed and XfwfGetThumb fills it by ref, so the returned copy holds
		// position and size as fractions.
		XfwfScrollInfo info = new XfwfScrollInfo ();
		Xfwflib.XfwfGetThumb (w, ref info);
		return info;
	}

	/// <summary>
	/// Presses at (x, y) in w, moves by (dx, dy) and releases.
	/// </summary>
	static void Drag (Session s, IntPtr w, int x, int y, int dx, int dy)
	{
		s.Press (w, x, y);
		// The halfway move adds a motion event before the final one, and integer division rounds
		// it down. For dx = 9 the pointer goes to x + 4 and then x + 9, which is the 4-pixel then
		// 9-pixel movement the ThumbWheel test counts on.
		s.MoveTo (w, x + dx / 2, y + dy / 2);
		s.MoveTo (w, x + dx, y + dy);
		s.Release ();
	}

	/// <summary>
	/// The middle of a slider's thumb (frame width 0), in the slider's coordinates.
	/// </summary>
	static (int x, int y) ThumbMiddle (Session s, IntPtr w)
	{
		var box = s.Box (w);
		var t = Thumb (w);
		// Position is a fraction of the free travel (1 - size) plus half the thumb, truncated by
		// the casts. For width 100, hpos 0.5 and hsize 0.2 this gives 0.5 * 100 * 0.8 + 20 / 2 =
		// 50.
		return ((int)(t.hpos * box.width * (1 - t.hsize) + t.hsize * box.width / 2),
			(int)(t.vpos * box.height * (1 - t.vsize) + t.vsize * box.height / 2));
	}

	static string[] Lines (string output, string prefix)
	{
		// Only lines that start with the prefix survive, in printed order, so the assertions
		// compare whole sequences.
		return output.Split ('\n').Where (l => l.StartsWith (prefix)).ToArray ();
	}

	[Fact]
	public void TurningTheThumbWheelPrintsItsPosition ()
	{
		// The expected lines show that clicks at 145, near the right end, raise the position by
		// one, and a click at 5 lowers it.
		string output = Session.Run (s => s.Click (s.Widget ("ThumbWheel"), 145, 12),
			s => s.Click (s.Widget ("ThumbWheel"), 145, 12),
			s => s.Click (s.Widget ("ThumbWheel"), 5, 12),
			s => Drag (s, s.Widget ("ThumbWheel"), 60, 12, 9, 0));
		// the drag moves 4 pixels (no turn), then 9 (one turn of 5 pixels)
		Assert.Equal (new[] { "ThumbWheel position 1", "ThumbWheel position 2", "ThumbWheel position 1", "ThumbWheel position 2" },
			Lines (output, "ThumbWheel"));
	}

	[Fact]
	public void Slider2ThumbsFollowEachOtherAndTheLabelShowsThePosition ()
	{
		Session.Run (s => Drag (s, s.Widget ("ThumbSlider"), 10, 10, 20, 30), s =>
		{
			var t = Thumb (s.Widget ("ThumbSlider"));
			var m = Thumb (s.Widget ("MovedSlider"));
			// The expected fractions divide the pixel offsets by 65, the free travel of this
			// slider.
			Assert.Equal ((20f / 65, 30f / 65), (t.hpos, t.vpos));
			Assert.Equal (string.Format ("x = {0}\ny = {1}", t.hpos, t.vpos), s.Label ("Slider2LocLabel"));
			// MovedSlider mirrors ThumbSlider's position but keeps its own thumb size of 0.25.
			Assert.Equal ((t.hpos, t.vpos, 0.25f), (m.hpos, m.vpos, m.hsize));
			var middle = ThumbMiddle (s, s.Widget ("MovedSlider"));
			// The drag starts on MovedSlider's thumb centre and goes 40 left and 50 down. The next
			// step checks that ThumbSlider followed it.
			Drag (s, s.Widget ("MovedSlider"), middle.x, middle.y, -40, 50);
		}, s =>
		{
			var t = Thumb (s.Widget ("ThumbSlider"));
			var m = Thumb (s.Widget ("MovedSlider"));
			Assert.True (m.hpos < 20f / 65 && m.vpos > 30f / 65);
			Assert.Equal ((m.hpos, m.vpos, 0.35f), (t.hpos, t.vpos, t.hsize));
		});
	}

	[Fact]
	public void Slider4CornerDragResizesTheThumbAndTheLabelShowsPositionAndSize ()
	{
		Session.Run (s => Drag (s, s.Widget ("ThumbSlider", 1), 10, 10, 20, 30), s =>
		{
			var t = Thumb (s.Widget ("ThumbSlider", 1));
			// The label prints the position as given and the size as 0.35, the thumb size before
			// the corner drag.
			Assert.Equal (string.Format ("x = {0}\ny = {1}\nw = 0.35\nh = 0.35", t.hpos, t.vpos), s.Label ("Slider4LocLabel"));
			Assert.Equal ((t.hpos, t.vpos), (Thumb (s.Widget ("MovedSlider", 1)).hpos, Thumb (s.Widget ("MovedSlider", 1)).vpos));
			// the thumb is at (20, 30) and 35 x 35 pixels: its corner is at (54, 64)
			Drag (s, s.Widget ("ThumbSlider", 1), 53, 63, 10, -5);
		}, s =>
		{
			var t = Thumb (s.Widget ("ThumbSlider", 1));
			// The sizes are 100 pixels per unit: 35 + 10 = 45 pixels gives 0.45, and 35 - 5 = 30
			// gives 0.30.
			Assert.Equal ((0.45f, 0.30f), (t.hsize, t.vsize));
			Assert.Equal (string.Format ("x = {0}\ny = {1}\nw = {2}\nh = {3}", t.hpos, t.vpos, t.hsize, t.vsize), s.Label ("Slider4LocLabel"));
		});
	}

	[Fact]
	public void ScrollbarsStartInTheMiddleAndMoveByArrowAndThumbDrag ()
	{
		string output = Session.Run (NextPage, s =>
		{
			for (int i = 1; i <= 6; i++)
			{
				var t = Thumb (s.Widget ("Scroll" + i));
				// Scroll1, 2 and 5 are vertical (vertical TRUE, VScrollbars), 3, 4 and 6 horizontal
				bool vertical = i == 1 || i == 2 || i == 5;
				// The name inside the tuple makes a failure show which of the six scrollbars was
				// wrong.
				Assert.Equal (("Scroll" + i, 0.4f, 0.2f), vertical ? ("Scroll" + i, t.vpos, t.vsize) : ("Scroll" + i, t.hpos, t.hsize));
			}
			// XtNameToWidget finds the arrow child by name. One step here moves 0.02, so Scroll1
			// goes up to 0.38 and Scroll4 goes right to 0.42.
			s.Click (Xtlib.XtNameToWidget (s.Widget ("Scroll1"), "arrow1"));
			s.Click (Xtlib.XtNameToWidget (s.Widget ("Scroll4"), "arrow2"));
		}, s =>
		{
			// Five digits of precision absorb float rounding after the arrow step.
			Assert.Equal (0.38f, Thumb (s.Widget ("Scroll1")).vpos, 5);
			Assert.Equal (0.42f, Thumb (s.Widget ("Scroll4")).hpos, 5);
			// Scroll1's thumb (11 pixels, 45 free) lies 18 to 28 pixels down its slider: 9 down is 26/45
			Drag (s, Xfwflib.XfwfGetScrollbarSlider (s.Widget ("Scroll1")), 10, 24, 0, 9);
		});
		// Positions print as thousandths, so 0.38 becomes 380. After the drag, 26/45 is 577.7, and
		// the expected line is 577.
		Assert.Equal (new[] { "Scrollbar position 380", "Scrollbar position 420" }, Lines (output, "Scrollbar").Take (2));
		Assert.Equal ("Scrollbar position 577", Lines (output, "Scrollbar").Last ());
	}

	[Fact]
	public void ScrollbarKeysStepPageAndJumpToTheEnds ()
	{
		// From 0.4, a plain arrow key moves 20 and Control or a page key moves 200, one thumb
		// size. Control with Prior or Next, and Home or End with or without Shift, jump to 0 or
		// 1000.
		var keys = new (string key, string modifier, int position)[]
		{
			("Up", null, 380), ("Down", null, 400), ("Up", "Control_L", 200), ("Down", "Control_L", 400),
			("Prior", null, 200), ("Next", null, 400), ("Prior", "Control_L", 0), ("Next", "Control_L", 1000),
			("Home", null, 0), ("End", null, 1000), ("Home", "Shift_L", 0), ("End", "Shift_L", 1000),
		};
		// The pointer is placed over Scroll1 before the keys, and over Scroll4 before the final
		// Left.
		var steps = new List<Action<Session>> { NextPage, s => s.MoveTo (s.Widget ("Scroll1"), 10, 50) };
		// Each lambda captures its own key tuple, and a null modifier becomes an empty array.
		steps.AddRange (keys.Select (k => (Action<Session>)(s =>
			s.Key (k.key, k.modifier == null ? new string[0] : new[] { k.modifier }))));
		steps.Add (s => s.MoveTo (s.Widget ("Scroll4"), 50, 10));
		steps.Add (s => s.Key ("Left"));
		// Left moves Scroll4 from 0.4 to 0.38. That is the 380 appended to the expected lines.
		steps.Add (s => Assert.Equal (0.38f, Thumb (s.Widget ("Scroll4")).hpos, 5));
		string output = Session.Run (steps.ToArray ());
		Assert.Equal (keys.Select (k => "Scrollbar position " + k.position).Append ("Scrollbar position 380"),
			Lines (output, "Scrollbar"));
	}

	[Fact]
	public void CircularPercentageStepsByATenthAndStartsAgainAfterTheFullCircle ()
	{
		// the sector is filled clockwise from 12 o'clock: one sample in the middle of each tenth
		Func<Session, int> filled = s =>
		{
			IntPtr w = s.Widget ("CircularPercentage");
			var box = s.Box (w);
			uint[,] pixels = s.Pixels (w);
			int count = 0;
			for (int tenth = 0; tenth < 10; tenth++)
			{
				// Each sample sits at the middle angle of a 36-degree tenth, at 0.38 of the width
				// from the centre. For width 100, tenth 0 is at 18 degrees, near (61, 13).
				double angle = (tenth * 36 + 18) * Math.PI / 180, r = box.width * 0.38;
				int x = (int)(box.width / 2 + r * Math.Sin (angle)), y = (int)(box.height / 2 - r * Math.Cos (angle));
				// A sample counts as filled when its pixel equals the widget's foreground
				// resource.
				if (pixels[x, y] == (uint)s.Int (w, "foreground"))
					count++;
			}
			return count;
		};
		var seen = new List<int> ();
		var steps = new List<Action<Session>> { NextPage, s => seen.Add (filled (s)) };
		// Eleven steps take the fill from 0 through 10 tenths and then back to 0.
		for (int i = 0; i < 11; i++)
		{
			// StepButton 0 drives the circular percentage, while StepButton 1 drives the
			// percentage bars.
			steps.Add (s => s.Click ("StepButton", 0));
			steps.Add (s => seen.Add (filled (s)));
		}
		Session.Run (steps.ToArray ());
		Assert.Equal (new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 0 }, seen);
	}

	[Fact]
	public void AnimatorsStepAtTheirIntervalsUntilStopped ()
	{
		uint[,] one = null, two = null;
		Session.Run (NextPage, s =>
		{
			one = s.Pixels (s.Widget ("Animator1"));
			two = s.Pixels (s.Widget ("Animator2"));
			s.Click ("AnimationStart");
			// The wait of 300 before the next step is what the frame checks below are timed
			// against.
			s.Pause = 300;
		}, s =>
		{
			// 300 ms on: Animator2 (200 ms) shows its second frame, Animator1 (400 ms) its first
			Assert.NotEqual (two, s.Pixels (s.Widget ("Animator2")));
			Assert.Equal (one, s.Pixels (s.Widget ("Animator1")));
			s.Pause = 300;
		}, s =>
		{
			// About 600 ms have now passed, more than Animator1's 400 ms interval, so its frame
			// must differ from the start.
			Assert.NotEqual (one, s.Pixels (s.Widget ("Animator1")));
			s.Click ("AnimationStop");
		}, s =>
		{
			one = s.Pixels (s.Widget ("Animator1"));
			two = s.Pixels (s.Widget ("Animator2"));
			// After the stop, a 900 ms wait must leave both frames as they were just captured.
			s.Pause = 900;
		}, s =>
		{
			Assert.Equal (one, s.Pixels (s.Widget ("Animator1")));
			Assert.Equal (two, s.Pixels (s.Widget ("Animator2")));
		});
	}

	[Fact]
	public void PercentageBarsStepByTenAndWrap ()
	{
		var seen = new List<(int, int)> ();
		var steps = new List<Action<Session>> { NextPage };
		for (int i = 0; i < 11; i++)
		{
			steps.Add (s => s.Click ("StepButton", 1));
			steps.Add (s => seen.Add ((s.Int (s.Widget ("PercentageBar1"), "percentage"), s.Int (s.Widget ("PercentageBar2"), "percentage"))));
		}
		Session.Run (steps.ToArray ());
		// Bar1 goes from 95 to 5, and Bar2 shows 100 and then 10, so each wraps past 100 in its
		// own way.
		Assert.Equal (new[] { 15, 25, 35, 45, 55, 65, 75, 85, 95, 5, 15 }, seen.Select (p => p.Item1));
		Assert.Equal (new[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 10 }, seen.Select (p => p.Item2));
	}

	[Fact]
	public void GetThumbFillsPositionAndSize ()
	{
		Session.Run (s =>
		{
			IntPtr slider = s.Widget ("MovedSlider");
			Xfwflib.XfwfMoveThumb (slider, 0.5, 0.75);
			Xfwflib.XfwfResizeThumb (slider, 0.3, 0.2);
			var t = Thumb (slider);
			Assert.Equal ((0.5f, 0.75f, 0.3f, 0.2f), (t.hpos, t.vpos, t.hsize, t.vsize));
		});
	}

	[Fact]
	public void ThumbWheel2ClassMakesAWheelThatTurns ()
	{
		IntPtr wheel = IntPtr.Zero;
		Session.Run (s =>
		{
			// The wheel is created beside ThumbWheel with size 100 x 25, and the count 2 matches
			// the two Args. Two clicks at 95, near its right end, are expected to give the value
			// 2.
			wheel = Xtlib.XtCreateManagedWidget ("Wheel2", Xfwflib.Xt_XfwfThumbWheel2WidgetClass (), Xtlib.XtParent (s.Widget ("ThumbWheel")),
				new[] { new Arg (XtNames.XtNwidth, 100), new Arg (XtNames.XtNheight, 25) }, 2);
		}, s => s.Click (wheel, 95, 12), s => s.Click (wheel, 95, 12), s =>
		{
			Assert.True (s.Viewable (wheel));
			Assert.Equal (2, s.Int (wheel, "value"));
		});
	}
}

}
