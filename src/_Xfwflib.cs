/*
 * Declares the managed side of a binding to the native library libXfwf: resource-name strings,
 * value types that cross the native boundary, integer constants and P/Invoke entry points.
 * XfwfNames turns each resource name into a TChar array once, in static field initializers that
 * run before the class is first used. XfwfIconListItem, XfwfScrollInfo and Icon are structs with
 * the default sequential layout, so native code sees their fields in declared order. Xfwflib maps
 * its constants onto enum members and declares every extern against the single library name in
 * libXfwf. Widget pointers come back from some imports as IntPtr and are what other imports take
 * as their IntPtr arguments.
 */
using X11;
using System.Runtime.InteropServices;
namespace Xfwf {
	/// <summary>
	/// Only the literal on each line reaches the library; the field name is just the C# handle.
	/// Renaming a field affects C# callers alone, while editing a literal changes which resource is
	/// named.
	/// </summary>
	public class XfwfNames
	{

		/// <summary>
		/// Every literal in this class ends in an explicit \0, and that terminator is part of the
		/// string handed to StringToSByteArray; keep it on any new entry so it matches the rest.
		/// </summary>
		public static TChar[] XfwfNabs_height = X11Utils.StringToSByteArray("abs_height\0");
		public static TChar[] XfwfNabs_width = X11Utils.StringToSByteArray("abs_width\0");
		public static TChar[] XfwfNabs_x = X11Utils.StringToSByteArray("abs_x\0");
		public static TChar[] XfwfNabs_y = X11Utils.StringToSByteArray("abs_y\0");
		public static TChar[] XfwfNactivate = X11Utils.StringToSByteArray("activate\0");
		public static TChar[] XfwfNactive = X11Utils.StringToSByteArray("active\0");
		public static TChar[] XfwfNalignTop = X11Utils.StringToSByteArray("alignTop\0");
		public static TChar[] XfwfNarrowForeground = X11Utils.StringToSByteArray("arrowForeground\0");
		public static TChar[] XfwfNarrowShadow = X11Utils.StringToSByteArray("arrowShadow\0");
		public static TChar[] XfwfNalignment = X11Utils.StringToSByteArray("alignment\0");
		public static TChar[] XfwfNborder = X11Utils.StringToSByteArray("border\0");
		public static TChar[] XfwfNbottomMargin = X11Utils.StringToSByteArray("bottomMargin\0");
		public static TChar[] XfwfNbottomShadowColor = X11Utils.StringToSByteArray("bottomShadowColor\0");
		public static TChar[] XfwfNbottomShadowStipple = X11Utils.StringToSByteArray("bottomShadowStipple\0");
		public static TChar[] XfwfNcascaded = X11Utils.StringToSByteArray("cascaded\0");
		public static TChar[] XfwfNchangeSelection = X11Utils.StringToSByteArray("changeSelection\0");
		public static TChar[] XfwfNclickArea = X11Utils.StringToSByteArray("clickArea\0");
		public static TChar[] XfwfNcolHdrHeight = X11Utils.StringToSByteArray("colHdrHeight\0");
		public static TChar[] XfwfNcolor1 = X11Utils.StringToSByteArray("color1\0");
		public static TChar[] XfwfNcolor2 = X11Utils.StringToSByteArray("color2\0");
		public static TChar[] XfwfNcolor3 = X11Utils.StringToSByteArray("color3\0");
		public static TChar[] XfwfNcolor4 = X11Utils.StringToSByteArray("color4\0");
		public static TChar[] XfwfNcolor5 = X11Utils.StringToSByteArray("color5\0");
		public static TChar[] XfwfNcolor6 = X11Utils.StringToSByteArray("color6\0");
		public static TChar[] XfwfNcolor7 = X11Utils.StringToSByteArray("color7\0");
		public static TChar[] XfwfNcolor8 = X11Utils.StringToSByteArray("color8\0");
		public static TChar[] XfwfNcolumns = X11Utils.StringToSByteArray("columns\0");
		public static TChar[] XfwfNcolumnSpacing = X11Utils.StringToSByteArray("columnSpacing\0");
		public static TChar[] XfwfNcolumnWidth = X11Utils.StringToSByteArray("columnWidth\0");
		public static TChar[] XfwfNcompletedColor = X11Utils.StringToSByteArray("completedColor\0");
		/// <summary>
		/// The literal's case differs from the field name here, and also for XfwfNcornerWidth,
		/// XfwfNlabelFrameType, XfwfNlabelFrameWidth, XfwfNminSize, XfwfNshowZero, XfwfNtabColor,
		/// XfwfNtabList and XfwfNtextMargin. X resource names match case-sensitively, so the
		/// literal as written is what counts.
		/// </summary>
		public static TChar[] XfwfNcornerHeight = X11Utils.StringToSByteArray("cornerheight\0");
		public static TChar[] XfwfNcornerWidth = X11Utils.StringToSByteArray("cornerwidth\0");
		public static TChar[] XfwfNcursor = X11Utils.StringToSByteArray("cursor\0");
		public static TChar[] XfwfNdefaultColumns = X11Utils.StringToSByteArray("defaultColumns\0");
		public static TChar[] XfwfNdirection = X11Utils.StringToSByteArray("direction\0");
		public static TChar[] XfwfNdisplaypc = X11Utils.StringToSByteArray("displaypc\0");
		public static TChar[] XfwfNenter = X11Utils.StringToSByteArray("enter\0");
		public static TChar[] XfwfNexposeProc = X11Utils.StringToSByteArray("exposeProc\0");
		public static TChar[] XfwfNexposeProcData = X11Utils.StringToSByteArray("exposeProcData\0");
		public static TChar[] XfwfNfont1 = X11Utils.StringToSByteArray("font1\0");
		public static TChar[] XfwfNfont2 = X11Utils.StringToSByteArray("font2\0");
		public static TChar[] XfwfNfont3 = X11Utils.StringToSByteArray("font3\0");
		public static TChar[] XfwfNfont4 = X11Utils.StringToSByteArray("font4\0");
		public static TChar[] XfwfNforceColumns = X11Utils.StringToSByteArray("forceColumns\0");
		public static TChar[] XfwfNframeType = X11Utils.StringToSByteArray("frameType\0");
		public static TChar[] XfwfNframeWidth = X11Utils.StringToSByteArray("frameWidth\0");
		public static TChar[] XfwfNhideHScrollbar = X11Utils.StringToSByteArray("hideHScrollbar\0");
		public static TChar[] XfwfNhideVScrollbar = X11Utils.StringToSByteArray("hideVScrollbar\0");
		public static TChar[] XfwfNhighlightBackground = X11Utils.StringToSByteArray("highlightBackground\0");
		public static TChar[] XfwfNhighlightForeground = X11Utils.StringToSByteArray("highlightForeground\0");
		public static TChar[] XfwfNhighlightThickness = X11Utils.StringToSByteArray("highlightThickness\0");
		public static TChar[] XfwfNhighlightColor = X11Utils.StringToSByteArray("highlightColor\0");
		public static TChar[] XfwfNhighlightPixmap = X11Utils.StringToSByteArray("highlightPixmap\0");
		public static TChar[] XfwfNhlForeground = X11Utils.StringToSByteArray("hlForeground\0");
		public static TChar[] XfwfNhlLength = X11Utils.StringToSByteArray("hlLength\0");
		public static TChar[] XfwfNhlStart = X11Utils.StringToSByteArray("hlStart\0");
		public static TChar[] XfwfNhorizontal = X11Utils.StringToSByteArray("horizontal\0");
		public static TChar[] XfwfNhotkey = X11Utils.StringToSByteArray("hotkey\0");
		public static TChar[] XfwfNhScrollAmount = X11Utils.StringToSByteArray("hScrollAmount\0");
		public static TChar[] XfwfNhunit = X11Utils.StringToSByteArray("hunit\0");
		public static TChar[] XfwfNimage = X11Utils.StringToSByteArray("image\0");
		public static TChar[] XfwfNinitialX = X11Utils.StringToSByteArray("initialX\0");
		public static TChar[] XfwfNinitialY = X11Utils.StringToSByteArray("initialY\0");
		public static TChar[] XfwfNincrement = X11Utils.StringToSByteArray("increment\0");
		public static TChar[] XfwfNinitialDelay = X11Utils.StringToSByteArray("initialDelay\0");
		public static TChar[] XfwfNinnerOffset = X11Utils.StringToSByteArray("innerOffset\0");
		public static TChar[] XfwfNinteriorColor = X11Utils.StringToSByteArray("interiorColor\0");
		public static TChar[] XfwfNinternalOffset = X11Utils.StringToSByteArray("internalOffset\0");
		public static TChar[] XfwfNinsensitiveBorder = X11Utils.StringToSByteArray("insensitiveBorder\0");
		/// <summary>
		/// The literal is "labelframeType", with a lower-case f, even though the field is named
		/// XfwfNlabelFrameType.
		/// </summary>
		public static TChar[] XfwfNlabelFrameType = X11Utils.StringToSByteArray("labelframeType\0");
		public static TChar[] XfwfNlabelFrameWidth = X11Utils.StringToSByteArray("labelframeWidth\0");
		public static TChar[] XfwfNlabels = X11Utils.StringToSByteArray("labels\0");
		public static TChar[] XfwfNleave = X11Utils.StringToSByteArray("leave\0");
		public static TChar[] XfwfNleftMargin = X11Utils.StringToSByteArray("leftMargin\0");
		public static TChar[] XfwfNlefttabs = X11Utils.StringToSByteArray("lefttabs\0");
		public static TChar[] XfwfNlist = X11Utils.StringToSByteArray("list\0");
		public static TChar[] XfwfNlocation = X11Utils.StringToSByteArray("location\0");
		public static TChar[] XfwfNlongest = X11Utils.StringToSByteArray("longest\0");
		public static TChar[] XfwfNmaxSelectable = X11Utils.StringToSByteArray("maxSelectable\0");
		public static TChar[] XfwfNmaxValue = X11Utils.StringToSByteArray("maxValue\0");
		public static TChar[] XfwfNmenu = X11Utils.StringToSByteArray("menu\0");
		public static TChar[] XfwfNmenuCursor = X11Utils.StringToSByteArray("menuCursor\0");
		/// <summary>
		/// The literal is "minsize", all lower case, not "minSize".
		/// </summary>
		public static TChar[] XfwfNminSize = X11Utils.StringToSByteArray("minsize\0");
		public static TChar[] XfwfNminValue = X11Utils.StringToSByteArray("minValue\0");
		public static TChar[] XfwfNnextTop = X11Utils.StringToSByteArray("nextTop\0");
		public static TChar[] XfwfNnumberOfPictures = X11Utils.StringToSByteArray("numberOfPictures\0");
		public static TChar[] XfwfNnumberStrings = X11Utils.StringToSByteArray("numberStrings\0");
		public static TChar[] XfwfNoffCallback = X11Utils.StringToSByteArray("offCallback\0");
		public static TChar[] XfwfNoffIcon = X11Utils.StringToSByteArray("offIcon\0");
		public static TChar[] XfwfNon = X11Utils.StringToSByteArray("on\0");
		public static TChar[] XfwfNonCallback = X11Utils.StringToSByteArray("onCallback\0");
		public static TChar[] XfwfNonIcon = X11Utils.StringToSByteArray("onIcon\0");
		public static TChar[] XfwfNorientation = X11Utils.StringToSByteArray("orientation\0");
		public static TChar[] XfwfNouterOffset = X11Utils.StringToSByteArray("outerOffset\0");
		public static TChar[] XfwfNpasteBuffer = X11Utils.StringToSByteArray("pasteBuffer\0");
		public static TChar[] XfwfNpercentage = X11Utils.StringToSByteArray("percentage\0");
		public static TChar[] XfwfNpercentageCompleted = X11Utils.StringToSByteArray("percentageCompleted\0");
		public static TChar[] XfwfNpictures = X11Utils.StringToSByteArray("pictures\0");
		public static TChar[] XfwfNpopup = X11Utils.StringToSByteArray("popup\0");
		public static TChar[] XfwfNprepare = X11Utils.StringToSByteArray("prepare\0");
		public static TChar[] XfwfNrel_height = X11Utils.StringToSByteArray("rel_height\0");
		public static TChar[] XfwfNrel_width = X11Utils.StringToSByteArray("rel_width\0");
		public static TChar[] XfwfNrel_x = X11Utils.StringToSByteArray("rel_x\0");
		public static TChar[] XfwfNrel_y = X11Utils.StringToSByteArray("rel_y\0");
		public static TChar[] XfwfNrepeatDelay = X11Utils.StringToSByteArray("repeatDelay\0");
		public static TChar[] XfwfNrightMargin = X11Utils.StringToSByteArray("rightMargin\0");
		public static TChar[] XfwfNrighttabs = X11Utils.StringToSByteArray("righttabs\0");
		public static TChar[] XfwfNrowHdrWidth = X11Utils.StringToSByteArray("rowHdrWidth\0");
		public static TChar[] XfwfNrowHeight = X11Utils.StringToSByteArray("rowHeight\0");
		public static TChar[] XfwfNrows = X11Utils.StringToSByteArray("rows\0");
		public static TChar[] XfwfNrowSpacing = X11Utils.StringToSByteArray("rowSpacing\0");
		public static TChar[] XfwfNrvLength = X11Utils.StringToSByteArray("rvLength\0");
		public static TChar[] XfwfNrvStart = X11Utils.StringToSByteArray("rvStart\0");
		public static TChar[] XfwfNsashColor = X11Utils.StringToSByteArray("sashColor\0");
		public static TChar[] XfwfNsashFrameType = X11Utils.StringToSByteArray("sashFrameType\0");
		public static TChar[] XfwfNsashFrameWidth = X11Utils.StringToSByteArray("sashFrameWidth\0");
		public static TChar[] XfwfNsashPixmap = X11Utils.StringToSByteArray("sashPixmap\0");
		public static TChar[] XfwfNscrollbarForeground = X11Utils.StringToSByteArray("scrollbarForeground\0");
		public static TChar[] XfwfNscrollbarWidth = X11Utils.StringToSByteArray("scrollbarWidth\0");
		public static TChar[] XfwfNscrollCallback = X11Utils.StringToSByteArray("scrollCallback\0");
		public static TChar[] XfwfNscrollResponse = X11Utils.StringToSByteArray("scrollResponse\0");
		public static TChar[] XfwfNselection = X11Utils.StringToSByteArray("selection\0");
		public static TChar[] XfwfNselectionStyle = X11Utils.StringToSByteArray("selectionStyle\0");
		public static TChar[] XfwfNsensitiveArray = X11Utils.StringToSByteArray("sensitiveArray\0");
		public static TChar[] XfwfNsensitivity = X11Utils.StringToSByteArray("sensitivity\0");
		public static TChar[] XfwfNshadow = X11Utils.StringToSByteArray("shadow\0");
		public static TChar[] XfwfNshadowScheme = X11Utils.StringToSByteArray("shadowScheme\0");
		public static TChar[] XfwfNshadowWidth = X11Utils.StringToSByteArray("shadowWidth\0");
		/// <summary>
		/// The literal is "showzero", not "showZero".
		/// </summary>
		public static TChar[] XfwfNshowZero = X11Utils.StringToSByteArray("showzero\0");
		public static TChar[] XfwfNshrinkToFit = X11Utils.StringToSByteArray("shrinkToFit\0");
		public static TChar[] XfwfNspacing = X11Utils.StringToSByteArray("spacing\0");
		public static TChar[] XfwfNstandardColormap = X11Utils.StringToSByteArray("standardColormap\0");
		public static TChar[] XfwfNstep = X11Utils.StringToSByteArray("step\0");
		public static TChar[] XfwfNstoreByRow = X11Utils.StringToSByteArray("storeByRow\0");
		public static TChar[] XfwfNtabColor = X11Utils.StringToSByteArray("tabcolor\0");
		public static TChar[] XfwfNtabList = X11Utils.StringToSByteArray("tablist\0");
		public static TChar[] XfwfNtabs = X11Utils.StringToSByteArray("tabs\0");
		public static TChar[] XfwfNtabWidthPercentage = X11Utils.StringToSByteArray("tabWidthPercentage\0");
		/// <summary>
		/// The literal is "textmargin", all lower case.
		/// </summary>
		public static TChar[] XfwfNtextMargin = X11Utils.StringToSByteArray("textmargin\0");
		public static TChar[] XfwfNthumbColor = X11Utils.StringToSByteArray("thumbColor\0");
		public static TChar[] XfwfNthumbFrameType = X11Utils.StringToSByteArray("thumbFrameType\0");
		public static TChar[] XfwfNthumbFrameWidth = X11Utils.StringToSByteArray("thumbFrameWidth\0");
		public static TChar[] XfwfNthumbPixmap = X11Utils.StringToSByteArray("thumbPixmap\0");
		public static TChar[] XfwfNtopMargin = X11Utils.StringToSByteArray("topMargin\0");
		public static TChar[] XfwfNtopShadowColor = X11Utils.StringToSByteArray("topShadowColor\0");
		public static TChar[] XfwfNtopShadowStipple = X11Utils.StringToSByteArray("topShadowStipple\0");
		public static TChar[] XfwfNtranslations = X11Utils.StringToSByteArray("translations\0");
		public static TChar[] XfwfNtraversalOn = X11Utils.StringToSByteArray("traversalOn\0");
		public static TChar[] XfwfNuserData = X11Utils.StringToSByteArray("userData\0");
		public static TChar[] XfwfNusePrivateColormap = X11Utils.StringToSByteArray("usePrivateColormap\0");
		public static TChar[] XfwfNuseStandardColormaps = X11Utils.StringToSByteArray("useStandardColormaps\0");
		public static TChar[] XfwfNuseXCC = X11Utils.StringToSByteArray("useXCC\0");
		public static TChar[] XfwfNvertical = X11Utils.StringToSByteArray("vertical\0");
		public static TChar[] XfwfNverticalList = X11Utils.StringToSByteArray("verticalList\0");
		public static TChar[] XfwfNvScrollAmount = X11Utils.StringToSByteArray("vScrollAmount\0");
		public static TChar[] XfwfNvunit = X11Utils.StringToSByteArray("vunit\0");
		public static TChar[] XfwfNxcc = X11Utils.StringToSByteArray("xcc\0");
	}
	/// <summary>
	/// Holds one icon-list entry: two strings already converted to TChar arrays, with an integer of
	/// flags between them. Field order is the memory order, because a C# struct defaults to
	/// sequential layout.
	/// </summary>
	public struct XfwfIconListItem
	{

