/*
 * Stand-in for the Free Widget Foundation widget library, written for this binding.
 * This file: the classes XfwfToggle, XfwfRowCol, XfwfGroup, XfwfRadioGroup, XfwfArrow,
 * XfwfSpinLabel, XfwfIcon and XfwfTabs, and the built-in shapes (squares, diamonds and the
 * message signs) that Toggle and Icon draw.
 */
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include "xfwf.h"

/* ---------------------------------------------------------------- shapes */

enum { EmptySquare, FilledSquare, EmptyDiamond, FilledDiamond, Fatal, Warning, Error, Question, Info };

static const char *shapeNames[] =
{
	"emptysquare", "filledsquare", "emptydiamond", "filleddiamond", "FATAL", "WARNING", "ERROR",
	"QUESTION", "INFO"
};

/* The shape that name (leading and trailing blanks aside) names, or fallback. */
static int
shape_of (const char *name, int fallback)
{
	size_t n;
	Cardinal i;

	if (!name)
		return fallback;
	name += strspn (name, " \t");
	for (n = strlen (name); n > 0 && (name[n - 1] == ' ' || name[n - 1] == '\t'); n--)
		;
	for (i = 0; i < XtNumber (shapeNames); i++)
		if (strlen (shapeNames[i]) == n && !strncasecmp (name, shapeNames[i], n))
			return i;
	return fallback;
}

/* Keeps a shape name resource as the constant name of its shape, so nothing is to be freed. */
static void
keep_shape (String *name, int fallback)
{
	*name = (String) shapeNames[shape_of (*name, fallback)];
}

static void
draw_sign (Widget w, const char *letter, int x, int y, int size)
{
	xfwf_draw_text (w, XFWF (w).gc, XFWF (w).font, letter, x, y, size, size, 0, NULL, 0);
}

/* Draws shape in w's foreground into the square at x, y. */
static void
draw_shape (Widget w, int shape, int x, int y, int size)
{
	Display *dpy = XtDisplay (w);
	Window win = XtWindow (w);
	GC gc = XFWF (w).gc;
	int h = size / 2, q = size / 3;
	XPoint diamond[5] = { { x + h, y }, { x + size, y + h }, { x + h, y + size }, { x, y + h }, { x + h, y } };
	XPoint triangle[4] = { { x + h, y }, { x + size, y + size }, { x, y + size }, { x + h, y } };
	XPoint octagon[9] =
	{
		{ x + q, y }, { x + size - q, y }, { x + size, y + q }, { x + size, y + size - q },
		{ x + size - q, y + size }, { x + q, y + size }, { x, y + size - q }, { x, y + q }, { x + q, y }
	};

	if (!XtIsRealized (w) || size < 2)
		return;
	switch (shape)
	{
	case EmptySquare:
		XDrawRectangle (dpy, win, gc, x, y, size, size);
		break;
	case FilledSquare:
		XFillRectangle (dpy, win, gc, x, y, size + 1, size + 1);
		break;
	case EmptyDiamond:
		XDrawLines (dpy, win, gc, diamond, 5, CoordModeOrigin);
		break;
	case FilledDiamond:
		XFillPolygon (dpy, win, gc, diamond, 4, Convex, CoordModeOrigin);
		XDrawLines (dpy, win, gc, diamond, 5, CoordModeOrigin);
		break;
	case Warning:
		XDrawLines (dpy, win, gc, triangle, 4, CoordModeOrigin);
		draw_sign (w, "!", x, y + q, size - q);
		break;
	case Error:
		XDrawLines (dpy, win, gc, octagon, 9, CoordModeOrigin);
		draw_sign (w, "!", x, y, size);
		break;
	default:
		XDrawArc (dpy, win, gc, x, y, size, size, 0, 360 * 64);
		draw_sign (w, shape == Fatal ? "X" : shape == Question ? "?" : "i", x, y, size);
	}
}

/* ---------------------------------------------------------------- Toggle */

typedef struct
{
	Boolean on;
	XtCallbackList onCallback;
	XtCallbackList offCallback;
	String onIcon;
	String offIcon;
} TogglePart;

typedef struct
{
	XfwfCommonRec c;
	TogglePart t;
} ToggleRec;

#define TOGGLE(w) (((ToggleRec *) (w))->t)
#define TOFF(f) XtOffsetOf (ToggleRec, t.f)

static XtResource toggleResources[] =
{
	{ "on", "On", XtRBoolean, sizeof (Boolean), TOFF (on), XtRImmediate, (XtPointer) False },
	{ "onCallback", XtCCallback, XtRCallback, sizeof (XtCallbackList), TOFF (onCallback), XtRCallback, NULL },
	{ "offCallback", XtCCallback, XtRCallback, sizeof (XtCallbackList), TOFF (offCallback), XtRCallback,
		NULL },
	{ "onIcon", "OnIcon", XtRString, sizeof (String), TOFF (onIcon), XtRString, "filledsquare" },
	{ "offIcon", "OffIcon", XtRString, sizeof (String), TOFF (offIcon), XtRString, "emptysquare" },
};

