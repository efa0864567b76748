/*
 * Represents the outcome of a parse as one of two cases: a Succeeded holding a value of type T, or
 * a Failed holding an error string. Callers build instances with NewSucceeded and NewFailed and
 * test the case with IsSucceeded, IsFailed or Tag. Map chains parsing steps: a failure's message
 * passes straight through, and a success's value goes to the next parsing function. Equality,
 * hashing and ordering first separate the two cases by Tag, then compare the carried value with F#
 * generic operations or the error text ordinally. ToString and the debugger display render
 * instances with F# structured "%A" formatting.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Vim.Interpreter
{
    /// <summary>
    /// Abstract base of the two nested cases. Methods here tell them apart with type tests and read
    /// each case's field directly.
    /// </summary>
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal abstract class ParseResult<T> : IEquatable<ParseResult<T>>, IStructuralEquatable, IComparable<ParseResult<T>>, IComparable, IStructuralComparable
    {
        [DebuggerNonUserCode]
        internal ParseResult()
        {

        }

        /// <summary>
        /// Builds case 0, which matches the Tag value a Succeeded reports.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        internal static ParseResult<T> NewSucceeded(T value)
        {
            return new ParseResult<T>.Succeeded(value);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsSucceeded
        {
            [DebuggerNonUserCode]
            get
            {
                return this is ParseResult<T>.Succeeded;
            }
        }

        /// <summary>
        /// Builds case 1, which matches the Tag value a Failed reports.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static ParseResult<T> NewFailed(string error)
        {
            return new ParseResult<T>.Failed(error);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsFailed
        {
            [DebuggerNonUserCode]
            get
            {
                return this is ParseResult<T>.Failed;
            }
        }

        /// <summary>
        /// Any instance that is not a Failed reports 0, so Succeeded is 0 and Failed is 1. Both
        /// CompareTo overloads rely on this order.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int result;
                if (this is ParseResult<T>.Failed)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Feeds the DebuggerDisplay attribute on this class and both cases, using the same
            // structured formatting as ToString with extra width and precision flags.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParseResult<T>, string>>(new PrintfFormat<FSharpFunc<ParseResult<T>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParseResult<T>, string>>(new PrintfFormat<FSharpFunc<ParseResult<T>, string>, Unit, string, string, ParseResult<T>>("%+A")).Invoke(this);
        }

        [DebuggerNonUserCode]
        public int CompareTo(ParseResult<T> obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Cases order by Tag first. Comparing a Succeeded (0) with a Failed (1)
                    // returns 0 - 1 = -1, so a success sorts before a failure whatever either one
                    // carries.
                    int thisTag = this.Tag;
                    int objTag = obj.Tag;
                    if (thisTag != objTag)
                    {
                        return thisTag - objTag;
                    }

                    // Equal tags mean obj is the same case as this. Success values compare through
                    // F# generic comparison with the default comparer, and error strings compare
                    // ordinally, so "a" against "b" gives a negative result.
                    return this switch
                    {
                        ParseResult<T>.Succeeded succeeded =>
                            LanguagePrimitives.GenericComparisonWithComparer(LanguagePrimitives.GenericComparer, succeeded.value, ((ParseResult<T>.Succeeded)obj).value),
                        ParseResult<T>.Failed failed =>
                            string.CompareOrdinal(failed.error, ((ParseResult<T>.Failed)obj).error),
                        _ =>
                            0,
                    };
                }

                // A non-null result sorts after a null one.
                return 1;
            }

            return (obj != null) ? (-1) : 0;
        }

        [DebuggerNonUserCode]
        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException when obj is not a ParseResult<T>. A null obj
            // casts to null and is ordered below this.
            return CompareTo((ParseResult<T>)obj);
        }

        [DebuggerNonUserCode]
        public int CompareTo(object obj, IComparer comp)
        {
            // Works like the typed CompareTo, but success values go through the supplied comparer.
            // Error strings still compare ordinally and ignore comp.
            ParseResult<T> parseResult = (ParseResult<T>)obj;
            if (this != null)
            {
                if (parseResult != null)
                {
                    int thisTag = this.Tag;
                    int objTag = parseResult.Tag;
                    if (thisTag != objTag)
                    {
                        return thisTag - objTag;
                    }

                    return this switch
                    {
                        ParseResult<T>.Succeeded succeeded =>
                            LanguagePrimitives.GenericComparisonWithComparer(comp, succeeded.value, ((ParseResult<T>.Succeeded)parseResult).value),
                        ParseResult<T>.Failed failed =>
                            string.CompareOrdinal(failed.error, ((ParseResult<T>.Failed)parseResult).error),
                        _ =>
                            0
                    };
                }

                return 1;
            }

            return (parseResult != null) ? (-1) : 0;
        }

        [DebuggerNonUserCode]
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }

            // A success hashes as the fixed constant plus its value's hash under comp, so equal
            // values under comp hash alike.
            if (this is ParseResult<T>.Succeeded succeeded)
            {
                return -1640531527 + LanguagePrimitives.GenericHashWithComparer(comp, succeeded.value);
            }

            // Any instance that is not a Succeeded is treated as a Failed here. Its error hash has
            // 64 added, since (1 << 6) is 64 and (1 >> 2) is 0, and then the same constant. A null
            // error hashes as 0, which gives the constant plus 64. The error uses
            // string.GetHashCode, not comp.
            ParseResult<T>.Failed failed = (ParseResult<T>.Failed)this;
            int errorHash = failed.error == null ? 0 : failed.error.GetHashCode();
            return -1640531527 + (errorHash + ((1 << 6) + (1 >> 2)));
        }

        [DebuggerNonUserCode]
        public sealed override int GetHashCode()
        {
            // Uses F# generic equality hashing, so the hash stays consistent with Equals.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return obj == null;
            }

            ParseResult<T> parseResult = obj as ParseResult<T>;
            if (parseResult == null)
            {
                return false;
            }

            if (this.Tag != parseResult.Tag)
            {
                return false;
            }

            return this switch
            {
                ParseResult<T>.Succeeded succeeded =>
                    LanguagePrimitives.GenericEqualityWithComparer(comp, succeeded.value, ((ParseResult<T>.Succeeded)parseResult).value),
                ParseResult<T>.Failed failed =>
                    string.Equals(failed.error, ((ParseResult<T>.Failed)parseResult).error),
                _ =>
                    false
            };
        }

        /// <summary>
        /// Sequences two parsing steps. The result type changes from T to U, and mapFunc decides
        /// whether the combined step succeeds.
        /// </summary>
        internal ParseResult<U> Map<U>(FSharpFunc<T, ParseResult<U>> mapFunc)
        {
            if (!(this is ParseResult<T>.Succeeded))
            {
                // A failure is rebuilt as a ParseResult<U> with the same message because its type
                // parameter differs, and mapFunc is never called.
                ParseResult<T>.Failed failed = (ParseResult<T>.Failed)this;
                return ParseResult<U>.NewFailed(failed.error);
            }
            ParseResult<T>.Succeeded succeeded = (ParseResult<T>.Succeeded)this;
            // Whatever mapFunc returns is passed back as it is, so a success can still turn into a
            // Failed here.
            return mapFunc.Invoke(succeeded.value);
        }

        [DebuggerNonUserCode]
        public bool Equals(ParseResult<T> obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Computes both tags with the same rule as Tag: Failed is 1, anything else is
                    // 0.
                    int thisTag;
                    if (this is ParseResult<T>.Failed)
                    {
                        thisTag = 1;
                    }
                    else
                    {
                        thisTag = 0;
                    }

                    int objTag;
                    if (obj is ParseResult<T>.Failed)
                    {
                        objTag = 1;
                    }
                    else
                    {
                        objTag = 0;
                    }

                    // Success values compare with F# generic equality and no custom comparer, and
                    // error strings compare with ordinal string.Equals.
                    return thisTag == objTag && this switch
                    {
                        ParseResult<T>.Succeeded succeeded =>
                            LanguagePrimitives.GenericEqualityER(succeeded.value, ((ParseResult<T>.Succeeded)obj).value),
                        ParseResult<T>.Failed failed =>
                            string.Equals(failed.error, ((ParseResult<T>.Failed)obj).error),
                        _ => false
                    };
                }

                return false;
            }

            // Two nulls count as equal.
            if (obj == null)
            {
                return true;
            }

            return false;
        }


        [DebuggerNonUserCode]
        public sealed override bool Equals(object obj)
        {
            // A null obj or one of another type returns false without further checks.
            ParseResult<T> parseResult = obj as ParseResult<T>;
            if (parseResult != null)
            {
                return Equals(parseResult);
            }

            return false;
        }

        /// <summary>
        /// Success case. Base-class methods read its value field directly, and Value exposes the
        /// same field.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ParseResult<>.SucceededDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Succeeded : ParseResult<T>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly T value;

            [DebuggerNonUserCode]
            internal Succeeded(T value)
            {
                // The value is stored as given, with no null check, so a success may carry null
                // when T allows it.
                this.value = value;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            internal T Value
            {
                [DebuggerNonUserCode]
                get
                {
                    return value;
                }
            }
        }

        /// <summary>
        /// Failure case carrying the error message. The constructor accepts any string including
        /// null; hashing treats a null message as 0, and the ordinal comparison and equality calls
        /// accept null.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ParseResult<>.FailedDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Failed : ParseResult<T>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string error;

            [DebuggerNonUserCode]
            internal Failed(string error)
            {
                this.error = error;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            internal string Error
            {
                [DebuggerNonUserCode]
                get
                {
                    return error;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for a success, showing Value in place of the hidden value field.
        /// </summary>
        [SpecialName]
        internal class SucceededDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ParseResult<T>.Succeeded _obj;

            [DebuggerNonUserCode]
            public SucceededDebugView(ParseResult<T>.Succeeded obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public T Value
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.value;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for a failure, showing Error in place of the hidden error field.
        /// </summary>
        [SpecialName]
        internal class FailedDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ParseResult<T>.Failed _obj;

            [DebuggerNonUserCode]
            public FailedDebugView(ParseResult<T>.Failed obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Error
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.error;
                }
            }
        }
    }
}
