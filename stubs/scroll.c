/*
 * Stand-in for the Free Widget Foundation widget library, written for this binding
 * (src/_Xfwflib.cs). This file: the sliders and scrollbars and what scrolls with them:
 * the classes XfwfSlider2, XfwfSlider4, XfwfScrollbar, XfwfVScrollbar, XfwfHScrollbar,
 * XfwfScrolledWindow and XfwfScrolledWindow3, and the functions XfwfMoveThumb,
 * XfwfResizeThumb, XfwfGetThumb, XfwfConnectScrollingWidgets, XfwfGetScrollbarSlider and
 * XfwfSetScrollbar. Positions and sizes are fractions from 0 to 1; a position is the thumb's
 * place in the free range (0 left or top, 1 right or bottom).
 */
#include <math.h>
#include <X11/keysym.h>
#include "xfwf.h"

/* Exported here and used before their definitions. */
WidgetClass Xt_XfwfSlider4WidgetClass (void);
WidgetClass Xt_XfwfVScrollbarWidgetClass (void);
WidgetClass Xt_XfwfHScrollbarWidgetClass (void);
WidgetClass Xt_XfwfScrolledWindow3WidgetClass (void);
void XfwfMoveThumb (Widget w, double x, double y);
void XfwfSetScrollbar (Widget w, double position, double size);

#define MIN_THUMB 6	/* pixels */
#define CORNER 6	/* pixels of the thumb's lower-right corner that stretch a Slider4 */
#define SB_WIDTH 16	/* the scrollbars of a scrolled window */

/* ---------------------------------------------------------------- Slider2, Slider4 */

enum { DRAG_NONE, DRAG_MOVE, DRAG_STRETCH };

typedef struct
{
	/* resources */
	Pixel thumbColor;
	XtCallbackList scrollCallback;
	/* private */
	double hpos, vpos, hsize, vsize;
	int drag;
	int dx, dy;
	GC gc;
} SliderPart;

typedef struct
{
	XfwfCommonRec c;
	SliderPart s;
} SliderRec;

#define SL(w) (((SliderRec *) (w))->s)
#define SLOFF(f) XtOffsetOf (SliderRec, s.f)

static XtResource sliderResources[] =
{
	{ "thumbColor", "ThumbColor", XtRPixel, sizeof (Pixel), SLOFF (thumbColor), XtRString, "gray60" },
	{ "scrollCallback", XtCCallback, XtRCallback, sizeof (XtCallbackList), SLOFF (scrollCallback),
		XtRCallback, NULL },
};

static double
clamp01 (double v)
{
	return v < 0.0 ? 0.0 : v > 1.0 ? 1.0 : v;
}

static Boolean
is_slider (Widget w)
{
	return w && XtIsSubclass (w, Xt_XfwfSlider2WidgetClass ());
}

static int
thumb_pixels (double fraction, int room)
{
	int n = (int) (fraction * room + 0.5);

	if (n < MIN_THUMB)
		n = MIN_THUMB;
	if (n > room)
		n = room;
	return n > 0 ? n : 1;
}

/* Where the thumb is, in w's coordinates. */
static void
thumb_rect (Widget w, XRectangle *r)
{
	int x, y, width, height, tw, th;

	xfwf_inner (w, &x, &y, &width, &height);
	tw = thumb_pixels (SL (w).hsize, width);
	th = thumb_pixels (SL (w).vsize, height);
	r->x = x + (int) (SL (w).hpos * (width - tw > 0 ? width - tw : 0) + 0.5);
	r->y = y + (int) (SL (w).vpos * (height - th > 0 ? height - th : 0) + 0.5);
	r->width = tw;
	r->height = th;
}

/* A GC whose foreground, font and clip the drawing sets each time. */
static GC
slider_gc (Widget w)
{
	XGCValues values;

	if (!SL (w).gc)
		SL (w).gc = XtAllocateGC (w, 0, 0, &values,
			GCForeground | GCFont | GCClipMask | GCClipXOrigin | GCClipYOrigin, 0);
	return SL (w).gc;
}

