/*
 * Stand-in for the Free Widget Foundation widget library, written for this binding
 * (src/_Xfwflib.cs). This file holds the widgets that show a value or arrange their children:
 * XfwfThumbWheel and XfwfThumbWheel2 (a wheel turned with the mouse), XfwfPcBar (a percentage
 * bar), XfwfCircularPercentage (a percentage as a filled sector), XfwfAnimator (frames stepped
 * by a timer, shown as their file names), XfwfStack (one child shown at a time), XfwfEnforcer
 * (its one child fills it) and XfwfRows (children in a row on a common bottom or top line).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "xfwf.h"

/* ---------------------------------------------------------------- shared helpers */

/* The two GCs of a drawing widget: foreground on background, and the reverse. */
typedef struct
{
	GC fg;
	GC bg;
} Pens;

static GC
get_gc (Widget w, Pixel fg, Pixel bg)
{
	XGCValues v;
	XtGCMask mask = GCForeground | GCBackground;

	v.foreground = fg;
	v.background = bg;
	if (XFWF (w).font)
	{
		v.font = XFWF (w).font->fid;
		mask |= GCFont;
	}
	return XtGetGC (w, mask, &v);
}

static void
pens_make (Widget w, Pens *p)
{
	p->fg = get_gc (w, XFWF (w).foreground, w->core.background_pixel);
	p->bg = get_gc (w, w->core.background_pixel, XFWF (w).foreground);
}

static void
pens_free (Widget w, Pens *p)
{
	XtReleaseGC (w, p->fg);
	XtReleaseGC (w, p->bg);
}

/* Were the colours or the font changed in a set_values? */
static Boolean
looks_changed (Widget old, Widget new)
{
	return XFWF (old).foreground != XFWF (new).foreground
		|| old->core.background_pixel != new->core.background_pixel
		|| XFWF (old).font != XFWF (new).font;
}

/* Makes the pens again when the colours or the font changed; True if so. */
static Boolean
pens_update (Widget old, Widget new, Pens *p)
{
	if (!looks_changed (old, new))
		return False;
	pens_free (new, p);
	pens_make (new, p);
	return True;
}

/* Gives w the size width x height in the dimensions its creator left at 0. */
static void
default_size (Widget request, Widget w, int width, int height)
{
	if (request->core.width == 0)
		w->core.width = width > 0 ? width : 1;
	if (request->core.height == 0)
		w->core.height = height > 0 ? height : 1;
}

/* Draws text centred in the rectangle with gc (which holds the widget's font). */
static void
center_text (Widget w, GC gc, const char *text, int x, int y, int width, int height)
{
	if (XFWF (w).font && text)
		xfwf_draw_text (w, gc, XFWF (w).font, text, x, y, width, height, 0, NULL, 0);
}

/* Fills a background box behind text centred in the rectangle, then draws the text. */
static void
boxed_text (Widget w, Pens *p, const char *text, int x, int y, int width, int height)
{
	int tw, th;

	if (!XFWF (w).font)
		return;
	xfwf_text_size (XFWF (w).font, text, NULL, 0, &tw, &th);
	XFillRectangle (XtDisplay (w), XtWindow (w), p->bg, x + (width - tw) / 2 - 2,
		y + (height - th) / 2 - 1, tw + 4, th + 2);
	center_text (w, p->fg, text, x, y, width, height);
}

/* The width and height that text needs in w's font (0 without a font). */
static void
text_size (Widget w, const char *text, int *width, int *height)
{
	*width = *height = 0;
	if (XFWF (w).font && text)
		xfwf_text_size (XFWF (w).font, text, NULL, 0, width, height);
}

static int
clamp (int v, int lo, int hi)
{
	if (v < lo)
		return lo;
	return v > hi ? hi : v;
}

/* Makes a class subclass of XfwfBoard, named name, of instance size size. */
static WidgetClass
board_subclass (XfwfClassRec *rec, const char *name, Cardinal size, XtResourceList res,
	Cardinal nres)
{
	WidgetClass wc = xfwf_class (rec, Xt_XfwfBoardWidgetClass (), name, size);

	rec->core_class.resources = res;
	rec->core_class.num_resources = nres;
	return wc;
}

/* ---------------------------------------------------------------- XfwfThumbWheel */

typedef struct
{
	int value;
	int minValue;
	int maxValue;
	int step;
	XtCallbackList scrollCallback;
	/* private */
	Pens pens;
	Boolean dragging;
	int last;
} ThumbWheelPart;

typedef struct
{
	XfwfCommonRec c;
	ThumbWheelPart tw;
} ThumbWheelRec;

#define TW(w) (((ThumbWheelRec *)(w))->tw)
#define TW_OFF(f) XtOffsetOf (ThumbWheelRec, tw.f)
#define TW_PIXELS_PER_STEP 5

