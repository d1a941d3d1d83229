using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

namespace XF_CoreShared
{
    /// The queue maintains a list of T items.
    /// The queue can register and unregister consumers. 
    /// The add of an item is executed in a critical code, then all registered consumers are notified.
    /// The removement of an item is executed in a critical code too
    public class Queue<T>
    {
        #region Attributes
        
        /// <summary>
        /// This object permits to access the queue in a mutual exclusion manner
        /// </summary>
        public object csQueueAccess;
        
        /// <summary>
        /// This object permits to contain all items to read
        /// </summary>
        private List<T> queue;
        
        /// <summary>
        /// This object permits to access the register consumer list in a mutual exclusion manner
        /// </summary>
        private object csConsumers;
        
        /// <summary>
        /// This object permits to manage a consumer register list
        /// </summary>
        private List<QueueConsumer> consumers;

        /// <summary>
        /// This is a call back called every times a type T is removed from the queue inside
        /// </summary>
        private Action<T> onRemoveCallback;
        
        /// <summary>
        /// This is a boolean defining the queue state, more specifically if the queue acces is currently mutual excluded or not
        /// </summary>
        private bool bLocked;

        #endregion
        
        /// <summary>
        /// This function permits to read and remove the next element in the queue from the queue
        /// </summary>
        /// <returns></returns>
        public bool pop_internal(out T pck)
        {
            // Returns false with pck left at default(T) when the queue is empty, so callers must
            // check the result before using pck.
            bool result = false;
            pck = default(T);

            // The lock is not released in a finally block, so an exception between Enter and Exit
            // would leave csQueueAccess held.
            Monitor.Enter(csQueueAccess);
            if (queue.Count != 0)
            {
                // Items leave in the order they were added (FIFO), and only one item is removed
                // per call.
                pck = queue.First();
                queue.RemoveAt(0);
                result = true;
            }

            Monitor.Exit(csQueueAccess);
            return result;
        }

        public bool push_internal(T pck)
        {
            bool result = false;

            Monitor.Enter(csQueueAccess);
            try
            {
                queue.Add(pck);
                result = true;
            }
            catch (Exception ex)
            {
            }

            // The queue lock is released before consumers are notified, so a consumer that pops
            // from inside NotifyMe does not contend with this push for csQueueAccess.
            Monitor.Exit(csQueueAccess);

            if (result == true)
            {
                // Consumers are notified under csConsumers, so registering or unregistering waits
                // until every consumer has been notified.
                Monitor.Enter(csConsumers);
                foreach (var consumer in consumers)
                {
                    // Every registered consumer receives this queue's token, which lets a consumer
                    // serving several queues identify the source with IsMyToken.
                    consumer.NotifyMe(token);
                }

                Monitor.Exit(csConsumers);
            }

            return result;
        }

        public bool IsEmpty_internal()
        {
            Monitor.Enter(csQueueAccess);
            bool result = queue.Count == 0;
            Monitor.Exit(csQueueAccess);
            return result;
        }

        public bool IsMyToken_internal(string _token)
        {
            // A null or empty token never matches, even when this queue was built with a null
            // token.
            if (string.IsNullOrEmpty(_token))
            {
                return false;
            }

            return string.Compare(_token, token) == 0;
        }

        /// <summary>
        /// This function lock the queue
        /// </summary>
        public void Lock()
        {
            // Lock may be called repeatedly and enters the monitor only once. bLocked is read
            // outside the monitor, so the pairing only holds when Lock and Unlock run on the same
            // thread.
            if (bLocked == false)
            {
                Monitor.Enter(csQueueAccess);
                bLocked = true;
            }
        }
        
        /// <summary>
        /// This function unlock the queue
        /// </summary>
        public void Unlock()
        {
            if (bLocked == true)
            {
                // Monitor.Exit must run on the thread that called Lock, otherwise it throws
                // SynchronizationLockException.
                Monitor.Exit(csQueueAccess);
            }

            // The queue lock stays held between Lock and Unlock, so pops, pushes and Clear from
            // other threads block for that whole span.
            bLocked = false;
        }

        private string token = null;

        public Queue(string _token, Action<T> _onRemoveCallback)
        {
            bLocked = false;
            onRemoveCallback = _onRemoveCallback;
            token = null;
            // A null token is kept as null, and IsMyToken_internal then matches nothing.
            if (_token != null)
            {
                token = String.Copy(_token);
            }

            csQueueAccess = new object();
            csConsumers = new object();
            queue = new List<T>();
            consumers = new List<QueueConsumer>();
        }

        ~Queue()
        {
            // Clear runs onRemoveCallback on any items still queued when the finalizer runs.
            Clear();
            csQueueAccess = null;
            csConsumers = null;
            token = null;
        }