/* The size of the indicator, from the font. */
static int
indicator_size (Widget w)
{
	return XFWF (w).font->ascent + XFWF (w).font->descent - 2;
}

static void
toggleInitialize (Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	keep_shape (&TOGGLE (w).onIcon, FilledSquare);
	keep_shape (&TOGGLE (w).offIcon, EmptySquare);
	if (request->core.width == 0)
		w->core.width += indicator_size (w) + 4;
}

static Boolean
toggleSetValues (Widget old, Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	TogglePart *o = &TOGGLE (old), *t = &TOGGLE (w);

	if (t->onIcon != o->onIcon)
		keep_shape (&t->onIcon, FilledSquare);
	if (t->offIcon != o->offIcon)
		keep_shape (&t->offIcon, EmptySquare);
	return t->on != o->on || t->onIcon != o->onIcon || t->offIcon != o->offIcon;
}

/* The frame, the indicator at the left, then the label. */
static void
toggleExpose (Widget w, XEvent *event, Region region)
{
	int x, y, width, height, size = indicator_size (w);

	xfwf_draw_frame (w);
	xfwf_inner (w, &x, &y, &width, &height);
	size = size < height - 4 ? size : height - 4;
	draw_shape (w, shape_of (TOGGLE (w).on ? TOGGLE (w).onIcon : TOGGLE (w).offIcon, 0), x + 4,
		y + (height - size) / 2, size);
	xfwf_draw_text (w, XFWF (w).gc, XFWF (w).font, XFWF (w).label, x + size + 8, y + 2,
		width - size - 10, height - 4, XFWF (w).alignment, XFWF (w).tabs, XFWF (w).ntabs);
}

/* Sets w's state without callbacks. */
static void
set_on (Widget w, Boolean on)
{
	Arg arg;

	XtSetArg (arg, "on", on);
	XtSetValues (w, &arg, 1);
}

WidgetClass Xt_XfwfGroupWidgetClass (void);
static int group_style (Widget w);

/* The other toggles of w's group that the group's style excludes go off. */
static void
release_others (Widget w)
{
	Widget group = XtParent (w);
	CompositeWidget c = (CompositeWidget) group;
	int style = group_style (group);
	Cardinal i;
	Widget k;

	if (style != XfwfSingleSelection && style != XfwfOneSelection)
		return;
	for (i = 0; i < c->composite.num_children; i++)
	{
		k = c->composite.children[i];
		if (k != w && XtIsSubclass (k, Xt_XfwfToggleWidgetClass ()) && TOGGLE (k).on)
		{
			set_on (k, False);
			XtCallCallbacks (k, "offCallback", NULL);
		}
	}
}

/* A release inside after a press flips the state, as the parent group allows. */
static void
toggleNotify (Widget w, XEvent *event, String *params, Cardinal *nparams)
{
	XButtonEvent *e = &event->xbutton;

	if (!XFWF (w).armed || e->x < 0 || e->y < 0 || e->x >= w->core.width || e->y >= w->core.height)
	{
		XFWF (w).armed = False;
		return;
	}
	XFWF (w).armed = False;
	if (TOGGLE (w).on && group_style (XtParent (w)) == XfwfOneSelection)
		return;
	if (TOGGLE (w).on)
	{
		set_on (w, False);
		XtCallCallbacks (w, "offCallback", NULL);
		return;
	}
	release_others (w);
	set_on (w, True);
	XtCallCallbacks (w, "onCallback", NULL);
}

static XtActionsRec toggleActions[] =
{
	{ "toggleNotify", toggleNotify },
};

static XfwfClassRec toggleClass;

WidgetClass
Xt_XfwfToggleWidgetClass (void)
{
	CoreClassPart *c = &toggleClass.core_class;

	if (!c->class_name)
	{
		xfwf_class (&toggleClass, Xt_XfwfButtonWidgetClass (), "XfwfToggle", sizeof (ToggleRec));
		c->resources = toggleResources;
		c->num_resources = XtNumber (toggleResources);
		c->initialize = toggleInitialize;
		c->set_values = toggleSetValues;
		c->expose = toggleExpose;
		c->actions = toggleActions;
		c->num_actions = XtNumber (toggleActions);
		c->tm_table = "<Btn1Down>: arm()\n<Btn1Up>: toggleNotify()";
	}
	return (WidgetClass) &toggleClass;
}

/* ---------------------------------------------------------------- RowCol, Group, RadioGroup */

typedef struct
{
	int columns;
	Boolean storeByRow;
	Boolean shrinkToFit;
	int selectionStyle;
	String *labels;
	int selection;
} RowColPart;