		public X11.TChar[] iconFileName;
		public X11.TInt flags;
		public X11.TChar[] iconLabel;

		/// <summary>
		/// Both strings are converted once, when the item is built, so later reads of the fields do
		/// no conversion. Unlike the XfwfNames literals, nothing appends a \0 here; the arguments
		/// are converted exactly as given.
		/// </summary>
		public XfwfIconListItem(
			string aIconFileName,
			int aFlags,
			string aIconLabel)
		{
			iconFileName = X11Utils.StringToSByteArray(aIconFileName);
			// The assignment from int to X11.TInt compiles only because that type has an implicit
			// conversion from int. The same conversion lets plain ints be passed to the TInt
			// parameters further down.
			flags = aFlags;
			iconLabel = X11Utils.StringToSByteArray(aIconLabel);
		}

	}
	;
	/// <summary>
	/// Carries a reason, flags, and a position and size for each axis. XfwfGetThumb fills one
	/// through a ref parameter, so native code reads and writes it in the declared order: reason,
	/// flags, vpos, vsize, hpos, hsize.
	/// </summary>
	public struct XfwfScrollInfo
	{

		public Xfwf.XfwfSReason reason;
		public Xfwf.XfwfSFlags flags;
		/// <summary>
		/// Vertical fields come before horizontal ones in memory. Moving any field shifts the
		/// offsets of every later field as native code sees them, and the constructor would still
		/// compile, so nothing would flag the change.
		/// </summary>
		public float vpos;
		public float vsize;
		public float hpos;
		public float hsize;

