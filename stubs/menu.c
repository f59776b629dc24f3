/*
 * Stand-in for the Free Widget Foundation widget library, written for this binding.
 * This file: the menus and the modal dialogs: the popup shell XfwfTextMenu, the buttons
 * XfwfPullDown and XfwfOptionButton that open one below them, XfwfMenuBar with
 * XfwfCallProcessMenu, and the transient shell XfwfAlert built by Xt_XfwfAlertModalWidget and
 * XfwfDialog and run by Xt_XfwfAlertModalRun.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <X11/Xaw/Form.h>
#include <X11/Xaw/Label.h>
#include <X11/Xaw/Command.h>
#include "xfwf.h"

#define TM_MARGIN 8
#define TM_PAD 2
#define TM_SEPARATOR 7
#define TM_STILL 3
#define BAR_MARGIN 5
#define DIALOG_MAX_BUTTONS 16

/* Shells keep their own positions; the first shell up from w. */
static Widget
shell_of (Widget w)
{
	while (w && !XtIsShell (w))
		w = XtParent (w);
	return w;
}

/* ---------------------------------------------------------------- TextMenu */

typedef struct
{
	char *label;		/* without '_'; NULL for a separator */
	int mnemonic;		/* index of the marked letter in label, -1 without */
	int n;			/* number of the item, separators not counted */
} MenuRow;

typedef struct
{
	/* resources */
	String menu;
	XFontStruct *font;
	Pixel foreground;
	Cursor cursor;
	XtCallbackList changeSelection;
	XtCallbackList activate;
	/* private */
	MenuRow *rows;
	int nrows;
	int current;
	GC gc, inverse;
	Boolean pressed;
	int startX, startY;
} TextMenuPart;

typedef struct
{
	CorePart core;
	CompositePart composite;
	ShellPart shell;
	OverrideShellPart override;
	TextMenuPart menu;
} TextMenuRec;

#define MENU(w) (((TextMenuRec *) (w))->menu)
#define TOFF(f) XtOffsetOf (TextMenuRec, menu.f)

static XtResource textMenuResources[] =
{
	{ "menu", "Menu", XtRString, sizeof (String), TOFF (menu), XtRString, NULL },
	{ XtNfont, XtCFont, XtRFontStruct, sizeof (XFontStruct *), TOFF (font), XtRString, XtDefaultFont },
	{ XtNforeground, XtCForeground, XtRPixel, sizeof (Pixel), TOFF (foreground), XtRString,
		XtDefaultForeground },
	{ "cursor", "Cursor", XtRCursor, sizeof (Cursor), TOFF (cursor), XtRImmediate, (XtPointer) None },
	{ "changeSelection", XtCCallback, XtRCallback, sizeof (XtCallbackList), TOFF (changeSelection),
		XtRCallback, NULL },
	{ "activate", XtCCallback, XtRCallback, sizeof (XtCallbackList), TOFF (activate), XtRCallback, NULL },
};

static int
row_height (Widget w, int row)
{
	XFontStruct *font = MENU (w).font;

	return MENU (w).rows[row].label ? font->ascent + font->descent + 2 * TM_PAD : TM_SEPARATOR;
}

/* One line of the menu text as a row: the first '_' marks the next letter, "---" is a separator. */
static void
parse_row (MenuRow *row, const char *line, int length, int *n)
{
	int i, k;

	row->mnemonic = -1;
	row->label = NULL;
	for (i = 0; i < length && line[i] == '-'; i++)
		;
	if (i == length)
		return;
	row->label = XtMalloc (length + 1);
	for (i = k = 0; i < length; i++)
	{
		if (line[i] != '_')
			row->label[k++] = line[i];
		else if (row->mnemonic < 0 && i + 1 < length)
			row->mnemonic = k;
	}
	row->label[k] = '\0';
	row->n = (*n)++;
}

static void
parse_menu (Widget w)
{
	TextMenuPart *m = &MENU (w);
	const char *s = m->menu ? m->menu : "", *end;
	int n = 0;

	m->rows = (MenuRow *) XtMalloc ((strlen (s) + 1) * sizeof (MenuRow));
	m->nrows = 0;
	for (; *s; s = *end ? end + 1 : end)
	{
		end = strchr (s, '\n');
		if (!end)
			end = s + strlen (s);
		if (end > s)
			parse_row (&m->rows[m->nrows++], s, end - s, &n);
	}
}

