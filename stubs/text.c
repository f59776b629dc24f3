/*
 * Stand-in for the Free Widget Foundation widget library, written for this binding
 * (src/_Xfwflib.cs): small widgets on Xt and Xaw with plain Xlib drawing.
 * This file holds XfwfTextOut (runs of text in four fonts and colours: XfwfAddText,
 * XfwfEraseText, XfwfComputeTextOutSize), XfwfMultiList (a list of items to select),
 * XfwfCanvas (calls an expose procedure) and test().
 */
#include <stdlib.h>
#include <string.h>
#include "xfwf.h"

#define TO_FONTS 4
#define ML_PAD 2
#define ML_DOUBLE_CLICK 300

enum { ML_HIGHLIGHT = 1, ML_UNHIGHLIGHT = 2, ML_OPEN = 3 };

/* ---------------------------------------------------------------- test */

int
test (void)
{
	return 0;
}

/* ---------------------------------------------------------------- TextOut */

typedef struct
{
	char *text;
	int font;
	int color;
	Boolean newline;
} TextRun;

typedef struct
{
	/* resources */
	XFontStruct *fonts[TO_FONTS];
	Pixel colors[TO_FONTS];
	/* private */
	TextRun *runs;
	int nruns;
	GC gc;
	Boolean autosize;
} TextOutPart;

typedef struct
{
	XfwfCommonRec c;
	TextOutPart t;
} TextOutRec, *TextOutWidget;

#define TO(w) (((TextOutWidget)(w))->t)

/* Default of color1..color4: the widget's foreground (declared before them). */
static void
to_default_color (Widget w, int offset, XrmValue *value)
{
	static Pixel pixel;

	pixel = XFWF(w).foreground;
	value->addr = (XPointer)&pixel;
	value->size = sizeof (Pixel);
}

#define TO_FONT_RES(n) \
	{ "font" #n, XtCFont, XtRFontStruct, sizeof (XFontStruct *), \
		XtOffsetOf(TextOutRec, t.fonts[n - 1]), XtRString, XtDefaultFont }
#define TO_COLOR_RES(n) \
	{ "color" #n, XtCForeground, XtRPixel, sizeof (Pixel), \
		XtOffsetOf(TextOutRec, t.colors[n - 1]), XtRCallProc, (XtPointer)to_default_color }

static XtResource to_resources[] =
{
	TO_FONT_RES(1), TO_FONT_RES(2), TO_FONT_RES(3), TO_FONT_RES(4),
	TO_COLOR_RES(1), TO_COLOR_RES(2), TO_COLOR_RES(3), TO_COLOR_RES(4),
};

static int
to_index (int index)
{
	return (index >= 1 && index <= TO_FONTS) ? index - 1 : 0;
}

/*
 * Lays the runs out from (x0, y0) and draws them with gc when gc is not NULL; returns the
 * width and height they need.
 */
static void
to_layout (Widget w, GC gc, int x0, int y0, int *width, int *height)
{
	TextOutPart *t = &TO(w);
	int i, j, k, x, ascent, descent;

	*width = 0;
	*height = 0;
	for (i = 0; i < t->nruns; i = j)
	{
		ascent = 0;
		descent = 0;
		for (j = i; j < t->nruns; j++)
		{
			XFontStruct *f = t->fonts[t->runs[j].font];

			ascent = ascent > f->ascent ? ascent : f->ascent;
			descent = descent > f->descent ? descent : f->descent;
			if (t->runs[j].newline)
			{
				j++;
				break;
			}
		}
		x = 0;
		for (k = i; k < j; k++)
		{
			TextRun *r = &t->runs[k];
			XFontStruct *f = t->fonts[r->font];
			int len = strlen (r->text);

			if (gc != NULL)
			{
				XSetFont (XtDisplay (w), gc, f->fid);
				XSetForeground (XtDisplay (w), gc, t->colors[r->color]);
				XDrawString (XtDisplay (w), XtWindow (w), gc, x0 + x,
					y0 + *height + ascent, r->text, len);
			}
			x += XTextWidth (f, r->text, len);
		}
		*width = *width > x ? *width : x;
		*height += ascent + descent;
	}
}

static void
to_clip (Widget w)
{
	XRectangle rect;
	int x, y, width, height;

	xfwf_inner (w, &x, &y, &width, &height);
	rect.x = x;
	rect.y = y;
	rect.width = width > 0 ? width : 0;
	rect.height = height > 0 ? height : 0;
	XSetClipRectangles (XtDisplay (w), TO(w).gc, 0, 0, &rect, 1, Unsorted);
}

