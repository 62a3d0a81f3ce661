/*
 * Runs queued items through a callback on a cycle engine. Enqueue adds items to a locked queue.
 * The engine started in the constructor calls EngineAction repeatedly; each call takes one item
 * and passes it to the callback, or sleeps briefly when the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESBasic.Threading.Engines;
using System.Threading;

namespace UFIDA.U8.ECE.UTU.Common.Threading
{
    public class QueueThreadEngine<T>
    {
        private class UTUEngineAction : IEngineActor
        {
            private readonly QueueThreadEngine<T> _queueEngine;

            public UTUEngineAction(QueueThreadEngine<T> engine)
            {
                this._queueEngine = engine;
            }


            public bool EngineAction()
            {
                try
                {
                    // The count is read before dequeuing, so the backlog log below reports a size
                    // that includes the item just taken.
                    int count = _queueEngine.Count;
                    if (count > 0)
                    {
                        T t = _queueEngine.Dequeue();
                        if (_queueEngine._action != null)
                        {
                            _queueEngine._action(t);
                            // Logs at backlog sizes that are multiples of 100, such as 100 or 300;
                            // the callback's bool result is not used.
                            if (count > 50 && count % 100 == 0)
                            {
                                Utlis.WriteFormatLog("队列个数过多：{0},action:{1}", count, _queueEngine._action);
                            }
                        }
                    }
                    else
                    {
                        // A short sleep keeps an empty queue from spinning the thread.
                        Thread.Sleep(10);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the callback or the dequeue are logged here, and the method
                    // still returns true.
                    Utlis.WriteLog(ex, true);
                }
                return true;
            }
        }
     
        private AgileCycleEngine _engine;
        private AgileCycleEngine Engine
        {
            get { return _engine ?? (_engine = new AgileCycleEngine(new UTUEngineAction(this)) { DetectSpanInSecs = 0 }); }
        }


        private readonly Queue<T> _queue = new Queue<T>();
        private readonly Object _queueLock = new Object();
        private readonly Func<T, bool> _action;



        public QueueThreadEngine(Func<T, bool> action)
        {
            // The callback is stored before Start, so it is already set when the worker first
            // runs.
            this._action = action;
            Engine.Start();
        }

        public void Enqueue(T item,bool isSkipSameItem=false)
        {
            lock (_queueLock)
            {
                // With isSkipSameItem, an item equal to one still waiting is dropped, found by a
                // linear scan of the queue.
                if (isSkipSameItem && _queue.Contains(item))
                    return;
                
                _queue.Enqueue(item);
            }
        }

        private T Dequeue()
        {
            T item;
            lock(_queueLock)
            {
               item =  _queue.Dequeue();
            }
            return item;
        }



        public int Count
        {
            get { return _queue.Count; }
        }
    }
}
