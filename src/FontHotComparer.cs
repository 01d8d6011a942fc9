/*
 * Sorts FontItem values by ApplyHot descending, so larger values come first; a null on either side
 * counts as equal.
 */
using System.Collections.Generic;
using ZalveraCloudEntity;

namespace EvdaRio
{
    public class FontHotComparer : IComparer<FontItem>
    {
        public int Compare(FontItem x, FontItem y)
        {
            if (x == null || y == null)
            {
                return 0;
            }

            if (x.ApplyHot < y.ApplyHot)
            {
                return 1;
            }

            if (x.ApplyHot > y.ApplyHot)
            {
                return -1;
            }

            return 0;
        }
    }
}