static void
free_menu (Widget w)
{
	int i;

	for (i = 0; i < MENU (w).nrows; i++)
		XtFree (MENU (w).rows[i].label);
	XtFree ((char *) MENU (w).rows);
}

/* The size the rows need. */
static void
menu_size (Widget w)
{
	TextMenuPart *m = &MENU (w);
	int i, width = 0, height = 2 * TM_PAD, tw;

	for (i = 0; i < m->nrows; i++)
	{
		tw = m->rows[i].label ? XTextWidth (m->font, m->rows[i].label, strlen (m->rows[i].label)) : 0;
		width = tw > width ? tw : width;
		height += row_height (w, i);
	}
	w->core.width = width + 2 * TM_MARGIN;
	w->core.height = height;
}

static void
menu_gcs (Widget w)
{
	MENU (w).gc = xfwf_gc (w, MENU (w).foreground, MENU (w).font);
	MENU (w).inverse = xfwf_gc (w, w->core.background_pixel, MENU (w).font);
}

/* The pointer where the menu pops up, to tell the release of the opening click. */
static void
menu_popup (Widget w, XtPointer client, XtPointer call)
{
	Window root, child;
	int wx, wy;
	unsigned int mask;

	MENU (w).pressed = False;
	MENU (w).current = -1;
	XQueryPointer (XtDisplay (w), RootWindowOfScreen (XtScreen (w)), &root, &child, &MENU (w).startX,
		&MENU (w).startY, &wx, &wy, &mask);
}

static void
menu_popdown (Widget w, XtPointer client, XtPointer call)
{
	XtUngrabPointer (w, CurrentTime);
}

/* Once the menu shows, every pointer event comes to it, in its coordinates. */
static void
menu_mapped (Widget w, XtPointer client, XEvent *event, Boolean *go_on)
{
	if (event->type != MapNotify || !((ShellWidget) w)->shell.popped_up)
		return;
	XtGrabPointer (w, False, ButtonPressMask | ButtonReleaseMask | PointerMotionMask | EnterWindowMask
		| LeaveWindowMask, GrabModeAsync, GrabModeAsync, None, MENU (w).cursor, CurrentTime);
}

static void
textMenuInitialize (Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	MENU (w).menu = XtNewString (MENU (w).menu);
	MENU (w).current = -1;
	parse_menu (w);
	menu_size (w);
	menu_gcs (w);
	XtAddCallback (w, XtNpopupCallback, menu_popup, NULL);
	XtAddCallback (w, XtNpopdownCallback, menu_popdown, NULL);
	XtAddEventHandler (w, StructureNotifyMask, False, menu_mapped, NULL);
}

static void
textMenuDestroy (Widget w)
{
	free_menu (w);
	XtFree (MENU (w).menu);
	XFreeGC (XtDisplay (w), MENU (w).gc);
	XFreeGC (XtDisplay (w), MENU (w).inverse);
}

static Boolean
textMenuSetValues (Widget old, Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	TextMenuPart *o = &MENU (old), *m = &MENU (w);

	if (m->menu != o->menu)
	{
		XtFree (o->menu);
		m->menu = XtNewString (m->menu);
		free_menu (old);
		parse_menu (w);
		m->current = -1;
	}
	if (m->foreground != o->foreground || m->font != o->font
		|| w->core.background_pixel != old->core.background_pixel)
	{
		XFreeGC (XtDisplay (w), o->gc);
		XFreeGC (XtDisplay (w), o->inverse);
		menu_gcs (w);
	}
	if (m->menu != o->menu || m->font != o->font)
		menu_size (w);
	return m->menu != o->menu || m->font != o->font || m->foreground != o->foreground
		|| w->core.background_pixel != old->core.background_pixel;
}

