/*
 * Stand-in for the Free Widget Foundation widget library, written for this binding.
 * This file: the helpers shared by the stand-in's files, the converters for alignment and
 * frame type, and the classes XfwfFrame, XfwfBoard, XfwfLabel and XfwfButton.
 */
#include <stdlib.h>
#include <string.h>
#include "xfwf.h"

#define OFF(f) XtOffsetOf (XfwfCommonRec, xfwf.f)

static XtResource frameResources[] =
{
	{ XtNlabel, XtCLabel, XtRString, sizeof (String), OFF (label), XtRString, NULL },
	{ XtNfont, XtCFont, XtRFontStruct, sizeof (XFontStruct *), OFF (font), XtRString, XtDefaultFont },
	{ XtNforeground, XtCForeground, XtRPixel, sizeof (Pixel), OFF (foreground), XtRString,
		XtDefaultForeground },
	{ "alignment", "Alignment", "Alignment", sizeof (int), OFF (alignment), XtRImmediate, (XtPointer) 0 },
	{ "frameType", "FrameType", "FrameType", sizeof (int), OFF (frameType), XtRImmediate,
		(XtPointer) XfwfRaised },
	{ "frameWidth", "FrameWidth", XtRInt, sizeof (int), OFF (frameWidth), XtRImmediate, (XtPointer) 0 },
	{ "location", "Location", XtRString, sizeof (String), OFF (location), XtRString, NULL },
	{ "tablist", "Tablist", XtRString, sizeof (String), OFF (tablist), XtRString, NULL },
	{ "cursor", "Cursor", XtRCursor, sizeof (Cursor), OFF (cursor), XtRImmediate, (XtPointer) None },
};

static XtResource buttonResources[] =
{
	{ "activate", XtCCallback, XtRCallback, sizeof (XtCallbackList), OFF (activate), XtRCallback, NULL },
};

static Boolean
done (XrmValue *to, int value)
{
	static int result;

	if (to->addr == NULL)
	{
		result = value;
		to->addr = (XPointer) &result;
	}
	else if (to->size < sizeof (int))
	{
		to->size = sizeof (int);
		return False;
	}
	else
		*(int *) to->addr = value;
	to->size = sizeof (int);
	return True;
}

/* "top left", "top", "left", "bottom right", "center" ... */
static Boolean
cvtStringToAlignment (Display *dpy, XrmValue *args, Cardinal *nargs, XrmValue *from, XrmValue *to,
	XtPointer *data)
{
	const char *s = (const char *) from->addr;
	int value = 0;

	if (strstr (s, "top"))
		value |= XfwfTop;
	if (strstr (s, "bottom"))
		value |= XfwfBottom;
	if (strstr (s, "left"))
		value |= XfwfLeft;
	if (strstr (s, "right"))
		value |= XfwfRight;
	return done (to, value);
}

static Boolean
cvtStringToFrameType (Display *dpy, XrmValue *args, Cardinal *nargs, XrmValue *from, XrmValue *to,
	XtPointer *data)
{
	static const char *names[] = { "raised", "sunken", "chiseled", "ledged", "none" };
	const char *s = (const char *) from->addr;
	int i;

	for (i = 0; i < 5; i++)
		if (strstr (s, names[i]))
			return done (to, i);
	XtDisplayStringConversionWarning (dpy, s, "FrameType");
	return False;
}

static void
frameClassInitialize (void)
{
	XtSetTypeConverter (XtRString, "Alignment", cvtStringToAlignment, NULL, 0, XtCacheNone, NULL);
	XtSetTypeConverter (XtRString, "FrameType", cvtStringToFrameType, NULL, 0, XtCacheNone, NULL);
}

WidgetClass
xfwf_class (XfwfClassRec *rec, WidgetClass super, const char *name, Cardinal size)
{
	CoreClassPart *c = &rec->core_class;

	memset (rec, 0, sizeof *rec);
	c->superclass = super;
	c->class_name = (String) name;
	c->widget_size = size;
	c->realize = XtInheritRealize;
	c->compress_motion = True;
	c->compress_exposure = XtExposeCompressMultiple;
	c->compress_enterleave = True;
	c->resize = XtInheritResize;
	c->expose = XtInheritExpose;
	c->set_values_almost = XtInheritSetValuesAlmost;
	c->accept_focus = XtInheritAcceptFocus;
	c->version = XtVersion;
	c->tm_table = XtInheritTranslations;
	c->query_geometry = XtInheritQueryGeometry;
	c->display_accelerator = XtInheritDisplayAccelerator;
	rec->composite_class.geometry_manager = XtInheritGeometryManager;
	rec->composite_class.change_managed = XtInheritChangeManaged;
	rec->composite_class.insert_child = XtInheritInsertChild;
	rec->composite_class.delete_child = XtInheritDeleteChild;
	return (WidgetClass) rec;
}