		/// <summary>
		/// The parameters run horizontal first (hpos, vpos, hsize, vsize), while the fields run
		/// vertical first. So new XfwfScrollInfo(r, f, 0.1f, 0.5f, 0.2f, 0.3f) sets hpos 0.1, vpos
		/// 0.5, hsize 0.2 and vsize 0.3.
		/// </summary>
		public XfwfScrollInfo(
			Xfwf.XfwfSReason aReason,
			Xfwf.XfwfSFlags aFlags,
			float aHpos,
			float aVpos,
			float aHsize,
			float aVsize)
		{
			reason = aReason;
			flags = aFlags;
			hpos = aHpos;
			vpos = aVpos;
			hsize = aHsize;
			vsize = aVsize;
		}

	}
	;

	/// <summary>
	/// Contains only static constants and extern declarations, with no instance state. Every import
	/// resolves against the library named by libXfwf, and it does so at its first call, not when
	/// the class loads.
	/// </summary>
	public class Xfwflib {

		#region Constants
		/// <summary>
		/// Frame types: XFWF_NONE lies past the values of XfwfFrameType and is drawn as no frame.
		/// </summary>
		public const int XFWF_RAISED = (int)XfwfFrameType.XfwfRaised;
		/// <summary>
		/// XFWF_NONE is derived from XfwfLedged, so it moves with that member: if XfwfLedged were
		/// 3, XFWF_NONE would be 4. Because these are const, their values are compiled into every
		/// assembly that uses them, so those assemblies must be rebuilt after an enum value
		/// changes.
		/// </summary>
		public const int XFWF_NONE = (int)XfwfFrameType.XfwfLedged + 1;
		/// <summary>
		/// Arrow directions.
		/// </summary>
		public const int XFWF_UP = (int)XfwfAlignment.XfwfTop;
		/// <summary>
		/// The direction constants reuse XfwfAlignment values, so a direction and an alignment of
		/// the same side compare equal as ints.
		/// </summary>
		public const int XFWF_DOWN = (int)XfwfAlignment.XfwfBottom;
		public const int XFWF_LEFT = (int)XfwfAlignment.XfwfLeft;
		public const int XFWF_RIGHT = (int)XfwfAlignment.XfwfRight;
		/// <summary>
		/// XFWF_ALIGN_LEFT and XFWF_LEFT both come from XfwfAlignment.XfwfLeft, so they are equal.
		/// A switch on an int cannot have a separate case for each, because duplicate case labels
		/// do not compile.
		/// </summary>
		public const int XFWF_ALIGN_LEFT = (int)XfwfAlignment.XfwfLeft;
		public const int XFWF_ALIGN_TOP_LEFT = (int)XfwfAlignment.XfwfTopLeft;
		/// <summary>
		/// The tab-placement constants come from XfwfTabsOrientation, a different enum from the
		/// direction constants, so their numbers may coincide with XFWF_UP and the others. Compare
		/// them only against values of the same kind.
		/// </summary>
		public const int XFWF_TABS_ON_TOP = (int)XfwfTabsOrientation.XfwfUpTabs;
		public const int XFWF_TABS_ON_BOTTOM = (int)XfwfTabsOrientation.XfwfDownTabs;
		public const int XFWF_TABS_ON_LEFT = (int)XfwfTabsOrientation.XfwfLeftTabs;
		public const int XFWF_TABS_ON_RIGHT = (int)XfwfTabsOrientation.XfwfRightTabs;
		/// <summary>
		/// A selection style in which a click on the selected toggle releases it.
		/// </summary>
		public const int XFWF_RELEASE = (int)XfwfSelectionType.XfwfSingleSelection;
		#endregion