/* The thumb in thumbColor, outlined in the foreground, with the label in it. */
static void
draw_thumb (Widget w)
{
	Display *dpy = XtDisplay (w);
	GC gc = slider_gc (w);
	XRectangle r;

	if (!XtIsRealized (w))
		return;
	thumb_rect (w, &r);
	XSetForeground (dpy, gc, SL (w).thumbColor);
	XFillRectangle (dpy, XtWindow (w), gc, r.x, r.y, r.width, r.height);
	XSetForeground (dpy, gc, XFWF (w).foreground);
	XDrawRectangle (dpy, XtWindow (w), gc, r.x, r.y, r.width - 1, r.height - 1);
	if (!XFWF (w).label || !XFWF (w).font)
		return;
	XSetClipRectangles (dpy, gc, 0, 0, &r, 1, Unsorted);
	xfwf_draw_text (w, gc, XFWF (w).font, XFWF (w).label, r.x + 2, r.y + 1, r.width - 4, r.height - 2,
		XFWF (w).alignment, XFWF (w).tabs, XFWF (w).ntabs);
	XSetClipMask (dpy, gc, None);
}

/* Puts the thumb at a place and size, without callbacks. */
static void
slider_place (Widget w, double hpos, double vpos, double hsize, double vsize)
{
	XRectangle r;

	if (XtIsRealized (w))
	{
		thumb_rect (w, &r);
		XClearArea (XtDisplay (w), XtWindow (w), r.x, r.y, r.width, r.height, False);
	}
	SL (w).hpos = clamp01 (hpos);
	SL (w).vpos = clamp01 (vpos);
	SL (w).hsize = hsize > 0.0 ? clamp01 (hsize) : 0.0;
	SL (w).vsize = vsize > 0.0 ? clamp01 (vsize) : 0.0;
	draw_thumb (w);
}

static void
slider_info (Widget w, XfwfScrollInfo *info, int reason, int flags)
{
	info->reason = reason;
	info->flags = flags;
	info->hpos = SL (w).hpos;
	info->vpos = SL (w).vpos;
	info->hsize = SL (w).hsize;
	info->vsize = SL (w).vsize;
}

/* Calls scrollCallback; a Slider4 reports the size too. */
static void
slider_report (Widget w, int reason)
{
	XfwfScrollInfo info;
	int flags = XFWF_HPOS | XFWF_VPOS;

	if (XtIsSubclass (w, Xt_XfwfSlider4WidgetClass ()))
		flags |= XFWF_HSIZE | XFWF_VSIZE;
	slider_info (w, &info, reason, flags);
	XtCallCallbacks (w, "scrollCallback", &info);
}

/* The place in the free range for a thumb at pixel offset from start. */
static double
free_fraction (int offset, int room, int thumb)
{
	return room > thumb ? clamp01 ((double) offset / (room - thumb)) : 0.0;
}

/* Moves the thumb's top-left corner to (tx, ty). */
static void
slider_drag_to (Widget w, int tx, int ty)
{
	int x, y, width, height;
	XRectangle r;

	xfwf_inner (w, &x, &y, &width, &height);
	thumb_rect (w, &r);
	slider_place (w, free_fraction (tx - x, width, r.width), free_fraction (ty - y, height, r.height),
		SL (w).hsize, SL (w).vsize);
}

/* Moves the thumb's lower-right corner to (cx, cy), its top-left corner staying. */
static void
slider_stretch_to (Widget w, int cx, int cy)
{
	int x, y, width, height, tw, th;
	XRectangle r;

	xfwf_inner (w, &x, &y, &width, &height);
	thumb_rect (w, &r);
	tw = cx - r.x < MIN_THUMB ? MIN_THUMB : cx - r.x > x + width - r.x ? x + width - r.x : cx - r.x;
	th = cy - r.y < MIN_THUMB ? MIN_THUMB : cy - r.y > y + height - r.y ? y + height - r.y : cy - r.y;
	if (width <= 0 || height <= 0)
		return;
	slider_place (w, free_fraction (r.x - x, width, tw), free_fraction (r.y - y, height, th),
		(double) tw / width, (double) th / height);
}

static void
slider_start (Widget w, XEvent *event, String *params, Cardinal *nparams)
{
	int px = event->xbutton.x, py = event->xbutton.y;
	XRectangle r;

	thumb_rect (w, &r);
	SL (w).drag = DRAG_NONE;
	if (px < r.x || py < r.y || px >= r.x + r.width || py >= r.y + r.height)
		return;
	if (XtIsSubclass (w, Xt_XfwfSlider4WidgetClass ()) && px >= r.x + r.width - CORNER
		&& py >= r.y + r.height - CORNER)
	{
		SL (w).drag = DRAG_STRETCH;
		SL (w).dx = r.x + r.width - px;
		SL (w).dy = r.y + r.height - py;
		return;
	}
	SL (w).drag = DRAG_MOVE;
	SL (w).dx = px - r.x;
	SL (w).dy = py - r.y;
}