        /// <summary>
        /// This function permits to register a consumer whose purpose is to wait and read new items in the queue
        /// </summary>
        /// <param name="consumer"></param>
        /// <returns></returns>
        public bool RegisterConsumer(QueueConsumer consumer)
        {
            if (consumer == null)
            {
                return false;
            }

            bool result = false;
            Monitor.Enter(csConsumers);

            // A consumer already registered is rejected, so each consumer is notified at most once
            // per push.
            if (!consumers.Contains(consumer))
            {
                try
                {
                    consumers.Add(consumer);
                    result = true;
                }
                catch (Exception ex)
                {
                }
            }

            Monitor.Exit(csConsumers);
            return result;
        }

        /// <summary>
        /// This function permits to unregister a consumer in order to release him
        /// </summary>
        /// <param name="consumer"></param>
        /// <returns></returns>
        public bool UnregisterConsumer(QueueConsumer consumer)
        {
            if (consumer == null)
            {
                return false;
            }

            bool result = false;
            Monitor.Enter(csConsumers);

            if (consumers.Contains(consumer))
            {
                try
                {
                    consumers.Remove(consumer);
                    result = true;
                }
                catch (Exception ex)
                {
                }
            }

            Monitor.Exit(csConsumers);
            return result;
        }

        /// <summary>
        /// This function permits to remove all items from the queue and appends the onRemoveCallback for each T items
        /// </summary>
        public void Clear()
        {
            Monitor.Enter(csQueueAccess);

            // The callback runs while the queue lock is held, so a callback that touches this
            // queue from another thread will block.
            if (onRemoveCallback != null)
            {
                foreach (var item in queue)
                {
                    onRemoveCallback.Invoke(item);
                }
            }

            // count is never read.
            int count = queue.Count;
            queue.Clear();
            Monitor.Exit(csQueueAccess);
        }
    }

    /// <summary>
    /// This class permits to define a single reader for a given queue
    /// </summary>
    public class QueueReadAdapter<T>
    {
        /// <summary>
        /// This attribute defines the queue to read
        /// </summary>
        Queue<T> queue;

        /// <summary>
        /// A null queue is allowed. Every method then acts as if the queue were empty and returned
        /// no item.
        /// </summary>
        public QueueReadAdapter(Queue<T> _queue)
        {
            queue = _queue;
        }

        /// <summary>
        /// This function permit to get the first element and removes it from the queue
        /// </summary>
        /// <param name="pck"></param>
        /// <returns></returns>
        public bool Pop(out T pck)
        {
            pck = default(T);
            if (queue == null)
            {
                return false;
            }

            return queue.pop_internal(out pck);
        }

        /// <summary>
        /// This function permit to check if the queue is empty or not
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            if (this.queue == null)
            {
                return true;
            }

            return queue.IsEmpty_internal();
        }

        public void Lock()
        {
            if (this.queue != null)
            {
                this.queue.Lock();
            }
        }

        public void Unlock()
        {
            if (this.queue != null)
            {
                this.queue.Unlock();
            }
        }

        public bool IsMyToken(string token)
        {
            if (queue == null)
            {
                return false;
            }

            return queue.IsMyToken_internal(token);
        }
    }

    /// This class permits to define a single writer for a given queue
    public class QueueWriteAdapter<T>
    {
        /// <summary>
        /// This attribute defines the queue to write
        /// </summary>
        Queue<T> queue;
        bool bEnabled;

        public QueueWriteAdapter(Queue<T> _queue)
        {
            queue = _queue;
            bEnabled = true;
        }

        /// <summary>
        /// This function permit to add an element to the end of the queue
        /// </summary>
        /// <param name="pck"></param>
        /// <returns></returns>
        public bool Push(T pck)
        {
            // A disabled or queue-less writer silently returns false and adds nothing.
            return (queue == null || bEnabled == false) ? false : queue.push_internal(pck);
        }

        /// <summary>
        /// This function permits to disable the queue add feature
        /// </summary>
        public void Disable()
        {
            // Taking the queue lock makes Disable wait for any push in progress. Push reads
            // bEnabled without the lock. Disable and Enable throw if the queue is null.
            Monitor.Enter(queue.csQueueAccess);
            bEnabled = false;
            Monitor.Exit(queue.csQueueAccess);
        }

        /// <summary>
        /// This function permits to enable the queue add feature
        /// </summary>
        public void Enable()
        {
            Monitor.Enter(queue.csQueueAccess);
            bEnabled = true;
            Monitor.Exit(queue.csQueueAccess);
        }
    }
}