Boolean
xfwf_is (Widget w)
{
	return XtIsSubclass (w, Xt_XfwfFrameWidgetClass ());
}

void
xfwf_inner (Widget w, int *x, int *y, int *width, int *height)
{
	int fw = XFWF (w).frameType == XfwfNoFrame || XFWF (w).frameWidth < 0 ? 0 : XFWF (w).frameWidth;

	*x = fw;
	*y = fw;
	*width = w->core.width - 2 * fw > 0 ? w->core.width - 2 * fw : 0;
	*height = w->core.height - 2 * fw > 0 ? w->core.height - 2 * fw : 0;
}

void
xfwf_draw_frame (Widget w)
{
	int x, y, width, height, i;

	if (!XtIsRealized (w))
		return;
	xfwf_inner (w, &x, &y, &width, &height);
	for (i = 0; i < x; i++)
		XDrawRectangle (XtDisplay (w), XtWindow (w), XFWF (w).gc, i, i, w->core.width - 2 * i - 1,
			w->core.height - 2 * i - 1);
}

/* The width of one line of text up to its end or '\n', tabs moving to the next stop. */
static int
line_width (XFontStruct *font, const char *text, int length, const int *tabs, int ntabs)
{
	int x = 0, start = 0, i, t;

	for (i = 0; i <= length; i++)
	{
		if (i < length && text[i] != '\t')
			continue;
		x += XTextWidth (font, text + start, i - start);
		if (i < length)
		{
			for (t = 0; t < ntabs && tabs[t] <= x; t++)
				;
			x = t < ntabs ? tabs[t] : x + XTextWidth (font, "    ", 4);
		}
		start = i + 1;
	}
	return x;
}

void
xfwf_text_size (XFontStruct *font, const char *text, const int *tabs, int ntabs, int *width,
	int *height)
{
	int lines = 0, w;
	const char *end;

	*width = 0;
	for (; text; text = *end ? end + 1 : NULL)
	{
		end = strchr (text, '\n');
		if (!end)
			end = text + strlen (text);
		w = line_width (font, text, end - text, tabs, ntabs);
		if (w > *width)
			*width = w;
		lines++;
	}
	*height = lines * (font->ascent + font->descent);
}

void
xfwf_draw_text (Widget w, GC gc, XFontStruct *font, const char *text, int x, int y, int width,
	int height, int alignment, const int *tabs, int ntabs)
{
	int bw, bh, lx, ly, lw, i, start, t, px;
	const char *end;

	if (!text || !XtIsRealized (w))
		return;
	XSetFont (XtDisplay (w), gc, font->fid);
	xfwf_text_size (font, text, tabs, ntabs, &bw, &bh);
	lx = alignment & XfwfLeft ? x : alignment & XfwfRight ? x + width - bw : x + (width - bw) / 2;
	ly = alignment & XfwfTop ? y : alignment & XfwfBottom ? y + height - bh : y + (height - bh) / 2;
	for (; text; text = *end ? end + 1 : NULL, ly += font->ascent + font->descent)
	{
		end = strchr (text, '\n');
		if (!end)
			end = text + strlen (text);
		lw = line_width (font, text, end - text, tabs, ntabs);
		px = ntabs || alignment & XfwfLeft ? lx : alignment & XfwfRight ? lx + bw - lw : lx + (bw - lw) / 2;
		for (i = start = 0; i <= end - text; i++)
		{
			if (i < end - text && text[i] != '\t')
				continue;
			XDrawString (XtDisplay (w), XtWindow (w), gc, px, ly + font->ascent, text + start, i - start);
			px += XTextWidth (font, text + start, i - start);
			if (i < end - text)
			{
				for (t = 0; t < ntabs && tabs[t] + lx <= px; t++)
					;
				px = t < ntabs ? lx + tabs[t] : px + XTextWidth (font, "    ", 4);
			}
			start = i + 1;
		}
	}
}

int
xfwf_parse_tabs (const char *tablist, int *tabs)
{
	int n = 0;
	char *end;

	while (tablist && n < XFWF_MAX_TABS)
	{
		tabs[n] = strtol (tablist, &end, 10);
		if (end == tablist)
			break;
		n++;
		tablist = end;
	}
	return n;
}

void
xfwf_redraw (Widget w)
{
	if (XtIsRealized (w))
		XClearArea (XtDisplay (w), XtWindow (w), 0, 0, 0, 0, True);
}