static XtResource tw_resources[] =
{
	{ "value", "Value", XtRInt, sizeof (int), TW_OFF (value), XtRImmediate, (XtPointer) 0 },
	{ "minValue", "MinValue", XtRInt, sizeof (int), TW_OFF (minValue), XtRImmediate,
		(XtPointer) 0 },
	{ "maxValue", "MaxValue", XtRInt, sizeof (int), TW_OFF (maxValue), XtRImmediate,
		(XtPointer) 100 },
	{ "step", "Step", XtRInt, sizeof (int), TW_OFF (step), XtRImmediate, (XtPointer) 1 },
	{ "scrollCallback", XtCCallback, XtRCallback, sizeof (XtCallbackList),
		TW_OFF (scrollCallback), XtRImmediate, (XtPointer) NULL },
};

/* sin of 0, 6 ... 90 degrees, times 1000 */
static const int sine6[16] =
{
	0, 105, 208, 309, 407, 500, 588, 669, 743, 809, 866, 914, 951, 978, 995, 1000
};

/* The wheel's geometry: inside rectangle, direction, along-axis start, length, end size. */
typedef struct
{
	int x, y, width, height;
	Boolean horiz;
	int a0, len, thick, e;
} WheelGeom;

static void
wheel_geom (Widget w, WheelGeom *g)
{
	xfwf_inner (w, &g->x, &g->y, &g->width, &g->height);
	g->horiz = g->width >= g->height;
	g->a0 = g->horiz ? g->x : g->y;
	g->len = g->horiz ? g->width : g->height;
	g->thick = g->horiz ? g->height : g->width;
	g->e = g->len / 5 < g->thick ? g->len / 5 : g->thick;
}

static void
tw_clamp (Widget w)
{
	if (TW (w).maxValue < TW (w).minValue)
		TW (w).maxValue = TW (w).minValue;
	TW (w).value = clamp (TW (w).value, TW (w).minValue, TW (w).maxValue);
	if (TW (w).step <= 0)
		TW (w).step = 1;
}

static void
tw_initialize (Widget request, Widget w, ArgList args, Cardinal *n)
{
	tw_clamp (w);
	TW (w).dragging = False;
	pens_make (w, &TW (w).pens);
	default_size (request, w, 100, 20);
}

static void
tw_destroy (Widget w)
{
	pens_free (w, &TW (w).pens);
}

static Boolean
tw_set_values (Widget old, Widget request, Widget w, ArgList args, Cardinal *n)
{
	Boolean redraw = pens_update (old, w, &TW (w).pens);

	tw_clamp (w);
	return redraw || TW (old).value != TW (w).value || TW (old).minValue != TW (w).minValue;
}

/* A line from (a1, b1) to (a2, b2), a along the wheel and b across it. */
static void
wheel_line (Widget w, WheelGeom *g, int a1, int b1, int a2, int b2)
{
	if (g->horiz)
		XDrawLine (XtDisplay (w), XtWindow (w), TW (w).pens.fg, a1, b1, a2, b2);
	else
		XDrawLine (XtDisplay (w), XtWindow (w), TW (w).pens.fg, b1, a1, b2, a2);
}

/* A plus or minus sign of half size s around (a, b). */
static void
wheel_sign (Widget w, WheelGeom *g, int a, int b, int s, Boolean plus)
{
	Display *dpy = XtDisplay (w);
	int x = g->horiz ? a : b, y = g->horiz ? b : a;

	XDrawLine (dpy, XtWindow (w), TW (w).pens.fg, x - s, y, x + s, y);
	if (plus)
		XDrawLine (dpy, XtWindow (w), TW (w).pens.fg, x, y - s, x, y + s);
}

/* The ridges of the wheel body between a1 and a2; they move 6 degrees per unit of value. */
static void
wheel_ridges (Widget w, WheelGeom *g, int a1, int a2)
{
	int b0 = (g->horiz ? g->y : g->x) + 2, b1 = b0 + g->thick - 5;
	int mid = (a1 + a2) / 2, r = (a2 - a1) / 2;
	int phase = (((TW (w).value - TW (w).minValue) % 5) + 5) % 5 * 6;
	int t, pos;

	for (t = -90 + phase; t < 90; t += 30)
	{
		if (t == -90)
			continue;
		pos = r * sine6[abs (t) / 6] / 1000 * (t < 0 ? -1 : 1);
		wheel_line (w, g, mid + (g->horiz ? pos : -pos), b0, mid + (g->horiz ? pos : -pos), b1);
	}
}

