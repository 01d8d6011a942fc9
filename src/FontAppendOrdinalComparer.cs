/*
 * Sorts FontItem values by AppendOrdinal ascending, smaller first; a null on either side makes the
 * pair compare as equal.
 */
using System.Collections.Generic;
using ZalveraCloudEntity;

namespace EvdaRio
{
    public class FontAppendOrdinalComparer : IComparer<FontItem>
    {
        public int Compare(FontItem x, FontItem y)
        {
            if (x == null || y == null)
            {
                return 0;
            }

            if (x.AppendOrdinal > y.AppendOrdinal)
            {
                return 1;
            }

            if (x.AppendOrdinal < y.AppendOrdinal)
            {
                return -1;
            }

            return 0;
        }
    }
}