/* Follows the pointer; True when the thumb changed. */
static Boolean
slider_follow (Widget w, XEvent *event)
{
	SliderPart before = SL (w);
	int px = event->xbutton.x, py = event->xbutton.y;

	if (SL (w).drag == DRAG_MOVE)
		slider_drag_to (w, px - SL (w).dx, py - SL (w).dy);
	else
		slider_stretch_to (w, px + SL (w).dx, py + SL (w).dy);
	return before.hpos != SL (w).hpos || before.vpos != SL (w).vpos || before.hsize != SL (w).hsize
		|| before.vsize != SL (w).vsize;
}

static void
slider_drag (Widget w, XEvent *event, String *params, Cardinal *nparams)
{
	if (SL (w).drag != DRAG_NONE && slider_follow (w, event))
		slider_report (w, SL (w).drag == DRAG_MOVE ? XfwfSDrag : XfwfSStretch);
}

static void
slider_end (Widget w, XEvent *event, String *params, Cardinal *nparams)
{
	int drag = SL (w).drag;

	if (drag == DRAG_NONE)
		return;
	slider_follow (w, event);
	SL (w).drag = DRAG_NONE;
	slider_report (w, drag == DRAG_MOVE ? XfwfSMove : XfwfSStretch);
}

static XtActionsRec sliderActions[] =
{
	{ "sliderStart", slider_start },
	{ "sliderDrag", slider_drag },
	{ "sliderEnd", slider_end },
};

static void
slider_initialize (Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	SL (w).hpos = SL (w).vpos = 0.0;
	SL (w).hsize = SL (w).vsize = 0.2;
	SL (w).drag = DRAG_NONE;
	SL (w).gc = NULL;
}

static void
slider_destroy (Widget w)
{
	if (SL (w).gc)
		XtReleaseGC (w, SL (w).gc);
}

static Boolean
slider_set_values (Widget old, Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	return SL (w).thumbColor != SL (old).thumbColor;
}

static void
slider_expose (Widget w, XEvent *event, Region region)
{
	xfwf_draw_frame (w);
	draw_thumb (w);
}

WidgetClass
Xt_XfwfSlider2WidgetClass (void)
{
	static XfwfClassRec rec;
	CoreClassPart *c = &rec.core_class;

	if (!c->class_name)
	{
		xfwf_class (&rec, Xt_XfwfBoardWidgetClass (), "XfwfSlider2", sizeof (SliderRec));
		c->resources = sliderResources;
		c->num_resources = XtNumber (sliderResources);
		c->initialize = slider_initialize;
		c->destroy = slider_destroy;
		c->set_values = slider_set_values;
		c->expose = slider_expose;
		c->actions = sliderActions;
		c->num_actions = XtNumber (sliderActions);
		c->tm_table = "<Btn1Down>: sliderStart()\n<Btn1Motion>: sliderDrag()\n<Btn1Up>: sliderEnd()";
	}
	return (WidgetClass) &rec;
}

WidgetClass
Xt_XfwfSlider4WidgetClass (void)
{
	static XfwfClassRec rec;

	if (!rec.core_class.class_name)
		xfwf_class (&rec, Xt_XfwfSlider2WidgetClass (), "XfwfSlider4", sizeof (SliderRec));
	return (WidgetClass) &rec;
}

/* ---------------------------------------------------------------- Scrollbar */

typedef struct
{
	/* resources */
	Boolean vertical;
	Pixel scrollbarForeground;
	float increment;
	XtCallbackList scrollCallback;
	/* private */
	Widget arrow1, arrow2, slider;
} ScrollbarPart;

typedef struct
{
	XfwfCommonRec c;
	ScrollbarPart sb;
} ScrollbarRec;

#define SB(w) (((ScrollbarRec *) (w))->sb)
#define SBOFF(f) XtOffsetOf (ScrollbarRec, sb.f)

static XtResource scrollbarResources[] =
{
	{ "vertical", "Vertical", XtRBoolean, sizeof (Boolean), SBOFF (vertical), XtRImmediate,
		(XtPointer) True },
	{ "scrollbarForeground", "ScrollbarForeground", XtRPixel, sizeof (Pixel), SBOFF (scrollbarForeground),
		XtRString, "gray60" },
	{ "increment", "Increment", XtRFloat, sizeof (float), SBOFF (increment), XtRString, "0.1" },
	{ "scrollCallback", XtCCallback, XtRCallback, sizeof (XtCallbackList), SBOFF (scrollCallback),
		XtRCallback, NULL },
};