		// libXfwf
		#region libXfwf
		private const string libXfwf = "libXfwf.so";

		/// <summary>
		/// No EntryPoint is set here or on any import below, so the runtime looks up an export with
		/// the method's own name. A missing library raises DllNotFoundException, and a missing
		/// export raises EntryPointNotFoundException, at the first call rather than at startup.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern int test();
		#region Member Xt_XfwfAlertWidget
		/// <summary>
		/// Each WidgetClass import takes no arguments and returns a native pointer as IntPtr. The
		/// signature carries no ownership or lifetime information, and the value is opaque on the
		/// C# side.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfAlertWidgetClass();
		/// <summary>
		/// For each call, every LPStr argument is copied into a new null-terminated ANSI buffer,
		/// which is released when the call returns. Native code therefore must not keep these
		/// pointers, and a null string arrives as a null pointer. The int result comes back
		/// unchanged.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern int XfwfDialog([MarshalAs(UnmanagedType.LPStr)] string name,System.IntPtr parentWidget,[MarshalAs(UnmanagedType.LPStr)] string icon,[MarshalAs(UnmanagedType.LPStr)] string msg,[MarshalAs(UnmanagedType.LPStr)] string buttons);
		/// <summary>
		/// Returns the widget as an IntPtr. Xt_XfwfAlertModalRun takes a single IntPtr whose
		/// parameter name matches this result, which is the pairing the two signatures show.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfAlertModalWidget([MarshalAs(UnmanagedType.LPStr)] string resourceName,System.IntPtr parentShell,[MarshalAs(UnmanagedType.LPStr)] string caption,[MarshalAs(UnmanagedType.LPStr)] string message);
		/// <summary>
		/// The result comes back as X11.TInt. The only input is the widget pointer, so any outcome
		/// must be read from this return value.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern X11.TInt Xt_XfwfAlertModalRun(System.IntPtr alertModalWidget);
		#endregion
		#region Member Xt_XfwfAnimatorWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfAnimatorWidgetClass();
		/// <summary>
		/// XfwfStartAnimation and XfwfStopAnimation both take a widget pointer and return void, so
		/// no status crosses the boundary from either call.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern void XfwfStartAnimation(System.IntPtr widget);
		[DllImport(libXfwf)]
		public static extern void XfwfStopAnimation(System.IntPtr widget);
		#endregion
		#region Member Xt_XfwfArrowWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfArrowWidgetClass();
		#endregion
		#region Member Xt_XfwfBoardWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfBoardWidgetClass();
		#endregion
		#region Member Xt_XfwfButtonWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfButtonWidgetClass();
		#endregion
		#region Member Xt_XfwfCanvasWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfCanvasWidgetClass();
		#endregion
		#region Member Xt_XfwfCircularPercentageWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfCircularPercentageWidgetClass();
		/// <summary>
		/// The percentage is passed as X11.TInt, and a plain int converts implicitly. Nothing on
		/// the managed side checks its range before the call.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern void XfwfCircularPercentageSetPercentage(System.IntPtr widget,X11.TInt percentage);
		#endregion
		#region Member Xt_XfwfEnforcerWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfEnforcerWidgetClass();
		#endregion
		#region Member Xt_XfwfFrameWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfFrameWidgetClass();
		#endregion
		#region Member Xt_XfwfGroupWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfGroupWidgetClass();
		#endregion
		#region Member Xt_XfwfHScrollbarWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfHScrollbarWidgetClass();
		#endregion
		#region Member Xt_XfwfIconWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfIconWidgetClass();
		#endregion
		#region Member Xt_XfwfLabelWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfLabelWidgetClass();
		#endregion
		#region Member Xt_XfwfMenuBarWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfMenuBarWidgetClass();
		/// <summary>
		/// Three pointers pass by value in this order: the widget, the menu, then the cursor. All
		/// are IntPtr, so swapping two of them still compiles. The result comes back as
		/// X11.TBoolean.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern X11.TBoolean XfwfCallProcessMenu(System.IntPtr self, System.IntPtr menu, System.IntPtr cursor);
		#endregion
		#region Member Xt_XfwfMultiListWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfMultiListWidgetClass();
		#endregion
		#region Member Xt_XfwfOptionButtonWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfOptionButtonWidgetClass();
		#endregion
		#region Member Xt_XfwfPcBarWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfPcBarWidgetClass();
		/// <summary>
		/// Same shape as XfwfCircularPercentageSetPercentage: a widget pointer plus a TInt, with no
		/// range check on this side.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern void XfwfPcBarSetPercentage(System.IntPtr self,X11.TInt percentage);
		#endregion
		#region Member Xt_XfwfPullDownWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfPullDownWidgetClass();
		#endregion
		#region Member Xt_XfwfRadioGroupWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfRadioGroupWidgetClass();
		#endregion
		#region Member Xt_XfwfRowColWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfRowColWidgetClass();
		#endregion
		#region Member Xt_XfwfRowsWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfRowsWidgetClass();
		#endregion
		#region Member Xt_XfwfScrollbarWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfScrollbarWidgetClass();
		/// <summary>
		/// Turns one native pointer into another; the result is not checked on this side and goes
		/// back to C# as a bare IntPtr.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern System.IntPtr XfwfGetScrollbarSlider(System.IntPtr scrollbarWidget);
		/// <summary>
		/// Position and size are passed by value as 8-byte doubles. Neither is clamped here, so
		/// whatever the caller computes reaches native code as is.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern void XfwfSetScrollbar(System.IntPtr scrollbarWidget,double position,
			double size);
		#endregion
		#region Member Xt_XfwfScrolledWindowWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfScrolledWindowWidgetClass();
		#endregion
		#region Member Xt_XfwfScrolledWindow3Widget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfScrolledWindow3WidgetClass();
		#endregion
		#region Member Xt_XfwfSlider2Widget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfSlider2WidgetClass();
		#endregion
		#region Member Xt_XfwfSlider4Widget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfSlider4WidgetClass();
		/// <summary>
		/// ref passes the address of the caller's XfwfScrollInfo, and the native side's writes land
		/// in its fields in declared order. C# requires the variable to be assigned before a ref
		/// call; new XfwfScrollInfo() gives zeroed fields.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern void XfwfGetThumb(System.IntPtr sliderWidget,ref Xfwf.XfwfScrollInfo info);
		/// <summary>
		/// x and y come in horizontal-then-vertical order, like the XfwfScrollInfo constructor and
		/// unlike its field layout.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern void XfwfMoveThumb(System.IntPtr sliderWidget,double x,double y);
		/// <summary>
		/// hsize comes before vsize here as well; both are doubles passed by value.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern void XfwfResizeThumb(System.IntPtr sliderWidget,double hsize,double vsize);
		/// <summary>
		/// Both arguments are IntPtr, so the compiler cannot catch them being swapped; the order at
		/// the call site is the only thing that distinguishes them.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern void XfwfConnectScrollingWidgets(System.IntPtr widget1,System.IntPtr widget2);
		#endregion
		#region Member Xt_XfwfSpinLabelWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfSpinLabelWidgetClass();
		#endregion
		#region Member Xt_XfwfStackWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfStackWidgetClass();
		/// <summary>
		/// XfwfStackNextWidget and XfwfStackPreviousWidget each take the stack widget pointer and
		/// return nothing, so the caller gets no result back from either.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern void XfwfStackNextWidget(System.IntPtr stackWidget);
		[DllImport(libXfwf)]
		public static extern void XfwfStackPreviousWidget(System.IntPtr stackWidget);
		#endregion
		#region Member Xt_XfwfTabsWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfTabsWidgetClass();
		#endregion
		#region Member XfwfTextMenuWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfTextMenuWidgetClass();
		#endregion
		#region Member XfwfTextOutWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfTextOutWidgetClass();
		/// <summary>
		/// The text is copied as an LPStr for the duration of the call, like the other string
		/// arguments. fontIndex, colorIndex and newLine are plain ints; newLine is an int rather
		/// than a bool, so callers pass a number.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern void XfwfAddText(System.IntPtr fwfTextOutWidget,[MarshalAs(UnmanagedType.LPStr)] string text,int fontIndex,int colorIndex,int newLine);
		[DllImport(libXfwf)]
		public static extern void XfwfEraseText(System.IntPtr fwfTextOutWidget);
		/// <summary>
		/// width and height are passed by reference, so native code receives their addresses and
		/// its writes show up in the caller's variables. C# requires both to be assigned before the
		/// call even if they only receive output, so initialise two locals, then read them
		/// afterwards.
		/// </summary>
		[DllImport(libXfwf)]
		public static extern void XfwfComputeTextOutSize(System.IntPtr fwfTextOutWidget,ref X11.XDimension width,ref X11.XDimension height);
		#endregion
		#region Member Xt_XfwfToggleWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfToggleWidgetClass();
		#endregion
		#region Member Xt_XfwfThumbWheelWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfThumbWheelWidgetClass();
		#endregion
		#region Member Xt_XfwfThumbWheel2Widget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfThumbWheel2WidgetClass();
		#endregion
		#region Member Xt_XfwfVScrollbarWidget
		[DllImport(libXfwf)]
		public static extern System.IntPtr Xt_XfwfVScrollbarWidgetClass();
		#endregion
		#endregion
	}

	/// <summary>
	/// Three pointer-sized fields laid out in declared order, pixmap, mask, attributes: 24 bytes on
	/// a 64-bit process and 12 on a 32-bit one, with no padding between them.
	/// </summary>
	public struct Icon {

		public System.IntPtr pixmap;
		public System.IntPtr mask;
		public System.IntPtr attributes;
	}
}
