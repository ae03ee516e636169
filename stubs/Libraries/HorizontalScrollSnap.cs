// Stand-in for HorizontalScrollSnap of the Unity UI Extensions library: a page snap on the
// ScrollRect of the same object, with its page index and pagination object.
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI.Extensions
{
    /// <summary>
    /// Pages are the children of the ScrollRect's content. Setting CurrentPage scrolls to that page;
    /// with two or more pages, each Update the page follows the nearest page of the scroll position.
    /// </summary>
    public class HorizontalScrollSnap : MonoBehaviour
    {
        /// <summary>
        /// The object holding the page indicator toggles.
        /// </summary>
        public GameObject Pagination;

        /// <summary>
        /// The page shown, from 0.
        /// </summary>
        public int _currentPage;

        public int CurrentPage
        {
            get
            {
                return _currentPage;
            }
            set
            {
                _currentPage = value;
                ScrollRect scroll = GetComponent<ScrollRect>();
                if (scroll == null)
                {
                    return;
                }
                int pages = PageCount(scroll);
                scroll.horizontalNormalizedPosition = pages <= 1 ? 0f : (float)value / (pages - 1);
            }
        }

        private void Update()
        {
            ScrollRect scroll = GetComponent<ScrollRect>();
            if (scroll == null)
            {
                return;
            }
            int pages = PageCount(scroll);
            if (pages <= 1)
            {
                return;
            }
            int page = (int)System.Math.Round(scroll.horizontalNormalizedPosition * (pages - 1));
            _currentPage = System.Math.Max(0, System.Math.Min(pages - 1, page));
        }

        private static int PageCount(ScrollRect scroll)
        {
            return scroll.content == null ? 0 : scroll.content.childCount;
        }
    }
}