/* What a step of an arrow or a key does. */
enum { LINE_BACK, LINE_FORWARD, PAGE_BACK, PAGE_FORWARD, TO_START, TO_END };

static Boolean
is_scrollbar (Widget w)
{
	return w && XtIsSubclass (w, Xt_XfwfScrollbarWidgetClass ());
}

static Boolean
sb_vertical (Widget w)
{
	if (XtIsSubclass (w, Xt_XfwfVScrollbarWidgetClass ()))
		return True;
	if (XtIsSubclass (w, Xt_XfwfHScrollbarWidgetClass ()))
		return False;
	return SB (w).vertical;
}

static double
sb_pos (Widget w)
{
	return sb_vertical (w) ? SL (SB (w).slider).vpos : SL (SB (w).slider).hpos;
}

static double
sb_size (Widget w)
{
	return sb_vertical (w) ? SL (SB (w).slider).vsize : SL (SB (w).slider).hsize;
}

/*
 * A position as a float not below it (after rounding to millionths), so that the thousandths
 * read from the call data are those of the position: 0.38 is sent as 0.38000003, not 0.37999999.
 */
static float
fraction_up (double v)
{
	float f;

	v = (double) (long) (v * 1e6 + 0.5) / 1e6;
	f = (float) v;
	if (f < v)
		f = nextafterf (f, 2.0f);
	return f;
}

/* Calls scrollCallback with a proposed position, flagging the scrollbar's axis only. */
static void
sb_report (Widget w, int reason, double pos)
{
	XfwfScrollInfo info;

	slider_info (SB (w).slider, &info, reason, sb_vertical (w) ? XFWF_VPOS : XFWF_HPOS);
	if (sb_vertical (w))
		info.vpos = fraction_up (clamp01 (pos));
	else
		info.hpos = fraction_up (clamp01 (pos));
	XtCallCallbacks (w, "scrollCallback", &info);
}

static void
sb_step (Widget w, int step)
{
	static const int vertical[] = { XfwfSUp, XfwfSDown, XfwfSPageUp, XfwfSPageDown, XfwfSTop, XfwfSBottom };
	static const int horizontal[] =
		{ XfwfSLeft, XfwfSRight, XfwfSPageLeft, XfwfSPageRight, XfwfSLeftSide, XfwfSRightSide };
	double pos = sb_pos (w);

	switch (step)
	{
	case LINE_BACK:
		pos -= SB (w).increment;
		break;
	case LINE_FORWARD:
		pos += SB (w).increment;
		break;
	case PAGE_BACK:
		pos -= sb_size (w);
		break;
	case PAGE_FORWARD:
		pos += sb_size (w);
		break;
	case TO_START:
		pos = 0.0;
		break;
	case TO_END:
		pos = 1.0;
		break;
	}
	sb_report (w, sb_vertical (w) ? vertical[step] : horizontal[step], pos);
}

static void
sb_arrow (Widget arrow, XtPointer client, XtPointer call)
{
	Widget w = (Widget) client;

	sb_step (w, arrow == SB (w).arrow1 ? LINE_BACK : LINE_FORWARD);
}

/* The slider dragged by the user. */
static void
sb_slider_moved (Widget slider, XtPointer client, XtPointer call)
{
	Widget w = (Widget) client;
	XfwfScrollInfo *info = (XfwfScrollInfo *) call;

	sb_report (w, info->reason, sb_vertical (w) ? info->vpos : info->hpos);
}

/* A key pressed with the pointer over the scrollbar or one of its children. */
static void
sb_key (Widget child, XtPointer client, XEvent *event, Boolean *go_on)
{
	Widget w = (Widget) client;
	Boolean ctrl = (event->xkey.state & ControlMask) != 0;

	switch (XLookupKeysym (&event->xkey, 0))
	{
	case XK_Up: case XK_Left: case XK_KP_Up: case XK_KP_Left:
		sb_step (w, ctrl ? PAGE_BACK : LINE_BACK);
		break;
	case XK_Down: case XK_Right: case XK_KP_Down: case XK_KP_Right:
		sb_step (w, ctrl ? PAGE_FORWARD : LINE_FORWARD);
		break;
	case XK_Prior: case XK_KP_Prior:
		sb_step (w, ctrl ? TO_START : PAGE_BACK);
		break;
	case XK_Next: case XK_KP_Next:
		sb_step (w, ctrl ? TO_END : PAGE_FORWARD);
		break;
	case XK_Home: case XK_KP_Home:
		sb_step (w, TO_START);
		break;
	case XK_End: case XK_KP_End:
		sb_step (w, TO_END);
		break;
	}
}