typedef struct
{
	XfwfCommonRec c;
	RowColPart r;
} RowColRec;

#define ROWCOL(w) (((RowColRec *) (w))->r)
#define ROFF(f) XtOffsetOf (RowColRec, r.f)

static XtResource rowColResources[] =
{
	{ "columns", "Columns", XtRInt, sizeof (int), ROFF (columns), XtRImmediate, (XtPointer) 0 },
	{ "storeByRow", "StoreByRow", XtRBoolean, sizeof (Boolean), ROFF (storeByRow), XtRImmediate,
		(XtPointer) True },
	{ "shrinkToFit", "ShrinkToFit", XtRBoolean, sizeof (Boolean), ROFF (shrinkToFit), XtRImmediate,
		(XtPointer) False },
};

static XtResource groupResources[] =
{
	{ "selectionStyle", "SelectionStyle", XtRInt, sizeof (int), ROFF (selectionStyle), XtRImmediate,
		(XtPointer) XfwfMultipleSelection },
	{ "alignment", "Alignment", "Alignment", sizeof (int), XtOffsetOf (RowColRec, c.xfwf.alignment),
		XtRImmediate, (XtPointer) XfwfLeft },
};

static XtResource radioGroupResources[] =
{
	{ "selectionStyle", "SelectionStyle", XtRInt, sizeof (int), ROFF (selectionStyle), XtRImmediate,
		(XtPointer) XfwfOneSelection },
	{ "labels", "Labels", XtRStringArray, sizeof (String *), ROFF (labels), XtRImmediate, NULL },
	{ "selection", "Selection", XtRInt, sizeof (int), ROFF (selection), XtRImmediate, (XtPointer) 0 },
};

static Boolean
is_group (Widget w)
{
	return XtIsSubclass (w, Xt_XfwfGroupWidgetClass ());
}

/* The selection style of w if it is a Group, else XfwfMultipleSelection. */
static int
group_style (Widget w)
{
	return is_group (w) ? ROWCOL (w).selectionStyle : XfwfMultipleSelection;
}

/* The height of a Group's title. */
static int
title_height (Widget w)
{
	if (!is_group (w) || !XFWF (w).label || !*XFWF (w).label)
		return 0;
	return XFWF (w).font->ascent + XFWF (w).font->descent + 2;
}

/* Moves child into the cell at column col, row row, placed in it by the alignment. */
static void
place (Widget w, Widget child, int col, int row, int cw, int ch, int x, int y)
{
	int a = XFWF (w).alignment, width = child->core.width + 2 * child->core.border_width;
	int height = child->core.height + 2 * child->core.border_width;

	x += col * cw + (a & XfwfLeft ? 0 : a & XfwfRight ? cw - width : (cw - width) / 2);
	y += row * ch + (a & XfwfTop ? 0 : a & XfwfBottom ? ch - height : (ch - height) / 2);
	XtMoveWidget (child, x, y);
}

/* Lays the managed children in a grid of cells the size of the largest child. */
static void
rowcol_layout (Widget w, Boolean shrink)
{
	CompositeWidget c = (CompositeWidget) w;
	int n = 0, cw = 1, ch = 1, x, y, width, height, cols, rows, k, top = title_height (w);
	Cardinal i;
	Widget kid;

	for (i = 0; i < c->composite.num_children; i++)
	{
		kid = c->composite.children[i];
		if (!XtIsManaged (kid))
			continue;
		n++;
		width = kid->core.width + 2 * kid->core.border_width;
		height = kid->core.height + 2 * kid->core.border_width;
		cw = width > cw ? width : cw;
		ch = height > ch ? height : ch;
	}
	if (n == 0)
		return;
	xfwf_inner (w, &x, &y, &width, &height);
	cols = ROWCOL (w).columns > 0 ? ROWCOL (w).columns : width / cw;
	cols = cols < 1 ? 1 : cols > n ? n : cols;
	rows = (n + cols - 1) / cols;
	if (shrink && ROWCOL (w).shrinkToFit)
		XtMakeResizeRequest (w, w->core.width - width + cols * cw,
			w->core.height - height + top + rows * ch, NULL, NULL);
	for (i = k = 0; i < c->composite.num_children; i++)
	{
		kid = c->composite.children[i];
		if (!XtIsManaged (kid))
			continue;
		if (ROWCOL (w).storeByRow)
			place (w, kid, k % cols, k / cols, cw, ch, x, y + top);
		else
			place (w, kid, k / rows, k % rows, cw, ch, x, y + top);
		k++;
	}
}

static void
rowColChangeManaged (Widget w)
{
	rowcol_layout (w, True);
}

static void
rowColResize (Widget w)
{
	rowcol_layout (w, False);
}