static void
to_expose (Widget w, XEvent *event, Region region)
{
	int x, y, width, height;

	if (!XtIsRealized (w))
		return;
	xfwf_draw_frame (w);
	xfwf_inner (w, &x, &y, &width, &height);
	to_clip (w);
	to_layout (w, TO(w).gc, x, y, &width, &height);
}

static void
to_initialize (Widget request, Widget w, ArgList args, Cardinal *num_args)
{
	TO(w).runs = NULL;
	TO(w).nruns = 0;
	TO(w).autosize = w->core.width == 0 || w->core.height == 0;
	if (w->core.width == 0)
		w->core.width = 200;
	if (w->core.height == 0)
		w->core.height = 100;
	TO(w).gc = XtAllocateGC (w, 0, 0, NULL, GCForeground | GCFont | GCClipMask, 0);
}

static void
to_free_runs (Widget w)
{
	int i;

	for (i = 0; i < TO(w).nruns; i++)
		XtFree (TO(w).runs[i].text);
	XtFree ((char *)TO(w).runs);
	TO(w).runs = NULL;
	TO(w).nruns = 0;
}

static void
to_destroy (Widget w)
{
	to_free_runs (w);
	XtReleaseGC (w, TO(w).gc);
}

static Boolean
to_set_values (Widget old, Widget request, Widget w, ArgList args, Cardinal *num_args)
{
	return memcmp (&TO(old), &TO(w), sizeof (TO(w).fonts) + sizeof (TO(w).colors)) != 0;
}

WidgetClass
Xt_XfwfTextOutWidgetClass (void)
{
	static XfwfClassRec rec;
	static WidgetClass class;

	if (class != NULL)
		return class;
	class = xfwf_class (&rec, Xt_XfwfBoardWidgetClass (), "XfwfTextOut", sizeof (TextOutRec));
	rec.core_class.resources = to_resources;
	rec.core_class.num_resources = XtNumber (to_resources);
	rec.core_class.initialize = to_initialize;
	rec.core_class.destroy = to_destroy;
	rec.core_class.set_values = to_set_values;
	rec.core_class.expose = to_expose;
	return class;
}

static Boolean
to_is (Widget w)
{
	return w != NULL && XtIsSubclass (w, Xt_XfwfTextOutWidgetClass ());
}

void
XfwfComputeTextOutSize (Widget w, Dimension *width, Dimension *height)
{
	int x, y, iw, ih, tw, th;

	if (!to_is (w))
		return;
	xfwf_inner (w, &x, &y, &iw, &ih);
	to_layout (w, NULL, 0, 0, &tw, &th);
	if (width != NULL)
		*width = tw + 2 * x;
	if (height != NULL)
		*height = th + 2 * y;
}

/* Fits a widget created without a size to its text. */
static void
to_fit (Widget w)
{
	Dimension width, height;

	if (!TO(w).autosize)
		return;
	XfwfComputeTextOutSize (w, &width, &height);
	width = width > 0 ? width : 1;
	height = height > 0 ? height : 1;
	if (width != w->core.width || height != w->core.height)
		XtMakeResizeRequest (w, width, height, NULL, NULL);
}

void
XfwfAddText (Widget w, const char *text, int fontIndex, int colorIndex, int newLine)
{
	TextOutPart *t;
	TextRun *r;

	if (!to_is (w))
		return;
	t = &TO(w);
	t->runs = (TextRun *)XtRealloc ((char *)t->runs, (t->nruns + 1) * sizeof (TextRun));
	r = &t->runs[t->nruns++];
	r->text = XtNewString (text != NULL ? text : "");
	r->font = to_index (fontIndex);
	r->color = to_index (colorIndex);
	r->newline = newLine != 0;
	to_fit (w);
	xfwf_redraw (w);
}

void
XfwfEraseText (Widget w)
{
	if (!to_is (w))
		return;
	to_free_runs (w);
	xfwf_redraw (w);
}

/* ---------------------------------------------------------------- MultiList */

typedef struct
{
	/* resources */
	String *list;
	int numberStrings;
	Boolean *sensitiveArray;
	int defaultColumns;
	int maxSelectable;
	XtCallbackList callback;
	/* private */
	int count;
	int *selected;
	int nselected;
	Time last_time;
	int last_item;
	GC gc;
} MultiListPart;

