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

    /// <summary>
    /// The field indexes 0 to 4 follow the constructor's parameter order.
    /// </summary>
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
    /// Arguments are stored as given with no range checks, so negative offsets or counts pass
    /// through unchanged.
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
      // %+A prints the record with its field names and values.
      var format = new PrintfFormat<FSharpFunc<EffectiveChangeData, string>, Unit, string, string, EffectiveChangeData>("%+A");
      return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    [DebuggerNonUserCode]
    public int GetHashCode(IEqualityComparer comp) {
      if (this == null) { return 0; } else {
        int num = 0;
        // Fields are folded from the last one back to the first, so the snapshot is mixed in last.
        // Reordering these steps changes every hash value. Any new field must be added here and to
        // both Equals methods.
        num = (((-1640531527 + this.RightDeletionCount) + ((num << 6) + (num >> 2))));
        num = (((-1640531527 + this.LeftDeletionCount) + ((num << 6) + (num >> 2))));
        num = (((-1640531527 + this.RightEdgeOffset) + ((num << 6) + (num >> 2))));
        num = (((-1640531527 + this.LeftEdgeOffset) + ((num << 6) + (num >> 2))));
        // The snapshot's hash goes through the given comparer, matching how Equals(object,
        // IEqualityComparer) compares it.
        num = (((-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ITextSnapshot>(comp, this.TextSnapshot)) + ((num << 6) + (num >> 2))));
        return num;
      }
    }
    [DebuggerNonUserCode]
    public sealed override int GetHashCode() 
    {
      // Uses the generic equality comparer so it agrees with Equals(object), which ends in the
      // typed Equals.
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    [DebuggerNonUserCode]
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this == null) {
        return (obj == null);
      } else {
        EffectiveChangeData effectiveChangeData = obj as EffectiveChangeData;
        if (effectiveChangeData != null) {
          EffectiveChangeData effectiveChangeData2 = effectiveChangeData;
          if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ITextSnapshot>(comp, this.TextSnapshot, effectiveChangeData2.TextSnapshot)) {
            return false;
          } else if (this.LeftEdgeOffset != effectiveChangeData2.LeftEdgeOffset) {
            return false;
          } else if (this.RightEdgeOffset != effectiveChangeData2.RightEdgeOffset) {
            return false;
          } else if (this.LeftDeletionCount != effectiveChangeData2.LeftDeletionCount) {
            return false;
          } else {
            return this.RightDeletionCount == effectiveChangeData2.RightDeletionCount;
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
        EffectiveChangeData effectiveChangeData = obj;
        if (effectiveChangeData != null) {
          EffectiveChangeData effectiveChangeData2 = effectiveChangeData;
          // This overload compares the snapshot with F# equality rather than a supplied comparer.
          // The other four fields are compared as plain integers.
          if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ITextSnapshot>(this.TextSnapshot, effectiveChangeData2.TextSnapshot)) {
            return false;
          } else if (this.LeftEdgeOffset != effectiveChangeData2.LeftEdgeOffset) {
            return false;
          } else if (this.RightEdgeOffset != effectiveChangeData2.RightEdgeOffset) {
            return false;
          } else if (this.LeftDeletionCount != effectiveChangeData2.LeftDeletionCount) {
            return false;
          } else {
            return this.RightDeletionCount == effectiveChangeData2.RightDeletionCount;
          }
        } else {
          return false;
        }
      }
    }
    [DebuggerNonUserCode]
    public sealed override bool Equals(object obj) {
      // Any object that is not an EffectiveChangeData, including null, is unequal.
      EffectiveChangeData effectiveChangeData = obj as EffectiveChangeData;
      if (effectiveChangeData != null) {
        return this.Equals(effectiveChangeData);
      } else {
        return false;
      }
    }
  }
}
