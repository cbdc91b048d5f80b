/*
 * Three nested integer sequences, each written as its own enumerable-and-enumerator state machine
 * rather than with yield. MixedSequence pulls from a FibonacciSequence, which pulls from a
 * DoublingSequence. Each value moves from DoublingSequence, as a salt, into the Fibonacci-like
 * term, and then through the XOR masking in MixedSequence. The state field in each class uses the
 * same codes: -2 means created but not yet enumerated, or disposed; 0 means ready to start; -1
 * means running or finished; -3 means inside the body holding a source; 1 means suspended after
 * producing a value.
 */
using System;
using System.Collections.Concurrent;
using PDFShared.Classes;
namespace PDFShared
{
    internal static class NumberSequences
    {
        /// <summary>
        /// Produces at most seven values by taking each FibonacciSequence term, XOR-ing it with
        /// seed and, depending on its low bits, with further constants.
        /// </summary>
        internal sealed class MixedSequence : IItemEnumerable<int>, IItemEnumerable, IItemEnumerator<int>, IItemDisposable, IItemEnumerator {
            private int state;
            private int current;
            private int initialThreadId;
            private int seed;
            /// <summary>
            /// Configuration copied into seed by GetEnumerator, so every enumeration starts from
            /// the value set here; it also becomes the inner sequence's item count.
            /// </summary>
            public int seedParameter;
            private int remaining;
            /// <summary>
            /// The inner FibonacciSequence enumerator, held from the first MoveNext until
            /// exhaustion or Dispose.
            /// </summary>
            private IItemEnumerator<int> source;

            [System.Diagnostics.DebuggerHidden]
            public MixedSequence(int state) {
                this.state = state;
                initialThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            }

            [System.Diagnostics.DebuggerHidden]
            void IItemDisposable.Dispose() {
                int currentState = this.state;
                if (currentState == -3 || currentState == 1) {
                    try {
                    }
                    finally {
                        ReleaseSource();
                    }
                }

                source = null;
                this.state = -2;
            }

            /// <summary>
            /// Returns false in any state other than 0 or 1, including after ReleaseSource has set
            /// -1 or Dispose has set -2.
            /// </summary>
            bool IItemEnumerator.MoveNext() {
                bool handled = false;

                bool result;
                try {
                    int currentState = this.state;
                    int value;
                    int left;
                    switch (currentState) {
                        // On the first call the cap is set to 7 and the inner sequence is created
                        // with the seed as its count, so a seed of 3 yields at most 3 values.
                        case 0:
                            this.state = -1;
                            remaining = 7;
                            NumberSequences.MixedSequence self = this;
                            int seedValue = seed;
                            NumberSequences.FibonacciSequence inner = new(-2);
                            inner.countParameter = seedValue;
                            self.source = ((IItemEnumerable<int>)inner).GetEnumerator();
                            this.state = -3;
                            break;
                        case 1:
                            this.state = -3;
                            // The cap is checked only on resumption, so the seventh value is still
                            // returned before the eighth call stops.
                            if (remaining == 0) {
                                ReleaseSource();
                                handled = true;
                                return false;
                            }

                            break;
                        default:
                            handled = true;
                            return false;
                    }

                    if (source.MoveNext()) {
                        // Example with seed 3: the first inner term is 1, 1 ^ 3 = 2, neither
                        // low-bit test is zero, so the result is 2.
                        value = source.Current ^ seed;
                        if ((value & 3) == 0) {
                            value = value ^ 2005660082;
                        }

                        left = remaining - 1;
                        remaining = left;
                        // This test sees the value after the first conditional XOR, so the two
                        // masks can apply in sequence.
                        if ((value & 15) == 0) {
                            value = value ^ -1189707930;
                        }

                        current = value;
                        this.state = 1;
                        result = true;
                    } else {
                        ReleaseSource();
                        source = null;
                        result = false;
                    }

                    handled = true;
                }
                finally {
                    // handled stays false only if an exception escapes the body, for example from
                    // the inner MoveNext; Dispose then releases the source before the exception
                    // propagates.
                    if (!handled) {
                        ((IItemDisposable)this).Dispose();
                    }
                }

                return result;
            }