/* Children may change their size (not their place); the grid follows. */
static XtGeometryResult
rowColGeometryManager (Widget child, XtWidgetGeometry *request, XtWidgetGeometry *reply)
{
	XtWidgetGeometry *r = request;

	if (!(r->request_mode & (CWWidth | CWHeight | CWBorderWidth)))
		return XtGeometryNo;
	if (r->request_mode & XtCWQueryOnly)
		return XtGeometryYes;
	XtResizeWidget (child, r->request_mode & CWWidth ? r->width : child->core.width,
		r->request_mode & CWHeight ? r->height : child->core.height,
		r->request_mode & CWBorderWidth ? r->border_width : child->core.border_width);
	rowcol_layout (XtParent (child), True);
	return XtGeometryDone;
}

static Boolean
rowColSetValues (Widget old, Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	RowColPart *o = &ROWCOL (old), *r = &ROWCOL (w);

	if (r->columns != o->columns || r->storeByRow != o->storeByRow || r->shrinkToFit != o->shrinkToFit
		|| XFWF (w).alignment != XFWF (old).alignment || XFWF (w).label != XFWF (old).label
		|| XFWF (w).frameWidth != XFWF (old).frameWidth || XFWF (w).frameType != XFWF (old).frameType)
		rowcol_layout (w, True);
	return False;
}

/* A RowCol draws its frame only, a Group its label too, as a title above the children. */
static void
rowColExpose (Widget w, XEvent *event, Region region)
{
	int x, y, width, height;

	xfwf_draw_frame (w);
	if (!title_height (w))
		return;
	xfwf_inner (w, &x, &y, &width, &height);
	xfwf_draw_text (w, XFWF (w).gc, XFWF (w).font, XFWF (w).label, x + 2, y + 1, width - 4,
		title_height (w), XfwfTop | XfwfLeft, XFWF (w).tabs, XFWF (w).ntabs);
}

/* A RadioGroup makes one Toggle per label; the one at selection starts on. */
static void
radioGroupInitialize (Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	String *labels = ROWCOL (w).labels;
	Arg a[2];
	int i;

	for (i = 0; labels && labels[i] && *labels[i]; i++)
	{
		XtSetArg (a[0], XtNlabel, labels[i]);
		XtSetArg (a[1], "on", i == ROWCOL (w).selection);
		XtCreateManagedWidget (labels[i], Xt_XfwfToggleWidgetClass (), w, a, 2);
	}
	ROWCOL (w).labels = NULL;
}

static XfwfClassRec rowColClass, groupClass, radioGroupClass;

WidgetClass
Xt_XfwfRowColWidgetClass (void)
{
	CoreClassPart *c = &rowColClass.core_class;

	if (!c->class_name)
	{
		xfwf_class (&rowColClass, Xt_XfwfBoardWidgetClass (), "XfwfRowCol", sizeof (RowColRec));
		c->resources = rowColResources;
		c->num_resources = XtNumber (rowColResources);
		c->set_values = rowColSetValues;
		c->expose = rowColExpose;
		c->resize = rowColResize;
		rowColClass.composite_class.change_managed = rowColChangeManaged;
		rowColClass.composite_class.geometry_manager = rowColGeometryManager;
	}
	return (WidgetClass) &rowColClass;
}

WidgetClass
Xt_XfwfGroupWidgetClass (void)
{
	CoreClassPart *c = &groupClass.core_class;

	if (!c->class_name)
	{
		xfwf_class (&groupClass, Xt_XfwfRowColWidgetClass (), "XfwfGroup", sizeof (RowColRec));
		c->resources = groupResources;
		c->num_resources = XtNumber (groupResources);
	}
	return (WidgetClass) &groupClass;
}

WidgetClass
Xt_XfwfRadioGroupWidgetClass (void)
{
	CoreClassPart *c = &radioGroupClass.core_class;

	if (!c->class_name)
	{
		xfwf_class (&radioGroupClass, Xt_XfwfGroupWidgetClass (), "XfwfRadioGroup", sizeof (RowColRec));
		c->resources = radioGroupResources;
		c->num_resources = XtNumber (radioGroupResources);
		c->initialize = radioGroupInitialize;
	}
	return (WidgetClass) &radioGroupClass;
}

/* ---------------------------------------------------------------- Arrow */

typedef struct
{
	int direction;
	int initialDelay;
	int repeatDelay;
	XtCallbackList callback;
	/* private */
	XtIntervalId timer;
	unsigned int state;
} ArrowPart;

typedef struct
{
	XfwfCommonRec c;
	ArrowPart a;
} ArrowRec;

#define ARROW(w) (((ArrowRec *) (w))->a)
#define AOFF(f) XtOffsetOf (ArrowRec, a.f)

static XtResource arrowResources[] =
{
	{ "direction", "Direction", XtRInt, sizeof (int), AOFF (direction), XtRImmediate, (XtPointer) XfwfTop },
	{ "initialDelay", "InitialDelay", XtRInt, sizeof (int), AOFF (initialDelay), XtRImmediate,
		(XtPointer) 500 },
	{ "repeatDelay", "RepeatDelay", XtRInt, sizeof (int), AOFF (repeatDelay), XtRImmediate, (XtPointer) 50 },
	{ XtNcallback, XtCCallback, XtRCallback, sizeof (XtCallbackList), AOFF (callback), XtRCallback, NULL },
};