static void
tw_expose (Widget w, XEvent *event, Region region)
{
	WheelGeom g;
	char buf[32];
	int b0, cb, s;

	xfwf_draw_frame (w);
	wheel_geom (w, &g);
	if (g.width < 4 || g.height < 4)
		return;
	XDrawRectangle (XtDisplay (w), XtWindow (w), TW (w).pens.fg, g.x, g.y, g.width - 1,
		g.height - 1);
	b0 = g.horiz ? g.y : g.x;
	cb = b0 + g.thick / 2;
	s = g.e / 4 > 1 ? g.e / 4 : 1;
	wheel_line (w, &g, g.a0 + g.e, b0, g.a0 + g.e, b0 + g.thick - 1);
	wheel_line (w, &g, g.a0 + g.len - g.e - 1, b0, g.a0 + g.len - g.e - 1, b0 + g.thick - 1);
	/* horizontal: left decrements; vertical: the top increments */
	wheel_sign (w, &g, g.a0 + g.e / 2, cb, s, !g.horiz);
	wheel_sign (w, &g, g.a0 + g.len - g.e / 2 - 1, cb, s, g.horiz);
	wheel_ridges (w, &g, g.a0 + g.e, g.a0 + g.len - g.e - 1);
	snprintf (buf, sizeof buf, "%d", TW (w).value);
	if (g.horiz)
		boxed_text (w, &TW (w).pens, buf, g.a0 + g.e, g.y, g.len - 2 * g.e, g.height);
	else
		boxed_text (w, &TW (w).pens, buf, g.x, g.a0 + g.e, g.width, g.len - 2 * g.e);
}

/* Changes the value by delta (clamped); on a change redraws and calls scrollCallback. */
static void
tw_change (Widget w, int delta, int reason)
{
	XfwfScrollInfo info;
	int old = TW (w).value;
	float span;
	WheelGeom g;

	TW (w).value = clamp (old + delta, TW (w).minValue, TW (w).maxValue);
	if (TW (w).value == old)
		return;
	xfwf_redraw (w);
	wheel_geom (w, &g);
	span = TW (w).maxValue - TW (w).minValue;
	memset (&info, 0, sizeof info);
	info.reason = reason;
	info.flags = g.horiz ? XFWF_HPOS : XFWF_VPOS;
	if (g.horiz)
		info.hpos = (TW (w).value - TW (w).minValue) / span;
	else
		info.vpos = (TW (w).value - TW (w).minValue) / span;
	XtCallCallbackList (w, TW (w).scrollCallback, &info);
}

/* The pointer's coordinate along the wheel. */
static int
tw_pos (WheelGeom *g, XEvent *event)
{
	if (event->type == MotionNotify)
		return g->horiz ? event->xmotion.x : event->xmotion.y;
	return g->horiz ? event->xbutton.x : event->xbutton.y;
}

static void
tw_press (Widget w, XEvent *event, String *params, Cardinal *n)
{
	WheelGeom g;
	int a, dir;

	wheel_geom (w, &g);
	a = tw_pos (&g, event);
	dir = g.horiz ? 1 : -1;
	if (a < g.a0 + g.e)
		tw_change (w, -dir * TW (w).step, g.horiz ? XfwfSLeft : XfwfSUp);
	else if (a >= g.a0 + g.len - g.e)
		tw_change (w, dir * TW (w).step, g.horiz ? XfwfSRight : XfwfSDown);
	else
	{
		TW (w).dragging = True;
		TW (w).last = a;
	}
}

static void
tw_drag (Widget w, XEvent *event, String *params, Cardinal *n)
{
	WheelGeom g;
	int units;

	if (!TW (w).dragging)
		return;
	wheel_geom (w, &g);
	units = (tw_pos (&g, event) - TW (w).last) / TW_PIXELS_PER_STEP;
	if (units == 0)
		return;
	TW (w).last += units * TW_PIXELS_PER_STEP;
	tw_change (w, (g.horiz ? units : -units) * TW (w).step, XfwfSDrag);
}

static void
tw_release (Widget w, XEvent *event, String *params, Cardinal *n)
{
	TW (w).dragging = False;
}

static XtActionsRec tw_actions[] =
{
	{ "wheelPress", tw_press },
	{ "wheelDrag", tw_drag },
	{ "wheelRelease", tw_release },
};

static XfwfClassRec thumbwheel_class;
static XfwfClassRec thumbwheel2_class;

WidgetClass
Xt_XfwfThumbWheelWidgetClass (void)
{
	static WidgetClass wc;
	CoreClassPart *c = &thumbwheel_class.core_class;

	if (wc)
		return wc;
	wc = board_subclass (&thumbwheel_class, "XfwfThumbWheel", sizeof (ThumbWheelRec),
		tw_resources, XtNumber (tw_resources));
	c->initialize = tw_initialize;
	c->destroy = tw_destroy;
	c->set_values = tw_set_values;
	c->expose = tw_expose;
	c->actions = tw_actions;
	c->num_actions = XtNumber (tw_actions);
	c->tm_table = "<Btn1Down>: wheelPress()\n<Btn1Motion>: wheelDrag()\n"
		"<Btn1Up>: wheelRelease()";
	return wc;
}

/* The same wheel under its own class name. */
WidgetClass
Xt_XfwfThumbWheel2WidgetClass (void)
{
	static WidgetClass wc;

	if (!wc)
		wc = xfwf_class (&thumbwheel2_class, Xt_XfwfThumbWheelWidgetClass (),
			"XfwfThumbWheel2", sizeof (ThumbWheelRec));
	return wc;
}

/* ---------------------------------------------------------------- XfwfPcBar */