static void
configure (Widget w, int x, int y, int width, int height)
{
	if (w)
		XtConfigureWidget (w, x, y, width > 0 ? width : 1, height > 0 ? height : 1, w->core.border_width);
}

/* The arrows at the ends, as long as the bar is thick (at most a quarter of its length). */
static void
sb_layout (Widget w)
{
	int x, y, width, height, a;

	xfwf_inner (w, &x, &y, &width, &height);
	if (sb_vertical (w))
	{
		a = width < height / 4 ? width : height / 4;
		configure (SB (w).arrow1, x, y, width, a);
		configure (SB (w).slider, x, y + a, width, height - 2 * a);
		configure (SB (w).arrow2, x, y + height - a, width, a);
	}
	else
	{
		a = height < width / 4 ? height : width / 4;
		configure (SB (w).arrow1, x, y, a, height);
		configure (SB (w).slider, x + a, y, width - 2 * a, height);
		configure (SB (w).arrow2, x + width - a, y, a, height);
	}
}

static Widget
sb_arrow_new (Widget w, const char *name, int direction)
{
	Arg args[2];
	Widget arrow;

	XtSetArg (args[0], "direction", direction);
	XtSetArg (args[1], XtNforeground, SB (w).scrollbarForeground);
	arrow = XtCreateManagedWidget (name, Xt_XfwfArrowWidgetClass (), w, args, 2);
	XtAddCallback (arrow, XtNcallback, sb_arrow, w);
	XtAddEventHandler (arrow, KeyPressMask, False, sb_key, w);
	return arrow;
}

static void
sb_initialize (Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	Boolean v = sb_vertical (w);
	Arg a[2];

	SB (w).arrow1 = SB (w).arrow2 = SB (w).slider = NULL;
	SB (w).arrow1 = sb_arrow_new (w, "arrow1", v ? XfwfTop : XfwfLeft);
	SB (w).arrow2 = sb_arrow_new (w, "arrow2", v ? XfwfBottom : XfwfRight);
	XtSetArg (a[0], "thumbColor", SB (w).scrollbarForeground);
	XtSetArg (a[1], "frameWidth", 1);
	SB (w).slider = XtCreateManagedWidget ("slider", Xt_XfwfSlider2WidgetClass (), w, a, 2);
	slider_place (SB (w).slider, 0.0, 0.0, v ? 1.0 : 0.2, v ? 0.2 : 1.0);
	XtAddCallback (SB (w).slider, "scrollCallback", sb_slider_moved, w);
	XtAddEventHandler (SB (w).slider, KeyPressMask, False, sb_key, w);
	XtAddEventHandler (w, KeyPressMask, False, sb_key, w);
	sb_layout (w);
}

static Boolean
sb_set_values (Widget old, Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	Boolean v = sb_vertical (w);
	Arg a[1];

	if (SB (w).scrollbarForeground != SB (old).scrollbarForeground)
	{
		XtSetArg (a[0], XtNforeground, SB (w).scrollbarForeground);
		XtSetValues (SB (w).arrow1, a, 1);
		XtSetValues (SB (w).arrow2, a, 1);
		XtSetArg (a[0], "thumbColor", SB (w).scrollbarForeground);
		XtSetValues (SB (w).slider, a, 1);
	}
	if (v != sb_vertical (old))
	{
		XtSetArg (a[0], "direction", v ? XfwfTop : XfwfLeft);
		XtSetValues (SB (w).arrow1, a, 1);
		XtSetArg (a[0], "direction", v ? XfwfBottom : XfwfRight);
		XtSetValues (SB (w).arrow2, a, 1);
		XfwfSetScrollbar (w, v ? SL (SB (w).slider).hpos : SL (SB (w).slider).vpos,
			v ? SL (SB (w).slider).hsize : SL (SB (w).slider).vsize);
		sb_layout (w);
	}
	return False;
}

static XtGeometryResult
refuse (Widget child, XtWidgetGeometry *request, XtWidgetGeometry *reply)
{
	return XtGeometryNo;
}

