/*
 * Stand-in for the Free Widget Foundation widget library, written for this binding
 * (src/_Xfwflib.cs): small widgets on Xt and Xaw with plain Xlib drawing.
 * Shared declarations of the stand-in's files.
 */
#ifndef XFWF_H
#define XFWF_H

#include <X11/IntrinsicP.h>
#include <X11/StringDefs.h>
#include <X11/CoreP.h>
#include <X11/CompositeP.h>
#include <X11/ShellP.h>

/* The values of the enums in src/XfwfTypes.cs */
enum { XfwfCenter = 0, XfwfLeft = 1, XfwfRight = 2, XfwfTop = 4, XfwfBottom = 8 };
enum { XfwfRaised, XfwfSunken, XfwfChiseled, XfwfLedged, XfwfNoFrame };
enum { XFWF_VPOS = 1, XFWF_VSIZE = 2, XFWF_HPOS = 4, XFWF_HSIZE = 8 };
enum
{
	XfwfSNotify, XfwfSMove, XfwfSDrag, XfwfSZoom, XfwfSStretch, XfwfSUp, XfwfSLeft, XfwfSDown,
	XfwfSRight, XfwfSPageUp, XfwfSPageLeft, XfwfSPageDown, XfwfSPageRight, XfwfSZoomIn,
	XfwfSZoomOut, XfwfSTop, XfwfSBottom, XfwfSLeftSide, XfwfSRightSide, XfwfSZoomInFull,
	XfwfSZoomOutFull
};
enum { XfwfNoSelection, XfwfSingleSelection, XfwfOneSelection, XfwfMultipleSelection };
enum { XfwfFirst, XfwfPrev, XfwfNext, XfwfLast };
enum { XfwfUpTabs, XfwfDownTabs, XfwfLeftTabs, XfwfRightTabs };

typedef struct
{
	int reason;
	unsigned short flags;
	float vpos, vsize, hpos, hsize;
} XfwfScrollInfo;

typedef struct
{
	int n;
	char *label;
} XfwfTextMenuData;

typedef struct
{
	int num_selected;
	int *selected_items;
	int action;
	int item;
	char *text;
} XfwfMultiListReturnStruct;

#define XFWF_MAX_TABS 16

/* The part that every widget of the stand-in has, the shells aside. */
typedef struct
{
	/* resources */
	String label;
	XFontStruct *font;
	Pixel foreground;
	int alignment;
	int frameType;
	int frameWidth;
	String location;
	String tablist;
	Cursor cursor;
	XtCallbackList activate;
	/* private */
	GC gc;
	int tabs[XFWF_MAX_TABS];
	int ntabs;
	Boolean armed;
} XfwfCommonPart;

typedef struct
{
	CorePart core;
	CompositePart composite;
	XfwfCommonPart xfwf;
} XfwfCommonRec, *XfwfCommonWidget;

/* Every class of the stand-in but the shells has a record of this type. */
typedef struct
{
	CoreClassPart core_class;
	CompositeClassPart composite_class;
} XfwfClassRec;

#define XFWF(w) (((XfwfCommonWidget)(w))->xfwf)

/*
 * Fills rec as a subclass of super named name, with instance size size, inheriting every
 * method; the caller then sets resources, methods, actions and translations. Returns rec.
 */
WidgetClass xfwf_class (XfwfClassRec *rec, WidgetClass super, const char *name, Cardinal size);

/*
 * Classes of common.c; each getter fills its record at the first call. XfwfFrame's initialize
 * leaves width and height 0 unless given or set by location, so a subclass gives its default
 * size in its own initialize when they are still 0; realize makes a 0 into 1.
 */
WidgetClass Xt_XfwfFrameWidgetClass (void);
WidgetClass Xt_XfwfBoardWidgetClass (void);
WidgetClass Xt_XfwfLabelWidgetClass (void);
WidgetClass Xt_XfwfButtonWidgetClass (void);
/* of the other files, used across them */
WidgetClass Xt_XfwfArrowWidgetClass (void);
WidgetClass Xt_XfwfToggleWidgetClass (void);
WidgetClass Xt_XfwfIconWidgetClass (void);
WidgetClass Xt_XfwfSlider2WidgetClass (void);
WidgetClass Xt_XfwfScrollbarWidgetClass (void);
WidgetClass Xt_XfwfTextMenuWidgetClass (void);
WidgetClass Xt_XfwfMenuBarWidgetClass (void);

/* Is w a widget of the stand-in (a Frame or a subclass)? */
Boolean xfwf_is (Widget w);
/* The inside of w's frame, in w's coordinates. */
void xfwf_inner (Widget w, int *x, int *y, int *width, int *height);
/* Draws w's frame (frameType, frameWidth; nothing for XfwfNoFrame) in its foreground. */
void xfwf_draw_frame (Widget w);
/*
 * Draws text ('\n' starts a line, '\t' moves to the next tab stop) in font with gc into the
 * rectangle, the block placed by alignment (XfwfLeft... bits, 0 centres).
 */
void xfwf_draw_text (Widget w, GC gc, XFontStruct *font, const char *text, int x, int y, int width,
	int height, int alignment, const int *tabs, int ntabs);
/* The width and height that xfwf_draw_text needs for text. */
void xfwf_text_size (XFontStruct *font, const char *text, const int *tabs, int ntabs, int *width,
	int *height);
/* Parses "50 95" into at most XFWF_MAX_TABS stops. */
int xfwf_parse_tabs (const char *tablist, int *tabs);
/* Clears w and draws it again, when it is realized. */
void xfwf_redraw (Widget w);
/* Gives w its geometry from its location resource, relative to its parent's size. */
void xfwf_apply_location (Widget w);
/* A pixel for a colour name in w's colormap (fallback: black). */
Pixel xfwf_pixel (Widget w, const char *name);
/* A GC of w's window with the given foreground and font (font may be NULL). */
GC xfwf_gc (Widget w, Pixel foreground, XFontStruct *font);
/* The common expose: frame, then the label inside it (Label and its subclasses). */
void xfwf_expose_label (Widget w, XEvent *event, Region region);

#endif