typedef struct
{
	int percentage;
	Boolean vertical;
	Boolean displaypc;
	Boolean showzero;
	/* private */
	Pens pens;
	GC textgc;
} PcBarPart;

typedef struct
{
	XfwfCommonRec c;
	PcBarPart pb;
} PcBarRec;

#define PB(w) (((PcBarRec *)(w))->pb)
#define PB_OFF(f) XtOffsetOf (PcBarRec, pb.f)

static XtResource pb_resources[] =
{
	{ "percentage", "Percentage", XtRInt, sizeof (int), PB_OFF (percentage), XtRImmediate,
		(XtPointer) 0 },
	{ "vertical", "Vertical", XtRBoolean, sizeof (Boolean), PB_OFF (vertical), XtRImmediate,
		(XtPointer) False },
	{ "displaypc", "Displaypc", XtRBoolean, sizeof (Boolean), PB_OFF (displaypc), XtRImmediate,
		(XtPointer) False },
	{ "showzero", "Showzero", XtRBoolean, sizeof (Boolean), PB_OFF (showzero), XtRImmediate,
		(XtPointer) False },
};

/* The pens and a GC whose colour and clipping the expose changes. */
static void
pb_make_gcs (Widget w)
{
	XGCValues v;
	XtGCMask mask = 0;

	pens_make (w, &PB (w).pens);
	if (XFWF (w).font)
	{
		v.font = XFWF (w).font->fid;
		mask = GCFont;
	}
	PB (w).textgc = XtAllocateGC (w, 0, mask, &v,
		GCForeground | GCClipMask | GCClipXOrigin | GCClipYOrigin, 0);
}

static void
pb_free_gcs (Widget w)
{
	pens_free (w, &PB (w).pens);
	XtReleaseGC (w, PB (w).textgc);
}

static void
pb_initialize (Widget request, Widget w, ArgList args, Cardinal *n)
{
	PB (w).percentage = clamp (PB (w).percentage, 0, 100);
	pb_make_gcs (w);
	default_size (request, w, PB (w).vertical ? 20 : 100, PB (w).vertical ? 100 : 20);
}

static Boolean
pb_set_values (Widget old, Widget request, Widget w, ArgList args, Cardinal *n)
{
	Boolean redraw = looks_changed (old, w);

	if (redraw)
	{
		pb_free_gcs (w);
		pb_make_gcs (w);
	}
	PB (w).percentage = clamp (PB (w).percentage, 0, 100);
	return redraw || PB (old).percentage != PB (w).percentage
		|| PB (old).vertical != PB (w).vertical || PB (old).displaypc != PB (w).displaypc
		|| PB (old).showzero != PB (w).showzero;
}

/* Draws text in colour clipped to the rectangle r. */
static void
pb_text (Widget w, const char *text, XRectangle *r, Pixel colour, int x, int y, int wd, int ht)
{
	Display *dpy = XtDisplay (w);

	if (r->width == 0 || r->height == 0)
		return;
	XSetForeground (dpy, PB (w).textgc, colour);
	XSetClipRectangles (dpy, PB (w).textgc, 0, 0, r, 1, Unsorted);
	center_text (w, PB (w).textgc, text, x, y, wd, ht);
	XSetClipMask (dpy, PB (w).textgc, None);
}

static void
pb_expose (Widget w, XEvent *event, Region region)
{
	int x, y, wd, ht, p = PB (w).percentage;
	XRectangle done, rest;
	char buf[16];

	xfwf_draw_frame (w);
	xfwf_inner (w, &x, &y, &wd, &ht);
	if (wd <= 0 || ht <= 0)
		return;
	rest.x = done.x = x;
	rest.y = done.y = y;
	rest.width = done.width = wd;
	rest.height = done.height = ht;
	if (PB (w).vertical)
	{
		done.height = ht * p / 100;
		done.y = y + ht - done.height;
		rest.height = ht - done.height;
	}
	else
	{
		done.width = wd * p / 100;
		rest.x = x + done.width;
		rest.width = wd - done.width;
	}
	if (done.width && done.height)
		XFillRectangle (XtDisplay (w), XtWindow (w), PB (w).pens.fg, done.x, done.y,
			done.width, done.height);
	if (!PB (w).displaypc || (p == 0 && !PB (w).showzero))
		return;
	snprintf (buf, sizeof buf, "%d%%", p);
	pb_text (w, buf, &done, w->core.background_pixel, x, y, wd, ht);
	pb_text (w, buf, &rest, XFWF (w).foreground, x, y, wd, ht);
}

static XfwfClassRec pcbar_class;

WidgetClass
Xt_XfwfPcBarWidgetClass (void)
{
	static WidgetClass wc;
	CoreClassPart *c = &pcbar_class.core_class;

	if (wc)
		return wc;
	wc = board_subclass (&pcbar_class, "XfwfPcBar", sizeof (PcBarRec), pb_resources,
		XtNumber (pb_resources));
	c->initialize = pb_initialize;
	c->destroy = pb_free_gcs;
	c->set_values = pb_set_values;
	c->expose = pb_expose;
	return wc;
}