WidgetClass
Xt_XfwfScrollbarWidgetClass (void)
{
	static XfwfClassRec rec;
	CoreClassPart *c = &rec.core_class;

	if (!c->class_name)
	{
		xfwf_class (&rec, Xt_XfwfBoardWidgetClass (), "XfwfScrollbar", sizeof (ScrollbarRec));
		c->resources = scrollbarResources;
		c->num_resources = XtNumber (scrollbarResources);
		c->initialize = sb_initialize;
		c->set_values = sb_set_values;
		c->resize = sb_layout;
		rec.composite_class.change_managed = sb_layout;
		rec.composite_class.geometry_manager = refuse;
	}
	return (WidgetClass) &rec;
}

WidgetClass
Xt_XfwfVScrollbarWidgetClass (void)
{
	static XfwfClassRec rec;

	if (!rec.core_class.class_name)
		xfwf_class (&rec, Xt_XfwfScrollbarWidgetClass (), "XfwfVScrollbar", sizeof (ScrollbarRec));
	return (WidgetClass) &rec;
}

WidgetClass
Xt_XfwfHScrollbarWidgetClass (void)
{
	static XfwfClassRec rec;

	if (!rec.core_class.class_name)
		xfwf_class (&rec, Xt_XfwfScrollbarWidgetClass (), "XfwfHScrollbar", sizeof (ScrollbarRec));
	return (WidgetClass) &rec;
}

/* ---------------------------------------------------------------- ScrolledWindow, ScrolledWindow3 */

typedef struct
{
	/* resources */
	XtCallbackList scrollCallback;
	int rowHdrWidth, colHdrHeight;
	/* private */
	Widget clip, colclip, rowclip, vscroll, hscroll;
	Widget corner, colhdr, rowhdr, child;
	int nchildren;
	Boolean building;
} ScrolledPart;

typedef struct
{
	XfwfCommonRec c;
	ScrolledPart sw;
} ScrolledRec;

#define SW(w) (((ScrolledRec *) (w))->sw)
#define SWOFF(f) XtOffsetOf (ScrolledRec, sw.f)

static XtResource scrolledResources[] =
{
	{ "scrollCallback", XtCCallback, XtRCallback, sizeof (XtCallbackList), SWOFF (scrollCallback),
		XtRCallback, NULL },
};

static XtResource scrolled3Resources[] =
{
	{ "rowHdrWidth", "RowHdrWidth", XtRInt, sizeof (int), SWOFF (rowHdrWidth), XtRImmediate, (XtPointer) 50 },
	{ "colHdrHeight", "ColHdrHeight", XtRInt, sizeof (int), SWOFF (colHdrHeight), XtRImmediate,
		(XtPointer) 20 },
};

static Boolean
is3 (Widget w)
{
	return XtIsSubclass (w, Xt_XfwfScrolledWindow3WidgetClass ());
}

static int
larger (int a, int b)
{
	return a > b ? a : b;
}

/* The scrolled area's extent: the content's, or the headers' if they are longer. */
static void
sw_extent (Widget w, int *width, int *height)
{
	ScrolledPart *p = &SW (w);

	*width = p->child ? p->child->core.width : 0;
	*height = p->child ? p->child->core.height : 0;
	if (p->colhdr)
		*width = larger (*width, p->colhdr->core.width);
	if (p->rowhdr)
		*height = larger (*height, p->rowhdr->core.height);
}

/* Moves a child so that its inside, not its border, starts at x, y of its clip. */
static void
sw_move (Widget child, int x, int y)
{
	if (child)
		XtMoveWidget (child, x - child->core.border_width, y - child->core.border_width);
}

/* Places the content and the headers after the scrollbars' positions. */
static void
sw_place (Widget w)
{
	ScrolledPart *p = &SW (w);
	int width, height, dx, dy;

	sw_extent (w, &width, &height);
	dx = (int) (sb_pos (p->hscroll) * larger (0, width - p->clip->core.width) + 0.5);
	dy = (int) (sb_pos (p->vscroll) * larger (0, height - p->clip->core.height) + 0.5);
	sw_move (p->child, -dx, -dy);
	sw_move (p->colhdr, -dx, 0);
	sw_move (p->rowhdr, 0, -dy);
}

