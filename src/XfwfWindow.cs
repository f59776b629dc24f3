/*
 * Builds and runs an interactive test window for a family of Xt/Xfwf widgets. Main builds a
 * fallback resource list and constructs the application shell with it. Run allocates colour
 * pixels, creates a root form holding a menu board and a two-page stack, and fills six sample
 * boxes, three per stack page, before entering the event loop. Each FillSampleBox method creates
 * titled test boxes and wires native callbacks by passing the pointer from CallBackMarshaler.Add
 * straight to XtAddCallback. The callbacks at the end respond to input through widget handles and
 * counters stored in fields during construction, so those fields must be set before the event loop
 * starts.
 */
using System;
using System.Runtime.InteropServices;
using Xt;
using X11;

namespace Xfwf
{

public partial class XfwfWindow : XtApplicationShell
{

	public const string	CLASS_NAME		= "XfwfWindow";

	/// <summary>
	/// Passed to the base constructor by Main; every fallback resource specification begins with
	/// "AppShell", so AppShellName and those strings must change together or the fallbacks stop
	/// matching the shell.
	/// </summary>
	public const string AppName 		= "XfwfTest";
	public const string AppShellName 	= "AppShell";
	
	/// <summary>
	/// Spelled exactly as in the "AppShell*AlerModalDialog*background" fallback entry; the quit
	/// confirmation dialog only picks up that background while both spellings agree.
	/// </summary>
	public const string AlertModalName	= "AlerModalDialog";
	
	/// <summary>
	/// MenuBoard and TestBox are matched by fallback resource entries that set their backgrounds;
	/// RootForm is only used as the name of the Xaw form created in Run.
	/// </summary>
	public const string MenuBoardName 	= "MenuBoard";
	public const string RootFormName 	= "RootForm";
	public const string TestBoxName 	= "TestBox";
	
	/// <summary>
	/// Widget names from here on are keys for fallback resources, callbacks or popups: SampleLabel,
	/// TextOut, the sliders, toggles, icons and animators take settings from
	/// CreateFallbackResources, Tab1 to Tab4 are compared by TabActivateCallback, and
	/// TextMenu1/TextMenu2 appear in translation strings and in TextMenuButtonPressAction.
	/// </summary>
	public const string LabelName		= "SampleLabel";
	public const string TextOutName		= "TextOut";
	public const string MovedSliderName	= "MovedSlider";
	public const string ThumbSliderName	= "ThumbSlider";
	public const string ToggleTestBoxName	= "ToggleTestBox";
	public const string Toggle1Name		= "Toggle1";
	public const string Toggle2Name		= "Toggle2";
	public const string RowcolOrientationName = "RowcolOrientation";
	public const string SimpleGroupName 	= "SimpleGroup";
	public const string RadioGroup1Name	= "RadioGroup1";
	public const string RadioGroup2Name	= "RadioGroup2";
	/// <summary>
	/// TabActivateCallback compares the clicked widget's name against these four to decide which
	/// _tabLabelTexts entries to show.
	/// </summary>
	public const string Tab1Name		= "Tab1";
	public const string Tab2Name		= "Tab2";
	public const string Tab3Name		= "Tab3";
	public const string Tab4Name		= "Tab4";
	/// <summary>
	/// Icon1 to Icon9 are created with no arguments, so each icon's image comes only from its
	/// "AppShell*IconN*image" fallback entry.
	/// </summary>
	public const string Icon1Name  		= "Icon1";
	public const string Icon2Name  		= "Icon2";
	public const string Icon3Name  		= "Icon3";
	public const string Icon4Name  		= "Icon4";
	public const string Icon5Name  		= "Icon5";
	public const string Icon6Name		= "Icon6";
	public const string Icon7Name  		= "Icon7";
	public const string Icon8Name  		= "Icon8";
	public const string Icon9Name  		= "Icon9";
	/// <summary>
	/// These names serve twice: as popup shell names and as the argument strings in the button
	/// translations, where both the positioning action and XtMenuPopup look the menu up by this
	/// exact text.
	/// </summary>
	public const string TextMenu1Name	= "TextMenu1";
	public const string TextMenu2Name	= "TextMenu2";
	public const string Animator1Name	= "Animator1";
	public const string Animator2Name	= "Animator2";


	/// <summary>
	/// Parsed into pixels in Run; BackgroundColor repeats the "#F0F0F0" used by several fallback
	/// entries, so title labels and resource-styled boxes share one colour.
	/// </summary>
	public const string BackgroundColor   = "#F0F0F0";
	public const string LightBorderColor = "#D0D0D0";
	public const string DarkBorderColor  = "#A0A0A0";

	/// <summary>
	/// Each pixel field is overwritten in Run by XAllocParsedColorByName before any widget is
	/// created, so the initial values here never reach a widget.
	/// </summary>
	TPixel _blackPixel 	= 0L;
	TPixel _backgroundPixel = 0L;

	TPixel _lightborderPixel= 1L;
	TPixel _darkborderPixel = 0L;
	TPixel _darkredPixel    = 0L;
	TPixel _darkgreenPixel  = 0L;

	/// <summary>
	/// Index of the visible stack page, 0 or 1; NextStackWidgetCallback and
	/// PreviousStackWidgetCallback keep it in step with the XfwfStack calls they make.
	/// </summary>
	int	_currentStackPage	= 0;

	/// <summary>
	/// Labels inside the two slider viewports, rewritten with thumb positions by
	/// Slider2ThumbCallback and Slider4ThumbCallback.
	/// </summary>
	IntPtr	_slider2LocationLabel 	= IntPtr.Zero;
	IntPtr	_slider4LocationLabel 	= IntPtr.Zero;
	
	/// <summary>
	/// The row/column widget and the orientation its next switch will apply;
	/// RowColTogglePressCallback reads the flag, applies it, then flips it.
	/// </summary>
	IntPtr	_rowcolOrientationSwitch	= IntPtr.Zero;
	bool	_rowcolOrientationIsRow 	= false;
	
	/// <summary>
	/// Label under the four tabs widgets; TabActivateCallback swaps its text from _tabLabelTexts.
	/// </summary>
	IntPtr	_tabTestSwitchingText 		= IntPtr.Zero;
	
	/// <summary>
	/// Popup shells repositioned by TextMenuButtonPressAction before XtMenuPopup shows them.
	/// </summary>
	IntPtr	_textMenu1			= IntPtr.Zero;
	IntPtr	_textMenu2			= IntPtr.Zero;
	
	/// <summary>
	/// Both animators are started and stopped together by AnimatorStartStopCallback.
	/// </summary>
	IntPtr	_animator1			= IntPtr.Zero;
	IntPtr	_animator2			= IntPtr.Zero;
	
	/// <summary>
	/// Circular percentage widget and its value, advanced by 1000 per Step press in
	/// CircButtonCallback and wrapped back to 0 after 10000.
	/// </summary>
	IntPtr	_circularPerc			= IntPtr.Zero;
	TInt	_circularPercValue		= 0;
	
	/// <summary>
	/// Vertical percentage bar, starting at 5 and stepped by 10 in PercButtonCallback, so it shows
	/// 15, 25, ... 95, then wraps to 5.
	/// </summary>
	IntPtr	_pcbox1Perc			= IntPtr.Zero;
	TInt	_pcbox1PercValue		= 5;

	/// <summary>
	/// Horizontal percentage bar, starting at 0 and stepped by 10, so it shows 10 ... 100, then 110
	/// wraps to 10.
	/// </summary>
	IntPtr	_pcbox2Perc			= IntPtr.Zero;
	TInt	_pcbox2PercValue		= 0;

	/// <summary>
	/// Eight texts in pairs, one pair per tabs widget: entry 2k belongs to the first label of tabs
	/// widget k+1 and entry 2k+1 to its second, e.g. Tab1 has labels "Introduction" and "Top",
	/// matching entries 0 and 1. Each string ends in \0 so the converted bytes are NUL-terminated.
	/// </summary>
	string [] _tabLabelTexts 		=
	{
		"This is a test for the\nXfwfTabs widget.\nClick on any of the tabs\nto display the corres-\nponding text.\n\nA click on a tab results\nin a callback that is\nused by the test program\nto change the text in\nthis label and to change\nthe number of tabs.\0",
		"Top:\ntabWidthPercentag not set,\ncornerwidth not set,\ncornerheight not set,\ntextmargin=4\0",
		"Left:\n[tabWidthPercentage=35],\n[cornerwidth=6],\n[cornerheight=3],\n[textmargin=3]\0",
		"This is more filler text...\0",
		"Bottom:\n[tabWidthPercentage=45],\n[cornerwidth=0],\n[cornerheight=0],\n[textmargin=3]\0",
		"This tab has an empty label.\0",
		"Right:\n[tabWidthPercentage=55],\n[cornerwidth=5],\n[cornerheight=9999],\ntextmargin=5\0",
		"There is no space between\nthe tabs and the label.\nIf the label would no,\nborder, it would appear\nlike the tabs and the\nlabel are visually\nconnected.\0"
	};
	
	/// <summary>
	/// Labels cycled by the vertical spin label SpinTest1; _spin1Index must stay within 0..7, which
	/// SpinLabelCallback enforces by clamping.
	/// </summary>
	string [] _spin1Texts =
	{
		"0\0",
		"1\0",
		"2\0",
		"3\0",
		"4\0",
		"5\0",
		"6\0",
		"7\0"
	};
	
	/// <summary>
	/// Current index into _spin1Texts; 0 at creation, so SpinTest1 starts showing "0".
	/// </summary>
	TInt _spin1Index = 0;
	
	/// <summary>
	/// Day names for the horizontal spin label SpinTest2, indexed by _spin2Index in the range 0..6.
	/// </summary>
	string [] _spin2Texts =
	{
		"Monday\0",
		"Tuesday\0",
		"Wednesday\0",
		"Thursday\0",
		"Friday\0",
		"Saturday\0",
		"Sunday\0"
	};
	
	/// <summary>
	/// Current index into _spin2Texts; clamped, not wrapped, by SpinLabelCallback.
	/// </summary>
	TInt _spin2Index = 0;

	/// <summary>
	/// Forwards the application name, shell name and fallback resources to the XtApplicationShell
	/// base, which creates the shell; Main releases the fallback list as soon as this returns.
	/// </summary>
	public XfwfWindow
	(
	  string 	appResourceName,

	  string 	shellResourceName,
	  
	  XtFallbackRessources fallbackResources
	) : base
	    (
	      appResourceName,
	      shellResourceName,
	      fallbackResources
	    )
	{
		// Sets the shell's icon file; the path is relative, so it resolves against the process
		// working directory.
		IconPath = "attention.bmp";
	}

	/// <summary>
	/// Logs the call and then runs the same teardown as a parent-driven disposal.
	/// </summary>
	public override void Dispose()
	{
		Console.WriteLine("XfwfWindow::Dispose ()");
		DisposeByParent();
	}

	public override void DisposeByParent()
	{
		base.DisposeByParent();
	}

	//
	// Main program
	//
	public static void Main(string[] args)
	{
		// The fallback list must exist before the shell is constructed, because the base
		// constructor receives it.
		XtFallbackRessources fallbackResources = CreateFallbackResources();
		//
		// Instantiate application window
		//
		XfwfWindow appWindow = null;
	
		// Construction failures are reported with message and stack trace and end the process with
		// exit code 1.
		try 
		{
			appWindow = new XfwfWindow
			(
		      		AppName,

				AppShellName,
				
				fallbackResources
			);
		}
		catch (Exception e)
		{
			Console.WriteLine(e.Message);
			Console.WriteLine(e.StackTrace);
			Xtlib.exit(1);
		}
		finally
		{
			// Runs whether or not construction succeeded, so the fallback list is only available
			// while the shell is being created; nothing after this point may rely on it.
			fallbackResources.Dispose();
			fallbackResources = null;
		}
		//
		// Run window
		//
		appWindow.Run(args);
	}

	//
	// Create fallback ressources
	//
	public static XtFallbackRessources CreateFallbackResources()
	{
		XtFallbackRessources fallbackResources = new XtFallbackRessources();
		// Gives the shell itself a red background, which only shows where no child covers it.
		fallbackResources.Add("AppShell.background:#FF0000");
		
		fallbackResources.Add("AppShell*AlerModalDialog*background:#F0F0F0");
	
		fallbackResources.Add("AppShell*MenuBoard.background:#D0D0D0");
		fallbackResources.Add("AppShell*MenuBoard.Label.background:#D0D0D0");
		fallbackResources.Add("AppShell*MenuBoard.XfwfLabel.background:#F0F0F0");
		fallbackResources.Add("AppShell*MenuBoard.XfwfButton.background:#D0D0D0");
		fallbackResources.Add("AppShell*MenuBoard.XfwfTextMenu.background:#D0D0D0");
		
		fallbackResources.Add("AppShell*TestBox.background:#F0F0F0");
		
		// The label text contains two tab characters; the tablist "50 95" supplies their stops, so
		// "tabed" starts at pixel 50 and "label!" at pixel 95 inside the label.
		fallbackResources.Add("AppShell*SampleLabel.label:         Hello\ttabed\tlabel!");
		fallbackResources.Add("AppShell*SampleLabel.tablist:       50 95");
		fallbackResources.Add("AppShell*SampleLabel.location:      0 0 180 50");
		fallbackResources.Add("AppShell*SampleLabel.outerOffset:   8");
		fallbackResources.Add("AppShell*SampleLabel.innerOffset:   2");
		fallbackResources.Add("AppShell*SampleLabel.cursor:        spider");
		fallbackResources.Add("AppShell*SampleLabel.frameWidth:    4");
		fallbackResources.Add("AppShell*SampleLabel.frameType:     sunken");
		fallbackResources.Add("AppShell*SampleLabel.background:    #C0CCCC");

		// TextOut gets four font and colour pairs; FillSampleBox1 later selects pair N by passing
		// N to XfwfAddText, e.g. 2 gives Times italic in red.
		fallbackResources.Add("AppShell*TextOut.font1:         -adobe-times-medium-r-normal--12-*-*-*-p-*-iso8859-1");
		fallbackResources.Add("AppShell*TextOut.font2:         -adobe-times-medium-i-normal--12-*-*-*-p-*-iso8859-1");
		fallbackResources.Add("AppShell*TextOut.font3:         -adobe-helvetica-medium-r-normal--12-*-*-*-p-*-iso8859-1");
		fallbackResources.Add("AppShell*TextOut.font4:         -adobe-helvetica-bold-r-normal--12-*-*-*-p-*-iso8859-1");
		fallbackResources.Add("AppShell*TextOut.color1:        black");
		fallbackResources.Add("AppShell*TextOut.color2:        red");
		fallbackResources.Add("AppShell*TextOut.color3:        blue");
		fallbackResources.Add("AppShell*TextOut.color4:        darkgreen");
				
		// Location strings read "x y width height" and may be fractions of the parent with an
		// offset: in the 400 by 300 viewport this slider is 400-130 = 270 wide and 300-20 = 280
		// high at (10, 10).
		fallbackResources.Add("AppShell*MovedSlider.location: 0.0+10    0.0+10    1.0-130   1.0-20");
		fallbackResources.Add("AppShell*MovedSlider.label: ONE");
		fallbackResources.Add("AppShell*MovedSlider.foreground: white");
		fallbackResources.Add("AppShell*MovedSlider.alignment: top left");
		fallbackResources.Add("AppShell*MovedSlider.thumbColor: orange");
		
		// "1.0-110" puts the left edge 110 pixels from the parent's right edge, so in the 400-wide
		// viewport the 100-pixel slider sits at x = 290, leaving a 10-pixel margin.
		fallbackResources.Add("AppShell*ThumbSlider.location: 1.0-110   0.0+10    100       100");
		fallbackResources.Add("AppShell*ThumbSlider.label: TWO");
		fallbackResources.Add("AppShell*ThumbSlider.foreground: yellow");
		fallbackResources.Add("AppShell*ThumbSlider.alignment: top");
		fallbackResources.Add("AppShell*ThumbSlider.thumbColor: blue");
		
		fallbackResources.Add("AppShell*ToggleTestBox.XfwfToggle.background:#EEEEEE");
		
		// Toggle1 and Toggle2 get different on/off icon shapes so the two toggles can be told
		// apart.
		fallbackResources.Add("AppShell*Toggle1*onIcon: filleddiamond");
		fallbackResources.Add("AppShell*Toggle1*offIcon: emptydiamond");
		
		fallbackResources.Add("AppShell*Toggle2*onIcon: filledsquare");
		fallbackResources.Add("AppShell*Toggle2*offIcon: emptysquare");
		
		fallbackResources.Add("AppShell*RowcolOrientation.XfwfButton.background:#D0D0D0");
		
		fallbackResources.Add("AppShell*SimpleGroup.XfwfToggle.background:#F0F0F0");
		fallbackResources.Add("AppShell*SimpleGroup.XfwfToggle.alignment:  left");
		fallbackResources.Add("AppShell*SimpleGroup.XfwfToggle.font: *-helvetica-bold-r-*-100-*");
		
		fallbackResources.Add("AppShell*RadioGroup1*background:#EEEEEE");
		fallbackResources.Add("AppShell*RadioGroup1*onIcon: filleddiamond");
		fallbackResources.Add("AppShell*RadioGroup1*offIcon: emptydiamond");
		
		fallbackResources.Add("AppShell*RadioGroup2labels: *John*Harry*Bill*Richard*Fred*Patrick*Jack");
		fallbackResources.Add("AppShell*RadioGroup2*onIcon: filleddiamond");
		fallbackResources.Add("AppShell*RadioGroup2*offIcon: emptydiamond");
		
		// Icon images: five named message symbols followed by the four diamond and square shapes
		// also used by the toggles.
		fallbackResources.Add("AppShell*Icon1*image: FATAL");
		fallbackResources.Add("AppShell*Icon2*image: WARNING");
		fallbackResources.Add("AppShell*Icon3*image: ERROR");
		fallbackResources.Add("AppShell*Icon4*image: QUESTION");
		fallbackResources.Add("AppShell*Icon5*image: INFO");
		fallbackResources.Add("AppShell*Icon6*image: emptydiamond");
		fallbackResources.Add("AppShell*Icon7*image: filleddiamond");
		fallbackResources.Add("AppShell*Icon8*image: emptysquare");
		fallbackResources.Add("AppShell*Icon9*image: filledsquare");
		
		// Animator1 loads sixteen frames; Animator2 alternates two images. The interval lists give
		// frame delays.
		fallbackResources.Add("AppShell*Animator1.images: Anim00.xpm Anim05.xpm Anim10.xpm Anim15.xpm\tAnim20.xpm Anim25.xpm Anim30.xpm Anim35.xpm Anim40.xpm Anim45.xpm Anim50.xpm Anim55.xpm Anim60.xpm Anim65.xpm Anim70.xpm Anim75.xpm");
		fallbackResources.Add("AppShell*Animator1.intervals: 400 400 400 0");
		
		fallbackResources.Add("AppShell*Animator2.images: on.xpm off.xpm");
		fallbackResources.Add("AppShell*Animator2.intervals: 200 200 0");
		return fallbackResources;
	}

