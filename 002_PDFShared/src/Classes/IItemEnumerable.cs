/*
 * Object-typed enumerator and enumerable contracts plus generic versions, where the generic
 * enumerator also requires Dispose.
 */
namespace PDFShared.Classes
{
    // Enumeration contracts: an enumerable returns an enumerator that steps through its items.
    internal interface IItemEnumerator
    {
        bool MoveNext();

        object Current { get; }

        void Reset();
    }

    internal interface IItemDisposable
    {
        void Dispose();
    }

    internal interface IItemEnumerator<T> : IItemEnumerator, IItemDisposable
    {
        /// <summary>
        /// Hides the object-typed Current with new so callers get T without a cast.
        /// </summary>
        new T Current { get; }
    }

    internal interface IItemEnumerable
    {
        IItemEnumerator GetEnumerator();
    }

    internal interface IItemEnumerable<T> : IItemEnumerable
    {
        new IItemEnumerator<T> GetEnumerator();
    }
}