/* Sets the percentage (0 to 100) and redraws. */
void
XfwfPcBarSetPercentage (Widget w, int percentage)
{
	PB (w).percentage = clamp (percentage, 0, 100);
	xfwf_redraw (w);
}

/* ---------------------------------------------------------------- XfwfCircularPercentage */

typedef struct
{
	int value;	/* hundredths of a percent, 0 to 10000 */
	Pens pens;
} CircPart;

typedef struct
{
	XfwfCommonRec c;
	CircPart cp;
} CircRec;

#define CP(w) (((CircRec *)(w))->cp)

static void
cp_initialize (Widget request, Widget w, ArgList args, Cardinal *n)
{
	CP (w).value = 0;
	pens_make (w, &CP (w).pens);
	default_size (request, w, 60, 60);
}

static void
cp_destroy (Widget w)
{
	pens_free (w, &CP (w).pens);
}

static Boolean
cp_set_values (Widget old, Widget request, Widget w, ArgList args, Cardinal *n)
{
	return pens_update (old, w, &CP (w).pens);
}

static void
cp_expose (Widget w, XEvent *event, Region region)
{
	Display *dpy = XtDisplay (w);
	int x, y, wd, ht, d;
	char buf[16];

	xfwf_draw_frame (w);
	xfwf_inner (w, &x, &y, &wd, &ht);
	d = (wd < ht ? wd : ht) - 4;
	if (d < 4)
		return;
	XDrawArc (dpy, XtWindow (w), CP (w).pens.fg, x + (wd - d) / 2, y + (ht - d) / 2, d, d,
		0, 360 * 64);
	XFillArc (dpy, XtWindow (w), CP (w).pens.fg, x + (wd - d) / 2, y + (ht - d) / 2, d, d,
		90 * 64, -(CP (w).value * 360 * 64 / 10000));
	snprintf (buf, sizeof buf, "%d%%", CP (w).value / 100);
	boxed_text (w, &CP (w).pens, buf, x, y, wd, ht);
}

static XfwfClassRec circ_class;

WidgetClass
Xt_XfwfCircularPercentageWidgetClass (void)
{
	static WidgetClass wc;
	CoreClassPart *c = &circ_class.core_class;

	if (wc)
		return wc;
	wc = board_subclass (&circ_class, "XfwfCircularPercentage", sizeof (CircRec), NULL, 0);
	c->initialize = cp_initialize;
	c->destroy = cp_destroy;
	c->set_values = cp_set_values;
	c->expose = cp_expose;
	return wc;
}

/* Shows value hundredths of a percent (0 to 10000) as a sector from 12 o'clock clockwise. */
void
XfwfCircularPercentageSetPercentage (Widget w, int value)
{
	CP (w).value = clamp (value, 0, 10000);
	xfwf_redraw (w);
}

/* ---------------------------------------------------------------- XfwfAnimator */

typedef struct
{
	String images;
	String intervals;
	/* private */
	Pens pens;
	String *names;
	int nnames;
	int *ints;
	int nints;
	int frame;
	XtIntervalId timer;
} AnimatorPart;

typedef struct
{
	XfwfCommonRec c;
	AnimatorPart an;
} AnimatorRec;

#define AN(w) (((AnimatorRec *)(w))->an)
#define AN_OFF(f) XtOffsetOf (AnimatorRec, an.f)
#define AN_DEFAULT_INTERVAL 500

void XfwfStopAnimation (Widget w);

static XtResource an_resources[] =
{
	{ "images", "Images", XtRString, sizeof (String), AN_OFF (images), XtRImmediate, NULL },
	{ "intervals", "Intervals", XtRString, sizeof (String), AN_OFF (intervals), XtRImmediate,
		NULL },
};

/* Splits images (copied) into the frame names. */
static void
an_parse_images (Widget w)
{
	const char *s = AN (w).images, *e;

	AN (w).images = s ? XtNewString (s) : NULL;
	AN (w).names = NULL;
	AN (w).nnames = 0;
	while (s && *(s += strspn (s, " \t\n")))
	{
		e = s + strcspn (s, " \t\n");
		AN (w).names = (String *) XtRealloc ((char *) AN (w).names,
			(AN (w).nnames + 1) * sizeof (String));
		AN (w).names[AN (w).nnames] = XtMalloc (e - s + 1);
		memcpy (AN (w).names[AN (w).nnames], s, e - s);
		AN (w).names[AN (w).nnames++][e - s] = '\0';
		s = e;
	}
}

/* Reads intervals (copied) up to the first 0. */
static void
an_parse_intervals (Widget w)
{
	const char *s = AN (w).intervals;
	char *e;
	long v;

	AN (w).intervals = s ? XtNewString (s) : NULL;
	AN (w).ints = NULL;
	AN (w).nints = 0;
	while (s && (v = strtol (s, &e, 10)) > 0 && e != s)
	{
		AN (w).ints = (int *) XtRealloc ((char *) AN (w).ints, (AN (w).nints + 1) * sizeof (int));
		AN (w).ints[AN (w).nints++] = (int) v;
		s = e;
	}
}