	/// <summary>
	/// Allocates the shared colours, checks the Arg structure layout, builds the whole widget tree,
	/// then enters the event loop through base.Run; any exception while building ends the process
	/// with exit code 1.
	/// </summary>
	public void Run(string[] args)
	{
		IntPtr	form 		= IntPtr.Zero;

		
		// All colour allocations below use this display and its default screen.
		IntPtr display = Xtlib.XtDisplay(_shell);
		
		// Black is only used by TogglePressCallback, as the foreground of a switched-on toggle.
		_blackPixel = 	X11lib.XAllocParsedColorByName(display, X11lib.XDefaultScreen(display), "black");
		
		_backgroundPixel = 
				X11lib.XAllocParsedColorByName
				(
					display, 
					X11lib.XDefaultScreen(display), 
					BackgroundColor
				);

		// The light border colour serves as toggle and spin-arrow foreground, tab colour and label
		// border colour.
		_lightborderPixel =
				X11lib.XAllocParsedColorByName
				(
					display, 
					X11lib.XDefaultScreen(display), 
					LightBorderColor
				);

		_darkborderPixel = 
				X11lib.XAllocParsedColorByName
				(
					display, 
					X11lib.XDefaultScreen(display), 
					DarkBorderColor
				);

		// Dark red and dark green mark the VScrollbar and HScrollbar variants in FillSampleBox4,
		// their key descriptions and the second percentage bar.
		_darkredPixel =	X11lib.XAllocParsedColorByName
				(
					display,
					X11lib.XDefaultScreen(display), 
					"#804040"
				);

		_darkgreenPixel = X11lib.XAllocParsedColorByName
				(
					display, 
					X11lib.XDefaultScreen(display), 
					"#408040"
				);
		//
		// Check the expected structure layout.
		//
		if (Arg.ElementOffset != IntPtr.Size)
		{
			// With a layout mismatch nothing is created and base.Run is never reached, so the
			// program just prints this and returns.
			Console.WriteLine("Adopt element offset for 'Arg' structure member!");
		}
		else
		{
			try
			{
				// Reused for every registration below; each value from CallBackMarshaler.Add is
				// consumed by the XtAddCallback that immediately follows it. The root Xaw form
				// created next uses a default distance of 1 pixel between its children.
				IntPtr	callback 	= IntPtr.Zero;
				//
				// Create root form and menu board
				//
				form = 	Xtlib.XtCreateManagedWidget
					(
						XfwfWindow.RootFormName, 
						Xtlib.XawFormWidgetClass (), 
						_shell,
						new Arg []
						{
							new Arg
							(
						    		XtNames.XtNdefaultDistance, 	1
						  	)
						},
					  	1
					);
				
				// The menu board is 990 by 90 pixels with a sunken frame; its children are
				// positioned by Xfwf location strings relative to this size. Every Arg count
				// passed to XtCreateManagedWidget must equal the length of its array.
				IntPtr menuBoard =
					Xtlib.XtCreateManagedWidget
				  	(
						XfwfWindow.MenuBoardName, 
						Xfwflib.Xt_XfwfBoardWidgetClass (),
						form, 
						new Arg []
						{
							new Arg
							(
						  		XfwfNames.XfwfNframeWidth, 	6 
						  	),
						  	new Arg
							(
						  		XfwfNames.XfwfNframeType, 	(int)XfwfFrameType.XfwfSunken
						  	),
						  	new Arg
							(
						  		XfwfNames.XfwfNframeWidth, 	-2
						  	),
						  	new Arg
							(
						  		XtNames.XtNwidth, 		990
						  	),
						  	new Arg
							(
						  		XtNames.XtNheight, 		90
						  	)
						},
					  	5
					);
				//
				// Create labels for menu board
				//
				Xtlib.XtCreateManagedWidget 
				(
				  	"MenuBoardTitle", 
					Xtlib.XawLabelWidgetClass (), 
				  	menuBoard,
				  	new Arg []
				  	{
					  	new Arg 
					  	(
					      		XtNames.XtNlabel, 
					      		X11Utils.StringToSByteArray ("Some XfwfBoard tests...\0")
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNx, 5
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNy, 5
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNborderWidth, 0
					    	)
					}, 
				    	4
				);

				// Left-hand description at "5 25 145 50": x 5, y 25, 145 by 50 pixels, aligned
				// left.
				Xtlib.XtCreateManagedWidget 
				(
				  	"MenuBoardDesc1", 
					Xfwflib.Xt_XfwfLabelWidgetClass (), 
				  	menuBoard, 
				  	new Arg []
				  	{
						new Arg 
						(
					      		XtNames.XtNlabel, 
					      		X11Utils.StringToSByteArray ("Note, that the\nfirst menu entries\nstick to the left ...\0")
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNlocation, 
					      		X11Utils.StringToSByteArray ("5 25 145 50\0")
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNalignment, 
					      		(TAlignment)Xfwflib.XFWF_ALIGN_LEFT
					    	)
					}, 
				    	3
				);

				// "1.0-150" places this label 150 pixels from the board's right edge; with the
				// board 990 wide it starts at x 840 and, 145 wide, ends at 985.
				Xtlib.XtCreateManagedWidget 
				(
				  	"MenuBoardDesc2", 
					Xfwflib.Xt_XfwfLabelWidgetClass (), 
				  	menuBoard,
				  	new Arg []
				  	{
					  	new Arg 
					  	(
					     		XtNames.XtNlabel, 
					     		X11Utils.StringToSByteArray ("... while the last\nmenu entries\nstick to the right.\0")
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNlocation, 
					      		X11Utils.StringToSByteArray ("1.0-150 25 145 50\0")
						), 
						new Arg
						(
					      		XfwfNames.XfwfNalignment, 
					      		(TAlignment)Xfwflib.XFWF_ALIGN_LEFT
					    	)
					}, 
				    	3
				);
				//
				// Create buttons of menu board
				//
				IntPtr quitButton =
				Xtlib.XtCreateManagedWidget 
				(
					"MenuButtonA", 
					Xfwflib.Xt_XfwfButtonWidgetClass (),
					menuBoard, 
					new Arg []
					{
						new Arg 
						(
					      		XtNames.XtNlabel, 
					      		X11Utils.StringToSByteArray ("Quit\0")
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNborderWidth, 0
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNlocation, 
					      		X11Utils.StringToSByteArray ("155 25 80 50\0")
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeWidth, 
					      		4
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeType, 
					      		Xfwflib.XFWF_NONE
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNinnerOffset, 
					      		0
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNhighlightThickness, 
					      		0
					      	)
					}, 
				      	7
				);  

				// Buttons are 80 wide and placed 85 apart (155, 240, 325), leaving a 5-pixel gap
				// between them.
				IntPtr previousBoxButton =
				Xtlib.XtCreateManagedWidget 
				(
					"MenuButtonC", 
					Xfwflib.Xt_XfwfButtonWidgetClass (),
					menuBoard, 
					new Arg []
					{
						new Arg 
						(
					      		XtNames.XtNlabel, 
					      		X11Utils.StringToSByteArray ("Previous\nbox\0")
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNborderWidth, 	0
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNlocation, 
					      		X11Utils.StringToSByteArray ("240 25 80 50\0")
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeWidth, 	4
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNinnerOffset, 	0
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNhighlightThickness, 0
					    	)
					}, 
				    	7
				);

				IntPtr nextBoxButton =
				Xtlib.XtCreateManagedWidget 
				(
					"MenuButtonD", 
					Xfwflib.Xt_XfwfButtonWidgetClass (),

					menuBoard, 
					new Arg []
					{
						new Arg 
						(
					      		XtNames.XtNlabel, 
					      		X11Utils.StringToSByteArray ("Next\nbox\0")
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNborderWidth, 	0
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNlocation, 
					      		X11Utils.StringToSByteArray ("325 25 80 50\0")
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeWidth, 	4
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNinnerOffset, 	0
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNhighlightThickness, 	0
					    	)
					},
				    	7
				);

				// Anchored from the right edge like the second description: 990-240 = 750, so Help
				// keeps its distance from the right if the board width changes.
				Xtlib.XtCreateManagedWidget 
				(
					"MenuButtonE", 
					Xfwflib.Xt_XfwfButtonWidgetClass (),

					menuBoard, 
					new Arg []
					{
						new Arg 
						(
					      		XtNames.XtNlabel, 
					      		X11Utils.StringToSByteArray ("Help\0")
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNborderWidth, 	0
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNlocation, 
					      		X11Utils.StringToSByteArray ("1.0-240 25 80 50\0")
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeWidth, 	4
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNinnerOffset, 	0
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNhighlightThickness, 	0
					      	)
					}, 
				      	7
				);
				//
				// Create a stack widget
				//
				IntPtr stackArea =
				Xtlib.XtCreateManagedWidget 
				(
					"Stack", 
					Xfwflib.Xt_XfwfStackWidgetClass (),

					form, 
					new Arg []
					{
						new Arg 
						(
							XtNames.XtNfromVert, menuBoard
						)
					}, 
					1
				);
				
				// The two Xaw forms are the stack's pages; the first page is the one shown after
				// startup, which is why _currentStackPage begins at 0.
				IntPtr stackPageOne =
				Xtlib.XtCreateManagedWidget 
				(
					"Page1ForStack", 
					Xtlib.XawFormWidgetClass (), 
					stackArea,
					Arg.Zero,
					0
				);
				
				IntPtr stackPageTwo =
				Xtlib.XtCreateManagedWidget 
				(
					"Page2ForStack", 
					Xtlib.XawFormWidgetClass (), 
					stackArea,
					Arg.Zero,
					0
				);

				//
				// Add callbacks to menu buttons
				//
				callback = 
					CallBackMarshaler.Add
	  				(
	  					quitButton, 
	  					new XtCallbackProc (QuitButtonCallback)
	  				);

	  			// The stack widget is passed as client data to every menu button; the quit
	  			// callback ignores it, while the stack callbacks pass it to the XfwfStack page
	  			// functions.
	  			Xtlib.XtAddCallback (quitButton,     XfwfNames.XfwfNactivate,
		       				     callback, stackArea);

				// Next and Previous both flip between the two pages; _currentStackPage records
				// which one is showing.
				callback = 
					CallBackMarshaler.Add
	  				(
	  					nextBoxButton, 
	  					new XtCallbackProc (NextStackWidgetCallback)
	  				);

	  			Xtlib.XtAddCallback (nextBoxButton,     XfwfNames.XfwfNactivate,
		       				     callback, stackArea);
		       				     
				callback = 
					CallBackMarshaler.Add
	  				(
	  					previousBoxButton, 
	  					new XtCallbackProc (PreviousStackWidgetCallback)
	  				);

	  			Xtlib.XtAddCallback (previousBoxButton,     XfwfNames.XfwfNactivate,
		       				     callback, stackArea);
		       				     
				//
				// These are the first page's widgets
				//
				IntPtr sampleBox1 =
				Xtlib.XtCreateManagedWidget 
				(
					"SampleBox1", 
					Xtlib.XawBoxWidgetClass (), 

					stackPageOne,
					Arg.Zero,
					0
				);

				// XtNfromHoriz places each box to the right of the previous one in the form, so
				// the three boxes line up side by side.
				IntPtr sampleBox2 =
				Xtlib.XtCreateManagedWidget 
				(
					"SampleBox2", 
					Xtlib.XawBoxWidgetClass (), 

					stackPageOne,

					new Arg []
					{
						new Arg 
						(
							XtNames.XtNfromHoriz, sampleBox1
						)
					},
					1
				);
				
				IntPtr sampleBox3 =
				Xtlib.XtCreateManagedWidget 
				(
					"SampleBox3", 
					Xtlib.XawBoxWidgetClass (), 

					stackPageOne,
					
					new Arg []
					{
						new Arg 
						(
							XtNames.XtNfromHoriz, sampleBox2
						)
					},
					1
				);

				// The fill methods must run after the boxes exist and before base.Run, because
				// they store widget handles in fields the callbacks read.
				FillSampleBox1(sampleBox1);
				FillSampleBox2(sampleBox2);
				FillSampleBox3(sampleBox3);

				//
				// These are the second page's widgets
				//
				IntPtr sampleBox4 =
				Xtlib.XtCreateManagedWidget 
				(
					"SampleBox4", 
					Xtlib.XawBoxWidgetClass (), 
					stackPageTwo,
					Arg.Zero,
					0
				);

				// Same side-by-side chain for the second page: box 5 right of box 4, box 6 right
				// of box 5.
				IntPtr sampleBox5 =
				Xtlib.XtCreateManagedWidget 
				(
					"SampleBox5", 
					Xtlib.XawBoxWidgetClass (), 
					stackPageTwo,
					
					new Arg []
					{
						new Arg 
						(
							XtNames.XtNfromHoriz, sampleBox4
						)
					},
					1
				);
				
				IntPtr sampleBox6 =
				Xtlib.XtCreateManagedWidget 
				(
					"SampleBox6", 
					Xtlib.XawBoxWidgetClass (), 
					stackPageTwo,
					
					new Arg []
					{
						new Arg 
						(
							XtNames.XtNfromHoriz, sampleBox5
						)
					},
					1
				);

				// Page two holds the arrow, scrollbar, rows and menu tests, the tab and
				// scrolled-window tests, and the percentage, animator, icon and spin tests.
				FillSampleBox4(sampleBox4);
				FillSampleBox5(sampleBox5);
				FillSampleBox6(sampleBox6);
			}
			catch (Exception e)
			{
				// Any exception from widget creation or callback registration reaches here and
				// terminates with exit code 1 before the event loop starts.
				Console.WriteLine(e.Message);
				Console.WriteLine(e.StackTrace);
				Xtlib.exit(1);
			}

			// Enters the base shell's run loop; only reached when the Arg layout check passed.
			base.Run();
		}
		
	}

	//
	// Create label, text output and thumb wheel tests
	//
	void FillSampleBox1(IntPtr sampleBox)
	{
		// Creates three test boxes in the first sample box: a resource-driven label, a multi-font
		// text output and a thumb wheel that logs its position.
		try
		{
			IntPtr	callback	= IntPtr.Zero;

			// Every test box in this file reuses the name TestBox, so the
			// "AppShell*TestBox.background" fallback colours all of them at once.
			IntPtr labelTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			// The title padding with trailing spaces keeps all titles at similar widths; the
			// background matches the box colour and the border is removed so the title blends into
			// the box.
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	labelTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfLabel tests...             \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);

			// The sample label takes its text, tab stops, location and frame from the fallback
			// resources.
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.LabelName, 
				Xfwflib.Xt_XfwfLabelWidgetClass (),
				labelTestBox, 
				Arg.Zero,
				0
			);

			// Second test box for the text output widget, again named TestBox to share the
			// fallback background.
			IntPtr textOutTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	textOutTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfTextOut tests...           \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);