static void
arrowInitialize (Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	ARROW (w).timer = 0;
	ARROW (w).state = 0;
}

static void
arrow_stop (Widget w)
{
	if (ARROW (w).timer)
		XtRemoveTimeOut (ARROW (w).timer);
	ARROW (w).timer = 0;
}

static void
arrowDestroy (Widget w)
{
	arrow_stop (w);
}

static Boolean
arrowSetValues (Widget old, Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	return ARROW (w).direction != ARROW (old).direction;
}

/* A filled triangle pointing to the direction. */
static void
arrowExpose (Widget w, XEvent *event, Region region)
{
	int x, y, width, height, d = ARROW (w).direction;
	XPoint p[3];

	xfwf_draw_frame (w);
	xfwf_inner (w, &x, &y, &width, &height);
	x += 2;
	y += 2;
	width -= 4;
	height -= 4;
	if (width < 2 || height < 2)
		return;
	if (d & (XfwfTop | XfwfBottom) || !(d & (XfwfLeft | XfwfRight)))
	{
		p[0].x = x + width / 2;
		p[0].y = d & XfwfBottom ? y + height : y;
		p[1].x = x;
		p[2].x = x + width;
		p[1].y = p[2].y = d & XfwfBottom ? y : y + height;
	}
	else
	{
		p[0].y = y + height / 2;
		p[0].x = d & XfwfRight ? x + width : x;
		p[1].y = y;
		p[2].y = y + height;
		p[1].x = p[2].x = d & XfwfRight ? x : x + width;
	}
	XFillPolygon (XtDisplay (w), XtWindow (w), XFWF (w).gc, p, 3, Convex, CoordModeOrigin);
}

static void
arrow_repeat (XtPointer data, XtIntervalId *id)
{
	Widget w = (Widget) data;

	ARROW (w).timer = XtAppAddTimeOut (XtWidgetToApplicationContext (w), ARROW (w).repeatDelay,
		arrow_repeat, w);
	XtCallCallbacks (w, XtNcallback, NULL);
}

/* A press calls the callback at once, then every repeatDelay after initialDelay until release. */
static void
arrowPress (Widget w, XEvent *event, String *params, Cardinal *nparams)
{
	arrow_stop (w);
	ARROW (w).state = event->xbutton.state;
	ARROW (w).timer = XtAppAddTimeOut (XtWidgetToApplicationContext (w), ARROW (w).initialDelay,
		arrow_repeat, w);
	XtCallCallbacks (w, XtNcallback, NULL);
}

static void
arrowRelease (Widget w, XEvent *event, String *params, Cardinal *nparams)
{
	arrow_stop (w);
}

static XtActionsRec arrowActions[] =
{
	{ "arrowPress", arrowPress },
	{ "arrowRelease", arrowRelease },
};

static XfwfClassRec arrowClass;

WidgetClass
Xt_XfwfArrowWidgetClass (void)
{
	CoreClassPart *c = &arrowClass.core_class;

	if (!c->class_name)
	{
		xfwf_class (&arrowClass, Xt_XfwfBoardWidgetClass (), "XfwfArrow", sizeof (ArrowRec));
		c->resources = arrowResources;
		c->num_resources = XtNumber (arrowResources);
		c->initialize = arrowInitialize;
		c->destroy = arrowDestroy;
		c->set_values = arrowSetValues;
		c->expose = arrowExpose;
		c->actions = arrowActions;
		c->num_actions = XtNumber (arrowActions);
		c->tm_table = "<Btn1Down>: arrowPress()\n<Btn1Up>: arrowRelease()";
	}
	return (WidgetClass) &arrowClass;
}

/* ---------------------------------------------------------------- SpinLabel */

typedef struct
{
	Boolean horizontal;
	Pixel arrowForeground;
	XtCallbackList callback;
	/* private */
	Widget prev, next;
} SpinPart;

typedef struct
{
	XfwfCommonRec c;
	SpinPart s;
} SpinRec;

#define SPIN(w) (((SpinRec *) (w))->s)
#define SOFF(f) XtOffsetOf (SpinRec, s.f)

static XtResource spinResources[] =
{
	{ "horizontal", "Horizontal", XtRBoolean, sizeof (Boolean), SOFF (horizontal), XtRImmediate,
		(XtPointer) True },
	{ "arrowForeground", XtCForeground, XtRPixel, sizeof (Pixel), SOFF (arrowForeground), XtRString,
		XtDefaultForeground },
	{ XtNcallback, XtCCallback, XtRCallback, sizeof (XtCallbackList), SOFF (callback), XtRCallback, NULL },
};