/* One term of a location: pixels ("25"), or a fraction of size plus or minus pixels ("1.0-150"). */
static int
location_term (char **s, int size)
{
	char *start = *s, *end;
	double v = strtod (start, &end);
	int pixels;

	*s = end;
	if (!memchr (start, '.', end - start))
		return (int) v;
	pixels = (*end == '+' || *end == '-') ? strtol (end, s, 10) : 0;
	return (int) (v * size) + pixels;
}

/* The geometry that w's location gives, relative to its parent's size; False without one. */
static Boolean
location_geometry (Widget w, int *x, int *y, int *width, int *height)
{
	Widget parent = XtParent (w);
	char *s = XFWF (w).location;

	if (!s || !parent)
		return False;
	*x = location_term (&s, parent->core.width);
	*y = location_term (&s, parent->core.height);
	*width = location_term (&s, parent->core.width);
	*height = location_term (&s, parent->core.height);
	*width = *width > 0 ? *width : 1;
	*height = *height > 0 ? *height : 1;
	return True;
}

void
xfwf_apply_location (Widget w)
{
	int x, y, width, height;

	if (location_geometry (w, &x, &y, &width, &height))
		XtConfigureWidget (w, x, y, width, height, w->core.border_width);
}

Pixel
xfwf_pixel (Widget w, const char *name)
{
	XColor color, exact;

	if (XAllocNamedColor (XtDisplay (w), w->core.colormap, name, &color, &exact))
		return color.pixel;
	return BlackPixelOfScreen (XtScreen (w));
}

GC
xfwf_gc (Widget w, Pixel foreground, XFontStruct *font)
{
	XGCValues values;
	unsigned long mask = GCForeground | GCBackground;

	values.foreground = foreground;
	values.background = w->core.background_pixel;
	if (font)
	{
		values.font = font->fid;
		mask |= GCFont;
	}
	return XCreateGC (XtDisplay (w), RootWindowOfScreen (XtScreen (w)), mask, &values);
}

static void
frameInitialize (Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	XfwfCommonPart *p = &XFWF (w);
	int x, y, width, height;

	p->label = XtNewString (p->label);
	p->location = XtNewString (p->location);
	p->tablist = XtNewString (p->tablist);
	p->ntabs = xfwf_parse_tabs (p->tablist, p->tabs);
	p->gc = xfwf_gc (w, p->foreground, p->font);
	p->armed = False;
	if (location_geometry (w, &x, &y, &width, &height))
	{
		w->core.x = x;
		w->core.y = y;
		w->core.width = width;
		w->core.height = height;
	}
}

static void
frameDestroy (Widget w)
{
	XtFree (XFWF (w).label);
	XtFree (XFWF (w).location);
	XtFree (XFWF (w).tablist);
	XFreeGC (XtDisplay (w), XFWF (w).gc);
}

/* Copies a string resource that XtSetValues changed. */
static Boolean
renew (String *now, String before)
{
	if (*now == before)
		return False;
	XtFree (before);
	*now = XtNewString (*now);
	return True;
}

static Boolean
frameSetValues (Widget old, Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	XfwfCommonPart *o = &XFWF (old), *p = &XFWF (w);
	Boolean redraw = False;

	redraw |= renew (&p->label, o->label);
	if (renew (&p->tablist, o->tablist))
	{
		p->ntabs = xfwf_parse_tabs (p->tablist, p->tabs);
		redraw = True;
	}
	if (renew (&p->location, o->location))
		xfwf_apply_location (w);
	if (p->foreground != o->foreground || p->font != o->font)
	{
		XFreeGC (XtDisplay (w), p->gc);
		p->gc = xfwf_gc (w, p->foreground, p->font);
		redraw = True;
	}
	if (p->cursor != o->cursor && XtIsRealized (w))
		XDefineCursor (XtDisplay (w), XtWindow (w), p->cursor);
	return redraw || p->alignment != o->alignment || p->frameType != o->frameType
		|| p->frameWidth != o->frameWidth || w->core.background_pixel != old->core.background_pixel;
}

static void
frameRealize (Widget w, XtValueMask *mask, XSetWindowAttributes *attributes)
{
	if (w->core.width == 0)
		w->core.width = 1;
	if (w->core.height == 0)
		w->core.height = 1;
	if (XFWF (w).cursor != None)
	{
		*mask |= CWCursor;
		attributes->cursor = XFWF (w).cursor;
	}
	XtCreateWindow (w, InputOutput, CopyFromParent, *mask, attributes);
}

static void
frameExpose (Widget w, XEvent *event, Region region)
{
	xfwf_draw_frame (w);
}

/* A Board re-applies its children's locations when it is resized. */
static void
frameResize (Widget w)
{
	Cardinal i;
	CompositeWidget c = (CompositeWidget) w;

	for (i = 0; i < c->composite.num_children; i++)
		if (xfwf_is (c->composite.children[i]) && XFWF (c->composite.children[i]).location)
			xfwf_apply_location (c->composite.children[i]);
	xfwf_redraw (w);
}