			// The fonts and colours 1 to 4 come from the fallback resources.
			IntPtr textOut =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TextOutName, 
				Xfwflib.Xt_XfwfTextOutWidgetClass (),
				textOutTestBox, 
				new Arg []
				{
					new Arg 
					(
					      	XtNames.XtNwidth, 		250
					), 
					new Arg 
					(
					      	XtNames.XtNheight, 		80
					)
				},
				2
			);

			// The second and third arguments pick the font and colour pair from the TextOut
			// fallback resources: 1 is Times in black, 2 Times italic in red, 3 Helvetica in blue,
			// 4 Helvetica bold in dark green, which is what each text states.
			Xfwflib.XfwfAddText (textOut, "Times in black, ", 1, 1, 0);
			Xfwflib.XfwfAddText (textOut, "italic in red,", 2, 2, 1);
			Xfwflib.XfwfAddText (textOut, "Helvetica in blue, ", 3, 3, 0);
			Xfwflib.XfwfAddText (textOut, "bold in dark green.", 4, 4, 1);
			// Mixes pairs to show they are independent: font 1 (Times) with colour 3 (blue).
			Xfwflib.XfwfAddText (textOut, "Each run has its own font and colour.", 1, 3, 1);

			// Third test box, for the thumb wheel, which is given a fixed 150 by 25 size.
			IntPtr thumbWheelTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	thumbWheelTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfThumbWheel tests...        \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);

			IntPtr thumbWheel =
			Xtlib.XtCreateManagedWidget 
			(
				"ThumbWheel", 
				Xfwflib.Xt_XfwfThumbWheelWidgetClass (),
				thumbWheelTestBox, 
				new Arg []
				{
					new Arg 
					(
					      	XtNames.XtNwidth, 		150
					), 
					new Arg 
					(
					      	XtNames.XtNheight, 		25
					)
				},
				2
			);
			// ThumbWheelScrollCallback reads the wheel's XtNvalue itself, so the client data is
			// left empty.
			callback = CallBackMarshaler.Add (thumbWheel, new XtCallbackProc (ThumbWheelScrollCallback));
			Xtlib.XtAddCallback (thumbWheel, XfwfNames.XfwfNscrollCallback, callback, IntPtr.Zero);
		}
		catch (Exception e)
		{
			Console.WriteLine(e.Message);
			Console.WriteLine(e.StackTrace);
			Xtlib.exit(1);
		}
	}

	//
	// Create slider and enforcer tests
	//
	void FillSampleBox2(IntPtr sampleBox)
	{
		// Builds three test boxes: a pair of XfwfSlider2 widgets, a pair of XfwfSlider4 widgets,
		// and an enforcer holding a command label. The two slider tests share the same names and
		// layout so one set of fallback resources styles both.
		try
		{
			// Both locals are assigned twice, once per slider test; the first pair's handles are
			// no longer needed after their connection and callback are set up.
			IntPtr	movedSlider	= IntPtr.Zero;
			IntPtr	thumbSlider	= IntPtr.Zero;
			IntPtr	callback	= IntPtr.Zero;

			IntPtr testBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	testBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfSlider2 tests...           \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);

			// A 400 by 300 board acts as a coordinate space, so the fractional locations in the
			// slider fallback resources resolve against these sizes.
			IntPtr sliderViewport =
			Xtlib.XtCreateManagedWidget 
			(
				"SliderViewport", 
				Xfwflib.Xt_XfwfBoardWidgetClass (),
				testBox, 
				new Arg []
				{
					new Arg 
					(
						XfwfNames.XfwfNframeWidth, 
						2
					),
					new Arg 
					(
						XfwfNames.XfwfNframeType, 
						Xfwflib.XFWF_NONE
					),
					new Arg 
					(
					   	XtNames.XtNwidth, 
						400
					),
					new Arg 
					(
						XtNames.XtNheight, 
						300
					)
				},
				4
			);
			
			// Created with no arguments, so location, label, colours and thumb colour all come
			// from the MovedSlider fallback entries.
			movedSlider =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.MovedSliderName, 
				Xfwflib.Xt_XfwfSlider2WidgetClass (), 
				sliderViewport, 
				Arg.Zero,
				0
			);

			thumbSlider =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.ThumbSliderName, 
				Xfwflib.Xt_XfwfSlider2WidgetClass (), 
				sliderViewport, 
				Arg.Zero,
				0
			);

			// Couples the two sliders as a scrolling pair before their thumb sizes are set.
			Xfwflib.XfwfConnectScrollingWidgets (movedSlider, thumbSlider);
			
			// Thumb sizes are fractions of the slider area: 0.25 gives a quarter of each
			// dimension, 0.35 a little over a third.
			Xfwflib.XfwfResizeThumb(movedSlider, 0.25f, 0.25f);
			Xfwflib.XfwfResizeThumb(thumbSlider, 0.35f, 0.35f);
			
			// Stored in a field because Slider2ThumbCallback rewrites its text; "1.0-110 0.0+120"
			// puts it at x 290, y 120, in the same column as the thumb slider and below it.
			_slider2LocationLabel =
			Xtlib.XtCreateManagedWidget
			(
				"Slider2LocLabel", 
				Xfwflib.Xt_XfwfLabelWidgetClass (),
				sliderViewport,
				new Arg []
				{
					new Arg
					(
						XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("x = ?\ny = ?\0")
					), 
					new Arg
					(
						XfwfNames.XfwfNlocation, 
						X11Utils.StringToSByteArray ("1.0-110 0.0+120 100 70\0")
					), 	
					new Arg
					(
						XfwfNames.XfwfNalignment, 
				      		(TAlignment)Xfwflib.XFWF_ALIGN_LEFT
				    	),
				    	new Arg
				    	(
				      		XfwfNames.XfwfNframeWidth, 
				      		2
				    	),
				    	new Arg
				    	(
				      		XfwfNames.XfwfNframeType, 
				      		Xfwflib.XFWF_RAISED
				    	)
				},
			  	5
			);

			// Only the thumb slider reports scroll events to the location label; the moved slider
			// has no callback.
			callback = CallBackMarshaler.Add
			(
				thumbSlider, 
				new XtCallbackProc(Slider2ThumbCallback)
			);

			Xtlib.XtAddCallback 
			(
				thumbSlider,         
				XfwfNames.XfwfNscrollCallback,
				callback, 
				IntPtr.Zero
			);

			// Description label below the location label in the same right-hand column.
			Xtlib.XtCreateManagedWidget
			(
				"Slider2DescLabel", 
				Xfwflib.Xt_XfwfLabelWidgetClass (),
				sliderViewport,
				new Arg []
				{
					new Arg 
					(
						XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Drag one of\nthe color\nthums and\nsee what\nhappens!\0")
					), 
					new Arg 
					(
						XfwfNames.XfwfNlocation, 
						X11Utils.StringToSByteArray ("1.0-110 0.0+180 100 100\0")
					),
					new Arg
					(
						XfwfNames.XfwfNalignment, 
				      		(TAlignment)Xfwflib.XFWF_ALIGN_LEFT
				    	)
				},
				3
			);
			
			// Second slider test, identical in layout to the first but using Slider4 widgets,
			// whose thumbs can also be resized.
			IntPtr testBox1 =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	testBox1,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfSlider4 tests...           \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);
			
			// Same name and size as the first viewport, so the same fallback paths apply to both
			// slider pairs.
			IntPtr sliderViewport1 =
			Xtlib.XtCreateManagedWidget 
			(
				"SliderViewport", 
				Xfwflib.Xt_XfwfBoardWidgetClass (),
				testBox1, 
				new Arg []
				{
					new Arg 
					(
						XfwfNames.XfwfNframeWidth, 
						2
					),
					new Arg 
					(
						XfwfNames.XfwfNframeType, 
						Xfwflib.XFWF_NONE
					),
					new Arg 
					(
					   	XtNames.XtNwidth, 
						400
					),
					new Arg 
					(
						XtNames.XtNheight, 
						300
					)
				},
				4
			);

			movedSlider =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.MovedSliderName, 
				Xfwflib.Xt_XfwfSlider4WidgetClass (), 
				sliderViewport1, 
				Arg.Zero,
				0
			);

			thumbSlider =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.ThumbSliderName, 
				Xfwflib.Xt_XfwfSlider4WidgetClass (),
				sliderViewport1, 
				Arg.Zero,
				0
			);

			// Same coupling and initial thumb fractions as the Slider2 pair, so the two tests can
			// be compared directly.
			Xfwflib.XfwfConnectScrollingWidgets (movedSlider, thumbSlider);

			Xfwflib.XfwfResizeThumb(movedSlider, 0.25f, 0.25f);
			Xfwflib.XfwfResizeThumb(thumbSlider, 0.35f, 0.35f);
			
			// Four lines instead of two because Slider4ThumbCallback also reports thumb width and
			// height.
			_slider4LocationLabel =
			Xtlib.XtCreateManagedWidget
			(
				"Slider4LocLabel", 
				Xfwflib.Xt_XfwfLabelWidgetClass (),
				sliderViewport1,
				new Arg []
				{
					new Arg
					(
						XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("x = ?\ny = ?\nw = ?\nh = ?\0")
					), 
					new Arg
					(
						XfwfNames.XfwfNlocation, 
						X11Utils.StringToSByteArray ("1.0-110 0.0+120 100 70\0")
					), 	
					new Arg
					(
						XfwfNames.XfwfNalignment, 
				      		(TAlignment)Xfwflib.XFWF_ALIGN_LEFT
				    	),
				    	new Arg
				    	(
				      		XfwfNames.XfwfNframeWidth, 
				      		2
				    	),
				    	new Arg
				    	(
				      		XfwfNames.XfwfNframeType, 
				      		Xfwflib.XFWF_RAISED
				    	)
				},
			  	5
			);

			// The Slider4 thumb callback formats all four scroll values into
			// _slider4LocationLabel.
			callback = 
				CallBackMarshaler.Add
				(
					thumbSlider, 
					new XtCallbackProc(Slider4ThumbCallback)
				);

			Xtlib.XtAddCallback 
			(
				thumbSlider, 
				XfwfNames.XfwfNscrollCallback,
				callback, 
				IntPtr.Zero
			);

			// The text mentions resizing because Slider4 thumbs can change size, which the
			// callback reports as w and h.
			Xtlib.XtCreateManagedWidget
			(
				"Slider4DescLabel", 
				Xfwflib.Xt_XfwfLabelWidgetClass (),
				sliderViewport1,
				new Arg []
				{
					new Arg 
					(
						XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Drag or re-\nsize one of\nthe color\nthums and see\nwhat happens!\0")
					), 
					new Arg 
					(
						XfwfNames.XfwfNlocation, 
						X11Utils.StringToSByteArray ("1.0-110 0.0+180 100 100\0")
					),
					new Arg
					(
						XfwfNames.XfwfNalignment, 
				      		(TAlignment)Xfwflib.XFWF_ALIGN_LEFT
				    	)
				},
				3
			);

			// Third test box: an enforcer board, 400 by 40 with a 4-pixel inner offset, holding
			// one Xaw command widget.
			IntPtr testBox2 =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	testBox2,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfEnforcer tests...          \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);

			IntPtr enforcerBoard =
				Xtlib.XtCreateManagedWidget 
			  	(
					"EnforcerBoard", 
					Xfwflib.Xt_XfwfEnforcerWidgetClass (),
					testBox2, 
					new Arg []
					{
						new Arg 
						(
					      		XfwfNames.XfwfNframeWidth, 	2
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNinnerOffset, 	4
					    	), 
					    	new Arg 
					    	(
					     		XtNames.XtNwidth, 		400
					    	),
					    	new Arg 
					    	(
					      		XtNames.XtNheight, 		40
					    	)
					}, 
				    	5
			    	);  

			// The enforced child is a plain Xaw command widget, given the box background and no
			// border.
			Xtlib.XtCreateManagedWidget 
			(
				"EnforcedLabel", 
				Xtlib.XawCommandWidgetClass (),
			  	enforcerBoard, 
			  	new Arg []
			  	{
				  	new Arg 
				  	(
				      		XtNames.XtNlabel, 
				      		X11Utils.StringToSByteArray ("Enforced label.\0")
				    	), 
				    	new Arg 
				    	(
						XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);
			
		}
		catch (Exception e)
		{
			Console.WriteLine(e.Message);
			Console.WriteLine(e.StackTrace);
			Xtlib.exit(1);
		}
	}

	//
	// Create toggle, row column, radio group and option button tests
	//
	void FillSampleBox3(IntPtr sampleBox)
	{
		// Builds the toggle, row/column, group and radio group, and option button tests; toggles
		// and group members log their state changes, and the row/column container can be switched
		// between two layouts.
		try
		{
			IntPtr	callback	= IntPtr.Zero;

			// Named ToggleTestBox, so "AppShell*ToggleTestBox.XfwfToggle.background" colours the
			// toggles inside it.
			IntPtr testBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.ToggleTestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.ToggleTestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	testBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfToggle tests...            \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);
			
			//
			// The Toggles
			//
			IntPtr toggleButton =
				Xtlib.XtCreateManagedWidget 
			  	(
					"Toggle1", 
					Xfwflib.Xt_XfwfToggleWidgetClass (),
					testBox, 
					new Arg []
					{
						new Arg 
						(
					      		XtNames.XtNlabel, 	X11Utils.StringToSByteArray ("Toggle 1\0")
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNwidth, 	90
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNheight, 	50
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNforeground, 	_lightborderPixel
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeWidth, 	2
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNinnerOffset, 	2
					    	),
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNhighlightThickness, 0
					      	)
					}, 
				      	8
				);  
			// One callback pointer serves both notifications; the client data passed with each
			// registration, TRUE for on and FALSE for off, tells TogglePressCallback which state
			// to draw.
			callback = CallBackMarshaler.Add
			(
				toggleButton, 
				new XtCallbackProc (TogglePressCallback)
			);
			// On notification: TogglePressCallback sets a raised frame of width 4 and a black
			// foreground.
			Xtlib.XtAddCallback
			(
				toggleButton,
				XfwfNames.XfwfNonCallback,
			     	callback, 
			     	(IntPtr)TRUE
			);    
			  					  	
			// Off notification: frame type none, width 2, and the light border colour as
			// foreground, matching the creation arguments above.
			Xtlib.XtAddCallback
			(
				toggleButton,
				XfwfNames.XfwfNoffCallback,
			     	callback, 
			     	(IntPtr)FALSE
			);       
			  	
			// Second toggle, configured like the first, whose icons come from the Toggle2 fallback
			// entries.
			IntPtr toggle2Button =
			Xtlib.XtCreateManagedWidget 
			(
				"Toggle2", 
				Xfwflib.Xt_XfwfToggleWidgetClass (),
				testBox, 
				new Arg []
				{
					new Arg 
					(
					      	XtNames.XtNlabel, 		X11Utils.StringToSByteArray ("Toggle 2\0")
					), 
					new Arg 
					(
					      	XtNames.XtNwidth, 		90
					), 
					new Arg 
					(
					      	XtNames.XtNheight, 		50
					), 
					new Arg 
					(
					      	XtNames.XtNforeground, 	_lightborderPixel
					),  
					new Arg 
					(
					      	XfwfNames.XfwfNframeWidth, 	2
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNinnerOffset, 	2
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNhighlightThickness, 0
					)
				}, 
				8
			);  
			// The same on/off pairing as for the first toggle, so both toggles render identically
			// when switched.
			callback = CallBackMarshaler.Add
			(
				toggle2Button, 
				new XtCallbackProc (TogglePressCallback)
			);
			  
			Xtlib.XtAddCallback
			(
				toggle2Button,
				XfwfNames.XfwfNonCallback,
			     	callback, 
			     	(IntPtr)TRUE
			);            	
			  	
			Xtlib.XtAddCallback
			(
				toggle2Button,
				XfwfNames.XfwfNoffCallback,
			     	callback, 
			     	(IntPtr)FALSE
			);            
			//
			// Row column widget
			//
			IntPtr rowcolTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			// Title of the row/column test box, styled like all other titles.
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	rowcolTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfRowCol tests...            \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);

			// Stored in a field because RowColTogglePressCallback changes its column count and
			// storeByRow. It starts with four columns filled by row and is 250 by 250, so the
			// seven 60-pixel buttons fit in two rows.
			_rowcolOrientationSwitch =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.RowcolOrientationName, 
				Xfwflib.Xt_XfwfRowColWidgetClass (),
				rowcolTestBox, 
				new Arg []
				{
					new Arg 
					(
					      	XtNames.XtNlabel, 
					      	X11Utils.StringToSByteArray ("Orientation switching 1\0")
					), 
					new Arg 
					(
					      	XtNames.XtNwidth, 		250
					), 
					new Arg 
					(
					      	XtNames.XtNheight, 		250
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNalignment, 	(TAlignment)(int)XfwfAlignment.XfwfBottomRight
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNstoreByRow, 	1
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNcolumns, 	4
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNframeWidth, 	2
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeType, 		Xfwflib.XFWF_NONE
					),
					new Arg 
					(
					      	XfwfNames.XfwfNinnerOffset, 	2
					),
					new Arg 
					(
			     		 	XfwfNames.XfwfNhighlightThickness, 	0
					)
				}, 
				10
			);
			  
			// This button is the first child of the container, so it moves along with the others
			// when the layout is switched.
			IntPtr rowcolSwitcherButton =
			Xtlib.XtCreateManagedWidget 
			(
				"RowColSwitcherButton", 
				Xfwflib.Xt_XfwfButtonWidgetClass (),
				_rowcolOrientationSwitch, 
				new Arg []
				{
					new Arg 
					(
					      	XtNames.XtNlabel, 
					      	X11Utils.StringToSByteArray ("switch\norien-\ntation\0")
					), 
					new Arg 
					(
					      	XtNames.XtNborderWidth, 	0
					), 
					new Arg 
					(
					      	XtNames.XtNwidth, 		60
					), 
					new Arg 
					(
					      	XtNames.XtNheight, 		60
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeWidth, 	5
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNinnerOffset, 	0
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNhighlightThickness, 	0
					)
				}, 
				8
			);
			
			// The switch button's callback changes its own XfwfNon and the container's layout; the
			// client data is unused.
			callback = 
				CallBackMarshaler.Add
				(
					rowcolSwitcherButton, 
					new XtCallbackProc(RowColTogglePressCallback)
				);
			Xtlib.XtAddCallback
			(
				rowcolSwitcherButton,
				XfwfNames.XfwfNactivate,
				callback, 
				IntPtr.Zero
			);        
			  	
			// Six lettered buttons, each 60 by 60, whose positions show how the container reflows
			// between the four-column and two-column layouts.
			Xtlib.XtCreateManagedWidget 
			(
				"RowColMovedButtonT1", 
				Xfwflib.Xt_XfwfButtonWidgetClass (),
				_rowcolOrientationSwitch, 
				new Arg []
				{
					new Arg 
					(
					      	XtNames.XtNlabel, 
					      	X11Utils.StringToSByteArray ("A    A\n\nA    A\0")
					), 
					new Arg 
					( 
					      	XtNames.XtNborderWidth, 	0),
					      	
					new Arg 
					(
					      	XtNames.XtNwidth, 		60
					), 
					new Arg 
					(
					      	XtNames.XtNheight, 		60
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeWidth, 	5
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					),
					new Arg 
					(
					      	XfwfNames.XfwfNinnerOffset, 	0
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNhighlightThickness, 	0
					)
				},
				8
			);
			  
			Xtlib.XtCreateManagedWidget 
			(
				"RowColMovedButtonT2", 
				Xfwflib.Xt_XfwfButtonWidgetClass (),
				_rowcolOrientationSwitch, 
				new Arg []
				{
					new Arg 
					(
					      	XtNames.XtNlabel, 
					      	X11Utils.StringToSByteArray ("B    B\n\nB    B\0")
					), 
					new Arg 
					(
					      	XtNames.XtNborderWidth, 	0
					), 
					new Arg 
					(
					      	XtNames.XtNwidth, 		60
					), 
					new Arg 
					(
					      	XtNames.XtNheight, 		60
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeWidth, 	5
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNinnerOffset, 	0
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNhighlightThickness, 	0
					)
				},
				8
			);
			  
			Xtlib.XtCreateManagedWidget 
			(
				"RowColMovedButtonT3", 
				Xfwflib.Xt_XfwfButtonWidgetClass (),
				_rowcolOrientationSwitch, 
				new Arg []
				{
					new Arg 
					(
					      	XtNames.XtNlabel, 
					      	X11Utils.StringToSByteArray ("C    C\n\nC    C\0")
					), 
					new Arg 
					(
					      	XtNames.XtNborderWidth, 	0
					), 
					new Arg 
					(
					      	XtNames.XtNwidth, 		60
					), 
					new Arg 
					(
					      	XtNames.XtNheight, 		60
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeWidth, 	5
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNinnerOffset, 	0
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNhighlightThickness, 	0
					)
				},
				8
			);
			  
			Xtlib.XtCreateManagedWidget 
			(
				"RowColMovedButtonT4", 
				Xfwflib.Xt_XfwfButtonWidgetClass (),
				_rowcolOrientationSwitch, 
				new Arg []
				{
					new Arg 
					(
					      	XtNames.XtNlabel, 
					      	X11Utils.StringToSByteArray ("D    D\n\nD    D\0")
					), 
					new Arg 
					(
					      	XtNames.XtNborderWidth, 	0
					), 
					new Arg 
					(
					      	XtNames.XtNwidth, 		60
					), 
					new Arg 
					(
					      	XtNames.XtNheight, 		60
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeWidth, 	5
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNinnerOffset, 	0
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNhighlightThickness, 	0
					)
				},
				8
			);
			  
			Xtlib.XtCreateManagedWidget 
			(
				"RowColMovedButtonT5", 
				Xfwflib.Xt_XfwfButtonWidgetClass (),
				_rowcolOrientationSwitch, 
				new Arg []
				{
					new Arg 
					(
					      	XtNames.XtNlabel, 
					      	X11Utils.StringToSByteArray ("E    E\n\nE    E\0")
					), 
					new Arg 
					(
					      	XtNames.XtNborderWidth, 	0
					), 
					new Arg 
					(
					      	XtNames.XtNwidth, 		60
					), 
					new Arg 
					(
					      	XtNames.XtNheight, 		60
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeWidth, 	5
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNinnerOffset, 	0
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNhighlightThickness, 	0
					)
				},
				8
			);
			  
			Xtlib.XtCreateManagedWidget 
			(
				"RowColMovedButtonT6", 
				Xfwflib.Xt_XfwfButtonWidgetClass (),
				_rowcolOrientationSwitch, 
				new Arg []
				{
					new Arg 
					(
					      	XtNames.XtNlabel, 
					      	X11Utils.StringToSByteArray ("F    F\n\nF    F\0")
					), 
					new Arg 
					(
					      	XtNames.XtNborderWidth, 	0
					), 
					new Arg 
					(
					      	XtNames.XtNwidth, 		60
					), 
					new Arg 
					(
					      	XtNames.XtNheight, 		60
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeWidth, 	5
					),
					new Arg 
					(
					      	XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNinnerOffset, 	0
					), 
					new Arg 
					(
					      	XfwfNames.XfwfNhighlightThickness, 	0
					)
				},
				8
			);

			// Test box for grouped toggles and two radio groups.
			IntPtr radioGroupTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	radioGroupTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfRadioGroup tests...        \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);


			// Plain XfwfGroup with two columns that shrinks to fit; its toggles come from the
			// SimpleGroup fallback entries and log both on and off transitions.
			IntPtr simpleGroup =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.SimpleGroupName, 
				Xfwflib.Xt_XfwfGroupWidgetClass (),
				  radioGroupTestBox, 
				  new Arg []
				  {
					  new Arg 
					  (
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("XfwfGroup with toggles // Fruits:\0")
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNlocation, 
					      X11Utils.StringToSByteArray ("5 5 140 50\0")
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNcolumns, 	2
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNshrinkToFit, 	1
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNframeWidth, 	2
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNinnerOffset, 	2
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNouterOffset, 	5
					  )
				  }, 
				  8
			);
  
			// Each group toggle gets its own callback pointer but shares GroupTogglePressCallback,
			// which only logs the widget name.
			IntPtr subToggle1 =
			Xtlib.XtCreateManagedWidget 
			(
				"GroupToggleButtonT1", 
				Xfwflib.Xt_XfwfToggleWidgetClass (),
				simpleGroup, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("orange\0")
					)
				}, 
				1
			);
			// Registered for on and off alike; the TRUE/FALSE client data is passed but
			// GroupTogglePressCallback does not read it.
			callback = CallBackMarshaler.Add(subToggle1, new XtCallbackProc (GroupTogglePressCallback));
			Xtlib.XtAddCallback
			(
				subToggle1,
				XfwfNames.XfwfNonCallback,
			     	callback, 
			     	(IntPtr)TRUE
			);            
			Xtlib.XtAddCallback
			(
				subToggle1,
				XfwfNames.XfwfNoffCallback,
			     	callback, 
			     	(IntPtr)FALSE
			);            
  
			IntPtr subToggle2 =
			Xtlib.XtCreateManagedWidget 
			(
				"GroupToggleButtonT2", 
				Xfwflib.Xt_XfwfToggleWidgetClass (),
				simpleGroup, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("apple\0")
					)
				}, 
				1
			);
			callback = CallBackMarshaler.Add(subToggle2, new XtCallbackProc (GroupTogglePressCallback));
			Xtlib.XtAddCallback
			(
				subToggle2,
				XfwfNames.XfwfNonCallback,
			     	callback, 
			     	(IntPtr)TRUE
			);            
			Xtlib.XtAddCallback
			(
				subToggle2,
				XfwfNames.XfwfNoffCallback,
			     	callback, 
			     	(IntPtr)FALSE
			);            
			
			IntPtr subToggle3 =
			Xtlib.XtCreateManagedWidget 
			(
				"GroupToggleButtonT3", 
				Xfwflib.Xt_XfwfToggleWidgetClass (),
				simpleGroup, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("melon\0")
					)
				}, 
				1
			);
			callback = CallBackMarshaler.Add(subToggle3, new XtCallbackProc (GroupTogglePressCallback));
			Xtlib.XtAddCallback
			(
				subToggle3,
				XfwfNames.XfwfNonCallback,
			     	callback, 
			     	(IntPtr)TRUE
			);            
			Xtlib.XtAddCallback
			(
				subToggle3,
				XfwfNames.XfwfNoffCallback,
			     	callback, 
			     	(IntPtr)FALSE
			);            
			
			IntPtr subToggle4 =
			Xtlib.XtCreateManagedWidget 
			(
				"GroupToggleButtonT4", 
				Xfwflib.Xt_XfwfToggleWidgetClass (),
				simpleGroup, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("grapefruit\0")
					)
				}, 
				1
			);
			callback = CallBackMarshaler.Add(subToggle4, new XtCallbackProc (GroupTogglePressCallback));
			Xtlib.XtAddCallback
			(
				subToggle4,
				XfwfNames.XfwfNonCallback,
			     	callback, 
			     	(IntPtr)TRUE
			);            
			Xtlib.XtAddCallback
			(
				subToggle4,
				XfwfNames.XfwfNoffCallback,
			     	callback, 
			     	(IntPtr)FALSE
			);            
			
			IntPtr subToggle5 =
			Xtlib.XtCreateManagedWidget 
			(
				"GroupToggleButtonT5", 
				Xfwflib.Xt_XfwfToggleWidgetClass (),
				simpleGroup, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("strawberry\0")
					)
				}, 
				1
			);
			callback = CallBackMarshaler.Add(subToggle5, new XtCallbackProc (GroupTogglePressCallback));
			Xtlib.XtAddCallback
			(
				subToggle5,
				XfwfNames.XfwfNonCallback,
			     	callback, 
			     	(IntPtr)TRUE
			);            
			Xtlib.XtAddCallback
			(
				subToggle5,
				XfwfNames.XfwfNoffCallback,
			     	callback, 
			     	(IntPtr)FALSE
			);            
			
			IntPtr subToggle6 =
			Xtlib.XtCreateManagedWidget 
			(
				"GroupToggleButtonT6", 
				Xfwflib.Xt_XfwfToggleWidgetClass (),
				simpleGroup, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("banana\0")
					)
				}, 
				1
			);
			callback = CallBackMarshaler.Add(subToggle6, new XtCallbackProc (GroupTogglePressCallback));
			Xtlib.XtAddCallback
			(
				subToggle6,
				XfwfNames.XfwfNonCallback,
			     	callback, 
			     	(IntPtr)TRUE
			);            
			Xtlib.XtAddCallback
			(
				subToggle6,
				XfwfNames.XfwfNoffCallback,
			     	callback, 
			     	(IntPtr)FALSE
			);            
			
  
			// The labels array becomes the radio group's XfwfNlabels; the group creates one toggle
			// per entry, which the loop below finds as children.
			string [] radio1Labels = 
			{
				"plum",
				"cranberry",
				"cherry",
				"banana",
				""
			};

			// Two columns, starting with entry 1 selected, with the release selection style;
			// shrinkToFit is off, so it keeps the 260 by 75 size from its location string.
			IntPtr radioGroup1 =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.RadioGroup1Name, 
				Xfwflib.Xt_XfwfRadioGroupWidgetClass (),
				  radioGroupTestBox, 
				  new Arg []
				  {
					  new Arg 
					  (
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("XfwfRadioGroup // Fruits:\0")
					  ), 
					  new Arg 
					  (
					     XfwfNames.XfwfNlocation, 
					     X11Utils.StringToSByteArray ("5 5 260 75\0")
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNcolumns, 	2
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNlabels, 	radio1Labels
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNselection, 	1
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNselectionStyle, 	Xfwflib.XFWF_RELEASE
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNshrinkToFit, 	0
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNframeWidth, 	2
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNinnerOffset,	8
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNouterOffset, 	5
					  )
				  }, 
				  11
			);
			{
			// The radio group creates its toggles itself, so callbacks can only be attached by
			// walking its children after creation.
			int childCount = Xtlib.XtCountChildren (radioGroup1);
			for (int i = 0; i < childCount; i++)
				{
				IntPtr child = Xtlib.XtGetChild (radioGroup1, i);
				// Null child handles are skipped so a gap in the child list cannot reach
				// XtAddCallback.
				if (child != IntPtr.Zero)
				  {
				  // Only the on notification is registered for radio members, so each selection
				  // logs the newly selected entry and deselections go unreported.
				  callback = CallBackMarshaler.Add(child, new XtCallbackProc (GroupTogglePressCallback));
				  Xtlib.XtAddCallback
				  (
			     		child,
			     		XfwfNames.XfwfNonCallback,
			     		callback, 
			     		(IntPtr)TRUE
				  );            
  				  }
  				}
  			}
			
			// Street labels for the second radio group, which sets no columns or selection and so
			// runs on that widget's defaults.
			string [] radio2Labels = 
			{
				"Astraat",
				"Brugstraat",
				"Grote Markt",
				"Herestraat",
				""
			};

			// Five arguments here against eleven for the first group; layout beyond location and
			// offsets is left to defaults and fallback resources.
			IntPtr radioGroup2 =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.RadioGroup2Name, 
				Xfwflib.Xt_XfwfRadioGroupWidgetClass (),
				  radioGroupTestBox, 
				  new Arg []
				  {
					  new Arg 
					  (
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("XfwfRadioGroup // Streets:\0")
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNlocation, 
					      X11Utils.StringToSByteArray ("5 5 260 75\0")
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNlabels, 	radio2Labels
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNinnerOffset, 	8
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNouterOffset, 	5
					  )
				  }, 
				  5
			);
			{
			// Same child walk as for the first radio group: every non-null child gets an on
			// callback.
			int childCount = Xtlib.XtCountChildren (radioGroup2);
			for (int i = 0; i < childCount; i++)
				{
				IntPtr child = Xtlib.XtGetChild (radioGroup2, i);
				if (child != IntPtr.Zero)
				  {
				  callback = CallBackMarshaler.Add(child, new XtCallbackProc (GroupTogglePressCallback));
				  Xtlib.XtAddCallback
				  (
			     		child,
			     		XfwfNames.XfwfNonCallback,
			     		callback, 
			     		(IntPtr)TRUE
				  );  
				  }          
				}          
			}
			
			// Test box for the option button.
			IntPtr optButtonTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	optButtonTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfOptButton tests...         \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);
			
			// The menu argument is one string with newline-separated entries, giving three
			// choices; the label is shown until one is picked.
			IntPtr optionButton =
			Xtlib.XtCreateManagedWidget 
			(
				"OptButton", 
				Xfwflib.Xt_XfwfOptionButtonWidgetClass (),
				optButtonTestBox, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("<please select>\0")
					), 
					new Arg 
					(
					      XfwfNames.XfwfNmenu, 
					      X11Utils.StringToSByteArray ("first-choice\nsecond-choice\nthird-choice\0")
					), 
					new Arg 
					(
					      XfwfNames.XfwfNlocation, 
					      X11Utils.StringToSByteArray ("5 5 200 25\0")
					), 
					new Arg 
					(
					      XfwfNames.XfwfNinnerOffset, 	5
					), 
					new Arg 
					(
					      XfwfNames.XfwfNouterOffset, 	3
					)
				}, 
				5
			);  
			// OptionButtonPressCallback logs the index of the chosen entry when the widget
			// supplies call data.
			callback = CallBackMarshaler.Add
			(
				optionButton, 
				new XtCallbackProc (OptionButtonPressCallback)
			);
			Xtlib.XtAddCallback (optionButton, XfwfNames.XfwfNactivate, callback, IntPtr.Zero);
			
		}
		catch (Exception e)
		{
			Console.WriteLine(e.Message);
			Console.WriteLine(e.StackTrace);
			Xtlib.exit(1);
		}
	}
	
	/// <summary>
	/// Builds arrows, scrollbars, rows containers, pull-down menus, text menus and a menu bar on
	/// the second stack page. All handles except the two text menu popups stay local; those popups
	/// are stored in fields so the button action can position them.
	/// </summary>
	void FillSampleBox4(IntPtr sampleBox)
	{
		
		try
		{
			IntPtr	callback		= IntPtr.Zero;
			
			// Four 20 by 20 arrows, one per direction, all logging presses through
			// ButtonPressCallback.
			IntPtr arrowTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	arrowTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfArrow tests...             \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);

			
			IntPtr upArrow = Xtlib.XtCreateManagedWidget 
			(
				"Arrow1", 
				Xfwflib.Xt_XfwfArrowWidgetClass (),
				  arrowTestBox, 
				  new Arg []
				  {
					  new Arg 
					  (
					      XtNames.XtNborderColor, 	_darkborderPixel
					  ), 
					  new Arg 
					  (
					      XtNames.XtNwidth, 	20
					  ), 
					  new Arg 
					  (
					      XtNames.XtNheight, 	20
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNdirection, Xfwflib.XFWF_UP
					  )
				  },
				  4 
			);
			// Arrows report through the XtNcallback list, not XfwfNactivate as the Xfwf buttons
			// do.
			callback = CallBackMarshaler.Add (upArrow, new XtCallbackProc (ButtonPressCallback));
			Xtlib.XtAddCallback (upArrow, XtNames.XtNcallback, callback, IntPtr.Zero);
			
			IntPtr leftArrow = Xtlib.XtCreateManagedWidget 
			(
				"Arrow2", 
				Xfwflib.Xt_XfwfArrowWidgetClass (),
				  arrowTestBox,
				  new Arg []
				  {
					  new Arg 
					  (
					      XtNames.XtNborderColor, 	_darkborderPixel
					  ), 
					  new Arg 
					  (
					      XtNames.XtNwidth, 20
					  ), 
					  new Arg 
					  (
					      XtNames.XtNheight, 20
					  ),
					  new Arg 
					  (
					      XfwfNames.XfwfNdirection, Xfwflib.XFWF_LEFT
					  )
				  }, 
				  4 
			);
			callback = CallBackMarshaler.Add (leftArrow, new XtCallbackProc (ButtonPressCallback));
			Xtlib.XtAddCallback (leftArrow, XtNames.XtNcallback, callback, IntPtr.Zero);
			
			IntPtr downArrow = Xtlib.XtCreateManagedWidget 
			(
				"Arrow3", 
				Xfwflib.Xt_XfwfArrowWidgetClass (),
				  arrowTestBox, 
				  new Arg []
				  {
					  new Arg 
					  (
					      XtNames.XtNborderColor, 	_darkborderPixel
					  ), 
					  new Arg 
					  (
					      XtNames.XtNwidth, 20
					  ), 
					  new Arg 
					  (
					      XtNames.XtNheight, 20
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNdirection, Xfwflib.XFWF_DOWN
					  )
				  }, 
				  4 
			);
			callback = CallBackMarshaler.Add (downArrow, new XtCallbackProc (ButtonPressCallback));
			Xtlib.XtAddCallback (downArrow, XtNames.XtNcallback, callback, IntPtr.Zero);           

			IntPtr rightArrow = Xtlib.XtCreateManagedWidget 
			(
				"Arrow4", 
				Xfwflib.Xt_XfwfArrowWidgetClass (),
				  arrowTestBox, 
				  new Arg []
				  {
					  new Arg 
					  (
					      XtNames.XtNborderColor, 	_darkborderPixel
					  ), 
					  new Arg 
					  (
					      XtNames.XtNwidth, 20
					  ), 
					  new Arg 
					  (
					      XtNames.XtNheight, 20
					  ), 
					  new Arg 
					  (
					      XfwfNames.XfwfNdirection, Xfwflib.XFWF_RIGHT
					  )
				  }, 
				  4 
			);
			callback = CallBackMarshaler.Add (rightArrow, new XtCallbackProc (ButtonPressCallback));
			Xtlib.XtAddCallback (rightArrow, XtNames.XtNcallback, callback, IntPtr.Zero);           


			// Holds three vertical scrollbars, then a nested box with three horizontal ones, and
			// two key descriptions.
			IntPtr scrollbarTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	scrollbarTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfScrollbar (gray), Xfwf-    \nVScrollbar (dark red) and Xfwf-\nHScrollbar (dark green) tests...\0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);
			
			// Gray XfwfScrollbar, vertical, 20 by 98, with increment 0.02, so one step moves the
			// thumb by 2 percent.
			IntPtr scroll1 =
			Xtlib.XtCreateManagedWidget
			(
				"Scroll1", 
				Xfwflib.Xt_XfwfScrollbarWidgetClass (),
				scrollbarTestBox,
				new Arg []
				{
					new Arg 
					(
						XtNames.XtNborderColor, 	_darkborderPixel
					), 
					new Arg
					(
						XtNames.XtNwidth, 20
					), 
					new Arg
					(
						XtNames.XtNheight, 98
					), 
					new Arg
					(
						XfwfNames.XfwfNincrement, 0.02f
					), 
					new Arg
					(
						XfwfNames.XfwfNvertical, TRUE
					)
				},
				5
			);
			
			// Initial thumb at position 0.4 with size 0.2, the same for all six scrollbars.
			Xfwflib.XfwfSetScrollbar (scroll1, 0.4f, 0.2f);
			
			// ScrollbarScrollCallback handles all six scrollbars; it tells them apart only by the
			// widget it receives.
			callback = CallBackMarshaler.Add (scroll1, new XtCallbackProc (ScrollbarScrollCallback));
			
			Xtlib.XtAddCallback
			(
				scroll1,
				XfwfNames.XfwfNscrollCallback,
			     	callback, 
			     	IntPtr.Zero
			);

			// VScrollbar variant drawn in dark red via XfwfNscrollbarForeground.
			IntPtr scroll2 =
			Xtlib.XtCreateManagedWidget
			(
				"Scroll2", 
				Xfwflib.Xt_XfwfVScrollbarWidgetClass (),
				scrollbarTestBox,
				new Arg []
				{
					new Arg 
					(
						XtNames.XtNborderColor, 	_darkborderPixel
					), 
					new Arg 
					(
						XtNames.XtNwidth, 20
					), 
					new Arg 
					(
						XtNames.XtNheight, 98
					), 
					new Arg 
					(
						XfwfNames.XfwfNscrollbarForeground, 	_darkredPixel
					), 
					new Arg 
					(
						XfwfNames.XfwfNincrement, 0.02f
					), 
					new Arg 
					(
						XfwfNames.XfwfNvertical, TRUE
					)
				}, 
				6
			);
			
			Xfwflib.XfwfSetScrollbar (scroll2, 0.4f, 0.2f);
			
			callback = CallBackMarshaler.Add (scroll2, new XtCallbackProc (ScrollbarScrollCallback));
			
			Xtlib.XtAddCallback
			(
				scroll2,
				XfwfNames.XfwfNscrollCallback,
			     	callback, 
			     	IntPtr.Zero
			);

			// HScrollbar variant drawn in dark green; sizes and flags repeat those of the other
			// two vertical entries.
			IntPtr scroll3 =
			Xtlib.XtCreateManagedWidget
			(
				"Scroll3", 
				Xfwflib.Xt_XfwfHScrollbarWidgetClass (),
				scrollbarTestBox,
				new Arg []
				{
					new Arg 
					(
						XtNames.XtNborderColor, 	_darkborderPixel
					), 
					new Arg 
					(
						XtNames.XtNwidth, 20
					), 
					new Arg 
					(
						XtNames.XtNheight, 98
					), 
					new Arg 
					(
						XfwfNames.XfwfNscrollbarForeground, 	_darkgreenPixel
					),  
					new Arg 
					(
						XfwfNames.XfwfNincrement, 0.02f
					), 
					new Arg 
					(
						XfwfNames.XfwfNvertical, TRUE
					)
				}, 
				6
			);
			
			Xfwflib.XfwfSetScrollbar (scroll3, 0.4f, 0.2f);
			
			callback = CallBackMarshaler.Add (scroll3, new XtCallbackProc (ScrollbarScrollCallback));
			
			Xtlib.XtAddCallback
			(
				scroll3,
				XfwfNames.XfwfNscrollCallback,
			     	callback, 
			     	IntPtr.Zero
			);

			// Inner Xaw box named like the row/column test so its fallback styling applies; it
			// groups the three 98 by 20 horizontal scrollbars.
			IntPtr rowcol2TestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.RowcolOrientationName, 
				Xtlib.XawBoxWidgetClass (),
				scrollbarTestBox, 
				new Arg []
				{
					new Arg 
					(
						XtNames.XtNborderWidth, 	0
					), 
					new Arg 
					(
						XtNames.XtNbackground, 		_backgroundPixel
					)
				}, 
				2
			);

			// Horizontal counterpart of Scroll1, with XfwfNvertical FALSE and width and height
			// swapped.
			IntPtr scroll4 =
			Xtlib.XtCreateManagedWidget
			(
				"Scroll4", 
				Xfwflib.Xt_XfwfScrollbarWidgetClass (),
				rowcol2TestBox,
				new Arg []
				{
					new Arg 
					(
						XtNames.XtNborderColor, 	_darkborderPixel
					), 
					new Arg 
					(
						XtNames.XtNwidth, 98
					), 
					new Arg 
					(
						XtNames.XtNheight, 20
					),
					new Arg
					(
						XfwfNames.XfwfNincrement, 0.02f
					),
					new Arg 
					(
						XfwfNames.XfwfNvertical, FALSE
					)
				}, 
				5
			);
			
			// Same 0.4 position and 0.2 size as the vertical scrollbars.
			Xfwflib.XfwfSetScrollbar (scroll4, 0.4f, 0.2f);
			
			callback = CallBackMarshaler.Add (scroll4, new XtCallbackProc (ScrollbarScrollCallback));
			
			Xtlib.XtAddCallback
			(
				scroll4,
				XfwfNames.XfwfNscrollCallback,
			     	callback, 
			     	IntPtr.Zero
			);

			// Horizontal VScrollbar variant in dark red.
			IntPtr scroll5 =
			Xtlib.XtCreateManagedWidget
			(
				"Scroll5", 
				Xfwflib.Xt_XfwfVScrollbarWidgetClass (),
				rowcol2TestBox,
				new Arg []
				{
					new Arg 
					(
						XtNames.XtNborderColor, 	_darkborderPixel
					), 
					new Arg 
					(
						XtNames.XtNwidth, 98
					), 
					new Arg 
					(
						XtNames.XtNheight,20
					), 
					new Arg 
					(
						XfwfNames.XfwfNscrollbarForeground,	_darkredPixel
					), 
					new Arg 
					(
						XfwfNames.XfwfNincrement, 0.02f
					), 
					new Arg 
					(
						XfwfNames.XfwfNvertical, FALSE
					)
				}, 
				6
			);
			
			Xfwflib.XfwfSetScrollbar (scroll5, 0.4f, 0.2f);
			
			callback = CallBackMarshaler.Add (scroll5, new XtCallbackProc (ScrollbarScrollCallback));
			
			Xtlib.XtAddCallback
			(
				scroll5,
				XfwfNames.XfwfNscrollCallback,
			     	callback, 
			     	IntPtr.Zero
			);

			// Horizontal HScrollbar variant in dark green.
			IntPtr scroll6 =
			Xtlib.XtCreateManagedWidget
			(
				"Scroll6", 
				Xfwflib.Xt_XfwfHScrollbarWidgetClass (),
				rowcol2TestBox,
				new Arg []
				{
					new Arg 
					(
						XtNames.XtNborderColor, 	_darkborderPixel
					),  
					new Arg 
					(
						XtNames.XtNwidth, 98
					), 
					new Arg 
					(
						XtNames.XtNheight, 20
					), 
					new Arg 
					(
						XfwfNames.XfwfNscrollbarForeground, 	_darkgreenPixel
					), 
					new Arg 
					(
						XfwfNames.XfwfNincrement, 0.02f
					), 
					new Arg 
					(
						XfwfNames.XfwfNvertical, FALSE
					)
				}, 
				6
			);
			
			Xfwflib.XfwfSetScrollbar (scroll6, 0.4f, 0.2f);
			
			callback = CallBackMarshaler.Add (scroll6, new XtCallbackProc (ScrollbarScrollCallback));
			
			Xtlib.XtAddCallback
			(
				scroll6,
				XfwfNames.XfwfNscrollCallback,
			     	callback, 
			     	IntPtr.Zero
			);
			
			// Key list for horizontal scrolling in dark red; both descriptions share the name
			// ScrollDescription.
			Xtlib.XtCreateManagedWidget
			(
				"ScrollDescription", 
				Xtlib.XawLabelWidgetClass (),
				scrollbarTestBox,
				new Arg []
				{
					new Arg 
					(
						XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Use also keys\n- cursor Left\n- cursor Right\n- <Ctrl>+Left\n- <Ctrl>+Right\n- PageUp\n- PageDn\n- <Ctrl>+PageUp\n- <Ctrl>+PageDown\n- Home\n- <Shift>+Home\n- End\n- <Shift>+End\0")
					),
					new Arg 
					(
						XtNames.XtNbackground, 	_backgroundPixel
					),
					new Arg 
					(
						XtNames.XtNforeground, 	_darkredPixel
					), 
					new Arg 
					(
						XtNames.XtNborderColor, _lightborderPixel
					), 
					new Arg 
					(
						XtNames.XtNborderWidth, 0
					)
				},
				5
			);

			// Matching key list for vertical scrolling in dark green.
			Xtlib.XtCreateManagedWidget
			(
				"ScrollDescription", 
				Xtlib.XawLabelWidgetClass (),
				scrollbarTestBox,
				new Arg []
				{
					new Arg 
					(
						XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Use also keys\n- cursor Up\n- cursor Down\n- <Ctrl>+Up\n- <Ctrl>+Down\n- PageUp\n- PageDn\n- <Ctrl>+PageUp\n- <Ctrl>+PageDown\n- Home\n- <Shift>+Home\n- End\n- <Shift>+End\0")
					),
					new Arg 
					(
						XtNames.XtNbackground, 	_backgroundPixel
					),
					new Arg 
					(
						XtNames.XtNforeground, 	_darkgreenPixel
					), 
					new Arg 
					(
						XtNames.XtNborderColor, _lightborderPixel
					), 
					new Arg 
					(
						XtNames.XtNborderWidth, 0
					)
				},
				5
			);


			// Compares two XfwfRows containers of the same size that differ only in XfwfNalignTop.
			IntPtr rowsTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	rowsTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfRows tests...              \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);

			// alignTop FALSE: the 35-high button lines up with the bottom of the 45-high one, as
			// its label says.
			IntPtr rowsGroup1 =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xfwflib.Xt_XfwfRowsWidgetClass (),
				rowsTestBox, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNwidth, 	260
					), 
					new Arg 
					(
					      XtNames.XtNheight, 	55
					), 
					new Arg 
					(
					      XfwfNames.XfwfNalignTop, 	FALSE
					)
				}, 
				3
			);
			  
			// Buttons of different heights (45 and 35) make the alignment visible.
			Xtlib.XtCreateManagedWidget 
			(
				"RowButton1", 
				Xfwflib.Xt_XfwfButtonWidgetClass (),
				rowsGroup1, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("RowButton 1\0")
					), 
					new Arg 
					(
					      XtNames.XtNwidth, 	100
					), 
					new Arg 
					(
					      XtNames.XtNheight, 	45
					), 
					new Arg 
					(
					      XtNames.XtNborderWidth, 	0
					), 
					new Arg 
					(
					      XfwfNames.XfwfNframeWidth, 	3
					), 
					new Arg 
					(
					      XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					), 
					new Arg 
					(
					      XfwfNames.XfwfNinnerOffset, 	0
					), 
					new Arg 
					(
				     		 XfwfNames.XfwfNhighlightThickness, 	0
					)
				}, 
				8
			);
				
			Xtlib.XtCreateManagedWidget 
			(
				"RowButton2", 
				Xfwflib.Xt_XfwfButtonWidgetClass (),
				rowsGroup1, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("Bottom alignment\0")
					), 
					new Arg 
					(
					      XtNames.XtNwidth, 	150
					), 
					new Arg 
					(
					      XtNames.XtNheight, 	35
					), 
					new Arg 
					(
					      XtNames.XtNborderWidth, 	0
					), 
					new Arg 
					(
					      XfwfNames.XfwfNframeWidth, 	3
					), 
					new Arg 
					(
					      XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					), 
					new Arg 
					(
					      XfwfNames.XfwfNinnerOffset, 	0
					), 
					new Arg 
					(
				     		 XfwfNames.XfwfNhighlightThickness, 	0
					)
				}, 
				8
			);
			  
			// Same container with alignTop TRUE, so both buttons share a top edge.
			IntPtr rowsGroup2 =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xfwflib.Xt_XfwfRowsWidgetClass (),
				rowsTestBox, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNwidth, 	260
					), 
					new Arg 
					(
					      XtNames.XtNheight, 	55
					), 
					new Arg 
					(
					      XfwfNames.XfwfNalignTop, 	TRUE
					)
				}, 
				3
			);
			  
			Xtlib.XtCreateManagedWidget 
			(
				"RowButton3", 
				Xfwflib.Xt_XfwfButtonWidgetClass (),
				rowsGroup2, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("RowButton 3\0")
					), 
					new Arg 
					(
					      XtNames.XtNwidth, 	100
					), 
					new Arg 
					(
					      XtNames.XtNheight, 	45
					), 
					new Arg 
					(
					      XtNames.XtNborderWidth, 	0
					), 
					new Arg 
					(
					      XfwfNames.XfwfNframeWidth, 	3
					), 
					new Arg 
					(
					      XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					), 
					new Arg 
					(
					      XfwfNames.XfwfNinnerOffset, 	0
					), 
					new Arg 
					(
				     		 XfwfNames.XfwfNhighlightThickness, 	0
					)
				}, 
				8
			);
			  
			Xtlib.XtCreateManagedWidget 
			(
				"RowButton4", 
				Xfwflib.Xt_XfwfButtonWidgetClass (),
				rowsGroup2, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("Top alignment\0")
					), 
					new Arg 
					(
					      XtNames.XtNwidth, 	150
					), 
					new Arg 
					(
					      XtNames.XtNheight, 	35
					), 
					new Arg 
					(
					      XtNames.XtNborderWidth, 	0
					), 
					new Arg 
					(
					      XfwfNames.XfwfNframeWidth, 	3
					), 
					new Arg 
					(
					      XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					), 
					new Arg 
					(
					      XfwfNames.XfwfNinnerOffset, 	0
					), 
					new Arg 
					(
				     		 XfwfNames.XfwfNhighlightThickness, 	0
					)
				}, 
				8
			);


			// Test box for pull-down menus placed in a row/column container.
			IntPtr rowColMenusBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	rowColMenusBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfRowCol/PullDown tests...   \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);

			// 250 by 32 row/column at 5,5 that lays out the two pull-downs side by side.
			IntPtr menuRowCol =
			Xtlib.XtCreateManagedWidget 
			(
				"MenuRowCol", 
				Xfwflib.Xt_XfwfRowColWidgetClass (),
				rowColMenusBox, 
				new Arg []
				{
					new Arg 
					(
					      XfwfNames.XfwfNlocation, 
					      X11Utils.StringToSByteArray ("5 5 250 32\0")
					),
					new Arg 
					(
					      XfwfNames.XfwfNframeWidth, 	3
					),
					new Arg 
					(
					      XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					)
				}, 
				3
			);

			// Menu entries are given as one newline-separated string; the hotkey string uses
			// translation syntax, here Alt with key 1.
			IntPtr pullDown = 	  
			Xtlib.XtCreateManagedWidget 
			(
				"PullDown1", 
				Xfwflib.Xt_XfwfPullDownWidgetClass (),
				menuRowCol, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("Menu 1\0")
					), 
					new Arg 
					(
					      XfwfNames.XfwfNhotkey, 	X11Utils.StringToSByteArray ("Alt<Key>1\0")
					), 
					new Arg 
					(
					      XfwfNames.XfwfNmenu, 	X11Utils.StringToSByteArray ("_File\0")
					)
				}, 
				3
			);
			// Both pull-downs report selections through XfwfNactivate to PullDownSelectCallback,
			// which logs the chosen label when call data is supplied.
			callback = CallBackMarshaler.Add (pullDown, new XtCallbackProc (PullDownSelectCallback));
			Xtlib.XtAddCallback (pullDown, XfwfNames.XfwfNactivate, callback, IntPtr.Zero);

			// Four-entry menu on Alt+2.
			IntPtr pullDown1 = 	  
			Xtlib.XtCreateManagedWidget 
			(
				"PullDown2", 
				Xfwflib.Xt_XfwfPullDownWidgetClass (),
				menuRowCol, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("Menu 2\0")
					), 
					new Arg 
					(
					      XfwfNames.XfwfNhotkey, 	X11Utils.StringToSByteArray ("Alt<Key>2\0")
					), 
					new Arg 
					(
					      XfwfNames.XfwfNmenu, 	X11Utils.StringToSByteArray ("_first item\ns_econd item\nth_ird item\nfou_rth item\0")
					)
				}, 
				3
			);
			callback = CallBackMarshaler.Add (pullDown1, new XtCallbackProc (PullDownSelectCallback));
			Xtlib.XtAddCallback (pullDown1, XfwfNames.XfwfNactivate, callback, IntPtr.Zero);


			// Test box for text menus opened as popups by button presses.
			IntPtr textMenuTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	textMenuTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfTextMenu tests...          \nVery good for context menu.\0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);

			// Plain Xfwf button that only opens TextMenu1; its default translations are overridden
			// below.
			IntPtr textMenuStarter1 =	  
			Xtlib.XtCreateManagedWidget 
			(
				"TextMenuStarter1", 
				Xfwflib.Xt_XfwfButtonWidgetClass (),
				textMenuTestBox, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("Text Menu 1\0")
					), 
					new Arg 
					(
					      XtNames.XtNborderWidth, 	0
					), 
					new Arg 
					(
					      XtNames.XtNwidth, 	120
					), 
					new Arg 
					(
					      XtNames.XtNheight, 	25
					), 
					new Arg 
					(
					      XfwfNames.XfwfNframeWidth, 	3
					), 
					new Arg 
					(
					      XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					), 
					new Arg 
					(
					      XfwfNames.XfwfNinnerOffset, 	0
					), 
					new Arg
					(
					      XfwfNames.XfwfNhighlightThickness, 	0
					      )
				}, 
				      8
			);
			  
			// Popup shells are children of _shell and are not managed; XtMenuPopup finds them by
			// name from the starter buttons, which are descendants of the shell.
			_textMenu1 =	  
			Xtlib.XtCreatePopupShell 
			(
				XfwfWindow.TextMenu1Name, 
				Xfwflib.Xt_XfwfTextMenuWidgetClass (), 
				_shell,
				new Arg []
				{
					new Arg
					(
						 XfwfNames.XfwfNmenu, 	X11Utils.StringToSByteArray ("A _Zeroth item\nA Firs_t item\nA _Second item\nA _Third item\n-----------\nA _Close\0")
					)
				}, 
				1
			);
			//
			// Text menu starter 2
			//
			IntPtr textMenuStarter2 =	  
			Xtlib.XtCreateManagedWidget 
			(
				"TextMenuStarter2", 
				Xfwflib.Xt_XfwfButtonWidgetClass (),
				textMenuTestBox, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("Text Menu 2\0")
					), 
					new Arg 
					(
					      XtNames.XtNborderWidth, 	0
					), 
					new Arg 
					(
					      XtNames.XtNwidth, 	120
					), 
					new Arg 
					(
					      XtNames.XtNheight, 	25
					), 
					new Arg 
					(
					      XfwfNames.XfwfNframeWidth, 	3
					), 
					new Arg 
					(
					      XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					), 
					new Arg 
					(
					      XfwfNames.XfwfNinnerOffset, 	0
					), 
					new Arg
					(
					      XfwfNames.XfwfNhighlightThickness, 	0
					      )
				}, 
				      8
			);
			  
			// Second popup with its own entries, opened from TextMenuStarter2.
			_textMenu2 =	  
			Xtlib.XtCreatePopupShell 
			(
				XfwfWindow.TextMenu2Name, 
				Xfwflib.Xt_XfwfTextMenuWidgetClass (), 
				_shell,
				new Arg []
				{
					new Arg
					(
						XfwfNames.XfwfNmenu,
					      	X11Utils.StringToSByteArray ("B _Zeroth item\nB Firs_t item\nB _Second item\nB _Third item\n-----------\nB E_xit\0")
					)
				}, 
				1
			);
			//
			// Add action(s)
			//
			XtActionsRec [] menuButtonPress = 
			{
				new XtActionsRec
				( 
					X11Utils.StringToSByteArray ("TextMenuButtonPressAction\0"), 
					ActionMarshaler.ActionProc
				)
			};
			// Registers the action name used in the translations below, routing it to
			// ActionMarshaler.ActionProc; it must be registered before the translation table
			// naming it is parsed.
			Xtlib.XtAppAddActions (AppContext, menuButtonPress, 1);
			// Ties TextMenuButtonPressAction to this starter button for ButtonPress, so
			// ActionMarshaler can dispatch the registered action to it.
			ActionMarshaler.Add 
			(
				textMenuStarter1, 
				XEventName.ButtonPress, 
				new XtActionProc (TextMenuButtonPressAction)
			);
			// Actions run left to right: the popup is moved to the pointer first, then XtMenuPopup
			// shows it; reversing them would show the menu before it is positioned. The parameter
			// names which popup to use.
			string transTable = "<BtnDown>: TextMenuButtonPressAction(TextMenu1) XtMenuPopup(TextMenu1)\0";
			IntPtr transl = Xtlib.XtParseTranslationTable (transTable);
			// Override, rather than replace, keeps the button's other translations and puts
			// button-down handling in front.
			Xtlib.XtOverrideTranslations (textMenuStarter1, transl);

			ActionMarshaler.Add 
			(
				textMenuStarter2, 
				XEventName.ButtonPress, 
				new XtActionProc (TextMenuButtonPressAction)
			);
			// Same pattern for the second menu; the action parameter and the XtMenuPopup argument
			// must both equal TextMenu2Name.
			transTable = "<BtnDown>: TextMenuButtonPressAction(TextMenu2) XtMenuPopup(TextMenu2)\0";
			transl = Xtlib.XtParseTranslationTable (transTable);
			Xtlib.XtOverrideTranslations (textMenuStarter2, transl);


			// Test box for a menu bar carrying two pull-downs.
			IntPtr menuBarTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	menuBarTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfMenuBar tests...           \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);

			IntPtr menuBar =	  
			Xtlib.XtCreateManagedWidget 
			(
				"MenuBar", 
				Xfwflib.Xt_XfwfMenuBarWidgetClass (),
			  	menuBarTestBox, 
			  	new Arg []
			  	{
				  	new Arg 
				  	(
				      		XtNames.XtNborderWidth, 	0
				    	), 
				    	new Arg 
				    	(
				      		XtNames.XtNwidth, 		250
				    	), 
				    	new Arg 
				    	(
				      		XtNames.XtNheight, 		32
				    	), 
				    	new Arg 
				    	(
				      		XfwfNames.XfwfNframeWidth, 	3
				    	), 
				    	new Arg 
				    	(
				      		XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
				    	), 
				    	new Arg 
				    	(
				      		XfwfNames.XfwfNinnerOffset, 	0
				    	), 
				    	new Arg
				    	(
				      		XfwfNames.XfwfNhighlightThickness, 	0
				      	)
				}, 
			      	7
			);
			  
			// Pull-down in the menu bar on Ctrl+1 with the days of the week as entries.
			IntPtr pullDown2 =	  
			Xtlib.XtCreateManagedWidget 
			(
				"TextMenu3", 
				Xfwflib.Xt_XfwfPullDownWidgetClass (),
				menuBar, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("MenuBar Menu 1   \0")
					), 
					new Arg 
					(
					      XfwfNames.XfwfNhotkey, 	X11Utils.StringToSByteArray ("<Ctrl>1\0")
					), 
					new Arg 
					(
					      XfwfNames.XfwfNmenu, 	X11Utils.StringToSByteArray ("_Monday\n_Tuesday\n_Wednesday\nT_hursday\n_Friday\nS_aturday\n-\nS_unday\0")
					)
				},
				3
			);
			// Menu bar pull-downs report through XfwfNchangeSelection instead of XfwfNactivate and
			// use TextMenuChangeSelectionCallback.
			callback = CallBackMarshaler.Add(pullDown2, new XtCallbackProc (TextMenuChangeSelectionCallback));
			Xtlib.XtAddCallback (pullDown2, XfwfNames.XfwfNchangeSelection, callback, IntPtr.Zero);

			// Second pull-down on Ctrl+2 listing months.
			IntPtr pullDown3 =	  
			Xtlib.XtCreateManagedWidget 
			(
				"TextMenu4", 
				Xfwflib.Xt_XfwfPullDownWidgetClass (),
				menuBar, 
				new Arg []
				{
					new Arg 
					(
					      XtNames.XtNlabel, 
					      X11Utils.StringToSByteArray ("MenuBar Menu 2\0")
					), 
					new Arg 
					(
					      XfwfNames.XfwfNhotkey, 	X11Utils.StringToSByteArray ("<Ctrl>2\0")
					), 
					new Arg 
					(
					      XfwfNames.XfwfNmenu, 	X11Utils.StringToSByteArray ("_January\n_February\n_March\n_April\nMa_y\nJu_ne\nJu_ly\nAugus_t\0")
					)
				}, 
				3
			);
			callback = CallBackMarshaler.Add(pullDown3, new XtCallbackProc (TextMenuChangeSelectionCallback));
			Xtlib.XtAddCallback (pullDown3, XfwfNames.XfwfNchangeSelection, callback, IntPtr.Zero);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				Console.WriteLine(e.StackTrace);
				Xtlib.exit(1);
			}

	}
	
	/// <summary>
	/// Builds a tabs test with four XfwfTabs widgets around a switching label, a scrolled window
	/// around a long Xaw label, and a three-part scrolled window with header labels and
	/// multi-lists. Tab changes are handled by TabActivateCallback through _tabTestSwitchingText.
	/// </summary>
	void FillSampleBox5(IntPtr sampleBox)
	{
		try
		{
			IntPtr	callback		= IntPtr.Zero;
			
			// A 406 by 300 board gives the tabs fixed coordinates; the fractional locations below
			// resolve against it.
			IntPtr tabTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xfwflib.Xt_XfwfBoardWidgetClass (),
				sampleBox, 
				new Arg []
				{
					new Arg 
					(
					    	XtNames.XtNborderColor, 	0
					), 
					new Arg 
					(
					    	XtNames.XtNborderWidth, 	1
					),
					new Arg 
					(
					    	XfwfNames.XfwfNlocation, 	X11Utils.StringToSByteArray ("0 0 406 300\0")
					)
				}, 
				3
			);
			
							
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	tabTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfTab tests...               \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);

			// Two labels per tabs widget, matching the two _tabLabelTexts entries assigned to it.
			string [] tabsLabelsT1 ={"Introduction","Top"};
				
			// "35 25 1.0-70 30" is x 35, y 25, width 406-70 = 336, height 30, a strip above the
			// text label. The arguments match the "Top" text in _tabLabelTexts.
			IntPtr tabsT1 =
			Xtlib.XtCreateManagedWidget 
			(
				 XfwfWindow.Tab1Name, 
				 Xfwflib.Xt_XfwfTabsWidgetClass (),
				 tabTestBox, 
				 new Arg []
				 {
					 new Arg 
					 (
					    XtNames.XtNborderColor, 	_darkborderPixel
					 ), 
					 new Arg 
					 (
					    XfwfNames.XfwfNlocation, 	X11Utils.StringToSByteArray ("35 25 1.0-70 30\0")
					 ), 
					 new Arg 
					 (
					    XfwfNames.XfwfNorientation, 	Xfwflib.XFWF_TABS_ON_TOP
					 ), 
					 new Arg 
					 (
					    XfwfNames.XfwfNlabels, 	tabsLabelsT1
					 ), 
					 new Arg 
					 (
					    XfwfNames.XfwfNtextMargin, 	4
					 ), 
					 new Arg 
					 (
					    XfwfNames.XfwfNtabColor, 		_lightborderPixel
					 ), 
					 new Arg 
					 (
					    XtNames.XtNforeground, 	_darkborderPixel
					 ), 
					 new Arg 
					 (
					    XfwfNames.XfwfNframeWidth, 	1
					 ), 
					 new Arg 
					 (
					    XfwfNames.XfwfNlefttabs, 		FALSE
					 ), 
					 new Arg 
					 (
					    XfwfNames.XfwfNrighttabs, 	TRUE
					 )
				 }, 
				 10
			);
			// All four tabs widgets share TabActivateCallback, which reads the tab index from the
			// call data.
			callback = CallBackMarshaler.Add (tabsT1, new XtCallbackProc (TabActivateCallback));
			Xtlib.XtAddCallback (tabsT1, XfwfNames.XfwfNactivate, callback, IntPtr.Zero);
			
			string [] tabsLabelsT2 ={"Left","Filler"};
				
			// Left-side tabs at "5 60 30 1.0-100": 30 wide and 300-100 = 200 high, with a tab
			// width percentage of 35 and corner 6 by 3, as described by _tabLabelTexts[2].
			IntPtr tabsT2 =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.Tab2Name, 
				Xfwflib.Xt_XfwfTabsWidgetClass (),
				tabTestBox, 
				new Arg []
				{
					new Arg 
					(
					    XtNames.XtNborderColor, 	_darkborderPixel
					), 
					new Arg 
					(
					    XfwfNames.XfwfNlocation, 	X11Utils.StringToSByteArray ("5 60 30 1.0-100\0")
					), 
					new Arg 
					(
					    XfwfNames.XfwfNorientation, 	Xfwflib.XFWF_TABS_ON_LEFT
					), 
					new Arg 
					(
					    XfwfNames.XfwfNlabels, 	tabsLabelsT2
					), 
					new Arg 
					(
					    XfwfNames.XfwfNtabColor, 		_lightborderPixel
					), 
					new Arg 
					(
					    XtNames.XtNforeground, 	_darkborderPixel
					), 
					new Arg 
					(
					    XfwfNames.XfwfNtabWidthPercentage, 	35
					), 
					new Arg 
					(
					    XfwfNames.XfwfNframeWidth, 	1
					), 
					new Arg 
					(
					    XfwfNames.XfwfNcornerWidth, 	6
					), 
					new Arg 
					(
					    XfwfNames.XfwfNcornerHeight, 	3
					), 
					new Arg 
					(
					    XfwfNames.XfwfNlefttabs, 		FALSE
					), 
					new Arg 
					(
					    XfwfNames.XfwfNrighttabs, 	TRUE
					)
				}, 
				12
			);
			callback = CallBackMarshaler.Add (tabsT2, new XtCallbackProc (TabActivateCallback));
			Xtlib.XtAddCallback (tabsT2, XfwfNames.XfwfNactivate, callback, IntPtr.Zero);

			// The second label is a single space, described by _tabLabelTexts[5].
			string [] tabsLabelsT3 ={"Bottom"," "};
				
			// Bottom tabs at y 300-35 = 265, with corners set to 0 and a tab width percentage of
			// 45.
			IntPtr tabsT3 =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.Tab3Name, 
				Xfwflib.Xt_XfwfTabsWidgetClass (),
				tabTestBox, 
				new Arg []
				{
					new Arg 
					(
					    XtNames.XtNborderColor, 	_darkborderPixel
					), 
					new Arg 
					(
					    XfwfNames.XfwfNlocation, 	X11Utils.StringToSByteArray ("35 1.0-35 1.0-70 30\0")
					), 
					new Arg 
					(
					    XfwfNames.XfwfNorientation, 	Xfwflib.XFWF_TABS_ON_BOTTOM
					), 
					new Arg 
					(
					    XfwfNames.XfwfNlabels, 	tabsLabelsT3
					), 
					new Arg 
					(
					    XfwfNames.XfwfNtabColor, 		_lightborderPixel
					), 
					new Arg 
					(
					    XtNames.XtNforeground, 	_darkborderPixel
					), 
					new Arg 
					(
					    XfwfNames.XfwfNtabWidthPercentage, 	45
					), 
					new Arg 
					(
					    XfwfNames.XfwfNframeWidth, 	1
					), 
					new Arg 
					(
					    XfwfNames.XfwfNcornerWidth, 	0
					), 
					new Arg 
					(
					    XfwfNames.XfwfNcornerHeight, 	0
					), 
					new Arg 
					(
					    XfwfNames.XfwfNlefttabs, 		FALSE
					), 
					new Arg 
					(
					    XfwfNames.XfwfNrighttabs, 	TRUE
					)
				}, 
				12
			);
			callback = CallBackMarshaler.Add (tabsT3, new XtCallbackProc (TabActivateCallback));
			Xtlib.XtAddCallback (tabsT3, XfwfNames.XfwfNactivate, callback, IntPtr.Zero);

			string [] tabsLabelsT4 ={"Right","Pixel trick"};
				
			// Right-side tabs at x 406-35 = 371, mirroring the left set, with a corner height of
			// 9999 as listed in _tabLabelTexts[6].
			IntPtr tabsT4 =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.Tab4Name, 
				Xfwflib.Xt_XfwfTabsWidgetClass (),
				tabTestBox, 
				new Arg []
				{
					new Arg 
					(
					    XtNames.XtNborderColor, 	_darkborderPixel
					), 
					new Arg 
					(
					    XfwfNames.XfwfNlocation, 	X11Utils.StringToSByteArray ("1.0-35 60 30 1.0-100\0")
					), 
					new Arg 
					(
					    XfwfNames.XfwfNorientation, 	Xfwflib.XFWF_TABS_ON_RIGHT
					), 
					new Arg 
					(
					    XfwfNames.XfwfNlabels, 	tabsLabelsT4
					), 
					new Arg 
					(
					    XfwfNames.XfwfNtabColor, 		_lightborderPixel
					), 
					new Arg 
					(
					    XtNames.XtNforeground, 	_darkborderPixel
					), 
					new Arg 
					(
					    XfwfNames.XfwfNtabWidthPercentage, 	55
					), 
					new Arg 
					(
					    XfwfNames.XfwfNframeWidth, 	1
					), 
					new Arg 
					(
					    XfwfNames.XfwfNcornerWidth, 	5
					), 
					new Arg 
					(
					    XfwfNames.XfwfNcornerHeight, 	9999
					), 
					new Arg 
					(
					    XfwfNames.XfwfNlefttabs, 		FALSE
					), 
					new Arg 
					(
					    XfwfNames.XfwfNrighttabs, 	TRUE
					)
				}, 
				12
			);
			callback = CallBackMarshaler.Add (tabsT4, new XtCallbackProc (TabActivateCallback));
			Xtlib.XtAddCallback (tabsT4, XfwfNames.XfwfNactivate, callback, IntPtr.Zero);

			// Shows _tabLabelTexts[0] at start; "35 55 1.0-72 1.0-92" makes it 334 by 208, framed
			// by the four tabs widgets.
			_tabTestSwitchingText =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Text",
				Xfwflib.Xt_XfwfLabelWidgetClass (),
				tabTestBox,
				new Arg []
				{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray (_tabLabelTexts[0])
					), 
					new Arg 
					(
					   	XfwfNames.XfwfNlocation, 
						X11Utils.StringToSByteArray ("35 55 1.0-72 1.0-92")
					),    
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderColor, 
						_lightborderPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 
						1
					)
				},  
				5
			);

			// 406 by 200 board for the scrolled-window test.
			IntPtr scrollWinTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xfwflib.Xt_XfwfBoardWidgetClass (),
				sampleBox, 
				new Arg []
				{
					new Arg 
					(
					    	XtNames.XtNborderColor, 	0
					), 
					new Arg 
					(
					    	XtNames.XtNborderWidth, 	1
					),
					new Arg 
					(
					    	XfwfNames.XfwfNlocation, 	X11Utils.StringToSByteArray ("0 0 406 200\0")
					)
				}, 
				3
			);
			
							
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	scrollWinTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfScrollWin tests...         \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);
			
			// "0 20 1.0 1.0-20" puts the scrolled window below the 20-pixel title at full width
			// and 200-20 = 180 pixels high.
			IntPtr scrollWin =	  
			Xtlib.XtCreateManagedWidget 
			(
				"ScrollWin", 
				Xfwflib.Xt_XfwfScrolledWindowWidgetClass (),
			  	scrollWinTestBox, 
			  	new Arg []
			  	{
				  	new Arg 
				  	(
				      		XfwfNames.XfwfNlocation, 	X11Utils.StringToSByteArray ("0 20 1.0 1.0-20\0")
				    	), 
				    	new Arg 
				    	(
						XtNames.XtNbackground, 
						_backgroundPixel
					)
				},
				2
			);
			// Registers ScrolledWindowScrollCallback for XfwfNscrollCallback with no client data.
			callback = CallBackMarshaler.Add (scrollWin, new XtCallbackProc (ScrolledWindowScrollCallback));
			Xtlib.XtAddCallback (scrollWin, XfwfNames.XfwfNscrollCallback, callback, IntPtr.Zero);
			
			// Long multi-line text so the label is larger than the 180-pixel view and the scroll
			// bars have something to scroll.
			string scrollWinText =
				"THE FREE WIDGET FOUNDATION\n" +
				"\n" +
				"The Free Widget Foundation (FWF) was first organized in the summer of 1990, as\n" +
				"a grass-roots, all-volunteer effort to generate a publically accessible\n" +
				"repository for X widgets.  The goal of the FWF was to gather a set of\n" +
				"powerful, flexible, freely-accessible widgets, assisting programmers to\n" +
				"construct complicated user-interfaces.  Furthermore, we wanted to discourage\n" +
				"multiple parties from 'reinventing the widget' multiple times, and encourage\n" +
				"the development of a single, quality object.\n" +
				"\n" +
				"NOT ENOUGH BUILDING BLOCKS\n" +
				"\n" +
				"There are several collections of widgets available, including commercial and\n" +
				"free libraries.  Unfortunately, there is not currently a sufficiently diverse\n" +
				"set of widgets available for the wide variety of user-interface needs.\n" +
				"Additionally, some widgets have licensing costs and/or distribution\n" +
				"restrictions that make them inappropriate for inclusion in certain software\n" +
				"projects.\0";

			// The label is the scrolled window's child whose content is scrolled.
			IntPtr scrollWinLabel =	  
			Xtlib.XtCreateManagedWidget 
			(
				"ScrollWinChild", 
				Xtlib.XawLabelWidgetClass (),
			  	scrollWin, 
			  	new Arg []
			  	{
				  	new Arg 
				  	(
				      		XtNames.XtNlabel, 	X11Utils.StringToSByteArray (scrollWinText)
				    	)
				}, 
			    	1
			);
			
			
			// 406 by 229 board for the three-part scrolled window.
			IntPtr scrollWin3TestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xfwflib.Xt_XfwfBoardWidgetClass (),
				sampleBox, 
				new Arg []
				{
					new Arg 
					(
					    	XtNames.XtNborderColor, 	0
					), 
					new Arg 
					(
					    	XtNames.XtNborderWidth, 	1
					),
					new Arg 
					(
					    	XfwfNames.XfwfNlocation, 	new XtString ("0 0 406 229\0")
					)
				}, 
				3
			);
			
							
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	scrollWin3TestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						new XtString ("Some XfwfScrollWin3 tests...        \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);
			
			// Header sizes: the column header band is 22 pixels high and the row header column 50
			// pixels wide.
			IntPtr scrollWin3 =	  
			Xtlib.XtCreateManagedWidget 
			(
				"ScrollWin3", 
				Xfwflib.Xt_XfwfScrolledWindow3WidgetClass (),
			  	scrollWin3TestBox, 
			  	new Arg []
			  	{
				  	new Arg 
				  	(
				      		XfwfNames.XfwfNlocation, 	new XtString ("0 20 1.0 1.0-20\0")
				    	), 
				    	new Arg 
				    	(
						XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
				    		XfwfNames.XfwfNcolHdrHeight, 	22
				    	), 
				    	new Arg 
				    	(
						XfwfNames.XfwfNrowHdrWidth, 	50
					)
				},
				4
			);

			// Fills the corner above the row header.
			IntPtr corner =
			Xtlib.XtCreateManagedWidget 
			(
				"ScrollWin3_Corner", 
				Xfwflib.Xt_XfwfLabelWidgetClass (),
			  	scrollWin3, 
			  	new Arg []
			  	{
				  	new Arg 
				  	(
				      		XtNames.XtNlabel, 	new XtString ("login")
				    	), 
				    	new Arg 
				    	(
						XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
						XfwfNames.XfwfNalignment, 	Xfwflib.XFWF_ALIGN_TOP_LEFT
					),
					new Arg 
					(
				    		XtNames.XtNx, 0
				    	), 
				    	new Arg 
				    	(
						XtNames.XtNy, 0
					)
				},
				5
			);

			// Tab stops "50 100 280" match the content list's tab list, so the four header words
			// sit above the tab-separated columns of each row.
			IntPtr columnHeader =
			Xtlib.XtCreateManagedWidget 
			(
				"ScrollWin3_ColumnHeader", 
				Xfwflib.Xt_XfwfLabelWidgetClass (),
			  	scrollWin3, 
			  	new Arg []
			  	{
				  	new Arg 
				  	(
				      		XtNames.XtNlabel, 	new XtString ("uid\tgid\tname\tshell\0")
				    	), 
				    	new Arg 
				    	(
						XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
				    		XfwfNames.XfwfNalignment, 	Xfwflib.XFWF_ALIGN_TOP_LEFT
				    	),
				    	new Arg 
				    	(
						XfwfNames.XfwfNtabList, 	new XtString ("50 100 280")
					)
				},
				4
			);
			
			// Eleven login entries split on '|', one per content row, so the row header and
			// content line up row for row.
			XtStringArray loginNames = new XtStringArray ("root|kim|lee|max|fwf|pat|sam|gone|erik|joe|val", '|');

			// Eleven tab-separated rows, also split on '|'; their fields follow the column header
			// order.
			XtStringArray userRows = new XtStringArray ("  0\t0\tSystem Administrator\t/bin/sh|" +
				    "400\t1\tKim Sample\t/bin/ksh|" +
				    "367\t4\tLee Tester\t/bin/ksh|" +
				    "368\t5\tMax Demo\t/bin/ksh|" +
				    "369\t6\tFree Widget Foundation\t/bin/ksh|" +
				    "364\t2\tPat Example\t/bin/bash|" +
				    "365\t3\tSam Placeholder\t/bin/ksh|" +
				    "370\t7\tDeleted User\t/bin/csh|" +
				    "371\t7\tDeleted User\t/bin/sh|" +
				    "372\t7\tDeleted User\t/bin/rsh|" +
				    "373\t7\tVal Dummy\t/bin/ksh", '|');

			// Eleven flags, one per row; the zeros make the eighth to tenth entries insensitive in
			// both lists.
			XtByteArray sensitivity = new XtByteArray ("1 1 1 1 1 1 1 0 0 0 1");
				
			// Row header list: one column, no border, with the same sensitivity flags as the
			// content so both lists grey out the same rows.
			IntPtr rowHeader = Xtlib.XtCreateManagedWidget ("ScrollWin3_RowHeader", Xfwflib.Xt_XfwfMultiListWidgetClass (),
				scrollWin3, 
				new Arg []
				{
					new Arg 
					(
						XfwfNames.XfwfNlist,
						loginNames.Data
					),
					new Arg 
					(
						XfwfNames.XfwfNsensitiveArray, 
						sensitivity.Data
					),
					new Arg 
					(
						XfwfNames.XfwfNnumberStrings, 
						0
					), 
					new Arg 
					(
						XfwfNames.XfwfNdefaultColumns, 1
					), 
					new Arg 
					(
						XtNames.XtNborderWidth, 
						0 
					), 
					new Arg 
					(
						XtNames.XtNx, 
						0 
					), 
					new Arg 
					(
						XtNames.XtNy, 
						0
					)
				},
				7
			);

			// Content list at 1,1 with the shared tab list; only this list gets a callback, so
			// selections in the row header are not reported.
			IntPtr content =
			Xtlib.XtCreateManagedWidget 
			(
				"ScrollWin3_Content", 
				Xfwflib.Xt_XfwfMultiListWidgetClass (),
			  	scrollWin3, 
			  	new Arg []
			  	{
				  	new Arg 
			 	  	(
			      		XfwfNames.XfwfNlist, 
			      		userRows.Data
			    	), 
			    	new Arg 
			    	(
			      		XfwfNames.XfwfNsensitiveArray, 
					sensitivity.Data
			    	),
			    	new Arg 
			    	(
			      		XfwfNames.XfwfNnumberStrings, 
			      		0
			    	), 
			    	new Arg 
			    	(
					XfwfNames.XfwfNtabList, 	new XtString ("50 100 280")
				),
			    	new Arg 
			    	(
			      		XfwfNames.XfwfNdefaultColumns, 	1
			    	), 
			    	new Arg 
			    	(
					XtNames.XtNborderWidth, 	0 
				), 
				new Arg 
				(
					XtNames.XtNx, 	1 
				), 
				new Arg 
				(
					XtNames.XtNy, 	1
				)
				},
				8
			);
			// MultiListCallback decodes the call data into action, selection count and selected
			// indices.
			callback = CallBackMarshaler.Add (content, new XtCallbackProc (MultiListCallback));
			Xtlib.XtAddCallback (content, XtNames.XtNcallback, callback, IntPtr.Zero);

			// Released only after both multi-lists have been created from their Data pointers;
			// moving these above the creation calls would hand the widgets released buffers.
			sensitivity.Dispose();
			userRows.Dispose();
			loginNames.Dispose();
			
			IntPtr s = Xtlib.TransformToArrayOfCharArray("Heute ist Freitag und Freitag ist gut!", ' ');
			Xtlib.TransformFreeArrayOfCharArray(s);

		}
		catch (Exception e)
		{
			Console.WriteLine(e.Message);
			Console.WriteLine(e.StackTrace);
			Xtlib.exit(1);
		}
	}
		
			
	/// <summary>
	/// Builds the circular percentage, animator, icon, spin label and percentage bar tests; their
	/// widgets are stored in fields that the Step, Start/Stop and spin callbacks update.
	/// </summary>
	void FillSampleBox6(IntPtr sampleBox)
	{
		try
		{
			IntPtr	callback		= IntPtr.Zero;
			
			IntPtr circBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	circBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfCircPerc tests...          \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);

			// Created with no arguments; CircButtonCallback sets its value through _circularPerc.
			_circularPerc =
			Xtlib.XtCreateManagedWidget 
			(
				"CircularPercentage", 
				Xfwflib.Xt_XfwfCircularPercentageWidgetClass(),
				circBox,
				Arg.Zero,
				0
			);
			  	
			// Each press adds 1000 to _circularPercValue via CircButtonCallback.
			IntPtr circButton =
				Xtlib.XtCreateManagedWidget 
			  	(
					"StepButton", 
					Xfwflib.Xt_XfwfButtonWidgetClass (),
					circBox, 
					new Arg []
					{
						new Arg 
						(
					      		XtNames.XtNlabel, 
					      		X11Utils.StringToSByteArray ("Step\0")
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNwidth, 		60
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNheight, 		40
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNborderWidth, 	0
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeWidth, 	3
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNinnerOffset, 	0
					    	), 
					    	new Arg
					    	(
					      		XfwfNames.XfwfNhighlightThickness, 0
					      	)
					}, 
				      	8
				);  
			callback = CallBackMarshaler.Add(circButton, new XtCallbackProc (CircButtonCallback));
			Xtlib.XtAddCallback (circButton, XfwfNames.XfwfNactivate, callback, IntPtr.Zero);


			IntPtr animatorTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	animatorTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfAnimator tests...          \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);
			
			// Start and Stop share AnimatorStartStopCallback; the client data, TRUE or FALSE,
			// picks the action.
			IntPtr startButton =
				Xtlib.XtCreateManagedWidget 
			  	(
					"AnimationStart", 
					Xfwflib.Xt_XfwfButtonWidgetClass (),
					animatorTestBox, 
					new Arg []
					{
						new Arg 
						(
					      		XtNames.XtNlabel, 
					      		X11Utils.StringToSByteArray ("Start\0")
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNwidth, 		80
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNheight, 		30
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNborderWidth, 	0
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeWidth, 	4
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNinnerOffset, 	0
					    	), 
					    	new Arg
					    	(
					      		XfwfNames.XfwfNhighlightThickness, 0
					      	)
					}, 
				      	8
				);  
			callback = CallBackMarshaler.Add(startButton, new XtCallbackProc (AnimatorStartStopCallback));
			Xtlib.XtAddCallback (startButton, XfwfNames.XfwfNactivate, callback, (IntPtr)TRUE);


			IntPtr stopButton =
				Xtlib.XtCreateManagedWidget 
			  	(
					"AnimationStop", 
					Xfwflib.Xt_XfwfButtonWidgetClass (),
					animatorTestBox, 
					new Arg []
					{
						new Arg 
						(
					      		XtNames.XtNlabel, 
					      		X11Utils.StringToSByteArray ("Stop\0")
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNwidth, 		80
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNheight, 		30
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNborderWidth, 	0
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeWidth, 	4
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNinnerOffset, 	0
					    	), 
					    	new Arg
					    	(
					      		XfwfNames.XfwfNhighlightThickness, 0
					      	)
					}, 
				      	8
				);  
			callback = CallBackMarshaler.Add(stopButton, new XtCallbackProc (AnimatorStartStopCallback));
			Xtlib.XtAddCallback (stopButton, XfwfNames.XfwfNactivate, callback, (IntPtr)FALSE);
			
			// Both animators take images and intervals from the Animator1/Animator2 fallback
			// entries; the fields let the start/stop callback reach them.
			_animator1 =
				Xtlib.XtCreateManagedWidget 
			  	(
					XfwfWindow.Animator1Name, 
					Xfwflib.Xt_XfwfAnimatorWidgetClass (),
					animatorTestBox, 
					Arg.Zero,
				      	0
				);

			_animator2 =
				Xtlib.XtCreateManagedWidget 
			  	(
					XfwfWindow.Animator2Name, 
					Xfwflib.Xt_XfwfAnimatorWidgetClass (),
					animatorTestBox, 
					Arg.Zero,
				      	0
				);


			// Nine icons whose only configuration is the image named in their fallback entry.
			IntPtr iconTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	iconTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfIcon tests...              \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.Icon1Name, 
				Xfwflib.Xt_XfwfIconWidgetClass (),
				iconTestBox, 
				Arg.Zero,
				0
			);

			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.Icon2Name, 
				Xfwflib.Xt_XfwfIconWidgetClass (),
				iconTestBox, 
				Arg.Zero,
				0
			);

			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.Icon3Name, 
				Xfwflib.Xt_XfwfIconWidgetClass (),
				iconTestBox, 
				Arg.Zero,
				0
			);

			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.Icon4Name, 
				Xfwflib.Xt_XfwfIconWidgetClass (),
				iconTestBox, 
				Arg.Zero,
				0
			);

			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.Icon5Name, 
				Xfwflib.Xt_XfwfIconWidgetClass (),
				iconTestBox, 
				Arg.Zero,
				0
			);
			

			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.Icon6Name, 
				Xfwflib.Xt_XfwfIconWidgetClass (),
				iconTestBox, 
				Arg.Zero,
				0
			);

			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.Icon7Name, 
				Xfwflib.Xt_XfwfIconWidgetClass (),
				iconTestBox, 
				Arg.Zero,
				0
			);

			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.Icon8Name, 
				Xfwflib.Xt_XfwfIconWidgetClass (),
				iconTestBox, 
				Arg.Zero,
				0
			);

			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.Icon9Name, 
				Xfwflib.Xt_XfwfIconWidgetClass (),
				iconTestBox, 
				Arg.Zero,
				0
			);


			// Test box for two spin labels, one vertical with digits and one horizontal with
			// weekdays.
			IntPtr spinLabelTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	spinLabelTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfSpinLabel tests...         \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);
			
			// Its initial label is _spin1Texts[_spin1Index], so the index field and the shown text
			// agree from the start.
			IntPtr spin1 =
				Xtlib.XtCreateManagedWidget 
			  	(
					"SpinTest1", 
					Xfwflib.Xt_XfwfSpinLabelWidgetClass (),
					spinLabelTestBox, 
					new Arg []
					{
						new Arg 
						(
					      		XtNames.XtNlabel, 
					      		X11Utils.StringToSByteArray (_spin1Texts[_spin1Index])
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNwidth, 		25
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNheight, 		75
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNhorizontal, 	FALSE
					    	), 
					    	new Arg
					    	(
					      		XfwfNames.XfwfNarrowForeground, 	_lightborderPixel
					      	)
					}, 
				      	5
				);  
			// SpinLabelCallback receives the spin direction in the call data; the client data is
			// unused.
			callback = CallBackMarshaler.Add(spin1, new XtCallbackProc (SpinLabelCallback));
			Xtlib.XtAddCallback (spin1, XtNames.XtNcallback, callback, 
								IntPtr.Zero);

			// The name ends in "2", which SpinLabelCallback uses to pick _spin2Texts and
			// _spin2Index.
			IntPtr spin2 =
				Xtlib.XtCreateManagedWidget 
			  	(
					"SpinTest2", 
					Xfwflib.Xt_XfwfSpinLabelWidgetClass (),
					spinLabelTestBox, 
					new Arg []
					{
						new Arg 
						(
					      		XtNames.XtNlabel, 
					      		X11Utils.StringToSByteArray (_spin2Texts[_spin2Index])
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNwidth, 		150
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNheight, 		25
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNhorizontal, 	TRUE
					      	)
					}, 
				      	4
				);         
			callback = CallBackMarshaler.Add(spin2, new XtCallbackProc (SpinLabelCallback));
			Xtlib.XtAddCallback (spin2, XtNames.XtNcallback, callback, 
								IntPtr.Zero);


			// Test box for the two percentage bars and their shared Step button.
			IntPtr percBarTestBox =
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName, 
				Xtlib.XawBoxWidgetClass (),
				sampleBox, 
				Arg.Zero,
				0
			);
			
			Xtlib.XtCreateManagedWidget 
			(
				XfwfWindow.TestBoxName+"Title", 
				Xtlib.XawLabelWidgetClass (), 
			  	percBarTestBox,
			  	new Arg []
			  	{
					new Arg 
					(
					    	XtNames.XtNlabel, 
						X11Utils.StringToSByteArray ("Some XfwfPcBar tests...             \0")
					), 
					new Arg 
					(
					    	XtNames.XtNbackground, 
						_backgroundPixel
					), 
					new Arg 
					(
					   	XtNames.XtNborderWidth, 0
					)
				}, 
				3
			);
			
			// Vertical bar, 25 by 120, showing the percentage and also drawing a zero value; its
			// start value is _pcbox1PercValue, i.e. 5.
			_pcbox1Perc =
				Xtlib.XtCreateManagedWidget 
			  	(
					"PercentageBar1", 
					Xfwflib.Xt_XfwfPcBarWidgetClass (),
					percBarTestBox, 
					new Arg []
					{
						new Arg 
						(
					      		XtNames.XtNwidth, 		25
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNheight, 		120
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNvertical, 	TRUE
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNpercentage, 	_pcbox1PercValue
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNdisplaypc, 	TRUE
					    	), 
					    	new Arg
					    	(
					      		XfwfNames.XfwfNshowZero, 	TRUE
					      	)
					}, 
				      	6
				);  

			// Horizontal bar in dark red on dark green, starting at _pcbox2PercValue, i.e. 0.
			_pcbox2Perc =
				Xtlib.XtCreateManagedWidget 
			  	(
					"PercentageBar2", 
					Xfwflib.Xt_XfwfPcBarWidgetClass (),
					percBarTestBox, 
					new Arg []
					{
						new Arg 
						(
					      		XtNames.XtNwidth, 		120
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNheight, 		25
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNforeground, 		_darkredPixel
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNbackground, 		_darkgreenPixel
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNvertical, 	FALSE
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNpercentage, 	_pcbox2PercValue
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNdisplaypc, 	TRUE
					    	), 
					    	new Arg
					    	(
					      		XfwfNames.XfwfNshowZero, 	TRUE
					      	)
					}, 
				      	8
				);  
				      	
			// One Step press advances both bars by 10 through PercButtonCallback.
			IntPtr percButton =
				Xtlib.XtCreateManagedWidget 
			  	(
					"StepButton", 
					Xfwflib.Xt_XfwfButtonWidgetClass (),
					percBarTestBox, 
					new Arg []
					{
						new Arg 
						(
					      		XtNames.XtNlabel, 
					      		X11Utils.StringToSByteArray ("Step\0")
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNwidth, 		60
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNheight, 		40
					    	), 
					    	new Arg 
					    	(
					      		XtNames.XtNborderWidth, 	0
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeWidth, 	3
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNframeType, 	Xfwflib.XFWF_NONE
					    	), 
					    	new Arg 
					    	(
					      		XfwfNames.XfwfNinnerOffset, 	0
					    	), 
					    	new Arg
					    	(
					      		XfwfNames.XfwfNhighlightThickness, 0
					      	)
					}, 
				      	8
				);  
			callback = CallBackMarshaler.Add(percButton, new XtCallbackProc (PercButtonCallback));
			Xtlib.XtAddCallback (percButton, XfwfNames.XfwfNactivate, callback, IntPtr.Zero);
		}
		catch (Exception e)
		{
			Console.WriteLine(e.Message);
			Console.WriteLine(e.StackTrace);
			Xtlib.exit(1);
		}
	}

	//
	// Callbacks
	//
	public void QuitButtonCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		// Asks for confirmation in a modal alert parented to the pressed button; the dialog name
		// matches the AlerModalDialog fallback entry for its background.
		IntPtr alert = 
			Xfwflib.Xt_XfwfAlertModalWidget 
			(
				XfwfWindow.AlertModalName, 
				widget, 
				"AlertTester", 
				"Do you really want\nto quit the application?"
			);
		
		// A failed alert creation ends the program at once, without asking.
		if (alert != IntPtr.Zero)
		{
			// "*_ok" searches the dialog's descendants for a widget named _ok; a missing button is
			// skipped rather than relabelled.
			IntPtr okButton = Xtlib.XtNameToWidget(alert, "*_ok");
			if (okButton !=IntPtr.Zero)
			    Xtlib.XtSetValues
			    (
		    		okButton, new Arg []
		    		{
		    			new Arg
			    		(
			      			XtNames.XtNlabel, 
			      			new XtString (" Yes ")
			    		)
			    	}, 
		    		1
		    	);
			
			// The cancel button is relabelled the same way; missing it does not stop the dialog.
			IntPtr cancelButton = Xtlib.XtNameToWidget(alert, "*_cancel");
			if (cancelButton != IntPtr.Zero)
			    Xtlib.XtSetValues
			    (
				    cancelButton, new Arg []
				    {
				    	new Arg
					    (
					      XtNames.XtNlabel, new XtString ("  No  ")
					    )
				    }, 
				    1
	    	    	    );
			// A return of 0 from the modal run ends the process with exit code 0; any other value
			// leaves the application running.
			if (Xfwflib.Xt_XfwfAlertModalRun(alert) == 0)
				Xtlib.exit(0);
		}
		else
			Xtlib.exit(0);
	}
	/// <summary>
	/// With two pages this toggles: from page 0 it moves forward to 1, from page 1 it moves back to
	/// 0. The stack widget arrives as client data from the registration in Run.
	/// </summary>
	public void NextStackWidgetCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		if (_currentStackPage == 0)
		{
			_currentStackPage++;
			Xfwflib.XfwfStackNextWidget(clientData);
		}
		else
		{
			_currentStackPage--;
			Xfwflib.XfwfStackPreviousWidget(clientData);
		}
	}
	
	/// <summary>
	/// Mirror of NextStackWidgetCallback: from page 1 it goes back to 0, otherwise forward to 1, so
	/// Previous also flips between the two pages.
	/// </summary>
	public void PreviousStackWidgetCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		if (_currentStackPage == 1)
		{
			_currentStackPage--;
			Xfwflib.XfwfStackPreviousWidget(clientData);
		}
		else
		{
			_currentStackPage++;
			Xfwflib.XfwfStackNextWidget(clientData);
		}
	}

	/// <summary>
	/// Logs the widget's name, e.g. "Arrow3" for the downward arrow.
	/// </summary>
	public void ButtonPressCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		string name = Xtlib.XtNameAsString(widget);
		
		Console.WriteLine ("Button pressed {0}", name); 
	}
	
	/// <summary>
	/// Null call data only logs a generic message. Otherwise the call data is decoded into the
	/// action, the most recent entry's text and the full selection.
	/// </summary>
	public void MultiListCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		if (callData == IntPtr.Zero)
			Console.WriteLine ("Multilist selected.");
		else
		{
			// The struct layout must match the widget's return structure, or the fields read here
			// are garbage.
			XfwfMultiListReturnStruct	callbackData  = (XfwfMultiListReturnStruct) Marshal.PtrToStructure(callData, typeof(XfwfMultiListReturnStruct));
			string [] actionNames = {"NOTHING", "HIGHLIGHT", "UNHIGHLIGHT", "OPEN", "STATUS"};
			//
			// Attention: Unicode vs DBCS vs SBCS!
			//
			string s = (callbackData.text !=IntPtr.Zero) ? Marshal.PtrToStringAuto (callbackData.text) : "NULL";

			string selection = "";
			// selected_items is read as consecutive 4-byte integers; with two selected rows 0 and
			// 3 the result is "0; 3".
			for (int i = 0; i < callbackData.num_selected; i++)
			{
				if (selection != "")	
					selection += "; ";
					
				selection += Marshal.ReadInt32(callbackData.selected_items, i*4).ToString ();
			}

			// actionNames is indexed by the action value, which must lie within its five entries.
			Console.WriteLine("MultiList action: {0}; {1} string(s) selected; Recent entry: {2}; Complete selection: {3}", actionNames[callbackData.action], callbackData.num_selected, s, selection);
		}
	}
	
	/// <summary>
	/// The wheel's current XtNvalue is read back from the widget instead of being taken from the
	/// call data.
	/// </summary>
	public void ThumbWheelScrollCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		TInt value = Xtlib.XtGetValueOfInt(widget, XtNames.XtNvalue);

		Console.WriteLine ("ThumbWheel position {0}", value); 
	}
	/// <summary>
	/// Formats the thumb position into the Slider2 location label; null call data leaves the label
	/// unchanged.
	/// </summary>
	public void Slider2ThumbCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		if (callData != IntPtr.Zero)
		{
			XfwfScrollInfo callbackData = (XfwfScrollInfo) Marshal.PtrToStructure(callData, typeof(XfwfScrollInfo));
		
			float hpos = 0.0f;
			float vpos = 0.0f;
		
			// Only coordinates whose flag bit is set are taken; a report with only XFWF_HPOS shows
			// the new x and y = 0.
			if ((callbackData.flags & XfwfSFlags.XFWF_HPOS) != 0)
				hpos = callbackData.hpos;
				
			if ((callbackData.flags & XfwfSFlags.XFWF_VPOS) != 0)
				vpos = callbackData.vpos;
				
			
			// The text ends in \0 so the converted byte array handed to XtSetValues is
			// NUL-terminated.
			string text = string.Format("x = {0}\ny = {1}\0", hpos, vpos);
			Arg [] args = { new Arg (XtNames.XtNlabel, X11Utils.StringToSByteArray (text)) };
			Xtlib.XtSetValues (_slider2LocationLabel, args, 1);		
		}
	}
	
	/// <summary>
	/// Like Slider2ThumbCallback but also reports thumb size; each of the four values is shown only
	/// when its flag bit is set and is 0 otherwise.
	/// </summary>
	public void Slider4ThumbCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		if (callData != IntPtr.Zero)
		{
			XfwfScrollInfo callbackData = (XfwfScrollInfo) Marshal.PtrToStructure(callData, typeof(XfwfScrollInfo));
		
			float hpos = 0.0f;
			float vpos = 0.0f;
			float width = 0.0f;
			float height = 0.0f;
		
			if ((callbackData.flags & XfwfSFlags.XFWF_HPOS) != 0)
				hpos = callbackData.hpos;
				
			if ((callbackData.flags & XfwfSFlags.XFWF_VPOS) != 0)
				vpos = callbackData.vpos;
				
			if ((callbackData.flags & XfwfSFlags.XFWF_HSIZE) != 0)
				width = callbackData.hsize;
				
			if ((callbackData.flags & XfwfSFlags.XFWF_VSIZE) != 0)
				height = callbackData.vsize;
			
			string text = string.Format("x = {0}\ny = {1}\nw = {2}\nh = {3}\0", hpos, vpos, width, height);
			Arg [] args = { new Arg (XtNames.XtNlabel, X11Utils.StringToSByteArray (text)) };
			Xtlib.XtSetValues (_slider4LocationLabel, args, 1);		
		}
	}
	
	/// <summary>
	/// The TRUE/FALSE client data from registration sets XfwfNon and picks the look: on gives a
	/// raised frame of width 2+2 = 4 with black text, off gives no frame type, width 2 and the
	/// light border colour.
	/// </summary>
	public void TogglePressCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		Arg [] args =
		{
			new Arg (XfwfNames.XfwfNon, clientData),
			new Arg 
			(
				XfwfNames.XfwfNframeType, 
				(int)clientData == FALSE ? Xfwflib.XFWF_NONE : Xfwflib.XFWF_RAISED
			),
			new Arg 
			(
				XtNames.XtNforeground, 
				(int)clientData == FALSE ? _lightborderPixel : _blackPixel
			),             
			new Arg 
			(
				XfwfNames.XfwfNframeWidth, 
				2 + ((int)clientData == FALSE ? 0 : 2)
			),             
		};
		// The count 4 covers all four entries above.
		Xtlib.XtSetValues (widget, args, 4);
		string name = Xtlib.XtNameAsString(widget);
		Console.WriteLine ("Toggle switched {0}", name); 
	}
	
	/// <summary>
	/// The flag is read before it is flipped. Starting from false, the first press applies two
	/// columns filled by column, the second applies four columns filled by row, and so on
	/// alternately.
	/// </summary>
	public void RowColTogglePressCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		Arg [] args =
		{
			new Arg 
			(
				XfwfNames.XfwfNon, 	
				_rowcolOrientationIsRow ? TRUE : FALSE
			),
			new Arg 
			(
				XfwfNames.XfwfNcolumns, 	
				_rowcolOrientationIsRow ? 4 : 2
			),
			new Arg 
			(
				XfwfNames.XfwfNstoreByRow, 	
				_rowcolOrientationIsRow ? TRUE : FALSE
			),
		};
		// Only the first entry, XfwfNon, goes to the pressed button; the container gets all three.
		Xtlib.XtSetValues (widget, args, 1);
		Xtlib.XtSetValues (_rowcolOrientationSwitch, args, 3);
		_rowcolOrientationIsRow = !_rowcolOrientationIsRow;
		string name = Xtlib.XtNameAsString(widget);
		Console.WriteLine ("Toggle switched {0}", name); 
	}
	
	public void GroupTogglePressCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		string name = Xtlib.XtNameAsString(widget);
		Console.WriteLine ("Toggle switched {0}", name); 
	}
	
	/// <summary>
	/// Without call data, or with flags that are not exactly one position bit, it logs the
	/// scrollbar's XtNvalue.
	/// </summary>
	public void ScrollbarScrollCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		XfwfScrollInfo	callbackData = callData != IntPtr.Zero ? (XfwfScrollInfo) Marshal.PtrToStructure(callData, typeof(XfwfScrollInfo)) : new XfwfScrollInfo();
		TInt value = Xtlib.XtGetValueOfInt(widget, XtNames.XtNvalue);
		if (callData != IntPtr.Zero)
		{
			// The flag test is an equality, so a report carrying several flag bits falls through
			// to the XtNvalue path.
			if (callbackData.flags == XfwfSFlags.XFWF_VPOS)
			{
				// The thumb is moved to the reported position, and the logged value scales it to
				// thousandths: vpos 0.4 logs 400.
				IntPtr slider = Xfwflib.XfwfGetScrollbarSlider(widget);
				Xfwflib.XfwfMoveThumb (slider, callbackData.hpos, callbackData.vpos);
				value = (int)(1000.0 * callbackData.vpos);
			}
			else if (callbackData.flags == XfwfSFlags.XFWF_HPOS)
			{
				IntPtr slider = Xfwflib.XfwfGetScrollbarSlider(widget);
				Xfwflib.XfwfMoveThumb (slider, callbackData.hpos, callbackData.vpos);
				value = (int)(1000.0 * callbackData.hpos);
			}
			
		}
		
		Console.WriteLine ("Scrollbar position {0}", value); 
	}
	
	/// <summary>
	/// The call data carries a signed tab index. Negative values select the first-label texts
	/// (entries 0, 2, 4, 6) and positive values the second-label texts (1, 3, 5, 7) for Tab1 to
	/// Tab4 respectively; zero changes nothing.
	/// </summary>
	public void TabActivateCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		string name = Xtlib.XtNameAsString(widget);
		int tabIndex = (int)callData;
		Console.WriteLine("Tab index of {0} is {1}", name, tabIndex);
		
		if (tabIndex < 0)
		{
			// lefttabs FALSE and righttabs TRUE are the creation settings, so this restores them
			// before the text changes.
			Arg [] args = { new Arg (XfwfNames.XfwfNlefttabs, 	FALSE), new Arg (XfwfNames.XfwfNrighttabs, TRUE) };
				      
			Xtlib.XtSetValues (widget, args, 2);
			// If the widget name matches none of the four tab names, the label is set to an empty
			// text.
			string text = "";
			if (name == XfwfWindow.Tab1Name)
				text = _tabLabelTexts[0];
			if (name == XfwfWindow.Tab2Name)
				text = _tabLabelTexts[2];
			if (name == XfwfWindow.Tab3Name)
				text = _tabLabelTexts[4];
			if (name == XfwfWindow.Tab4Name)
				text = _tabLabelTexts[6];

			Arg [] labelArgs = { new Arg (XtNames.XtNlabel, X11Utils.StringToSByteArray (text)) };
			Xtlib.XtSetValues (_tabTestSwitchingText, labelArgs, 1);
		}
		else if (tabIndex > 0)
		{
			// Reverses the left/right tab flags for the second-label side.
			Arg [] args = { new Arg (XfwfNames.XfwfNlefttabs, 	TRUE), new Arg (XfwfNames.XfwfNrighttabs, FALSE) };
				      
			Xtlib.XtSetValues (widget, args, 2);
			string text = "";
			if (name == XfwfWindow.Tab1Name)
				text = _tabLabelTexts[1];
			if (name == XfwfWindow.Tab2Name)
				text = _tabLabelTexts[3];
			if (name == XfwfWindow.Tab3Name)
				text = _tabLabelTexts[5];
			if (name == XfwfWindow.Tab4Name)
				text = _tabLabelTexts[7];

			Arg [] labelArgs = { new Arg (XtNames.XtNlabel, X11Utils.StringToSByteArray (text)) };
			Xtlib.XtSetValues (_tabTestSwitchingText, labelArgs, 1);
		}
	}
	
	/// <summary>
	/// A selection is logged with its label only when call data exists and its index n is not
	/// negative; otherwise just the widget name is logged.
	/// </summary>
	public void PullDownSelectCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		string name = Xtlib.XtNameAsString(widget);
		XfwfTextMenuData	callbackData = (callData != IntPtr.Zero) ? (XfwfTextMenuData) Marshal.PtrToStructure(callData, typeof(XfwfTextMenuData)) : new XfwfTextMenuData();
		if (callData != IntPtr.Zero && callbackData.n >= 0)
		{
			string s = Marshal.PtrToStringAuto (callbackData.label);
			Console.WriteLine ("Pulldown {0} selected {1}", name, s); 
		}
		else
			Console.WriteLine ("Pulldown {0} selected", name);
	}
	
	/// <summary>
	/// Same decoding as PullDownSelectCallback, but also logs the index; without call data the
	/// freshly constructed struct supplies n.
	/// </summary>
	public void TextMenuChangeSelectionCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		string name = Xtlib.XtNameAsString(widget);
		XfwfTextMenuData callbackData = (callData != IntPtr.Zero) ? (XfwfTextMenuData) Marshal.PtrToStructure(callData, typeof(XfwfTextMenuData)) : new XfwfTextMenuData();
		if (callData != IntPtr.Zero && callbackData.n >= 0)
		{
			string s = Marshal.PtrToStringAuto (callbackData.label);
			Console.WriteLine ("Text menu {0} changed to item {1} named {2}", name, callbackData.n, s); 
		}
		else
			Console.WriteLine ("Text menu {0} changed to item {1}", name, callbackData.n);
	}
 
	/// <summary>
	/// Runs from the button translation before XtMenuPopup. It reads the first action parameter as
	/// the popup's name and moves that popup to 10 pixels left of and above the pointer's root
	/// position; an unknown name moves nothing.
	/// </summary>
	public void TextMenuButtonPressAction(IntPtr widget, ref XEvent xevent, IntPtr parameters, ref XCardinal numParams)
	{
		Arg [] args =
		{
			new Arg (XtNames.XtNx, xevent.ButtonEvent.x_root - 10),
			new Arg (XtNames.XtNy, xevent.ButtonEvent.y_root - 10)
		};
		
		// parameters points to an array of string pointers; only the first is read, which is the
		// popup name given in the translation.
		IntPtr menu = Marshal.ReadIntPtr (parameters);
		string s = Marshal.PtrToStringAuto (menu);

		if (s == XfwfWindow.TextMenu1Name)
		   Xtlib.XtSetValues (_textMenu1, args, 2);

		if (s == XfwfWindow.TextMenu2Name)
		   Xtlib.XtSetValues (_textMenu2, args, 2);
	}
	
	/// <summary>
	/// The client data given at registration decides the action: TRUE from Start runs both
	/// animators, anything else stops both.
	/// </summary>
	public void AnimatorStartStopCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		if ((int)clientData == TRUE)
		{
			Xfwflib.XfwfStartAnimation(_animator1);
			Xfwflib.XfwfStartAnimation(_animator2);
		}
		else
		{
			Xfwflib.XfwfStopAnimation(_animator1);
			Xfwflib.XfwfStopAnimation(_animator2);
		}
	}
	
	public void ScrolledWindowScrollCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		XfwfScrollInfo callbackData = callData != IntPtr.Zero ? (XfwfScrollInfo) Marshal.PtrToStructure(callData, typeof(XfwfScrollInfo)) : new XfwfScrollInfo();
		if (callData != IntPtr.Zero)
		{
			if (callbackData.flags == (XfwfSFlags.XFWF_VPOS|XfwfSFlags.XFWF_HPOS))
			{
			}
		}
	}
	
	/// <summary>
	/// Adds 1000 per press and wraps after 10000: starting from 0 the values are 1000, 2000 ...
	/// 10000, then 11000 becomes 0.
	/// </summary>
	public void CircButtonCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		_circularPercValue += 1000;
		if (_circularPercValue > 10000)
			_circularPercValue = 0;
		Xfwflib.XfwfCircularPercentageSetPercentage(_circularPerc, _circularPercValue);
	}

	/// <summary>
	/// Both bars move by 10 and are kept in 0..100 by the while loops; 100 is kept, 110 becomes 10.
	/// The loops below zero would only act if the step were negative.
	/// </summary>
	public void PercButtonCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		_pcbox1PercValue += 10;
		while (_pcbox1PercValue > 100)
			_pcbox1PercValue -= 100;
		while (_pcbox1PercValue < 0)
			_pcbox1PercValue += 100;
	
		Xfwflib.XfwfPcBarSetPercentage(_pcbox1Perc, _pcbox1PercValue);
		
		_pcbox2PercValue += 10;
		while (_pcbox2PercValue > 100)
			_pcbox2PercValue -= 100;
		while (_pcbox2PercValue < 0)
			_pcbox2PercValue += 100;
	
		Xfwflib.XfwfPcBarSetPercentage(_pcbox2Perc, _pcbox2PercValue);
	}
	
	/// <summary>
	/// Logs the index n of the chosen entry when call data exists and n is not negative; otherwise
	/// only the name is logged.
	/// </summary>
	public void OptionButtonPressCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		string name = Xtlib.XtNameAsString(widget);
		
		XfwfTextMenuData	callbackData = (callData != IntPtr.Zero) ? (XfwfTextMenuData) Marshal.PtrToStructure(callData, typeof(XfwfTextMenuData)) : new XfwfTextMenuData();
		if (callData != IntPtr.Zero && callbackData.n >= 0)
			Console.WriteLine ("OptionButton {0} changed to {1}.", name, callbackData.n); 
		else
			Console.WriteLine ("OptionButton {0} changed.", name);
	}
	
	/// <summary>
	/// The widget may be an arrow inside a spin label or the spin label itself, so the label is
	/// found first; any other widget is ignored.
	/// </summary>
	public void SpinLabelCallback(IntPtr widget, IntPtr clientData, IntPtr callData)
	{
		IntPtr parentWidget = IntPtr.Zero;
		if ((int)Xtlib.XtIsSubclass(widget, Xfwflib.Xt_XfwfArrowWidgetClass()) != FALSE)
			parentWidget = Xtlib.XtParent(widget);
		else if ((int)Xtlib.XtIsSubclass(widget, Xfwflib.Xt_XfwfSpinLabelWidgetClass()) != FALSE)
			parentWidget = widget;
		else
			return;

		// The spin label's name decides the list: a name ending in "1" uses the digits, one ending
		// in "2" the weekdays.
		string name = Xtlib.XtNameAsString(parentWidget);
		// The call data carries the spin type as an integer, which is cast to XfwfSpinType.
		XfwfSpinType type = (XfwfSpinType)(int)callData;
		// XfwfFirst resets the label to its first entry.
		if (type == XfwfSpinType.XfwfFirst)
		{
			if (name.EndsWith("1"))
			{
				_spin1Index = 0;
				Arg [] args = { new Arg (XtNames.XtNlabel, X11Utils.StringToSByteArray (_spin1Texts[_spin1Index])) };
				Xtlib.XtSetValues (parentWidget, args, 1);
			}
			else if (name.EndsWith("2"))
			{
				_spin2Index = 0;
				Arg [] args = { new Arg (XtNames.XtNlabel, X11Utils.StringToSByteArray (_spin2Texts[_spin2Index])) };
				Xtlib.XtSetValues (parentWidget, args, 1);
			}
		}
		else if (type == XfwfSpinType.XfwfLast)
		{
			// XfwfLast jumps to the final entry, index 7 for digits and 6 for weekdays.
			if (name.EndsWith("1"))
			{
				_spin1Index = _spin1Texts.Length - 1;
				Arg [] args = { new Arg (XtNames.XtNlabel, X11Utils.StringToSByteArray (_spin1Texts[_spin1Index])) };
				Xtlib.XtSetValues (parentWidget, args, 1);
			}
			else if (name.EndsWith("2"))
			{
				_spin2Index = _spin2Texts.Length - 1;
				Arg [] args = { new Arg (XtNames.XtNlabel, X11Utils.StringToSByteArray (_spin2Texts[_spin2Index])) };
				Xtlib.XtSetValues (parentWidget, args, 1);
			}
		}
		else if (type == XfwfSpinType.XfwfNext)
		{
			// Next clamps instead of wrapping: at "7" the index becomes 8, exceeds 7 and is set
			// back to 7.
			if (name.EndsWith("1"))
			{
				_spin1Index++;
				_spin1Index = (_spin1Index > _spin1Texts.Length - 1) ? (TInt)(_spin1Texts.Length - 1) : _spin1Index;
				Arg [] args = { new Arg (XtNames.XtNlabel, X11Utils.StringToSByteArray (_spin1Texts[_spin1Index])) };
				Xtlib.XtSetValues (parentWidget, args, 1);
			}
			else if (name.EndsWith("2"))
			{
				_spin2Index++;
				_spin2Index = (_spin2Index > _spin2Texts.Length - 1) ? (TInt)(_spin2Texts.Length - 1) : _spin2Index;
				Arg [] args = { new Arg (XtNames.XtNlabel, X11Utils.StringToSByteArray (_spin2Texts[_spin2Index])) };
				Xtlib.XtSetValues (parentWidget, args, 1);
			}
		}
		else if (type == XfwfSpinType.XfwfPrev)
		{
			// Prev clamps at 0: from "Monday" the index drops to -1 and is raised back to 0.
			if (name.EndsWith("1"))
			{
				_spin1Index--;
				_spin1Index = (_spin1Index < 0) ? (TInt)0 : _spin1Index;
				Arg [] args = { new Arg (XtNames.XtNlabel, X11Utils.StringToSByteArray (_spin1Texts[_spin1Index])) };
				Xtlib.XtSetValues (parentWidget, args, 1);
			}
			else if (name.EndsWith("2"))
			{
				_spin2Index--;
				_spin2Index = (_spin2Index < 0) ? (TInt)0: _spin2Index;
				Arg [] args = { new Arg (XtNames.XtNlabel, X11Utils.StringToSByteArray (_spin2Texts[_spin2Index])) };
				Xtlib.XtSetValues (parentWidget, args, 1);
			}
		}
	}

}

}