/* An arrow pressed: the spin label's callback gets the step, the ends with Shift. */
static void
spin_step (Widget arrow, XtPointer data, XtPointer call)
{
	Widget w = (Widget) data;
	Boolean shift = (ARROW (arrow).state & ShiftMask) != 0;
	long step = arrow == SPIN (w).prev ? (shift ? XfwfFirst : XfwfPrev) : (shift ? XfwfLast : XfwfNext);

	XtCallCallbacks (w, XtNcallback, (XtPointer) step);
}

static Widget
spin_arrow (Widget w, const char *name, int direction)
{
	Arg a[5];
	Widget arrow;

	XtSetArg (a[0], "direction", direction);
	XtSetArg (a[1], XtNforeground, SPIN (w).arrowForeground);
	XtSetArg (a[2], XtNbackground, w->core.background_pixel);
	XtSetArg (a[3], XtNwidth, 1);
	XtSetArg (a[4], XtNheight, 1);
	arrow = XtCreateManagedWidget (name, Xt_XfwfArrowWidgetClass (), w, a, 5);
	XtAddCallback (arrow, XtNcallback, spin_step, w);
	return arrow;
}

static void
spinInitialize (Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	Boolean h = SPIN (w).horizontal;

	if (h && request->core.width == 0)
		w->core.width += 2 * w->core.height;
	if (!h && request->core.height == 0)
		w->core.height += 2 * w->core.width;
	SPIN (w).prev = spin_arrow (w, "prev", h ? XfwfLeft : XfwfTop);
	SPIN (w).next = spin_arrow (w, "next", h ? XfwfRight : XfwfBottom);
}

/* The inside of the frame between the arrows; their size is *side. */
static void
spin_middle (Widget w, int *x, int *y, int *width, int *height, int *side)
{
	xfwf_inner (w, x, y, width, height);
	if (SPIN (w).horizontal)
	{
		*side = *height < *width / 3 ? *height : *width / 3;
		*x += *side;
		*width -= 2 * *side;
	}
	else
	{
		*side = *width < *height / 3 ? *width : *height / 3;
		*y += *side;
		*height -= 2 * *side;
	}
	*side = *side > 0 ? *side : 1;
}

static void
spin_layout (Widget w)
{
	int x, y, width, height, s, fx, fy, fw, fh;

	spin_middle (w, &x, &y, &width, &height, &s);
	xfwf_inner (w, &fx, &fy, &fw, &fh);
	fw = fw > 0 ? fw : 1;
	fh = fh > 0 ? fh : 1;
	if (SPIN (w).horizontal)
	{
		XtConfigureWidget (SPIN (w).prev, fx, fy, s, fh, 0);
		XtConfigureWidget (SPIN (w).next, fx + fw - s, fy, s, fh, 0);
	}
	else
	{
		XtConfigureWidget (SPIN (w).prev, fx, fy, fw, s, 0);
		XtConfigureWidget (SPIN (w).next, fx, fy + fh - s, fw, s, 0);
	}
}

static Boolean
spinSetValues (Widget old, Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	Arg a;

	if (SPIN (w).arrowForeground != SPIN (old).arrowForeground)
	{
		XtSetArg (a, XtNforeground, SPIN (w).arrowForeground);
		XtSetValues (SPIN (w).prev, &a, 1);
		XtSetValues (SPIN (w).next, &a, 1);
	}
	if (XFWF (w).frameWidth != XFWF (old).frameWidth || XFWF (w).frameType != XFWF (old).frameType)
		spin_layout (w);
	return False;
}

static void
spinExpose (Widget w, XEvent *event, Region region)
{
	int x, y, width, height, s;

	xfwf_draw_frame (w);
	spin_middle (w, &x, &y, &width, &height, &s);
	xfwf_draw_text (w, XFWF (w).gc, XFWF (w).font, XFWF (w).label, x, y, width, height,
		XFWF (w).alignment, XFWF (w).tabs, XFWF (w).ntabs);
}

static XtGeometryResult
spinGeometryManager (Widget child, XtWidgetGeometry *request, XtWidgetGeometry *reply)
{
	return XtGeometryNo;
}

static XfwfClassRec spinClass;

WidgetClass
Xt_XfwfSpinLabelWidgetClass (void)
{
	CoreClassPart *c = &spinClass.core_class;

	if (!c->class_name)
	{
		xfwf_class (&spinClass, Xt_XfwfLabelWidgetClass (), "XfwfSpinLabel", sizeof (SpinRec));
		c->resources = spinResources;
		c->num_resources = XtNumber (spinResources);
		c->initialize = spinInitialize;
		c->set_values = spinSetValues;
		c->expose = spinExpose;
		c->resize = spin_layout;
		spinClass.composite_class.change_managed = spin_layout;
		spinClass.composite_class.geometry_manager = spinGeometryManager;
	}
	return (WidgetClass) &spinClass;
}

