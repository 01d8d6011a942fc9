/*
 * Orders FontItem values by trimmed ProductName using the current culture's StringSort; null items
 * compare equal, but a null ProductName throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ZalveraCloudEntity;

namespace EvdaRio
{
    public class FontNameComparer : IComparer<FontItem>
    {
        public int Compare(FontItem x, FontItem y)
        {
            if (x == null || y == null)
            {
                return 0;
            }

            return String.Compare(x.ProductName.Trim(), y.ProductName.Trim(), CultureInfo.CurrentCulture, CompareOptions.StringSort);
        }
    }
}