static XtGeometryResult
frameGeometryManager (Widget child, XtWidgetGeometry *request, XtWidgetGeometry *reply)
{
	if (request->request_mode & XtCWQueryOnly)
		return XtGeometryYes;
	if (request->request_mode & CWX)
		child->core.x = request->x;
	if (request->request_mode & CWY)
		child->core.y = request->y;
	if (request->request_mode & CWWidth)
		child->core.width = request->width;
	if (request->request_mode & CWHeight)
		child->core.height = request->height;
	if (request->request_mode & CWBorderWidth)
		child->core.border_width = request->border_width;
	return XtGeometryYes;
}

static void
nothing (Widget w)
{
}

static XfwfClassRec frameClass, boardClass, labelClass, buttonClass;

WidgetClass
Xt_XfwfFrameWidgetClass (void)
{
	CoreClassPart *c = &frameClass.core_class;

	if (!c->class_name)
	{
		xfwf_class (&frameClass, compositeWidgetClass, "XfwfFrame", sizeof (XfwfCommonRec));
		c->class_initialize = frameClassInitialize;
		c->resources = frameResources;
		c->num_resources = XtNumber (frameResources);
		c->initialize = frameInitialize;
		c->destroy = frameDestroy;
		c->set_values = frameSetValues;
		c->realize = frameRealize;
		c->expose = frameExpose;
		c->resize = frameResize;
		c->tm_table = NULL;
		frameClass.composite_class.geometry_manager = frameGeometryManager;
		frameClass.composite_class.change_managed = nothing;
	}
	return (WidgetClass) &frameClass;
}

WidgetClass
Xt_XfwfBoardWidgetClass (void)
{
	if (!boardClass.core_class.class_name)
		xfwf_class (&boardClass, Xt_XfwfFrameWidgetClass (), "XfwfBoard", sizeof (XfwfCommonRec));
	return (WidgetClass) &boardClass;
}

void
xfwf_expose_label (Widget w, XEvent *event, Region region)
{
	int x, y, width, height;

	xfwf_draw_frame (w);
	xfwf_inner (w, &x, &y, &width, &height);
	xfwf_draw_text (w, XFWF (w).gc, XFWF (w).font, XFWF (w).label, x + 2, y + 2, width - 4, height - 4,
		XFWF (w).alignment, XFWF (w).tabs, XFWF (w).ntabs);
}

/* A label without a size given takes the size of its text. */
static void
labelInitialize (Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	int width, height, x, y, fw;

	xfwf_inner (w, &x, &y, &width, &height);
	fw = x;
	xfwf_text_size (XFWF (w).font, XFWF (w).label ? XFWF (w).label : "", XFWF (w).tabs, XFWF (w).ntabs,
		&width, &height);
	if (w->core.width == 0)
		w->core.width = width + 2 * fw + 8;
	if (w->core.height == 0)
		w->core.height = height + 2 * fw + 8;
}

WidgetClass
Xt_XfwfLabelWidgetClass (void)
{
	CoreClassPart *c = &labelClass.core_class;

	if (!c->class_name)
	{
		xfwf_class (&labelClass, Xt_XfwfBoardWidgetClass (), "XfwfLabel", sizeof (XfwfCommonRec));
		c->initialize = labelInitialize;
		c->expose = xfwf_expose_label;
	}
	return (WidgetClass) &labelClass;
}

static void
arm (Widget w, XEvent *event, String *params, Cardinal *nparams)
{
	XFWF (w).armed = True;
}

/* A press and a release inside call activate. */
static void
activate (Widget w, XEvent *event, String *params, Cardinal *nparams)
{
	XButtonEvent *e = &event->xbutton;

	if (XFWF (w).armed && e->x >= 0 && e->y >= 0 && e->x < w->core.width && e->y < w->core.height)
	{
		XFWF (w).armed = False;
		XtCallCallbacks (w, "activate", NULL);
	}
	XFWF (w).armed = False;
}

static XtActionsRec buttonActions[] =
{
	{ "arm", arm },
	{ "activate", activate },
};

WidgetClass
Xt_XfwfButtonWidgetClass (void)
{
	CoreClassPart *c = &buttonClass.core_class;

	if (!c->class_name)
	{
		xfwf_class (&buttonClass, Xt_XfwfLabelWidgetClass (), "XfwfButton", sizeof (XfwfCommonRec));
		c->resources = buttonResources;
		c->num_resources = XtNumber (buttonResources);
		c->actions = buttonActions;
		c->num_actions = XtNumber (buttonActions);
		c->tm_table = "<Btn1Down>: arm()\n<Btn1Up>: activate()";
	}
	return (WidgetClass) &buttonClass;
}
