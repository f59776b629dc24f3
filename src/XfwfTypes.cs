/*
 * Declares the callback signatures, enums and structs shared by the Xfwf widget bindings. The two
 * structs use sequential layout, so their fields sit in memory in declaration order and reordering
 * them changes that layout.
 */
using System;
using System.Runtime.InteropServices;
using X11;
using Xt;
namespace Xfwf;
public delegate void XfwfCanvasExposeProc(nint widget, ref XExposeEvent xexposeEvent, Xt.XRegion region, nint clientData);
public delegate void XfwfCanvasResizeProc(nint widget, nint clientData);

/* Alignments */

[Flags]
public enum XfwfAlignment
{
    /// <summary>
    /// Center is zero, meaning no edge bit is set; the corner values are bitwise ORs, e.g. TopLeft
    /// = Top (4) | Left (1) = 5.
    /// </summary>
    XfwfCenter      = 0,
    XfwfLeft      = 1 << 0,
    XfwfRight     = 1 << 1,
    XfwfTop       = 1 << 2,
    XfwfBottom    = 1 << 3,
    XfwfTopLeft     = XfwfTop | XfwfLeft,
    XfwfTopRight    = XfwfTop | XfwfRight,
    XfwfBottomLeft  = XfwfBottom | XfwfLeft,
    XfwfBottomRight = XfwfBottom | XfwfRight,
}

public enum XfwfFrameType
{
	XfwfRaised,
	XfwfSunken,
	XfwfChiseled,
	XfwfLedged
}
[StructLayout(LayoutKind.Sequential)]
public struct XfwfMultiListReturnStruct
{
	public TInt num_selected;
	/// <summary>
	/// Held as a raw pointer, not as a managed array.
	/// </summary>
	public nint selected_items;
	public TInt action;
	public TInt item;
	public nint text;
}
[Flags]
public enum XfwfSFlags : ushort
{
	/// <summary>
	/// The bits fit in a ushort and combine freely, e.g. VPOS | HSIZE = 1 | 8 = 9.
	/// </summary>
	XFWF_VPOS   = 1 << 0,
	XFWF_VSIZE  = 1 << 1,
	XFWF_HPOS   = 1 << 2,
	XFWF_HSIZE  = 1 << 3,
}
public enum XfwfSReason
{
	/// <summary>
	/// Values count up from zero in declaration order, so inserting a member shifts every later
	/// value.
	/// </summary>
	XfwfSNotify,
	XfwfSMove,
	XfwfSDrag,
	XfwfSZoom,
	XfwfSStretch,
	XfwfSUp,
	XfwfSLeft,
	XfwfSDown,
	XfwfSRight,
	XfwfSPageUp,
	XfwfSPageLeft,
	XfwfSPageDown,
	XfwfSPageRight,
	XfwfSZoomIn,
	XfwfSZoomOut,
	XfwfSTop,
	XfwfSBottom,
	XfwfSLeftSide,
	XfwfSRightSide,
	XfwfSZoomInFull,
	XfwfSZoomOutFull
}
public enum XfwfSelectionType
{
	XfwfNoSelection,
	XfwfSingleSelection,
	XfwfOneSelection,
	XfwfMultipleSelection
}
public enum XfwfShadowScheme
{
	XfwfAuto,
	XfwfColor,
	XfwfStipple
}
public enum XfwfSpinType
{
	XfwfFirst,
	XfwfPrev,
	XfwfNext,
	XfwfLast
}
public enum XfwfStackType
{
	XfwfSTACK_END_TO_END,
	XfwfSTACK_CIRCULAR
}
public enum XfwfTabsOrientation
{
	XfwfUpTabs,
	XfwfDownTabs,
	XfwfLeftTabs,
	XfwfRightTabs
}
[StructLayout(LayoutKind.Sequential)]
public struct XfwfTextMenuData
{
	public TInt n;
	/// <summary>
	/// Kept as a raw pointer rather than a managed string.
	/// </summary>
	public nint label;
}