static void
draw_row (Widget w, int row, int y)
{
	TextMenuPart *m = &MENU (w);
	MenuRow *r = &m->rows[row];
	int h = row_height (w, row), base = y + TM_PAD + m->font->ascent, x;
	GC gc = row == m->current ? m->inverse : m->gc;

	if (!r->label)
	{
		XDrawLine (XtDisplay (w), XtWindow (w), m->gc, TM_PAD, y + h / 2, w->core.width - TM_PAD - 1, y + h / 2);
		return;
	}
	if (row == m->current)
		XFillRectangle (XtDisplay (w), XtWindow (w), m->gc, TM_PAD, y, w->core.width - 2 * TM_PAD, h);
	else
		XClearArea (XtDisplay (w), XtWindow (w), TM_PAD, y, w->core.width - 2 * TM_PAD, h, False);
	XDrawString (XtDisplay (w), XtWindow (w), gc, TM_MARGIN, base, r->label, strlen (r->label));
	if (r->mnemonic < 0)
		return;
	x = TM_MARGIN + XTextWidth (m->font, r->label, r->mnemonic);
	XDrawLine (XtDisplay (w), XtWindow (w), gc, x, base + 1,
		x + XTextWidth (m->font, r->label + r->mnemonic, 1) - 1, base + 1);
}

/* The top of a row in the menu's window. */
static int
row_top (Widget w, int row)
{
	int i, y = TM_PAD;

	for (i = 0; i < row; i++)
		y += row_height (w, i);
	return y;
}

static void
textMenuExpose (Widget w, XEvent *event, Region region)
{
	int i;

	for (i = 0; i < MENU (w).nrows; i++)
		draw_row (w, i, row_top (w, i));
}

/*
 * The item row under the event's pointer, -1 outside and on separators. Button, motion and
 * crossing events keep x, y, x_root and y_root at the same places; an event of another window
 * (the press that opened the menu) is placed by its root coordinates.
 */
static int
row_at (Widget w, XEvent *event)
{
	int x, y, i, top = TM_PAD;

	if (event->xany.window == XtWindow (w))
	{
		x = event->xbutton.x;
		y = event->xbutton.y;
	}
	else
	{
		x = event->xbutton.x_root - w->core.x - w->core.border_width;
		y = event->xbutton.y_root - w->core.y - w->core.border_width;
	}
	if (x < 0 || x >= w->core.width)
		return -1;
	for (i = 0; i < MENU (w).nrows; top += row_height (w, i), i++)
		if (y >= top && y < top + row_height (w, i))
			return MENU (w).rows[i].label ? i : -1;
	return -1;
}

static void
menu_data (Widget w, int row, XfwfTextMenuData *data)
{
	data->n = row >= 0 ? MENU (w).rows[row].n : -1;
	data->label = row >= 0 ? MENU (w).rows[row].label : NULL;
}

/* Moves the highlight; the changeSelection callbacks hear of each change. */
static void
highlight (Widget w, int row)
{
	TextMenuPart *m = &MENU (w);
	int old = m->current;
	XfwfTextMenuData data;

	if (row == old)
		return;
	m->current = row;
	if (old >= 0)
		draw_row (w, old, row_top (w, old));
	if (row >= 0)
		draw_row (w, row, row_top (w, row));
	menu_data (w, row, &data);
	XtCallCallbackList (w, m->changeSelection, &data);
}

/* Motion, entering and leaving: highlights the item under the pointer. */
static void
menuMotion (Widget w, XEvent *event, String *params, Cardinal *nparams)
{
	if (((ShellWidget) w)->shell.popped_up)
		highlight (w, row_at (w, event));
}

/* Xt hands the menu the press that opened it too: that one, on another window, does not count. */
static void
menuPress (Widget w, XEvent *event, String *params, Cardinal *nparams)
{
	if (event->xany.window == XtWindow (w))
		MENU (w).pressed = True;
	menuMotion (w, event, params, nparams);
}

/*
 * A release chooses the item under the pointer (n = -1 outside) and pops the menu down; only
 * the release of a click that opened the menu, where it was pressed, leaves it open.
 */
