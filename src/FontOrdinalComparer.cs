/*
 * Sorts FontItem values by Ordinal ascending; when either argument is null the pair is reported as
 * equal.
 */
using System.Collections.Generic;
using ZalveraCloudEntity;

namespace EvdaRio
{
    public class FontOrdinalComparer : IComparer<FontItem>
    {
        public int Compare(FontItem x, FontItem y)
        {
            if (x == null || y == null)
            {
                return 0;
            }

            if (x.Ordinal > y.Ordinal)
            {
                return 1;
            }

            if (x.Ordinal < y.Ordinal)
            {
                return -1;
            }

            return 0;
        }
    }
}
