/*
 * Holds a text snapshot together with two edge offsets and two deletion counts, and gives it value
 * semantics over those five values. The constructor fills the internal fields once, and the public
 * properties only read them back. Equality checks the snapshot first and then the four integers,
 * stopping at the first difference. Hashing folds all five values into one integer. Text output
 * goes through F# structural formatting.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.VisualStudio.Text;

namespace Vim.Modes.Insert
{
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class EffectiveChangeData: IEquatable<EffectiveChangeData>, IStructuralEquatable
  {
    /// <summary>
    /// These backing fields are internal and are set only in the constructor shown here. Each
    /// property below carries a mapping index from 0 to 4, which gives its position in the record's
    /// field order.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ITextSnapshot TextSnapshot;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int LeftEdgeOffset;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int RightEdgeOffset;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int LeftDeletionCount;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int RightDeletionCount;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public ITextSnapshot Snapshot { [DebuggerNonUserCode] get => this.TextSnapshot; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int LeftEdge { [DebuggerNonUserCode] get => this.LeftEdgeOffset; }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int RightEdge { [DebuggerNonUserCode] get => this.RightEdgeOffset; }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public int LeftDeletions { [DebuggerNonUserCode] get => this.LeftDeletionCount; }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public int RightDeletions { [DebuggerNonUserCode] get => this.RightDeletionCount; }

    /// <summary>
    /// Arguments are stored exactly as given, with no null or range checks. A null snapshot or
    /// negative offsets are kept and later compared and hashed as they are.
    /// </summary>
    public EffectiveChangeData(ITextSnapshot snapshot, int leftEdge, int rightEdge, int leftDeletions, int rightDeletions)
    {
      this.TextSnapshot       = snapshot;
      this.LeftEdgeOffset     = leftEdge;
      this.RightEdgeOffset    = rightEdge;
      this.LeftDeletionCount  = leftDeletions;
      this.RightDeletionCount = rightDeletions;
    }

    public override string ToString()
    {
      // The %+A format prints every field of the record structurally. A new format object is built
      // on each call.
      var format = new PrintfFormat<FSharpFunc<EffectiveChangeData, string>, Unit, string, string, EffectiveChangeData>("%+A");
      return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    [DebuggerNonUserCode]
    public int GetHashCode(IEqualityComparer comp) {
      if (this == null) { return 0; } else {
        // Each step adds one field to the fixed constant plus the previous hash shifted left 6 and
        // right 2. Fields are folded from RightDeletionCount back to the snapshot. With
        // RightDeletionCount 2, the first step gives -1640531527 + 2 + 0 = -1640531525. Sums wrap
        // on overflow in C#'s default unchecked context.
        int hash = 0;
        hash = (((-1640531527 + this.RightDeletionCount) + ((hash << 6) + (hash >> 2))));
        hash = (((-1640531527 + this.LeftDeletionCount) + ((hash << 6) + (hash >> 2))));
        hash = (((-1640531527 + this.RightEdgeOffset) + ((hash << 6) + (hash >> 2))));
        hash = (((-1640531527 + this.LeftEdgeOffset) + ((hash << 6) + (hash >> 2))));
        // The snapshot is hashed last, through the supplied comparer rather than by a direct call
        // on the snapshot.
        hash = (((-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ITextSnapshot>(comp, this.TextSnapshot)) + ((hash << 6) + (hash >> 2))));
        return hash;
      }
    }
    [DebuggerNonUserCode]
    public sealed override int GetHashCode() 
    {
      // Passes the F# generic equality comparer into the comparer overload, so both hash methods
      // give the same result for that comparer.
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    [DebuggerNonUserCode]
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this == null) {
        return (obj == null);
      } else {
        EffectiveChangeData effectiveChangeData = obj as EffectiveChangeData;
        if (effectiveChangeData != null) {
          // The snapshot is compared first through comp. The four integers follow in declaration
          // order, and the first mismatch returns false.
          if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ITextSnapshot>(comp, this.TextSnapshot, effectiveChangeData.TextSnapshot)) {
            return false;
          } else if (this.LeftEdgeOffset != effectiveChangeData.LeftEdgeOffset) {
            return false;
          } else if (this.RightEdgeOffset != effectiveChangeData.RightEdgeOffset) {
            return false;
          } else if (this.LeftDeletionCount != effectiveChangeData.LeftDeletionCount) {
            return false;
          } else {
            return this.RightDeletionCount == effectiveChangeData.RightDeletionCount;
          }
        } else {
            return false;
        }
      }
    }

    [DebuggerNonUserCode]
    public bool Equals(EffectiveChangeData obj) {
      if (this == null) {
        return (obj == null);
      } else {
        if (obj != null) {
          // Uses F# ER equality for the snapshot instead of a supplied comparer. The integer
          // checks then run in the same order as in the comparer overload.
          if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ITextSnapshot>(this.TextSnapshot, obj.TextSnapshot)) {
            return false;
          } else if (this.LeftEdgeOffset != obj.LeftEdgeOffset) {
            return false;
          } else if (this.RightEdgeOffset != obj.RightEdgeOffset) {
            return false;
          } else if (this.LeftDeletionCount != obj.LeftDeletionCount) {
            return false;
          } else {
            return this.RightDeletionCount == obj.RightDeletionCount;
          }
        } else {
          return false;
        }
      }
    }
    [DebuggerNonUserCode]
    public sealed override bool Equals(object obj) {
      // Null, or any object that is not an EffectiveChangeData, yields false. Otherwise the typed
      // overload decides.
      EffectiveChangeData effectiveChangeData = obj as EffectiveChangeData;
      if (effectiveChangeData != null) {
        return this.Equals(effectiveChangeData);
      } else {
        return false;
      }
    }
  }
}