static void
menuRelease (Widget w, XEvent *event, String *params, Cardinal *nparams)
{
	TextMenuPart *m = &MENU (w);
	XfwfTextMenuData data;
	int row;

	if (!((ShellWidget) w)->shell.popped_up)
		return;
	if (!m->pressed && abs (event->xbutton.x_root - m->startX) <= TM_STILL
		&& abs (event->xbutton.y_root - m->startY) <= TM_STILL)
		return;
	row = row_at (w, event);
	m->current = -1;
	XtPopdown (w);
	menu_data (w, row, &data);
	XtCallCallbackList (w, m->activate, &data);
}

static XtActionsRec textMenuActions[] =
{
	{ "xfwfMenuMotion", menuMotion },
	{ "xfwfMenuPress", menuPress },
	{ "xfwfMenuRelease", menuRelease },
};

static OverrideShellClassRec textMenuClass;

WidgetClass
Xt_XfwfTextMenuWidgetClass (void)
{
	CoreClassPart *c = &textMenuClass.core_class;

	if (!c->class_name)
	{
		/* A shell class record begins as XfwfClassRec does; the shell parts stay zero. */
		xfwf_class ((XfwfClassRec *) &textMenuClass, overrideShellWidgetClass, "XfwfTextMenu",
			sizeof (TextMenuRec));
		c->resources = textMenuResources;
		c->num_resources = XtNumber (textMenuResources);
		c->initialize = textMenuInitialize;
		c->destroy = textMenuDestroy;
		c->set_values = textMenuSetValues;
		c->expose = textMenuExpose;
		c->actions = textMenuActions;
		c->num_actions = XtNumber (textMenuActions);
		c->tm_table = "<Motion>: xfwfMenuMotion()\n<EnterWindow>: xfwfMenuMotion()\n"
			"<LeaveWindow>: xfwfMenuMotion()\n<BtnDown>: xfwfMenuPress()\n<BtnUp>: xfwfMenuRelease()";
	}
	return (WidgetClass) &textMenuClass;
}

/* ---------------------------------------------------------------- PullDown, OptionButton */

typedef struct
{
	/* resources */
	String menu;
	String hotkey;
	XtCallbackList changeSelection;
	/* private */
	Widget popup;
	KeySym key;
	unsigned int modifiers;
	Widget grabbed;		/* the shell that has the hotkey's handler */
} MenuButtonPart;

typedef struct
{
	XfwfCommonRec c;
	MenuButtonPart m;
} MenuButtonRec;

#define MBUTTON(w) (((MenuButtonRec *) (w))->m)
#define MOFF(f) XtOffsetOf (MenuButtonRec, m.f)

static XtResource pullDownResources[] =
{
	{ "menu", "Menu", XtRString, sizeof (String), MOFF (menu), XtRString, NULL },
	{ "hotkey", "Hotkey", XtRString, sizeof (String), MOFF (hotkey), XtRString, NULL },
	{ "changeSelection", XtCCallback, XtRCallback, sizeof (XtCallbackList), MOFF (changeSelection),
		XtRCallback, NULL },
};

static XtResource optionButtonResources[] =
{
	{ "menu", "Menu", XtRString, sizeof (String), MOFF (menu), XtRString, NULL },
};

/* "Alt<Key>1", "<Ctrl>1", "Shift Ctrl<Key>F5": modifiers, then the key. */
static void
parse_hotkey (Widget w)
{
	MenuButtonPart *m = &MBUTTON (w);
	char *copy = XtNewString (m->hotkey), *t;

	m->key = NoSymbol;
	m->modifiers = 0;
	for (t = copy ? strtok (copy, "<> \t") : NULL; t; t = strtok (NULL, "<> \t"))
	{
		if (!strcasecmp (t, "Alt") || !strcasecmp (t, "Meta") || !strcasecmp (t, "Mod1"))
			m->modifiers |= Mod1Mask;
		else if (!strcasecmp (t, "Ctrl") || !strcasecmp (t, "Control"))
			m->modifiers |= ControlMask;
		else if (!strcasecmp (t, "Shift"))
			m->modifiers |= ShiftMask;
		else if (strcasecmp (t, "Key") && strcasecmp (t, "KeyPress") && strcasecmp (t, "KeyDown"))
			m->key = XStringToKeysym (t);
	}
	XtFree (copy);
}

