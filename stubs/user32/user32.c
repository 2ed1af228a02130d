/*
 * Stand-in for Windows' user32.dll under Mono (written from its callers here, not a copy of Windows):
 * SendMessage, for the messages the plug-in sends, so that its calls return instead of failing with
 * DllNotFoundException.
 *
 * Callers:
 *  - UI/SyncTextBox.cs forwards WM_VSCROLL / WM_MOUSEWHEEL to its buddy text box and ignores the result.
 *    Mono draws its own windows, which a native library cannot reach, so the buddy is not scrolled; the
 *    answer is 0, what a window that processed the message returns.
 *  - MyListViewExtensions.SetSortIcon / ClearSortIcons (UI/MyListView.cs) ask a list view for its header
 *    (LVM_GETHEADER), read a column's format (HDM_GETITEM) and write it back with the sort arrow flags
 *    (HDM_SETITEM), throwing when either returns FALSE. The header is answered with the list view's own
 *    handle, and each column's format is kept here, so that HDM_GETITEM gives back what HDM_SETITEM stored.
 */
#include <stdint.h>
#include <stdlib.h>

#define LVM_GETHEADER 0x101F
#define HDM_GETITEM   0x120B
#define HDM_SETITEM   0x120C
#define HDI_FORMAT    0x0004

/* HDITEM as MyListViewExtensions.HDITEM lays it out */
typedef struct
{
  uint32_t mask;
  int32_t cxy;
  void *pszText;
  void *hbm;
  int32_t cchTextMax;
  int32_t fmt;
  intptr_t lParam;
  int32_t iImage;
  int32_t iOrder;
  uint32_t type;
  void *pvFilter;
  uint32_t state;
} HDITEM;

/* the format of each header column that was set */
typedef struct
{
  void *header;
  uintptr_t column;
  int32_t fmt;
} ColumnFormat;

static ColumnFormat *formats;
static size_t formatCount;

static ColumnFormat *FindFormat(void *header, uintptr_t column, int add)
{
  for (size_t i = 0; i < formatCount; i++)
  {
    if (formats[i].header == header && formats[i].column == column)
      return &formats[i];
  }
  if (!add)
    return NULL;

  ColumnFormat *grown = realloc(formats, (formatCount + 1) * sizeof(ColumnFormat));
  if (grown == NULL)
    return NULL;
  formats = grown;
  formats[formatCount].header = header;
  formats[formatCount].column = column;
  formats[formatCount].fmt = 0;
  return &formats[formatCount++];
}

intptr_t SendMessage(void *hWnd, uint32_t msg, uintptr_t wParam, intptr_t lParam)
{
  HDITEM *item = (HDITEM *)lParam;
  ColumnFormat *format;

  switch (msg)
  {
    case LVM_GETHEADER:
      return (intptr_t)hWnd;

    case HDM_GETITEM:
      if (hWnd == NULL || item == NULL)
        return 0;
      if (item->mask & HDI_FORMAT)
      {
        format = FindFormat(hWnd, wParam, 0);
        item->fmt = (format != NULL ? format->fmt : 0);
      }
      return 1;

    case HDM_SETITEM:
      if (hWnd == NULL || item == NULL)
        return 0;
      if (item->mask & HDI_FORMAT)
      {
        format = FindFormat(hWnd, wParam, 1);
        if (format == NULL)
          return 0;
        format->fmt = item->fmt;
      }
      return 1;

    default:
      return 0;
  }
}
