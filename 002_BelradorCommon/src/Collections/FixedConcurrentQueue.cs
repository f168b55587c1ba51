/*
 * Keeps at most a set number of items in first-in, first-out order. Each Enqueue appends to an
 * inner ConcurrentQueue and then drops the oldest items until the count is back within the size
 * limit. Count, IsEmpty, IsFull and enumeration all read the inner queue directly.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Belrador.Common.Collections
{
   public class FixedConcurrentQueue<T> : IReadOnlyCollection<T>
   {
      private ConcurrentQueue<T> _Que;
      private int _Size;
      private readonly object _SyncObject = new object();

      /// <summary>
      /// The size is stored as given. With size 3, enqueuing a, b, c, d leaves b, c, d; with size
      /// 0, every enqueued item is removed at once.
      /// </summary>
      public FixedConcurrentQueue(int size)
      {
         _Size = size;
         _Que = new ConcurrentQueue<T>();
      }

      /// <summary>
      /// Copies the other queue's size limit and its current items, oldest first, into a new inner
      /// queue.
      /// </summary>
      public FixedConcurrentQueue(FixedConcurrentQueue<T> collection)
      {
         _Size = collection._Size;
         _Que = new ConcurrentQueue<T>(collection);
      }

      public int Count
      {
         get
         {
            return _Que.Count;
         }
      }

      public bool IsEmpty
      {
         get
         {
            return _Que.Count == 0;
         }
      }

      public bool IsFull
      {
         get
         {
            // True only when the count equals the limit exactly, so with size 0 an empty queue
            // reports full.
            return _Que.Count == _Size;
         }
      }

      public void Clear()
      {
         // Returns early when already empty, so the lock is not taken.
         if (IsEmpty) return;
         T ignored;

         lock (_SyncObject)
         {
            while (_Que.Count > 0)
            {
               _Que.TryDequeue(out ignored);
            }
         }
      }

      public virtual void Enqueue(T value)
      {
         _Que.Enqueue(value);
         //
         // If the queue has grown beyond the size limit, then dequeue in order 
         // to maintain the correct size

         T ignored;

         // The trim runs under _SyncObject, which Clear also takes, so two callers trimming at
         // once cannot remove more than the excess between them.
         lock (_SyncObject)
         {
            while (_Que.Count > _Size)
            {
               _Que.TryDequeue(out ignored);
            }
         }
      }

      public IEnumerator<T> GetEnumerator()
      {
         return _Que.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return _Que.GetEnumerator();
      }
   }
}