static void open_menu (Widget w);
WidgetClass Xt_XfwfPullDownWidgetClass (void);
WidgetClass Xt_XfwfOptionButtonWidgetClass (void);

/* Is w on the screen (not on a hidden page)? */
static Boolean
viewable (Widget w)
{
	XWindowAttributes attributes;

	return XtIsRealized (w) && XGetWindowAttributes (XtDisplay (w), XtWindow (w), &attributes)
		&& attributes.map_state == IsViewable;
}

static void
hotkey_pressed (Widget shell, XtPointer client, XEvent *event, Boolean *go_on)
{
	Widget w = (Widget) client;
	KeySym lower, upper;

	XConvertCase (XLookupKeysym (&event->xkey, 0), &lower, &upper);
	if (event->type == KeyPress && (lower == MBUTTON (w).key || upper == MBUTTON (w).key)
		&& (event->xkey.state & (ShiftMask | ControlMask | Mod1Mask)) == MBUTTON (w).modifiers
		&& XtIsSensitive (w) && viewable (w))
		open_menu (w);
}

/*
 * The hotkey works wherever the pointer is in the application's window: the shell grabs it, so
 * it comes to the shell and Xt hands it to the shell's handler (also with Caps Lock or Num Lock
 * on). keys holds the key of w to grab or to let go.
 */
static void
grab_hotkey (Widget w, MenuButtonPart *keys, Bool grab)
{
	static const unsigned int locks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };
	Widget shell = grab ? shell_of (w) : keys->grabbed;
	KeyCode code = keys->key != NoSymbol ? XKeysymToKeycode (XtDisplay (w), keys->key) : 0;
	int i;

	if (!shell || !code || (grab && keys->grabbed))
		return;
	/* A shell being destroyed has already dropped its passive grabs (Xt's destroy callback). */
	if (!grab && shell->core.being_destroyed)
	{
		keys->grabbed = NULL;
		return;
	}
	for (i = 0; i < 4; i++)
		if (grab)
			XtGrabKey (shell, code, keys->modifiers | locks[i], False, GrabModeAsync, GrabModeAsync);
		else
			XtUngrabKey (shell, code, keys->modifiers | locks[i]);
	if (grab)
		XtAddEventHandler (shell, KeyPressMask, False, hotkey_pressed, w);
	else
		XtRemoveEventHandler (shell, KeyPressMask, False, hotkey_pressed, w);
	keys->grabbed = grab ? shell : NULL;
}

static void
menuButtonInitialize (Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	MBUTTON (w).menu = XtNewString (MBUTTON (w).menu);
	MBUTTON (w).hotkey = XtNewString (MBUTTON (w).hotkey);
	MBUTTON (w).popup = NULL;
	MBUTTON (w).grabbed = NULL;
	parse_hotkey (w);
	grab_hotkey (w, &MBUTTON (w), True);
}

static void
menuButtonDestroy (Widget w)
{
	grab_hotkey (w, &MBUTTON (w), False);
	XtFree (MBUTTON (w).menu);
	XtFree (MBUTTON (w).hotkey);
}

static Boolean
menuButtonSetValues (Widget old, Widget request, Widget w, ArgList args, Cardinal *nargs)
{
	MenuButtonPart *o = &MBUTTON (old), *m = &MBUTTON (w);

	if (m->menu != o->menu)
	{
		XtFree (o->menu);
		m->menu = XtNewString (m->menu);
		if (m->popup)
			XtVaSetValues (m->popup, "menu", m->menu, NULL);
	}
	if (m->hotkey != o->hotkey)
	{
		grab_hotkey (w, o, False);
		m->grabbed = NULL;
		XtFree (o->hotkey);
		m->hotkey = XtNewString (m->hotkey);
		parse_hotkey (w);
		grab_hotkey (w, m, True);
	}
	return False;
}

static void
pass_change (Widget menu, XtPointer client, XtPointer call)
{
	XtCallCallbackList ((Widget) client, MBUTTON (client).changeSelection, call);
}

static void
pass_activate (Widget menu, XtPointer client, XtPointer call)
{
	XtCallCallbackList ((Widget) client, XFWF (client).activate, call);
}