/* The headers fill their strips; the thumbs show the visible part. */
static void
sw_update (Widget w)
{
	ScrolledPart *p = &SW (w);
	int width, height;

	sw_extent (w, &width, &height);
	if (p->colhdr)
		XtResizeWidget (p->colhdr, larger (1, width), larger (1, p->colclip->core.height),
			p->colhdr->core.border_width);
	if (p->rowhdr)
		XtResizeWidget (p->rowhdr, larger (1, p->rowclip->core.width), larger (1, height),
			p->rowhdr->core.border_width);
	XfwfSetScrollbar (p->hscroll, sb_pos (p->hscroll),
		width > p->clip->core.width ? (double) p->clip->core.width / width : 1.0);
	XfwfSetScrollbar (p->vscroll, sb_pos (p->vscroll),
		height > p->clip->core.height ? (double) p->clip->core.height / height : 1.0);
	sw_place (w);
}

static void
sw_layout (Widget w)
{
	ScrolledPart *p = &SW (w);
	int x, y, width, height, rw = 0, ch = 0, s = SB_WIDTH;

	if (p->building)
		return;
	xfwf_inner (w, &x, &y, &width, &height);
	if (is3 (w))
	{
		rw = p->rowHdrWidth;
		ch = p->colHdrHeight;
		configure (p->corner, x, y, rw, ch);
		configure (p->colclip, x + rw, y, width - s - rw, ch);
		configure (p->rowclip, x, y + ch, rw, height - s - ch);
	}
	configure (p->clip, x + rw, y + ch, width - s - rw, height - s - ch);
	configure (p->vscroll, x + width - s, y, s, height - s);
	configure (p->hscroll, x, y + height - s, width - s, s);
	sw_update (w);
}

/* A scrollbar's proposal: the thumb goes there, the content follows. */
static void
sw_scrolled (Widget sb, XtPointer client, XtPointer call)
{
	Widget w = (Widget) client;
	XfwfScrollInfo info = *(XfwfScrollInfo *) call;

	XfwfMoveThumb (SB (sb).slider, info.hpos, info.vpos);
	sw_place (w);
	XtCallCallbacks (w, "scrollCallback", &info);
}

static Widget
sw_part (Widget w, const char *name, WidgetClass class)
{
	Arg args[2];
	Widget part;

	XtSetArg (args[0], "frameType", XfwfNoFrame);
	XtSetArg (args[1], "frameWidth", 0);
	part = XtCreateManagedWidget (name, class, w, args, class == Xt_XfwfFrameWidgetClass () ? 2 : 0);
	if (is_scrollbar (part))
		XtAddCallback (part, "scrollCallback", sw_scrolled, w);
	return part;
}

static void
sw_initialize (Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	ScrolledPart *p = &SW (w);

	p->colclip = p->rowclip = p->corner = p->colhdr = p->rowhdr = p->child = NULL;
	p->nchildren = 0;
	p->building = True;
	p->clip = sw_part (w, "clip", Xt_XfwfFrameWidgetClass ());
	if (is3 (w))
	{
		p->colclip = sw_part (w, "colclip", Xt_XfwfFrameWidgetClass ());
		p->rowclip = sw_part (w, "rowclip", Xt_XfwfFrameWidgetClass ());
	}
	p->vscroll = sw_part (w, "vscroll", Xt_XfwfVScrollbarWidgetClass ());
	p->hscroll = sw_part (w, "hscroll", Xt_XfwfHScrollbarWidgetClass ());
	XfwfSetScrollbar (p->vscroll, 0.0, 1.0);
	XfwfSetScrollbar (p->hscroll, 0.0, 1.0);
	p->building = False;
	sw_layout (w);
}

/* Forgets a user's child when it is destroyed. */
static void
sw_forget (Widget child, XtPointer client, XtPointer call)
{
	ScrolledPart *p = &SW ((Widget) client);

	if (p->corner == child)
		p->corner = NULL;
	if (p->colhdr == child)
		p->colhdr = NULL;
	if (p->rowhdr == child)
		p->rowhdr = NULL;
	if (p->child == child)
		p->child = NULL;
}

/* Makes child a child of clip instead of its creator. */
static Widget
adopt (Widget child, Widget clip)
{
	child->core.parent = clip;
	(*((CompositeWidgetClass) XtClass (clip))->composite_class.insert_child) (child);
	return child;
}

/*
 * The user's children: the one of a ScrolledWindow goes into the clip; those of a
 * ScrolledWindow3 are, in creation order, the corner (stays), the column header, the row
 * header and the content (each into its clip).
 */