/* ---------------------------------------------------------------- Icon */

typedef struct
{
	XfwfCommonRec c;
	String image;
} IconRec;

#define ICON(w) (((IconRec *) (w))->image)

static XtResource iconResources[] =
{
	{ "image", "Image", XtRString, sizeof (String), XtOffsetOf (IconRec, image), XtRString, "filledsquare" },
};

static void
iconInitialize (Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	int size = shape_of (ICON (w), FilledSquare) >= Fatal ? 40 : 32;

	keep_shape (&ICON (w), FilledSquare);
	if (request->core.width == 0)
		w->core.width = size;
	if (request->core.height == 0)
		w->core.height = size;
}

static Boolean
iconSetValues (Widget old, Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	if (ICON (w) == ICON (old))
		return False;
	keep_shape (&ICON (w), FilledSquare);
	return True;
}

static void
iconExpose (Widget w, XEvent *event, Region region)
{
	int x, y, width, height, size;

	xfwf_draw_frame (w);
	xfwf_inner (w, &x, &y, &width, &height);
	size = (width < height ? width : height) - 5;
	draw_shape (w, shape_of (ICON (w), FilledSquare), x + (width - size) / 2, y + (height - size) / 2, size);
}

static XfwfClassRec iconClass;

WidgetClass
Xt_XfwfIconWidgetClass (void)
{
	CoreClassPart *c = &iconClass.core_class;

	if (!c->class_name)
	{
		xfwf_class (&iconClass, Xt_XfwfBoardWidgetClass (), "XfwfIcon", sizeof (IconRec));
		c->resources = iconResources;
		c->num_resources = XtNumber (iconResources);
		c->initialize = iconInitialize;
		c->set_values = iconSetValues;
		c->expose = iconExpose;
	}
	return (WidgetClass) &iconClass;
}

/* ---------------------------------------------------------------- Tabs */

typedef struct
{
	String *labels;
	int lefttabs;
	int righttabs;
	int orientation;
	Pixel tabcolor;
	/* private */
	int count;
	GC fill;
} TabsPart;

typedef struct
{
	XfwfCommonRec c;
	TabsPart t;
} TabsRec;

#define TABS(w) (((TabsRec *) (w))->t)
#define BOFF(f) XtOffsetOf (TabsRec, t.f)

static XtResource tabsResources[] =
{
	{ "labels", "Labels", XtRStringArray, sizeof (String *), BOFF (labels), XtRImmediate, NULL },
	{ "lefttabs", "Lefttabs", XtRInt, sizeof (int), BOFF (lefttabs), XtRImmediate, (XtPointer) 0 },
	{ "righttabs", "Righttabs", XtRInt, sizeof (int), BOFF (righttabs), XtRImmediate, (XtPointer) 0 },
	{ "orientation", "Orientation", XtRInt, sizeof (int), BOFF (orientation), XtRImmediate,
		(XtPointer) XfwfUpTabs },
	{ "tabcolor", XtCBackground, XtRPixel, sizeof (Pixel), BOFF (tabcolor), XtRString,
		XtDefaultBackground },
	{ "activate", XtCCallback, XtRCallback, sizeof (XtCallbackList), XtOffsetOf (TabsRec, c.xfwf.activate),
		XtRCallback, NULL },
};

/* Copies lefttabs + 1 + righttabs labels (fewer at a NULL). */
static void
tabs_copy (Widget w)
{
	TabsPart *t = &TABS (w);
	String *from = t->labels;
	int max = t->lefttabs + 1 + t->righttabs;

	t->labels = (String *) XtCalloc (max + 1, sizeof (String));
	for (t->count = 0; from && t->count < max && from[t->count]; t->count++)
		t->labels[t->count] = XtNewString (from[t->count]);
}

static void
tabs_free (String *labels)
{
	int i;

	for (i = 0; labels[i]; i++)
		XtFree (labels[i]);
	XtFree ((char *) labels);
}

static void
tabsInitialize (Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	tabs_copy (w);
	TABS (w).fill = xfwf_gc (w, TABS (w).tabcolor, NULL);
}

static void
tabsDestroy (Widget w)
{
	tabs_free (TABS (w).labels);
	XFreeGC (XtDisplay (w), TABS (w).fill);
}

static Boolean
tabsSetValues (Widget old, Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	TabsPart *o = &TABS (old), *t = &TABS (w);

	if (t->labels != o->labels)
	{
		tabs_copy (w);
		tabs_free (o->labels);
	}
	XSetForeground (XtDisplay (w), t->fill, t->tabcolor);
	return True;
}