static void
an_free_images (Widget w)
{
	int i;

	for (i = 0; i < AN (w).nnames; i++)
		XtFree (AN (w).names[i]);
	XtFree ((char *) AN (w).names);
	XtFree (AN (w).images);
}

static void
an_free_intervals (Widget w)
{
	XtFree ((char *) AN (w).ints);
	XtFree (AN (w).intervals);
}

/* A size that fits the longest frame name. */
static void
an_fit (Widget request, Widget w)
{
	int i, tw, th, maxw = 0, maxh = 0, pad = 2 * XFWF (w).frameWidth + 8;

	for (i = 0; i < AN (w).nnames; i++)
	{
		text_size (w, AN (w).names[i], &tw, &th);
		maxw = tw > maxw ? tw : maxw;
		maxh = th > maxh ? th : maxh;
	}
	default_size (request, w, maxw ? maxw + pad : 40, maxh ? maxh + pad : 20);
}

static void
an_initialize (Widget request, Widget w, ArgList args, Cardinal *n)
{
	an_parse_images (w);
	an_parse_intervals (w);
	AN (w).frame = 0;
	AN (w).timer = 0;
	pens_make (w, &AN (w).pens);
	an_fit (request, w);
}

static void
an_destroy (Widget w)
{
	XfwfStopAnimation (w);
	pens_free (w, &AN (w).pens);
	an_free_images (w);
	an_free_intervals (w);
}

static Boolean
an_set_values (Widget old, Widget request, Widget w, ArgList args, Cardinal *n)
{
	Boolean redraw = pens_update (old, w, &AN (w).pens);

	if (AN (old).images != AN (w).images)
	{
		String s = AN (w).images;

		AN (w).images = AN (old).images;
		an_free_images (w);
		AN (w).images = s;
		an_parse_images (w);
		AN (w).frame = 0;
		redraw = True;
	}
	if (AN (old).intervals != AN (w).intervals)
	{
		String s = AN (w).intervals;

		AN (w).intervals = AN (old).intervals;
		an_free_intervals (w);
		AN (w).intervals = s;
		an_parse_intervals (w);
	}
	return redraw;
}

static void
an_expose (Widget w, XEvent *event, Region region)
{
	int x, y, wd, ht;

	xfwf_draw_frame (w);
	if (AN (w).nnames == 0)
		return;
	xfwf_inner (w, &x, &y, &wd, &ht);
	center_text (w, AN (w).pens.fg, AN (w).names[AN (w).frame % AN (w).nnames], x, y, wd, ht);
}

/* How long the current frame shows; the last interval serves the remaining frames. */
static unsigned long
an_interval (Widget w)
{
	if (AN (w).nints == 0)
		return AN_DEFAULT_INTERVAL;
	return AN (w).ints[AN (w).frame < AN (w).nints ? AN (w).frame : AN (w).nints - 1];
}

static void an_tick (XtPointer client, XtIntervalId *id);

static void
an_schedule (Widget w)
{
	AN (w).timer = XtAppAddTimeOut (XtWidgetToApplicationContext (w), an_interval (w), an_tick,
		(XtPointer) w);
}

static void
an_tick (XtPointer client, XtIntervalId *id)
{
	Widget w = (Widget) client;

	AN (w).timer = 0;
	if (AN (w).nnames == 0)
		return;
	AN (w).frame = (AN (w).frame + 1) % AN (w).nnames;
	xfwf_redraw (w);
	an_schedule (w);
}

static XfwfClassRec animator_class;

WidgetClass
Xt_XfwfAnimatorWidgetClass (void)
{
	static WidgetClass wc;
	CoreClassPart *c = &animator_class.core_class;

	if (wc)
		return wc;
	wc = board_subclass (&animator_class, "XfwfAnimator", sizeof (AnimatorRec), an_resources,
		XtNumber (an_resources));
	c->initialize = an_initialize;
	c->destroy = an_destroy;
	c->set_values = an_set_values;
	c->expose = an_expose;
	return wc;
}

/* Starts stepping through the frames, cyclically; a running animation goes on. */
void
XfwfStartAnimation (Widget w)
{
	if (AN (w).timer == 0 && AN (w).nnames > 0)
		an_schedule (w);
}

/* Stops the animation at the frame shown. */
void
XfwfStopAnimation (Widget w)
{
	if (AN (w).timer)
		XtRemoveTimeOut (AN (w).timer);
	AN (w).timer = 0;
}

/* ---------------------------------------------------------------- layout helpers */

/* Geometry managers of the layout classes take sizes but refuse moves. */
static Boolean
moves (Widget child, XtWidgetGeometry *req)
{
	return ((req->request_mode & CWX) && req->x != child->core.x)
		|| ((req->request_mode & CWY) && req->y != child->core.y);
}