typedef struct
{
	XfwfCommonRec c;
	MultiListPart m;
} MultiListRec, *MultiListWidget;

#define ML(w) (((MultiListWidget)(w))->m)
#define ML_OFFSET(field) XtOffsetOf(MultiListRec, m.field)

static XtResource ml_resources[] =
{
	{ "list", "List", XtRPointer, sizeof (String *), ML_OFFSET(list), XtRImmediate, NULL },
	{ "numberStrings", "NumberStrings", XtRInt, sizeof (int), ML_OFFSET(numberStrings),
		XtRImmediate, (XtPointer)0 },
	{ "sensitiveArray", "List", XtRPointer, sizeof (Boolean *), ML_OFFSET(sensitiveArray),
		XtRImmediate, NULL },
	{ "defaultColumns", "Columns", XtRInt, sizeof (int), ML_OFFSET(defaultColumns),
		XtRImmediate, (XtPointer)1 },
	{ "maxSelectable", "Value", XtRInt, sizeof (int), ML_OFFSET(maxSelectable),
		XtRImmediate, (XtPointer)1 },
	{ XtNcallback, XtCCallback, XtRCallback, sizeof (XtCallbackList), ML_OFFSET(callback),
		XtRImmediate, NULL },
};

/*
 * Replaces list and sensitiveArray by copies; the old ones are left to the caller. At most
 * limit items are read from list and sens_limit flags from sensitiveArray (-1: no limit).
 */
static void
ml_copy (Widget w, int limit, int sens_limit)
{
	MultiListPart *m = &ML(w);
	String *list;
	Boolean *sensitive;
	int i, n = 0;

	if (m->numberStrings > 0)
		n = m->numberStrings;
	else
		while (m->list != NULL && m->list[n] != NULL)
			n++;
	if (m->list == NULL)
		n = 0;
	if (limit >= 0 && n > limit)
		n = limit;
	list = (String *)XtMalloc ((n + 1) * sizeof (String));
	sensitive = (Boolean *)XtMalloc ((n + 1) * sizeof (Boolean));
	for (i = 0; i < n; i++)
	{
		list[i] = XtNewString (m->list[i] != NULL ? m->list[i] : "");
		sensitive[i] = m->sensitiveArray == NULL || (sens_limit >= 0 && i >= sens_limit)
			|| m->sensitiveArray[i];
	}
	list[n] = NULL;
	m->list = list;
	m->sensitiveArray = sensitive;
	m->count = n;
	m->nselected = 0;
	m->selected = (int *)XtMalloc ((n + 1) * sizeof (int));
	m->last_item = -1;
}

static void
ml_free (MultiListPart *m)
{
	int i;

	for (i = 0; i < m->count; i++)
		XtFree (m->list[i]);
	XtFree ((char *)m->list);
	XtFree ((char *)m->sensitiveArray);
	XtFree ((char *)m->selected);
}

static int
ml_columns (Widget w)
{
	return ML(w).defaultColumns > 0 ? ML(w).defaultColumns : 1;
}

static int
ml_row_height (Widget w)
{
	return XFWF(w).font->ascent + XFWF(w).font->descent + 2;
}

/* The width of the widest item, padded. */
static int
ml_item_width (Widget w)
{
	int i, width, height, max = 0;

	for (i = 0; i < ML(w).count; i++)
	{
		xfwf_text_size (XFWF(w).font, ML(w).list[i], XFWF(w).tabs, XFWF(w).ntabs, &width,
			&height);
		max = width > max ? width : max;
	}
	return max + 2 * ML_PAD;
}

/* The natural size: all items, plus the frame. */
static void
ml_natural_size (Widget w, Dimension *width, Dimension *height)
{
	int x, y, iw, ih, cols = ml_columns (w);
	int rows = (ML(w).count + cols - 1) / cols;

	xfwf_inner (w, &x, &y, &iw, &ih);
	*width = cols * ml_item_width (w) + 2 * x;
	*height = (rows > 0 ? rows : 1) * ml_row_height (w) + 2 * y;
}

/* The cell of item i in w's coordinates. */
static void
ml_cell (Widget w, int i, int *x, int *y, int *width, int *height)
{
	int iw, ih, cols = ml_columns (w);

	xfwf_inner (w, x, y, &iw, &ih);
	*width = ml_item_width (w);
	if (iw / cols > *width)
		*width = iw / cols;
	*height = ml_row_height (w);
	*x += (i % cols) * *width;
	*y += (i / cols) * *height;
}

