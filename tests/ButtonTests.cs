/*
 * Drives the demo program's button-like widgets through Session and checks the results. Each test
 * passes Session.Run a sequence of step lambdas: a step makes clicks at its end, and the next step
 * asserts on widget resources, visibility, geometry, labels and the printed Output, which keeps
 * growing across steps. Values that must outlive one step, such as a start layout or the final
 * output, are kept in locals of the test method.
 */
using System;
using System.Linq;
using Xt;
using X11;
using Xunit;

namespace Xfwf.Tests
{

/// <summary>
/// Jobs 3, 8, 9, 10, 11, 13, 19, 24 and 25: the pages, the toggles, the row/column and group
/// widgets, the radio groups, the arrows, the tabs, the icons and the spin labels.
/// </summary>
public class ButtonTests
{
	/// <summary>
	/// A click in the middle of the widget with Shift held.
	/// </summary>
	static void ShiftClick (Session s, IntPtr widget)
	{
		// Shift_L is released after the click so that later clicks in the same session are not
		// shifted too.
		s.Hold ("Shift_L", true);
		s.Click (widget);
		s.Hold ("Shift_L", false);
	}

	static bool On (Session s, string name)
	{
		// Any nonzero value of the "on" resource counts as on.
		return s.Int (s.Widget (name), "on") != 0;
	}

	/// <summary>
	/// With one true, page one is showing: SampleBox1 is viewable and SampleBox4 and SampleBox6 are
	/// not. With one false, it is the other way round.
	/// </summary>
	static void PageOneShown (Session s, bool one)
	{
		Assert.Equal (one, s.Viewable (s.Widget ("SampleBox1")));
		Assert.Equal (!one, s.Viewable (s.Widget ("SampleBox4")));
		Assert.Equal (!one, s.Viewable (s.Widget ("SampleBox6")));
	}

	[Fact]
	public void NextAndPreviousBoxSwitchBetweenTheTwoPages ()
	{
		// Traced: true, then D gives false, D gives true, C gives false, C gives true. So each of
		// the two buttons flips the page from either side.
		Session.Run (s => PageOneShown (s, true), s => s.Click ("MenuButtonD"),
			s => PageOneShown (s, false), s => s.Click ("MenuButtonD"),
			s => PageOneShown (s, true), s => s.Click ("MenuButtonC"),
			s => PageOneShown (s, false), s => s.Click ("MenuButtonC"),
			s => PageOneShown (s, true));
	}

	[Fact]
	public void TogglesSwitchOnWithRaisedFrameAndOffWithoutFrame ()
	{
		Session.Run (s => s.Click ("Toggle1"), s =>
		{
			IntPtr toggle = s.Widget ("Toggle1");
			Assert.True (On (s, "Toggle1"));
			// Right after the first click, Toggle1 is on with frameType 0 and foreground 0.
			Assert.Equal ((0, 0), (s.Int (toggle, "frameType"), s.Int (toggle, "foreground")));
			s.Click ("Toggle2");
		}, s => s.Click ("Toggle1"), s =>
		{
			IntPtr toggle = s.Widget ("Toggle1");
			Assert.False (On (s, "Toggle1"));
			Assert.True (On (s, "Toggle2"));
			// Once off, frameType is 4. The mask keeps only the low 24 bits of the pixel, so it
			// compares as the RGB value 0xD0D0D0.
			Assert.Equal ((4, 0xD0D0D0), (s.Int (toggle, "frameType"), s.Int (toggle, "foreground") & 0xFFFFFF));
			// There are three lines, one per click in order: Toggle1, Toggle2, Toggle1. Output has
			// not been cleared between steps.
			Assert.Equal ("Toggle switched Toggle1\nToggle switched Toggle2\nToggle switched Toggle1\n", s.Output);
		});
	}