            /// <summary>
            /// Sets state -1 first, so every later MoveNext falls to the default branch and returns
            /// false.
            /// </summary>
            private void ReleaseSource() {
                state = -1;
                if (source != null) {
                    source.Dispose();
                }
            }

            [System.Diagnostics.DebuggerHidden]
            int IItemEnumerator<int>.Current { get {
                return this.current;
            } }

            [System.Diagnostics.DebuggerHidden]
            void IItemEnumerator.Reset() {
                throw new NotSupportedException();
            }

            [System.Diagnostics.DebuggerHidden]
            object IItemEnumerator.Current { get {
                return this.current;
            } }

            [System.Diagnostics.DebuggerHidden]
            IItemEnumerator<int> IItemEnumerable<int>.GetEnumerator() {
                NumberSequences.MixedSequence enumerator;
                if (this.state == -2 && initialThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId) {
                    this.state = 0;
                    enumerator = this;
                } else {
                    enumerator = new NumberSequences.MixedSequence(0);
                }

                enumerator.seed = this.seedParameter;
                return enumerator;
            }

            [System.Diagnostics.DebuggerHidden]
            IItemEnumerator IItemEnumerable.GetEnumerator() {
                return ((IItemEnumerable<int>)this).GetEnumerator();
            }
        }

        /// <summary>
        /// A Fibonacci-like recurrence whose terms are perturbed by an XOR that uses values pulled
        /// from DoublingSequence.
        /// </summary>
        internal sealed class FibonacciSequence : IItemEnumerable<int>, IItemEnumerable, IItemEnumerator<int>, IItemDisposable, IItemEnumerator {
            private int state;
            private int current;
            private int initialThreadId;
            private int remaining;
            /// <summary>
            /// Item count copied into remaining by GetEnumerator. A count N of 1 or more yields
            /// exactly N terms; 0 or a negative count is not stopped by the first countdown check.
            /// </summary>
            public int countParameter;
            private int previous;
            private int term;
            private IItemEnumerator<int> source;
            /// <summary>
            /// The doubling value pulled on the previous step, used in the next term.
            /// </summary>
            private int salt;

            [System.Diagnostics.DebuggerHidden]
            public FibonacciSequence(int state) {
                this.state = state;
                initialThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            }

            [System.Diagnostics.DebuggerHidden]
            void IItemDisposable.Dispose() {
                int currentState = this.state;
                if (currentState == -3 || currentState == 1) {
                    try {
                    }
                    finally {
                        ReleaseSource();
                    }
                }

                source = null;
                this.state = -2;
            }

            bool IItemEnumerator.MoveNext() {
                bool handled = false;

                bool result;
                try {
                    int currentState = this.state;
                    switch (currentState) {
                        // The first term is 1, with previous 0, and the countdown is not touched
                        // on this call.
                        case 0:
                            this.state = -1;
                            previous = 0;
                            term = 1;
                            source = ((IItemEnumerable<int>)(new NumberSequences.DoublingSequence(-2))).GetEnumerator();
                            this.state = -3;
                            break;
                        case 1:
                            this.state = -3;
                            int last;
                            // For a count of 2: the second call decrements to 1 and yields, and
                            // the third call decrements to 0 and stops.
                            int counter = remaining;
                            remaining = counter - 1;
                            if (remaining == 0) {
                                ReleaseSource();
                                handled = true;
                                return false;
                            }

                            last = term;
                            // Because + binds tighter than ^, this computes (last + previous +
                            // remaining) XOR (constant + salt). On the second call salt is 1, from
                            // the first pull.
                            term = last + previous + remaining ^ -1358275320 + salt;
                            previous = last;
                            break;
                        default:
                            handled = true;
                            return false;
                    }

                    // DoublingSequence never ends on its own, so the else branch runs only if the
                    // source has been disposed.
                    if (source.MoveNext()) {
                        salt = source.Current;
                        current = term;
                        this.state = 1;
                        result = true;
                    } else {
                        ReleaseSource();
                        source = null;
                        result = false;
                    }

                    handled = true;
                }
                finally {
                    if (!handled) {
                        ((IItemDisposable)this).Dispose();
                    }
                }

                return result;
            }

