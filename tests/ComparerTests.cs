/*
 * Sorts a three-item catalogue with each FontItem comparer and checks the order that results. It
 * then checks that a null on either side compares as equal. The items hold distinct values in
 * every sorted field, so each comparer has exactly one correct order.
 */
using System.Collections.Generic;
using Xunit;
using ZalveraCloudEntity;

namespace EvdaRio.Tests
{
    public class ComparerTests
    {
        /// <summary>
        /// Each field orders the items differently: for example, Ordinal gives A, B, C, while
        /// UserOrdinal gives B, C, A.
        /// </summary>
        private static readonly FontItem A = new FontItem { Ordinal = 1, AppendOrdinal = 2, UserOrdinal = 3, ApplyHot = 5, ProductName = "beta" };
        private static readonly FontItem B = new FontItem { Ordinal = 2, AppendOrdinal = 3, UserOrdinal = 1, ApplyHot = 9, ProductName = "  zeta " };
        private static readonly FontItem C = new FontItem { Ordinal = 3, AppendOrdinal = 1, UserOrdinal = 2, ApplyHot = 1, ProductName = "alpha" };

        private static IEnumerable<FontItem> Sorted(IComparer<FontItem> comparer)
        {
            var items = new List<FontItem> { B, C, A };
            // List.Sort is not stable, but the distinct keys make the sorted result unique.
            items.Sort(comparer);
            return items;
        }

        [Fact]
        public void EachComparerOrdersTheCatalogueByItsField()
        {
            Assert.Equal(new[] { A, B, C }, Sorted(new FontOrdinalComparer()));
            Assert.Equal(new[] { C, A, B }, Sorted(new FontAppendOrdinalComparer()));
            Assert.Equal(new[] { B, C, A }, Sorted(new FontUserOrdinalComparer()));
            // FontHotComparer puts the highest ApplyHot first, giving 9, 5, 1.
            Assert.Equal(new[] { B, A, C }, Sorted(new FontHotComparer()));
            // Untrimmed, "  zeta " would come first.
            Assert.Equal(new[] { C, A, B }, Sorted(new FontNameComparer()));
            // Items whose fields all differ must still compare as 0 here.
            Assert.Equal(0, new FontRecentLaunchComparer().Compare(A, B));
        }

        [Fact]
        public void NullComparesEqualToAnything()
        {
            var comparers = new IComparer<FontItem>[] { new FontOrdinalComparer(), new FontAppendOrdinalComparer(), new FontUserOrdinalComparer(), new FontHotComparer(), new FontNameComparer() };
            // Compare must return 0 with null in either position. FontRecentLaunchComparer is left
            // out of this list.
            Assert.All(comparers, comparer => Assert.Equal(new[] { 0, 0 }, new[] { comparer.Compare(null, A), comparer.Compare(A, null) }));
        }
    }
}