/* An OptionButton shows the item chosen. */
static void
option_chosen (Widget menu, XtPointer client, XtPointer call)
{
	XfwfTextMenuData *data = (XfwfTextMenuData *) call;

	if (data->n < 0)
		return;
	XtVaSetValues ((Widget) client, XtNlabel, data->label, NULL);
	XtCallCallbackList ((Widget) client, XFWF (client).activate, call);
}

static Widget
menu_of (Widget w)
{
	MenuButtonPart *m = &MBUTTON (w);

	if (m->popup)
		return m->popup;
	m->popup = XtVaCreatePopupShell ("textMenu", Xt_XfwfTextMenuWidgetClass (), w, "menu", m->menu,
		XtNfont, XFWF (w).font, NULL);
	if (XtIsSubclass (w, Xt_XfwfPullDownWidgetClass ()))
	{
		XtAddCallback (m->popup, "changeSelection", pass_change, w);
		XtAddCallback (m->popup, "activate", pass_activate, w);
	}
	else
		XtAddCallback (m->popup, "activate", option_chosen, w);
	return m->popup;
}

/* Pops the menu up just below the button, spring-loaded. */
static void
open_menu (Widget w)
{
	Widget menu = menu_of (w);
	Position x, y;

	XtTranslateCoords (w, -w->core.border_width, w->core.height + w->core.border_width, &x, &y);
	XtVaSetValues (menu, XtNx, x, XtNy, y, NULL);
	XtPopupSpringLoaded (menu);
}

static void
menuButtonOpen (Widget w, XEvent *event, String *params, Cardinal *nparams)
{
	open_menu (w);
}

/* One table a class: Xt compiles it in place. */
static XtActionsRec pullDownActions[] =
{
	{ "xfwfOpenMenu", menuButtonOpen },
};

static XtActionsRec optionButtonActions[] =
{
	{ "xfwfOpenMenu", menuButtonOpen },
};

static void
menu_button_class (XfwfClassRec *rec, const char *name, XtResource *resources, Cardinal nresources,
	XtActionsRec *actions)
{
	CoreClassPart *c = &rec->core_class;

	xfwf_class (rec, Xt_XfwfButtonWidgetClass (), name, sizeof (MenuButtonRec));
	c->resources = resources;
	c->num_resources = nresources;
	c->initialize = menuButtonInitialize;
	c->destroy = menuButtonDestroy;
	c->set_values = menuButtonSetValues;
	c->actions = actions;
	c->num_actions = 1;
	c->tm_table = "<Btn1Down>: xfwfOpenMenu()";
}

static XfwfClassRec pullDownClass, optionButtonClass;

WidgetClass
Xt_XfwfPullDownWidgetClass (void)
{
	if (!pullDownClass.core_class.class_name)
		menu_button_class (&pullDownClass, "XfwfPullDown", pullDownResources, XtNumber (pullDownResources),
			pullDownActions);
	return (WidgetClass) &pullDownClass;
}

WidgetClass
Xt_XfwfOptionButtonWidgetClass (void)
{
	if (!optionButtonClass.core_class.class_name)
		menu_button_class (&optionButtonClass, "XfwfOptionButton", optionButtonResources,
			XtNumber (optionButtonResources), optionButtonActions);
	return (WidgetClass) &optionButtonClass;
}

/* ---------------------------------------------------------------- MenuBar */

/* A stand-in child is as wide as its label with margins; others keep their width. */
static int
preferred_width (Widget child)
{
	int x, y, width, height, inner_width, inner_height;

	if (!xfwf_is (child))
		return child->core.width;
	xfwf_text_size (XFWF (child).font, XFWF (child).label ? XFWF (child).label : "", XFWF (child).tabs,
		XFWF (child).ntabs, &width, &height);
	xfwf_inner (child, &x, &y, &inner_width, &inner_height);
	return width + 2 * x + 2 * BAR_MARGIN;
}

