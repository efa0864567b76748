/*
 * Exercises ParseResult<T> with int and string values. Map runs a step only after a success and
 * passes failures through. CompareTo orders every success before every failure and compares values
 * within a case. Equals, GetHashCode, ToString and the debug text are checked against fixed
 * results.
 */
using System;
using Microsoft.FSharp.Core;
using Vim.Interpreter;
using Xunit;

namespace Vim.UnitTest
{
    /// <summary>
    /// Steps, order, equality, hash and text of parse results.
    /// </summary>
    public class ParseResultTest
    {
        private static ParseResult<int> Succeeded(int value)
        {
            return ParseResult<int>.NewSucceeded(value);
        }

        private static ParseResult<int> Failed(string error)
        {
            return ParseResult<int>.NewFailed(error);
        }

        [Fact]
        public void MapChainsSteps()
        {
            // Halves even numbers and fails on odd ones: 8 goes to 4, then 2, and succeeds, while
            // 6 goes to 3 and the second step fails with "odd".
            var half = FSharpFunc<int, ParseResult<int>>.FromConverter(value => value % 2 == 0 ? Succeeded(value / 2) : Failed("odd"));
            var result = Succeeded(8).Map(half).Map(half);
            Assert.True(result.IsSucceeded);
            // Tag 0 marks a success; the failure below has tag 1.
            Assert.Equal(0, result.Tag);
            Assert.Equal(Succeeded(2), result);
            var failed = Succeeded(6).Map(half).Map(half);
            Assert.True(failed.IsFailed);
            Assert.Equal(1, failed.Tag);
            Assert.Equal(Failed("odd"), failed);
        }

        [Fact]
        public void MapOnFailureSkipsStep()
        {
            var called = false;
            // The step sets called if it runs; the failure must come back with its text under the
            // new type, and called must stay false.
            var result = Failed("bad").Map(FSharpFunc<int, ParseResult<string>>.FromConverter(value =>
            {
                called = true;
                return ParseResult<string>.NewSucceeded("");
            }));
            Assert.Equal(ParseResult<string>.NewFailed("bad"), result);
            Assert.False(called);
        }

        [Fact]
        public void CompareToPutsSuccessesFirst()
        {
            Assert.True(Succeeded(1).CompareTo(Failed("a")) < 0);
            Assert.True(Failed("a").CompareTo((object)Succeeded(1)) > 0);
            Assert.True(Succeeded(2).CompareTo(Succeeded(1), LanguagePrimitives.GenericComparer) > 0);
        }

        [Fact]
        public void CompareToRules()
        {
            // "B" sorts before "a" in both cases, which holds for an ordinal comparison ('B' is
            // 66, 'a' is 97) but not for a culture-aware one.
            Assert.True(ParseResult<string>.NewSucceeded("B").CompareTo(ParseResult<string>.NewSucceeded("a")) < 0);
            Assert.True(Failed("B").CompareTo(Failed("a")) < 0);
            Assert.True(Failed("B").CompareTo(Failed("a"), LanguagePrimitives.GenericComparer) < 0);
            // Comparing with a boxed value that is not a ParseResult throws InvalidCastException
            // instead of returning an order.
            Assert.Throws<InvalidCastException>(() => Succeeded(1).CompareTo((object)"a"));
        }

        [Fact]
        public void EqualResultsHashEqual()
        {
            Assert.True(Succeeded(3).Equals(Succeeded(3)));
            Assert.True(Succeeded(3).Equals((object)Succeeded(3)));
            Assert.True(Failed("bad").Equals(Failed("bad"), LanguagePrimitives.GenericEqualityComparer));
            Assert.Equal(Failed("bad").GetHashCode(), Failed("bad").GetHashCode());
        }

        [Fact]
        public void EqualityAndHashRules()
        {
            var succeeded = ParseResult<string>.NewSucceeded("bad");
            var failed = ParseResult<string>.NewFailed("bad");
            Assert.False(Succeeded(3).Equals(Succeeded(4)));
            Assert.False(succeeded.Equals(failed));
            Assert.False(succeeded.Equals(failed, LanguagePrimitives.GenericEqualityComparer));
            // The expected hashes share the base -1640531527: Succeeded(3) is that plus 3,
            // Failed(null) is that plus 64, and Failed("bad") is that plus the string's hash plus
            // 64.
            Assert.Equal(-1640531524, Succeeded(3).GetHashCode());
            Assert.Equal(-1640531463, Failed(null).GetHashCode(LanguagePrimitives.GenericEqualityComparer));
            Assert.Equal(-1640531527 + "bad".GetHashCode() + 64, Failed("bad").GetHashCode());
        }

        [Fact]
        public void TextShowsCaseAndValue()
        {
            Assert.Equal("Succeeded 3", Succeeded(3).ToString());
            Assert.Equal("Failed \"bad\"", Failed("bad").ToString());
            // The debug display must give the same text as ToString.
            Assert.Equal("Failed \"bad\"", Failed("bad").__DebugDisplay());
        }
    }
}
