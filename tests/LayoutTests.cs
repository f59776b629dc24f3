/*
 * Checks where the running window places its widgets, reading screen boxes through Session.Run
 * steps that play inside the program's main loop. Positions are compared as offsets from a board's
 * own origin, so the checks hold wherever the shell lands on the screen.
 */
using System;
using System.Linq;
using Xunit;

namespace Xfwf.Tests
{

/// <summary>
/// Jobs 1, 7, 15 and 20: the window at start and the boards that lay out their children.
/// </summary>
public class LayoutTests
{
	[Fact]
	public void StartShowsMenuBoardAndPageOneWithTheFallbackResources ()
	{
		Session.Run (s =>
		{
			var board = s.Box (s.Widget ("MenuBoard"));
			Assert.Equal ((990, 90), (board.width, board.height));
			Assert.Equal ("Some XfwfBoard tests...", s.Label ("MenuBoardTitle"));
			// Left gives the corner outside the border, so A, C and D sit 85 pixels apart: an
			// 80-pixel width plus a 5-pixel gap (155 + 80 + 5 = 240).
			Assert.Equal ((board.x + 155, board.y + 25, 80), s.Left ("MenuButtonA"));
			Assert.Equal ((board.x + 240, board.y + 25, 80), s.Left ("MenuButtonC"));
			Assert.Equal ((board.x + 325, board.y + 25, 80), s.Left ("MenuButtonD"));
			// These two are placed from the right edge: E spans 750 to 830, and Desc2 starts at
			// 840, so its 145 pixels end 5 short of the board's 990.
			Assert.Equal ((board.x + 990 - 240, board.y + 25, 80), s.Left ("MenuButtonE"));
			Assert.Equal ((board.x + 5, board.y + 25, 145), s.Left ("MenuBoardDesc1"));
			Assert.Equal ((board.x + 990 - 150, board.y + 25, 145), s.Left ("MenuBoardDesc2"));
			var boxes = new[] { "SampleBox1", "SampleBox2", "SampleBox3" }.Select (n => s.Box (s.Widget (n))).ToArray ();
			Assert.All (new[] { "SampleBox1", "SampleBox2", "SampleBox3" }, n => Assert.True (s.Viewable (s.Widget (n))));
			Assert.False (s.Viewable (s.Widget ("SampleBox4")));
			Assert.True (boxes[0].x + boxes[0].width <= boxes[1].x && boxes[1].x + boxes[1].width <= boxes[2].x);
			Assert.True (boxes[0].y > board.y + board.height);
			Assert.Equal ((180, 50), (s.Box (s.Widget ("SampleLabel")).width, s.Box (s.Widget ("SampleLabel")).height));
			Assert.NotEqual (0, s.Int (s.Shell, "iconPixmap"));
			Assert.Equal ("", s.Output);
		});
	}

	[Fact]
	public void EnforcerMakesItsLabelFillItsInside ()
	{
		Session.Run (s =>
		{
			var board = s.Box (s.Widget ("EnforcerBoard"));
			var label = s.Box (s.Widget ("EnforcedLabel"));
			// The margin is measured on the left and then required on the other three sides. For a
			// 100 by 60 board with margin 4, the label must be 92 by 52 at y + 4.
			int margin = label.x - board.x;
			Assert.True (margin > 0);
			Assert.Equal ((board.y + margin, board.width - 2 * margin, board.height - 2 * margin),
				(label.y, label.width, label.height));
		});
	}

	[Fact]
	public void RowsAlignOnTheBottomOrTheTopLine ()
	{
		Session.Run (s => s.Click ("MenuButtonD"), s =>
		{
			var b1 = s.Box (s.Widget ("RowButton1"));
			var b2 = s.Box (s.Widget ("RowButton2"));
			var b3 = s.Box (s.Widget ("RowButton3"));
			var b4 = s.Box (s.Widget ("RowButton4"));
			// RowButton1 and RowButton2 share a bottom line but have different tops, so this only
			// passes when their heights differ.
			Assert.Equal (b1.y + b1.height, b2.y + b2.height);
			Assert.NotEqual (b1.y, b2.y);
			Assert.Equal (b3.y, b4.y);
			Assert.True (b1.x + b1.width <= b2.x && b3.x + b3.width <= b4.x);
		});
	}
}

}
