/*
 * Read-only event payload holding a queue's previous and new first elements, both of reference
 * type T and fixed at construction.
 */
namespace MS
{
    using System;

    public sealed class KeyedPriorityQueueHeadChangedEventArgs<T> : EventArgs where T: class
    {
        private T newFirstElement;
        private T oldFirstElement;

        /// <summary>
        /// Stores both values as given, so either may be null.
        /// </summary>
        public KeyedPriorityQueueHeadChangedEventArgs(T oldFirstElement, T newFirstElement)
        {
            this.oldFirstElement = oldFirstElement;
            this.newFirstElement = newFirstElement;
        }

        public T NewFirstElement
        {
            get
            {
                return this.newFirstElement;
            }
        }

        public T OldFirstElement
        {
            get
            {
                return this.oldFirstElement;
            }
        }
    }
}
