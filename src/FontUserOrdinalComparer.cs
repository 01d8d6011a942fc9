/*
 * Sorts FontItem values by UserOrdinal ascending, smaller first; a null on either side makes the
 * pair compare equal.
 */
using System.Collections.Generic;
using ZalveraCloudEntity;

namespace EvdaRio
{
    public class FontUserOrdinalComparer : IComparer<FontItem>
    {
        public int Compare(FontItem x, FontItem y)
        {
            if (x == null || y == null)
            {
                return 0;
            }

            if (x.UserOrdinal > y.UserOrdinal)
            {
                return 1;
            }

            if (x.UserOrdinal < y.UserOrdinal)
            {
                return -1;
            }

            return 0;
        }
    }
}