static void
sw_insert_child (Widget child)
{
	Widget w = XtParent (child);
	ScrolledPart *p = &SW (w);
	int n = p->building ? -1 : p->nchildren++;

	if (n >= 0)
		XtAddCallback (child, XtNdestroyCallback, sw_forget, w);
	if (n == 0 && !is3 (w))
		p->child = adopt (child, p->clip);
	else if (n == 1 && is3 (w))
		p->colhdr = adopt (child, p->colclip);
	else if (n == 2 && is3 (w))
		p->rowhdr = adopt (child, p->rowclip);
	else if (n == 3 && is3 (w))
		p->child = adopt (child, p->clip);
	else
	{
		(*((CompositeWidgetClass) Xt_XfwfBoardWidgetClass ())->composite_class.insert_child) (child);
		if (n == 0)
			p->corner = child;
	}
	sw_layout (w);
}

WidgetClass
Xt_XfwfScrolledWindowWidgetClass (void)
{
	static XfwfClassRec rec;
	CoreClassPart *c = &rec.core_class;

	if (!c->class_name)
	{
		xfwf_class (&rec, Xt_XfwfBoardWidgetClass (), "XfwfScrolledWindow", sizeof (ScrolledRec));
		c->resources = scrolledResources;
		c->num_resources = XtNumber (scrolledResources);
		c->initialize = sw_initialize;
		c->resize = sw_layout;
		rec.composite_class.change_managed = sw_layout;
		rec.composite_class.geometry_manager = refuse;
		rec.composite_class.insert_child = sw_insert_child;
	}
	return (WidgetClass) &rec;
}

WidgetClass
Xt_XfwfScrolledWindow3WidgetClass (void)
{
	static XfwfClassRec rec;
	CoreClassPart *c = &rec.core_class;

	if (!c->class_name)
	{
		xfwf_class (&rec, Xt_XfwfScrolledWindowWidgetClass (), "XfwfScrolledWindow3", sizeof (ScrolledRec));
		c->resources = scrolled3Resources;
		c->num_resources = XtNumber (scrolled3Resources);
	}
	return (WidgetClass) &rec;
}

/* ---------------------------------------------------------------- functions */

/* The slider of w: w itself, or a scrollbar's; NULL for other widgets. */
static Widget
slider_of (Widget w)
{
	if (is_scrollbar (w))
		return SB (w).slider;
	return is_slider (w) ? w : NULL;
}

void
XfwfMoveThumb (Widget w, double x, double y)
{
	if ((w = slider_of (w)))
		slider_place (w, x, y, SL (w).hsize, SL (w).vsize);
}

void
XfwfResizeThumb (Widget w, double width, double height)
{
	if ((w = slider_of (w)))
		slider_place (w, SL (w).hpos, SL (w).vpos, width, height);
}

void
XfwfGetThumb (Widget w, XfwfScrollInfo *info)
{
	if ((w = slider_of (w)) && info)
		slider_info (w, info, XfwfSNotify, XFWF_HPOS | XFWF_VPOS | XFWF_HSIZE | XFWF_VSIZE);
}

/* One widget scrolled by the user: the other's thumb follows, its size too on a stretch. */
static void
follow (Widget w, XtPointer client, XtPointer call)
{
	Widget other = slider_of ((Widget) client);
	XfwfScrollInfo *info = (XfwfScrollInfo *) call;
	SliderPart *s;

	if (!other)
		return;
	s = &SL (other);
	slider_place (other, info->flags & XFWF_HPOS ? info->hpos : s->hpos,
		info->flags & XFWF_VPOS ? info->vpos : s->vpos,
		info->reason == XfwfSStretch && info->flags & XFWF_HSIZE ? info->hsize : s->hsize,
		info->reason == XfwfSStretch && info->flags & XFWF_VSIZE ? info->vsize : s->vsize);
}

void
XfwfConnectScrollingWidgets (Widget a, Widget b)
{
	XtAddCallback (a, "scrollCallback", follow, b);
	XtAddCallback (b, "scrollCallback", follow, a);
}

Widget
XfwfGetScrollbarSlider (Widget w)
{
	return is_scrollbar (w) ? SB (w).slider : NULL;
}

void
XfwfSetScrollbar (Widget w, double position, double size)
{
	if (!is_scrollbar (w))
		return;
	if (sb_vertical (w))
		slider_place (SB (w).slider, 0.0, position, 1.0, size);
	else
		slider_place (SB (w).slider, position, 0.0, size, 1.0);
}