	[Fact]
	public void SwitchOrientationRelaysTheButtonsAndBack ()
	{
		(int x, int y, int width, int height)[] start = null;
		// Boxes of RowColMovedButtonT1 to T6 in order, so index 0 is A and index 5 is F.
		Func<Session, (int x, int y, int width, int height)[]> boxes = s =>
			Enumerable.Range (1, 6).Select (i => s.Box (s.Widget ("RowColMovedButtonT" + i))).ToArray ();
		Session.Run (s =>
		{
			start = boxes (s);
			// 4 columns by row after the switch button: A B C in the first row, D E F below.
			Assert.True (start[0].y == start[2].y && start[0].x < start[1].x && start[1].x < start[2].x);
			Assert.True (start[3].y > start[0].y && start[3].x < start[0].x && start[3].y == start[5].y);
			s.Click ("RowColSwitcherButton");
		}, s =>
		{
			var b = boxes (s);
			// 2 columns by column: A B C under the switch button, D E F in the second column.
			Assert.True (b[0].x == b[2].x && b[0].y < b[1].y && b[1].y < b[2].y);
			Assert.True (b[3].x > b[0].x && b[3].x == b[5].x && b[3].y < b[0].y);
			s.Click ("RowColSwitcherButton");
		}, s =>
		{
			// After two switches, every box must match the first step's boxes exactly, compared
			// element by element.
			Assert.Equal (start, boxes (s));
			Assert.Equal ("Toggle switched RowColSwitcherButton\nToggle switched RowColSwitcherButton\n", s.Output);
		});
	}

	[Fact]
	public void GroupTogglesPrintEachChangeAndStayIndependent ()
	{
		Session.Run (s => s.Click ("GroupToggleButtonT1"), s => s.Click ("GroupToggleButtonT2"),
			s =>
			{
				Assert.True (On (s, "GroupToggleButtonT1") && On (s, "GroupToggleButtonT2"));
				s.Click ("GroupToggleButtonT1");
			}, s =>
			{
				Assert.False (On (s, "GroupToggleButtonT1"));
				Assert.Equal ("Toggle switched GroupToggleButtonT1\nToggle switched GroupToggleButtonT2\n"
					+ "Toggle switched GroupToggleButtonT1\n", s.Output);
			});
	}

	[Fact]
	public void RadioGroupsTurnTheClickedToggleOnAndTheOthersOff ()
	{
		string[] fruits = { "plum", "cranberry", "cherry", "banana" };
		string[] streets = { "Astraat", "Brugstraat", "Grote Markt", "Herestraat" };
		Session.Run (s =>
		{
			// Only cranberry starts on.
			Assert.Equal (new[] { false, true, false, false }, fruits.Select (n => On (s, n)));
			var b = fruits.Select (n => s.Box (s.Widget (n))).ToArray ();
			// The four fruits form a 2 by 2 grid: plum and cranberry share a row, cherry sits
			// under plum, and banana sits beside cherry.
			Assert.True (b[0].y == b[1].y && b[0].x < b[1].x && b[2].x == b[0].x && b[2].y > b[0].y && b[3].y == b[2].y);
			s.Click ("cherry");
			s.Click ("Herestraat");
		}, s =>
		{
			Assert.Equal (new[] { false, false, true, false }, fruits.Select (n => On (s, n)));
			Assert.Equal (new[] { false, false, false, true }, streets.Select (n => On (s, n)));
			Assert.Equal ("Toggle switched cherry\nToggle switched Herestraat\n", s.Output);
		});
	}

	[Fact]
	public void ClickOnTheSelectedRadioReleasesItInGroupOneAndKeepsItInGroupTwo ()
	{
		// Clicking the selected cranberry turns it off, while the already selected Astraat stays
		// on. Neither click prints a line, so Output stays empty.
		Session.Run (s => s.Click ("cranberry"), s => s.Click ("Astraat"), s =>
		{
			Assert.False (On (s, "cranberry"));
			Assert.True (On (s, "Astraat"));
			Assert.Equal ("", s.Output);
		});
	}

