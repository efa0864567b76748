/*
 * Checks that change data built from a snapshot and four ints is equal through the typed, object
 * and comparer overloads only when the same snapshot object and all four numbers match. It also
 * checks that both hash overloads agree and fixes the data's text layout.
 */
using Microsoft.FSharp.Core;
using Vim.Modes.Insert;
using Vim.Stubs;
using Xunit;

namespace Vim.UnitTest
{
    /// <summary>
    /// Equality, hash and text of effective change data.
    /// </summary>
    public class EffectiveChangeDataTest
    {
        [Fact]
        public void EqualWhenSnapshotAndNumbersMatch()
        {
            var snapshot = TextSnapshot.Create();
            var data = new EffectiveChangeData(snapshot, 1, 2, 3, 4);
            var same = new EffectiveChangeData(snapshot, 1, 2, 3, 4);
            Assert.True(data.Equals(same));
            Assert.True(data.Equals((object)same));
            Assert.True(data.Equals(same, LanguagePrimitives.GenericEqualityComparer));
            // Mixes the parameterless hash of one value with the comparer hash of the other, so
            // both overloads must give the same result for equal data.
            Assert.Equal(data.GetHashCode(), same.GetHashCode(LanguagePrimitives.GenericEqualityComparer));
        }

        [Fact]
        public void UnequalWhenAnyFieldDiffers()
        {
            var snapshot = TextSnapshot.Create();
            var data = new EffectiveChangeData(snapshot, 1, 2, 3, 4);
            // Each entry changes exactly one of the five constructor arguments; the first swaps
            // only the snapshot for a new proxy, so identical numbers alone must not make them
            // equal.
            foreach (var other in new[]
            {
                new EffectiveChangeData(TextSnapshot.Create(), 1, 2, 3, 4),
                new EffectiveChangeData(snapshot, 0, 2, 3, 4),
                new EffectiveChangeData(snapshot, 1, 0, 3, 4),
                new EffectiveChangeData(snapshot, 1, 2, 0, 4),
                new EffectiveChangeData(snapshot, 1, 2, 3, 0),
            })
            {
                Assert.False(data.Equals(other));
                Assert.False(data.Equals(other, LanguagePrimitives.GenericEqualityComparer));
            }
        }

        [Fact]
        public void TextShowsFieldNamesAndValues()
        {
            var text = new EffectiveChangeData(TextSnapshot.Create(), 1, 2, 3, 4).ToString();
            // Pins the layout: braces, the snapshot's text as one run of non-space characters,
            // then each name and value in constructor order.
            Assert.Matches(@"^\{ Snapshot = \S+\s+LeftEdge = 1\s+RightEdge = 2\s+LeftDeletions = 3\s+RightDeletions = 4 \}$", text);
        }
    }
}
