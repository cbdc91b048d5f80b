/*
 * Read-only generic id and label pair compared by value: equality, hashing and text all use both
 * components.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

public class IdLabelPair<TId, TLabel> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly TId id_;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly TLabel labelValue_;

    [DebuggerHidden]
    public IdLabelPair(TId id, TLabel label) {
        this.id_ = id;
        this.labelValue_ = label;
    }

    public TId Id {
        get { return this.id_; }
    }

    public TLabel Label {
        get { return this.labelValue_; }
    }

    [DebuggerHidden]
    public override Boolean Equals(Object value) {
        IdLabelPair<TId, TLabel> other = value as IdLabelPair<TId, TLabel>;
        // Reference-equal pairs match at once; otherwise `as` gives null for null or any other
        // type, and both components must then match under their default comparers, where two nulls
        // count as equal.
        return (Object)this == (Object)other
               || other != null
                  && EqualityComparer<TId>.Default.Equals(this.id_, other.id_)
                  && EqualityComparer<TLabel>.Default.Equals(this.labelValue_, other.labelValue_);
    }

    [DebuggerHidden]
    public override Int32 GetHashCode() {
        Int32 hash = -1453775777;
        // Each component's default hash, which is zero for null, is folded in by
        // multiply-then-add; unchecked lets overflow wrap instead of throwing.
        hash = unchecked((hash * -1521134295) + EqualityComparer<TId>.Default.GetHashCode(this.id_));
        hash = unchecked((hash * -1521134295) + EqualityComparer<TLabel>.Default.GetHashCode(this.labelValue_));
        return hash;
    }

    [DebuggerHidden]
    public override String ToString() {
        // String.Concat treats null pieces as empty, so id 5 with a null label gives "{5, }".
        return String.Concat(
            "{",
            (this.id_ != null ? this.id_.ToString() : null),
            ", ",
            (this.labelValue_ != null ? this.labelValue_.ToString() : null),
            "}");
    }
}