/* The rectangle from a0 to a1 along the edge and d0 to d1 deep from it, in w's coordinates. */
static XRectangle
tab_rect (Widget w, int a0, int a1, int d0, int d1)
{
	int o = TABS (w).orientation;
	int depth = o == XfwfLeftTabs || o == XfwfRightTabs ? w->core.width : w->core.height;
	XRectangle r;

	r.width = o == XfwfLeftTabs || o == XfwfRightTabs ? d1 - d0 : a1 - a0;
	r.height = o == XfwfLeftTabs || o == XfwfRightTabs ? a1 - a0 : d1 - d0;
	r.x = o == XfwfLeftTabs ? d0 : o == XfwfRightTabs ? depth - d1 : a0;
	r.y = o == XfwfUpTabs ? d0 : o == XfwfDownTabs ? depth - d1 : a0;
	return r;
}

static int
tabs_length (Widget w)
{
	int o = TABS (w).orientation;

	return o == XfwfLeftTabs || o == XfwfRightTabs ? w->core.height : w->core.width;
}

/* The label of a tab, one character a line when the tabs run top to bottom. */
static void
draw_tab_label (Widget w, const char *label, XRectangle r)
{
	char *text;
	int i, n = strlen (label);

	if (TABS (w).orientation == XfwfUpTabs || TABS (w).orientation == XfwfDownTabs)
	{
		xfwf_draw_text (w, XFWF (w).gc, XFWF (w).font, label, r.x, r.y, r.width, r.height, 0, NULL, 0);
		return;
	}
	i = XFWF (w).font->ascent + XFWF (w).font->descent;
	n = n < r.height / i ? n : r.height / i;
	text = XtMalloc (2 * n + 1);
	for (i = 0; i < n; i++)
	{
		text[2 * i] = label[i];
		text[2 * i + 1] = i + 1 < n ? '\n' : 0;
	}
	text[2 * n] = 0;
	xfwf_draw_text (w, XFWF (w).gc, XFWF (w).font, text, r.x, r.y, r.width, r.height, 0, NULL, 0);
	XtFree (text);
}

/*
 * The tabs share the edge; the current one is full depth and open towards the inside, the others
 * are shorter and sit on a base line.
 */
static void
tabsExpose (Widget w, XEvent *event, Region region)
{
	Display *dpy = XtDisplay (w);
	TabsPart *t = &TABS (w);
	Boolean across = t->orientation == XfwfLeftTabs || t->orientation == XfwfRightTabs;
	int i, n = t->count, length = tabs_length (w), depth = across ? w->core.width : w->core.height;
	int inset = depth / 4 + 2;
	XRectangle r, base;

	if (n == 0)
		return;
	base = tab_rect (w, 0, length, depth - 1, depth);
	XFillRectangle (dpy, XtWindow (w), XFWF (w).gc, base.x, base.y, base.width, base.height);
	for (i = 0; i < n; i++)
	{
		r = tab_rect (w, i * length / n, (i + 1) * length / n, i == t->lefttabs ? 0 : inset, depth);
		XFillRectangle (dpy, XtWindow (w), t->fill, r.x, r.y, r.width, r.height);
		XDrawRectangle (dpy, XtWindow (w), XFWF (w).gc, r.x, r.y, r.width - 1, r.height - 1);
		if (i == t->lefttabs)
		{
			base = tab_rect (w, i * length / n + 1, (i + 1) * length / n - 1, depth - 1, depth);
			XFillRectangle (dpy, XtWindow (w), t->fill, base.x, base.y, base.width, base.height);
		}
		draw_tab_label (w, t->labels[i], r);
	}
}

/* A click on a tab calls activate with its place relative to the current tab. */
static void
tabsSelect (Widget w, XEvent *event, String *params, Cardinal *nparams)
{
	TabsPart *t = &TABS (w);
	int length = tabs_length (w), o = t->orientation, i;
	int a = o == XfwfLeftTabs || o == XfwfRightTabs ? event->xbutton.y : event->xbutton.x;

	if (t->count == 0 || length <= 0 || a < 0 || a >= length)
		return;
	i = a * t->count / length;
	XtCallCallbacks (w, "activate", (XtPointer) (long) (i - t->lefttabs));
}

static XtActionsRec tabsActions[] =
{
	{ "tabsSelect", tabsSelect },
};

static XfwfClassRec tabsClass;

WidgetClass
Xt_XfwfTabsWidgetClass (void)
{
	CoreClassPart *c = &tabsClass.core_class;

	if (!c->class_name)
	{
		xfwf_class (&tabsClass, Xt_XfwfBoardWidgetClass (), "XfwfTabs", sizeof (TabsRec));
		c->resources = tabsResources;
		c->num_resources = XtNumber (tabsResources);
		c->initialize = tabsInitialize;
		c->destroy = tabsDestroy;
		c->set_values = tabsSetValues;
		c->expose = tabsExpose;
		c->actions = tabsActions;
		c->num_actions = XtNumber (tabsActions);
		c->tm_table = "<Btn1Down>: tabsSelect()";
	}
	return (WidgetClass) &tabsClass;
}
