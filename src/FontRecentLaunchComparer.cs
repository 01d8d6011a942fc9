/*
 * Reports every pair of FontItem values as equal, whatever their contents, by returning 0.
 */
using ZalveraCloudEntity;
using System.Collections.Generic;

namespace EvdaRio
{
    public class FontRecentLaunchComparer : IComparer<FontItem>
    {
        public int Compare(FontItem x, FontItem y)
        {
            if (x != null)
            {

            }

            return 0;
        }
    }
}