/* The children in a row, each of its preferred width, all of the inside's height. */
static void
menuBarLayout (Widget w)
{
	CompositeWidget c = (CompositeWidget) w;
	Widget child;
	int x, y, width, height, cw, ch;
	Cardinal i;

	xfwf_inner (w, &x, &y, &width, &height);
	for (i = 0; i < c->composite.num_children; i++)
	{
		child = c->composite.children[i];
		if (!XtIsManaged (child))
			continue;
		cw = preferred_width (child);
		ch = height - 2 * child->core.border_width;
		XtConfigureWidget (child, x, y, cw > 0 ? cw : 1, ch > 0 ? ch : 1, child->core.border_width);
		x += cw + 2 * child->core.border_width;
	}
}

static void
menuBarResize (Widget w)
{
	menuBarLayout (w);
	xfwf_redraw (w);
}

static XtGeometryResult
menuBarGeometryManager (Widget child, XtWidgetGeometry *request, XtWidgetGeometry *reply)
{
	return XtGeometryNo;
}

static XfwfClassRec menuBarClass;

WidgetClass
Xt_XfwfMenuBarWidgetClass (void)
{
	CoreClassPart *c = &menuBarClass.core_class;

	if (!c->class_name)
	{
		xfwf_class (&menuBarClass, Xt_XfwfBoardWidgetClass (), "XfwfMenuBar", sizeof (XfwfCommonRec));
		c->resize = menuBarResize;
		menuBarClass.composite_class.change_managed = menuBarLayout;
		menuBarClass.composite_class.geometry_manager = menuBarGeometryManager;
	}
	return (WidgetClass) &menuBarClass;
}

/* Pops menu up at the pointer, spring-loaded, with cursor; only for a MenuBar self. */
Boolean
XfwfCallProcessMenu (Widget self, Widget menu, Cursor cursor)
{
	Window root, child;
	int x, y, wx, wy;
	unsigned int mask;

	if (!self || !menu || !XtIsSubclass (self, Xt_XfwfMenuBarWidgetClass ()))
		return False;
	XQueryPointer (XtDisplay (self), RootWindowOfScreen (XtScreen (self)), &root, &child, &x, &y, &wx,
		&wy, &mask);
	if (XtIsSubclass (menu, Xt_XfwfTextMenuWidgetClass ()))
		XtVaSetValues (menu, "cursor", cursor, NULL);
	XtVaSetValues (menu, XtNx, x, XtNy, y, NULL);
	XtPopupSpringLoaded (menu);
	return True;
}

/* ---------------------------------------------------------------- Alert, Dialog */

typedef struct
{
	TransientShellRec shell;
	int result;		/* the button pressed, -1 before */
	int cancel;		/* the result when the window manager closes it */
} AlertRec;

#define ALERT(w) ((AlertRec *) (w))

static TransientShellClassRec alertClass;

WidgetClass
Xt_XfwfAlertWidgetClass (void)
{
	CoreClassPart *c = &alertClass.core_class;

	if (!c->class_name)
		xfwf_class ((XfwfClassRec *) &alertClass, transientShellWidgetClass, "XfwfAlert", sizeof (AlertRec));
	return (WidgetClass) &alertClass;
}

static void
button_pressed (Widget button, XtPointer client, XtPointer call)
{
	Widget alert = shell_of (button);

	if (XtIsSubclass (alert, Xt_XfwfAlertWidgetClass ()))
		ALERT (alert)->result = (int) (intptr_t) client;
}