/* Takes over the size fields of req into child. */
static void
take_size (Widget child, XtWidgetGeometry *req)
{
	if (req->request_mode & CWWidth)
		child->core.width = req->width;
	if (req->request_mode & CWHeight)
		child->core.height = req->height;
	if (req->request_mode & CWBorderWidth)
		child->core.border_width = req->border_width;
}

/* ---------------------------------------------------------------- XfwfStack */

typedef struct
{
	Cardinal current;
} StackPart;

typedef struct
{
	XfwfCommonRec c;
	StackPart st;
} StackRec;

#define ST(w) (((StackRec *)(w))->st)

static void
st_initialize (Widget request, Widget w, ArgList args, Cardinal *n)
{
	ST (w).current = 0;
	default_size (request, w, 1, 1);
}

/* A new child is shown only when it is the current one (at first: the first child). */
static void
st_insert_child (Widget child)
{
	WidgetClass super = Xt_XfwfBoardWidgetClass ();
	Widget w = XtParent (child);

	((CompositeWidgetClass) super)->composite_class.insert_child (child);
	XtSetMappedWhenManaged (child, ((CompositeWidget) w)->composite.num_children - 1
		== ST (w).current);
}

/* Puts the children at the inside's corner and asks for the size of the largest. */
static void
st_fit (Widget w)
{
	CompositePart *cp = &((CompositeWidget) w)->composite;
	int x, y, wd, ht, cw, ch, maxw = 0, maxh = 0;
	Cardinal i;
	Dimension rw, rh;

	xfwf_inner (w, &x, &y, &wd, &ht);
	for (i = 0; i < cp->num_children; i++)
	{
		Widget c = cp->children[i];

		if (!XtIsManaged (c))
			continue;
		if (c->core.x != x || c->core.y != y)
			XtMoveWidget (c, x, y);
		cw = c->core.width + 2 * c->core.border_width;
		ch = c->core.height + 2 * c->core.border_width;
		maxw = cw > maxw ? cw : maxw;
		maxh = ch > maxh ? ch : maxh;
	}
	if (maxw > 0 && maxh > 0)
		XtMakeResizeRequest (w, maxw + 2 * x, maxh + 2 * y, &rw, &rh);
}

static XtGeometryResult
st_geometry_manager (Widget child, XtWidgetGeometry *req, XtWidgetGeometry *reply)
{
	if (moves (child, req))
		return XtGeometryNo;
	if (req->request_mode & XtCWQueryOnly)
		return XtGeometryYes;
	take_size (child, req);
	st_fit (XtParent (child));
	return XtGeometryYes;
}

static void
st_resize (Widget w)
{
	xfwf_redraw (w);
}

/* Shows child number i (when there is one) and hides the shown one. */
static void
st_show (Widget w, int i)
{
	CompositePart *cp = &((CompositeWidget) w)->composite;

	if (i < 0 || (Cardinal) i >= cp->num_children)
		return;
	if (ST (w).current < cp->num_children)
		XtSetMappedWhenManaged (cp->children[ST (w).current], False);
	ST (w).current = i;
	XtSetMappedWhenManaged (cp->children[i], True);
}

static XfwfClassRec stack_class;

WidgetClass
Xt_XfwfStackWidgetClass (void)
{
	static WidgetClass wc;
	CoreClassPart *c = &stack_class.core_class;

	if (wc)
		return wc;
	wc = board_subclass (&stack_class, "XfwfStack", sizeof (StackRec), NULL, 0);
	c->initialize = st_initialize;
	c->resize = st_resize;
	stack_class.composite_class.insert_child = st_insert_child;
	stack_class.composite_class.change_managed = st_fit;
	stack_class.composite_class.geometry_manager = st_geometry_manager;
	return wc;
}

/* Shows the next child; the last one stays. */
void
XfwfStackNextWidget (Widget w)
{
	st_show (w, (int) ST (w).current + 1);
}

/* Shows the previous child; the first one stays. */
void
XfwfStackPreviousWidget (Widget w)
{
	st_show (w, (int) ST (w).current - 1);
}

/* ---------------------------------------------------------------- XfwfEnforcer */

typedef struct
{
	int innerOffset;
} EnforcerPart;

typedef struct
{
	XfwfCommonRec c;
	EnforcerPart en;
} EnforcerRec;

#define EN(w) (((EnforcerRec *)(w))->en)

static XtResource en_resources[] =
{
	{ "innerOffset", "InnerOffset", XtRInt, sizeof (int), XtOffsetOf (EnforcerRec, en.innerOffset),
		XtRImmediate, (XtPointer) 0 },
};

/* The first managed child, or NULL. */
static Widget
en_child (Widget w)
{
	CompositePart *cp = &((CompositeWidget) w)->composite;
	Cardinal i;

	for (i = 0; i < cp->num_children; i++)
		if (XtIsManaged (cp->children[i]))
			return cp->children[i];
	return NULL;
}

