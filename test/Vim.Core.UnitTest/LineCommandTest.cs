/*
 * Checks LineCommand hashing and equality: a fixed hash for a Close, agreement between both hash
 * overloads, and that field order and the tag both matter. It also checks that equal commands,
 * nested ones included, act as a single HashSet key.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Vim.Interpreter;
using Xunit;

namespace Vim.UnitTest
{
    /// <summary>
    /// Hash and equality of line commands.
    /// </summary>
    public class LineCommandTest
    {
        private static readonly LineRangeSpecifier All = new LineRangeSpecifier("%");

        private static LineCommand Substitute(string replace)
        {
            return new LineCommand.Substitute(All, "a", replace, SubstituteFlags.ReplaceAll);
        }

        [Fact]
        public void HashFoldsTagAndFields()
        {
            var close = new LineCommand.Close(true);
            // A fixed expected value, so any change to how tag and fields are folded into the hash
            // fails here; the next line holds the comparer overload to the same number.
            Assert.Equal(-1640531012, close.GetHashCode());
            Assert.Equal(-1640531012, close.GetHashCode(LanguagePrimitives.GenericEqualityComparer));
        }

        [Fact]
        public void HashRules()
        {
            Assert.Equal(Substitute("b").GetHashCode(), Substitute("b").GetHashCode());
            // The same two bools in swapped order must hash apart, so a hash that ignored field
            // position would fail.
            Assert.NotEqual(new LineCommand.WriteAll(false, true).GetHashCode(), new LineCommand.WriteAll(true, false).GetHashCode());
            // A plain LineCommand with no fields of its own hashes to its tag alone.
            Assert.Equal(14, new LineCommand(14).GetHashCode());
        }

        [Fact]
        public void EqualCommandsAreOneKey()
        {
            Assert.True(Substitute("b").Equals(Substitute("b")));
            Assert.True(Substitute("b").Equals((object)Substitute("b")));
            Assert.True(Substitute("b").Equals(Substitute("b"), LanguagePrimitives.GenericEqualityComparer));
            Assert.Single(new HashSet<LineCommand> { Substitute("b"), Substitute("b") });
        }

        [Fact]
        public void EqualityRules()
        {
            var count = FSharpOption<int>.Some(2);
            var delete = new LineCommand.Delete(All, null);
            Assert.False(Substitute("b").Equals(Substitute("c")));
            // CopyTo and MoveTo get identical arguments here, so only the tag makes them unequal.
            Assert.False(new LineCommand.CopyTo(All, All, count).Equals(new LineCommand.MoveTo(All, All, count)));
            // The inner Deletes are separate instances with a null register, so this passes only
            // if nested commands compare by value.
            Assert.True(new LineCommand.Global(All, "x", true, delete).Equals(new LineCommand.Global(All, "x", true, new LineCommand.Delete(All, null))));
            Assert.False(new LineCommand.Compose(delete, Substitute("b")).Equals(new LineCommand.Compose(delete, Substitute("c"))));
        }
    }
}