	[Fact]
	public void ArrowsPrintWhenPressedAndRepeatWhileHeld ()
	{
		// The output is copied inside the last step and checked after Run returns.
		string output = null;
		Session.Run (s => s.Click ("MenuButtonD"), s =>
		{
			for (int i = 2; i <= 4; i++)
				s.Click ("Arrow" + i);
			// Arrow1 is pressed at (10, 10) and not released. The Pause of 900 lets it stay held
			// before the next step releases it.
			s.Press (s.Widget ("Arrow1"), 10, 10);
			s.Pause = 900;
		}, s =>
		{
			s.Release ();
			output = s.Output;
		});
		string[] lines = output.Split ('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal (new[] { "Button pressed Arrow2", "Button pressed Arrow3", "Button pressed Arrow4" }, lines.Take (3));
		// The first three lines come from the single clicks. The rest must be at least four
		// repeats of Arrow1.
		Assert.True (lines.Skip (3).Count () >= 4);
		Assert.All (lines.Skip (3), l => Assert.Equal ("Button pressed Arrow1", l));
	}

	[Fact]
	public void ClickingASideTabMakesItCurrentAndShowsItsText ()
	{
		IntPtr tabs = IntPtr.Zero;
		Session.Run (s => s.Click ("MenuButtonD"), s =>
		{
			tabs = s.Widget ("Tab1");
			var box = s.Box (tabs);
			// A click at three quarters of the width, e.g. x 150 of 200, selects the right-hand
			// tab. It leaves lefttabs 1 and righttabs 0 and prints index 1.
			s.Click (tabs, box.width * 3 / 4, box.height / 2);
		}, s =>
		{
			Assert.Equal ((1, 0), (s.Int (tabs, "lefttabs"), s.Int (tabs, "righttabs")));
			Assert.StartsWith ("Top:\n", s.Label ("TestBoxText"));
			var box = s.Box (tabs);
			// A click at one quarter of the width selects the left-hand tab, which swaps the
			// counts to 0 and 1 and prints index -1.
			s.Click (tabs, box.width / 4, box.height / 2);
		}, s =>
		{
			Assert.Equal ((0, 1), (s.Int (tabs, "lefttabs"), s.Int (tabs, "righttabs")));
			Assert.StartsWith ("This is a test for the\nXfwfTabs", s.Label ("TestBoxText"));
			// Tab4's tabs run down its right side: the lower one is the right-hand tab.
			var box = s.Box (s.Widget ("Tab4"));
			s.Click (s.Widget ("Tab4"), box.width / 2, box.height * 3 / 4);
		}, s =>
		{
			Assert.Equal (1, s.Int (s.Widget ("Tab4"), "lefttabs"));
			Assert.StartsWith ("There is no space between", s.Label ("TestBoxText"));
			Assert.Equal ("Tab index of Tab1 is 1\nTab index of Tab1 is -1\nTab index of Tab4 is 1\n", s.Output);
		});
	}

	[Fact]
	public void IconsShowTheImagesOfTheFallbackResources ()
	{
		// Icon1 to Icon9 must show these images, in this order.
		string[] images = { "FATAL", "WARNING", "ERROR", "QUESTION", "INFO", "emptydiamond", "filleddiamond",
			"emptysquare", "filledsquare" };
		Session.Run (s => s.Click ("MenuButtonD"), s =>
		{
			for (int i = 0; i < images.Length; i++)
			{
				IntPtr icon = s.Widget ("Icon" + (i + 1));
				Assert.Equal (images[i], s.Text (icon, "image"));
				Assert.True (s.Viewable (icon));
			}
		});
	}

	[Fact]
	public void SpinLabelsStepStopAtTheEndsAndJumpWithShift ()
	{
		// Finds the child named "prev" or "next" inside the given spin widget.
		Func<Session, string, string, IntPtr> arrow = (s, spin, name) => Xtlib.XtNameToWidget (s.Widget (spin), name);
		// Traced: prev at the start stays 0, two nexts give 2, and Shift+next gives 7. A further
		// next stays at 7, and Shift+prev from 7 lands on 0.
		Session.Run (s => s.Click ("MenuButtonD"), s => s.Click (arrow (s, "SpinTest1", "prev")),
			s =>
			{
				Assert.Equal ("0", s.Label ("SpinTest1"));
				s.Click (arrow (s, "SpinTest1", "next"));
			}, s => s.Click (arrow (s, "SpinTest1", "next")), s =>
			{
				Assert.Equal ("2", s.Label ("SpinTest1"));
				ShiftClick (s, arrow (s, "SpinTest1", "next"));
			}, s =>
			{
				Assert.Equal ("7", s.Label ("SpinTest1"));
				s.Click (arrow (s, "SpinTest1", "next"));
			}, s =>
			{
				Assert.Equal ("7", s.Label ("SpinTest1"));
				ShiftClick (s, arrow (s, "SpinTest1", "prev"));
			}, s =>
			{
				Assert.Equal ("0", s.Label ("SpinTest1"));
				// SpinTest2 steps through day names: next gives Tuesday, and Shift+next gives
				// Sunday, where next stops. Shift+prev from Sunday gives Monday.
				s.Click (arrow (s, "SpinTest2", "next"));
			}, s =>
			{
				Assert.Equal ("Tuesday", s.Label ("SpinTest2"));
				ShiftClick (s, arrow (s, "SpinTest2", "next"));
			}, s =>
			{
				Assert.Equal ("Sunday", s.Label ("SpinTest2"));
				s.Click (arrow (s, "SpinTest2", "next"));
			}, s =>
			{
				Assert.Equal ("Sunday", s.Label ("SpinTest2"));
				ShiftClick (s, arrow (s, "SpinTest2", "prev"));
			}, s => Assert.Equal ("Monday", s.Label ("SpinTest2")));
	}
}

}