static int
ml_item_at (Widget w, int px, int py)
{
	int x, y, width, height, col, row;

	ml_cell (w, 0, &x, &y, &width, &height);
	if (px < x || py < y)
		return -1;
	col = (px - x) / width;
	row = (py - y) / height;
	if (col >= ml_columns (w))
		return -1;
	row = row * ml_columns (w) + col;
	return row < ML(w).count ? row : -1;
}

static int
ml_find_selected (Widget w, int item)
{
	int i;

	for (i = 0; i < ML(w).nselected; i++)
		if (ML(w).selected[i] == item)
			return i;
	return -1;
}

static void
ml_draw_item (Widget w, int i, Boolean clear)
{
	Display *dpy = XtDisplay (w);
	GC gc = ML(w).gc;
	int x, y, width, height;
	Boolean selected = ml_find_selected (w, i) >= 0;
	Pixel fg = XFWF(w).foreground;

	ml_cell (w, i, &x, &y, &width, &height);
	if (clear)
		XClearArea (dpy, XtWindow (w), x, y, width, height, False);
	if (selected)
	{
		XSetForeground (dpy, gc, fg);
		XFillRectangle (dpy, XtWindow (w), gc, x, y, width, height);
		fg = w->core.background_pixel;
	}
	else if (!ML(w).sensitiveArray[i])
		fg = xfwf_pixel (w, "gray60");
	XSetForeground (dpy, gc, fg);
	xfwf_draw_text (w, gc, XFWF(w).font, ML(w).list[i], x + ML_PAD, y, width - 2 * ML_PAD,
		height, XfwfLeft, XFWF(w).tabs, XFWF(w).ntabs);
}

static void
ml_expose (Widget w, XEvent *event, Region region)
{
	int i;

	if (!XtIsRealized (w))
		return;
	xfwf_draw_frame (w);
	for (i = 0; i < ML(w).count; i++)
		ml_draw_item (w, i, False);
}

static void
ml_make_gc (Widget w)
{
	XGCValues values;

	values.font = XFWF(w).font->fid;
	ML(w).gc = XtAllocateGC (w, 0, GCFont, &values, GCForeground, 0);
}

static void
ml_initialize (Widget request, Widget w, ArgList args, Cardinal *num_args)
{
	Dimension width, height;

	ml_copy (w, -1, -1);
	ml_make_gc (w);
	ml_natural_size (w, &width, &height);
	if (w->core.width == 0)
		w->core.width = width;
	if (w->core.height == 0)
		w->core.height = height;
}

static void
ml_destroy (Widget w)
{
	ml_free (&ML(w));
	XtReleaseGC (w, ML(w).gc);
}

static Boolean
ml_set_values (Widget old, Widget request, Widget w, ArgList args, Cardinal *num_args)
{
	MultiListPart *o = &ML(old), *m = &ML(w);

	if (XFWF(old).font != XFWF(w).font)
	{
		XtReleaseGC (w, m->gc);
		ml_make_gc (w);
	}
	if (o->list == m->list && o->sensitiveArray == m->sensitiveArray
		&& o->numberStrings == m->numberStrings)
		return o->defaultColumns != m->defaultColumns || XFWF(old).font != XFWF(w).font;
	ml_copy (w, o->list == m->list ? o->count : -1,
		o->sensitiveArray == m->sensitiveArray ? o->count : -1);
	ml_free (o);
	ml_natural_size (w, &w->core.width, &w->core.height);
	return True;
}

static void
ml_notify (Widget w, int action, int item)
{
	XfwfMultiListReturnStruct ret;

	ret.num_selected = ML(w).nselected;
	ret.selected_items = ML(w).selected;
	ret.action = action;
	ret.item = item;
	ret.text = ML(w).list[item];
	XtCallCallbacks (w, XtNcallback, (XtPointer)&ret);
}

static void
ml_unhighlight (Widget w, int pos)
{
	MultiListPart *m = &ML(w);
	int item = m->selected[pos];

	memmove (&m->selected[pos], &m->selected[pos + 1], (m->nselected - pos - 1) * sizeof (int));
	m->nselected--;
	if (XtIsRealized (w))
		ml_draw_item (w, item, True);
}

static void
ml_highlight (Widget w, int item)
{
	MultiListPart *m = &ML(w);
	int max = m->maxSelectable > 0 ? m->maxSelectable : 1;

	while (m->nselected >= max)
		ml_unhighlight (w, 0);
	m->selected[m->nselected++] = item;
	if (XtIsRealized (w))
		ml_draw_item (w, item, True);
}