            private void ReleaseSource() {
                this.state = -1;
                if (source != null) {
                    source.Dispose();
                }
            }

            [System.Diagnostics.DebuggerHidden]
            int IItemEnumerator<int>.Current { get {
                return this.current;
            } }

            [System.Diagnostics.DebuggerHidden]
            void IItemEnumerator.Reset() {
                throw new NotSupportedException();
            }

            [System.Diagnostics.DebuggerHidden]
            object IItemEnumerator.Current { get {
                return this.current;
            } }

            [System.Diagnostics.DebuggerHidden]
            IItemEnumerator<int> IItemEnumerable<int>.GetEnumerator() {
                NumberSequences.FibonacciSequence enumerator;
                if (this.state == -2 && initialThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId) {
                    this.state = 0;
                    enumerator = this;
                } else {
                    enumerator = new NumberSequences.FibonacciSequence(0);
                }

                // Each enumeration takes a fresh countdown from countParameter, so the configured
                // count is not used up.
                enumerator.remaining = this.countParameter;
                return enumerator;
            }

            [System.Diagnostics.DebuggerHidden]
            IItemEnumerator IItemEnumerable.GetEnumerator() {
                return ((IItemEnumerable<int>)this).GetEnumerator();
            }
        }

        /// <summary>
        /// An endless sequence that starts at 1 and doubles each step, except that 64 is replaced
        /// by 5, which gives 1, 2, 4, 8, 16, 32, 5, 10, 20, and so on.
        /// </summary>
        internal sealed class DoublingSequence : IItemEnumerable<int>, IItemEnumerable, IItemEnumerator<int>, IItemDisposable, IItemEnumerator {
            private int state;
            private int current;
            private int initialThreadId;
            private int value;

            [System.Diagnostics.DebuggerHidden]
            public DoublingSequence(int state) {
                this.state = state;
                initialThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            }

            /// <summary>
            /// Holds no source, so disposing only moves the state to -2, after which MoveNext
            /// returns false.
            /// </summary>
            [System.Diagnostics.DebuggerHidden]
            void IItemDisposable.Dispose() {
                this.state = -2;
            }

            bool IItemEnumerator.MoveNext() {
                switch (this.state) {
                    case 0:
                        this.state = -1;
                        value = 1;
                        current = value;
                        this.state = 1;
                        return true;
                    case 1:
                        this.state = -1;
                        // From 5 onward the values are 5 times a power of two, so 64 never recurs;
                        // in an unchecked context the doubling eventually wraps and then settles
                        // at 0.
                        value += value;
                        if (value == 64) {
                            value = 5;
                        }

                        current = value;
                        this.state = 1;
                        return true;
                }

                // Reached only in states other than 0 or 1, such as -2 after Dispose; the sequence
                // itself never ends.
                return false;
            }

            [System.Diagnostics.DebuggerHidden]
            int IItemEnumerator<int>.Current { get {
                return this.current;
            } }

            [System.Diagnostics.DebuggerHidden]
            void IItemEnumerator.Reset() {
                throw new NotSupportedException();
            }

            [System.Diagnostics.DebuggerHidden]
            object IItemEnumerator.Current { get {
                return this.current;
            } }

            [System.Diagnostics.DebuggerHidden]
            IItemEnumerator<int> IItemEnumerable<int>.GetEnumerator() {
                NumberSequences.DoublingSequence enumerator;
                // The same single-thread reuse rule as in the other two classes; no parameter is
                // copied because this sequence has none.
                if (this.state == -2 && initialThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId) {
                    this.state = 0;
                    enumerator = this;
                } else {
                    enumerator = new NumberSequences.DoublingSequence(0);
                }

                return enumerator;
            }

            [System.Diagnostics.DebuggerHidden]
            IItemEnumerator IItemEnumerable.GetEnumerator() {
                return ((IItemEnumerable<int>)this).GetEnumerator();
            }
        }
    }
}
