/*
 * Windows hit-test codes naming the part of a window that a point lies over.
 */
namespace Bentley.IsmRssLink.UI.FileDlgExtenders
{
    internal enum HitTest
    {
        HTERROR = (-2),
        HTTRANSPARENT = (-1),
        HTNOWHERE = 0,
        HTCLIENT = 1,
        HTCAPTION = 2,
        HTSYSMENU = 3,
        /// <summary>
        /// HTGROWBOX shares the value 4 with HTSIZE, so converting 4 to text may give either name;
        /// compare values instead.
        /// </summary>
        HTSIZE = 4,
        HTGROWBOX = 4,
        HTMENU = 5,
        HTHSCROLL = 6,
        HTVSCROLL = 7,
        HTMINBUTTON = 8,
        HTMAXBUTTON = 9,
        HTLEFT = 10,
        HTRIGHT = 11,
        HTTOP = 12,
        HTTOPLEFT = 13,
        HTTOPRIGHT = 14,
        HTBOTTOM = 15,
        HTBOTTOMLEFT = 16,
        HTBOTTOMRIGHT = 17,
        HTBORDER = 18,
        /// <summary>
        /// These four are aliases; HTSIZEFIRST to HTSIZELAST spans the border codes 10 through 17.
        /// </summary>
        HTREDUCE = HTMINBUTTON,
        HTZOOM = HTMAXBUTTON,
        HTSIZEFIRST = HTLEFT,
        HTSIZELAST = HTBOTTOMRIGHT,
        HTOBJECT = 19,
        HTCLOSE = 20,
        HTHELP = 21
    }
}