/* The message, an icon beside it when icon names one, the buttons below; not shown yet. */
static Widget
build_alert (const char *name, Widget parent, const char *caption, const char *icon, const char *message,
	const char **labels, const char **names, int nbuttons)
{
	Widget shell = shell_of (parent), alert, form, left = NULL, text, above, button = NULL;
	int i;

	if (!shell)
		return NULL;
	alert = XtVaCreatePopupShell (name, Xt_XfwfAlertWidgetClass (), shell, XtNtitle, caption ? caption : "",
		NULL);
	ALERT (alert)->result = -1;
	ALERT (alert)->cancel = nbuttons - 1;
	form = XtVaCreateManagedWidget ("form", formWidgetClass, alert, XtNdefaultDistance, 10, NULL);
	if (icon && *icon)
		left = XtVaCreateManagedWidget ("icon", Xt_XfwfIconWidgetClass (), form, "image", icon,
			"frameType", XfwfNoFrame, XtNborderWidth, 0, NULL);
	text = XtVaCreateManagedWidget ("message", labelWidgetClass, form, XtNlabel, message ? message : "",
		XtNfromHoriz, left, XtNborderWidth, 0, XtNjustify, XtJustifyLeft, XtNresizable, True, NULL);
	above = left && left->core.height > text->core.height ? left : text;
	for (i = 0; i < nbuttons; i++)
	{
		button = XtVaCreateManagedWidget (names[i], commandWidgetClass, form, XtNlabel, labels[i],
			XtNfromVert, above, XtNfromHoriz, button, XtNresizable, True, NULL);
		XtAddCallback (button, XtNcallback, button_pressed, (XtPointer) (intptr_t) i);
	}
	return alert;
}

Widget
Xt_XfwfAlertModalWidget (const char *resourceName, Widget parent, const char *caption, const char *message)
{
	static const char *labels[] = { "OK", "Cancel" }, *names[] = { "_ok", "_cancel" };

	return build_alert (resourceName, parent, caption, NULL, message, labels, names, 2);
}

/* The window manager's close button counts as the last button. */
static void
alert_closed (Widget w, XtPointer client, XEvent *event, Boolean *go_on)
{
	if (event->type == ClientMessage && (Atom) event->xclient.data.l[0] == (Atom) (intptr_t) client)
		ALERT (w)->result = ALERT (w)->cancel;
}

/* Centred over the application's window. */
static void
place_alert (Widget alert)
{
	Widget top = alert;
	Position x, y;
	Atom close;

	while (XtParent (top))
		top = XtParent (top);
	XtRealizeWidget (alert);
	XtTranslateCoords (top, 0, 0, &x, &y);
	x += ((int) top->core.width - (int) alert->core.width) / 2;
	y += ((int) top->core.height - (int) alert->core.height) / 2;
	XtVaSetValues (alert, XtNx, x > 0 ? x : 0, XtNy, y > 0 ? y : 0, NULL);
	close = XInternAtom (XtDisplay (alert), "WM_DELETE_WINDOW", False);
	XSetWMProtocols (XtDisplay (alert), XtWindow (alert), &close, 1);
	XtAddEventHandler (alert, NoEventMask, True, alert_closed, (XtPointer) (intptr_t) close);
}

/* Shows the alert modally until one of its buttons is pressed; returns that button's number. */
int
Xt_XfwfAlertModalRun (Widget alert)
{
	XtAppContext app;
	XEvent event;
	int result;

	if (!alert || !XtIsSubclass (alert, Xt_XfwfAlertWidgetClass ()))
		return -1;
	app = XtWidgetToApplicationContext (alert);
	place_alert (alert);
	ALERT (alert)->result = -1;
	XtPopup (alert, XtGrabExclusive);
	while (ALERT (alert)->result < 0)
	{
		XtAppNextEvent (app, &event);
		XtDispatchEvent (&event);
	}
	result = ALERT (alert)->result;
	XtPopdown (alert);
	XtDestroyWidget (alert);
	return result;
}

/* A modal dialog with an icon and one button per '|'-separated label; the button's number. */
int
XfwfDialog (const char *name, Widget parent, const char *icon, const char *msg, const char *buttons)
{
	const char *labels[DIALOG_MAX_BUTTONS], *names[DIALOG_MAX_BUTTONS];
	char *copy = XtNewString (buttons ? buttons : "OK"), *s = copy, *bar;
	char namebuf[DIALOG_MAX_BUTTONS][24];
	int n = 0, result;

	for (; s && n < DIALOG_MAX_BUTTONS; s = bar ? bar + 1 : NULL)
	{
		bar = strchr (s, '|');
		if (bar)
			*bar = '\0';
		snprintf (namebuf[n], sizeof namebuf[n], "button%d", n);
		names[n] = namebuf[n];
		labels[n++] = s;
	}
	result = Xt_XfwfAlertModalRun (build_alert (name, parent, name, icon, msg, labels, names, n));
	XtFree (copy);
	return result;
}