/* Action select(): highlight, unhighlight or (double click) open the item under the pointer. */
static void
ml_select (Widget w, XEvent *event, String *params, Cardinal *num_params)
{
	MultiListPart *m = &ML(w);
	int item, pos;

	if (event->type != ButtonPress)
		return;
	item = ml_item_at (w, event->xbutton.x, event->xbutton.y);
	if (item < 0 || !m->sensitiveArray[item])
		return;
	if (item == m->last_item && event->xbutton.time - m->last_time < ML_DOUBLE_CLICK)
	{
		m->last_item = -1;
		if (ml_find_selected (w, item) < 0)
			ml_highlight (w, item);
		ml_notify (w, ML_OPEN, item);
		return;
	}
	m->last_item = item;
	m->last_time = event->xbutton.time;
	pos = ml_find_selected (w, item);
	if (pos >= 0)
		ml_unhighlight (w, pos);
	else
		ml_highlight (w, item);
	ml_notify (w, pos >= 0 ? ML_UNHIGHLIGHT : ML_HIGHLIGHT, item);
}

static XtActionsRec ml_actions[] =
{
	{ "select", ml_select },
};

static char ml_translations[] = "<Btn1Down>: select()\n";

WidgetClass
Xt_XfwfMultiListWidgetClass (void)
{
	static XfwfClassRec rec;
	static WidgetClass class;

	if (class != NULL)
		return class;
	class = xfwf_class (&rec, Xt_XfwfBoardWidgetClass (), "XfwfMultiList",
		sizeof (MultiListRec));
	rec.core_class.resources = ml_resources;
	rec.core_class.num_resources = XtNumber (ml_resources);
	rec.core_class.initialize = ml_initialize;
	rec.core_class.destroy = ml_destroy;
	rec.core_class.set_values = ml_set_values;
	rec.core_class.expose = ml_expose;
	rec.core_class.actions = ml_actions;
	rec.core_class.num_actions = XtNumber (ml_actions);
	rec.core_class.tm_table = ml_translations;
	return class;
}

/* ---------------------------------------------------------------- Canvas */

typedef void (*CanvasExposeProc) (Widget, XExposeEvent *, Region, XtPointer);

typedef struct
{
	XtPointer exposeProc;
	XtPointer exposeProcData;
} CanvasPart;

typedef struct
{
	XfwfCommonRec c;
	CanvasPart cv;
} CanvasRec, *CanvasWidget;

#define CANVAS(w) (((CanvasWidget)(w))->cv)

static XtResource canvas_resources[] =
{
	{ "exposeProc", "ExposeProc", XtRFunction, sizeof (XtPointer),
		XtOffsetOf(CanvasRec, cv.exposeProc), XtRImmediate, NULL },
	{ "exposeProcData", "ExposeProcData", XtRPointer, sizeof (XtPointer),
		XtOffsetOf(CanvasRec, cv.exposeProcData), XtRImmediate, NULL },
};

static void
canvas_expose (Widget w, XEvent *event, Region region)
{
	CanvasExposeProc proc = (CanvasExposeProc)CANVAS(w).exposeProc;
	Region own = NULL;
	XRectangle rect;

	if (!XtIsRealized (w))
		return;
	xfwf_draw_frame (w);
	if (proc == NULL || event == NULL)
		return;
	if (region == NULL)
	{
		rect.x = event->xexpose.x;
		rect.y = event->xexpose.y;
		rect.width = event->xexpose.width;
		rect.height = event->xexpose.height;
		own = XCreateRegion ();
		XUnionRectWithRegion (&rect, own, own);
		region = own;
	}
	proc (w, &event->xexpose, region, CANVAS(w).exposeProcData);
	if (own != NULL)
		XDestroyRegion (own);
}

WidgetClass
Xt_XfwfCanvasWidgetClass (void)
{
	static XfwfClassRec rec;
	static WidgetClass class;

	if (class != NULL)
		return class;
	class = xfwf_class (&rec, Xt_XfwfBoardWidgetClass (), "XfwfCanvas", sizeof (CanvasRec));
	rec.core_class.resources = canvas_resources;
	rec.core_class.num_resources = XtNumber (canvas_resources);
	rec.core_class.expose = canvas_expose;
	rec.core_class.compress_exposure = XtExposeCompressMultiple;
	return class;
}