/* The geometry that makes child fill w's inside. */
static void
en_fill (Widget w, Widget child, XtWidgetGeometry *g)
{
	int x, y, wd, ht, off = EN (w).innerOffset, bw = child->core.border_width;

	xfwf_inner (w, &x, &y, &wd, &ht);
	g->request_mode = CWX | CWY | CWWidth | CWHeight;
	g->x = x + off;
	g->y = y + off;
	g->width = wd - 2 * off - 2 * bw > 0 ? wd - 2 * off - 2 * bw : 1;
	g->height = ht - 2 * off - 2 * bw > 0 ? ht - 2 * off - 2 * bw : 1;
}

static void
en_layout (Widget w)
{
	Widget child = en_child (w);
	XtWidgetGeometry g;

	if (!child)
		return;
	en_fill (w, child, &g);
	XtConfigureWidget (child, g.x, g.y, g.width, g.height, child->core.border_width);
}

static void
en_resize (Widget w)
{
	en_layout (w);
	xfwf_redraw (w);
}

/* Only what keeps the child filling the inside is granted. */
static XtGeometryResult
en_geometry_manager (Widget child, XtWidgetGeometry *req, XtWidgetGeometry *reply)
{
	XtWidgetGeometry g;
	XtGeometryMask m = req->request_mode;

	en_fill (XtParent (child), child, &g);
	if (((m & CWX) && req->x != g.x) || ((m & CWY) && req->y != g.y)
		|| ((m & CWWidth) && req->width != g.width)
		|| ((m & CWHeight) && req->height != g.height)
		|| ((m & CWBorderWidth) && req->border_width != child->core.border_width))
		return XtGeometryNo;
	if (!(m & XtCWQueryOnly))
		take_size (child, req);
	return XtGeometryYes;
}

static XfwfClassRec enforcer_class;

WidgetClass
Xt_XfwfEnforcerWidgetClass (void)
{
	static WidgetClass wc;
	CoreClassPart *c = &enforcer_class.core_class;

	if (wc)
		return wc;
	wc = board_subclass (&enforcer_class, "XfwfEnforcer", sizeof (EnforcerRec), en_resources,
		XtNumber (en_resources));
	c->resize = en_resize;
	enforcer_class.composite_class.change_managed = en_layout;
	enforcer_class.composite_class.geometry_manager = en_geometry_manager;
	return wc;
}

/* ---------------------------------------------------------------- XfwfRows */

typedef struct
{
	Boolean alignTop;
} RowsPart;

typedef struct
{
	XfwfCommonRec c;
	RowsPart rw;
} RowsRec;

#define RW(w) (((RowsRec *)(w))->rw)
#define RW_SPACING 4

static XtResource rw_resources[] =
{
	{ "alignTop", "AlignTop", XtRBoolean, sizeof (Boolean), XtOffsetOf (RowsRec, rw.alignTop),
		XtRImmediate, (XtPointer) False },
};

/* Children left to right on the inside's bottom line (or top line with alignTop). */
static void
rw_layout (Widget w)
{
	CompositePart *cp = &((CompositeWidget) w)->composite;
	int x, y, wd, ht, cy;
	Cardinal i;

	xfwf_inner (w, &x, &y, &wd, &ht);
	for (i = 0; i < cp->num_children; i++)
	{
		Widget c = cp->children[i];
		int bw2 = 2 * c->core.border_width;

		if (!XtIsManaged (c))
			continue;
		cy = RW (w).alignTop ? y : y + ht - (int) c->core.height - bw2;
		XtMoveWidget (c, x, cy);
		x += c->core.width + bw2 + RW_SPACING;
	}
}

static void
rw_initialize (Widget request, Widget w, ArgList args, Cardinal *n)
{
	default_size (request, w, 10, 10);
}

static Boolean
rw_set_values (Widget old, Widget request, Widget w, ArgList args, Cardinal *n)
{
	if (RW (old).alignTop != RW (w).alignTop)
		rw_layout (w);
	return False;
}

static void
rw_resize (Widget w)
{
	rw_layout (w);
	xfwf_redraw (w);
}

static XtGeometryResult
rw_geometry_manager (Widget child, XtWidgetGeometry *req, XtWidgetGeometry *reply)
{
	if (moves (child, req))
		return XtGeometryNo;
	if (req->request_mode & XtCWQueryOnly)
		return XtGeometryYes;
	take_size (child, req);
	rw_layout (XtParent (child));
	return XtGeometryYes;
}

static XfwfClassRec rows_class;

WidgetClass
Xt_XfwfRowsWidgetClass (void)
{
	static WidgetClass wc;
	CoreClassPart *c = &rows_class.core_class;

	if (wc)
		return wc;
	wc = board_subclass (&rows_class, "XfwfRows", sizeof (RowsRec), rw_resources,
		XtNumber (rw_resources));
	c->initialize = rw_initialize;
	c->set_values = rw_set_values;
	c->resize = rw_resize;
	rows_class.composite_class.change_managed = rw_layout;
	rows_class.composite_class.geometry_manager = rw_geometry_manager;
	return wc;
}
