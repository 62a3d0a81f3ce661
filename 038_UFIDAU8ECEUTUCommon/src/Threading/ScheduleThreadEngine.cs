/*
 * Runs a supplied delegate over and over on an ESBasic AgileCycleEngine, waiting a given number of
 * seconds between cycles. The constructor stores the delegate, creates the engine on first use
 * through the Engine property, and starts it at once. Stop and Start then pause and resume that
 * same engine. Each cycle goes through the nested actor, which calls the owning object's delegate.
 */
using System;
using ESBasic.Threading.Engines;

namespace UFIDA.U8.ECE.UTU.Common.Threading
{
    /// <summary>
    /// 调度线程引擎
    /// </summary>
    public class ScheduleThreadEngine
    {
        /// <param name="detectSpanInSecs">执行间隔（秒）</param>
        /// <param name="action">委托的方法</param>
        public ScheduleThreadEngine(int detectSpanInSecs, Func<bool> action)
        {
            // Only negative spans are changed, to zero; zero itself passes through.
            if (detectSpanInSecs <= 0)
            {
                detectSpanInSecs = 0;
            }
            // The delegate is stored before the engine starts, so the first cycle already has
            // something to invoke.
            this._action = action;
            this.Engine.DetectSpanInSecs = detectSpanInSecs;
            this.Engine.Start();
        }


        public void Stop()
        {
            this.Engine.Stop();
        }

        public void Start()
        {
            // Calling Start on an engine that is already running does nothing.
            if (!this.Engine.IsRunning)
            {
                this.Engine.Start();
            }
        }

        /// <summary>
        /// 工作者引擎
        /// </summary>
        private class UTUEngineAction : IEngineActor
        {
            private readonly ScheduleThreadEngine _scheduleThreadEngine;

            public UTUEngineAction(ScheduleThreadEngine engine)
            {
                this._scheduleThreadEngine = engine;
            }

            public bool EngineAction()
            {
                try
                {
                    // The delegate's bool result is ignored. Exceptions are logged and swallowed
                    // so that one failing cycle does not leave this method, and true is always
                    // returned.
                    this._scheduleThreadEngine._action.Invoke();
                }
                catch (Exception ex)
                {
                    Utlis.WriteLog(ex, true);
                }
                return true;
            }
        }

        private AgileCycleEngine _engine;
        private AgileCycleEngine Engine
        {
            get
            {
                // The engine is created on first access, which happens in the constructor, so
                // every later Stop and Start acts on this one instance.
                if (_engine == null)
                {
                    _engine = new AgileCycleEngine(new UTUEngineAction(this));
                    _engine.DetectSpanInSecs = 0;
                }
                return _engine;
            }
        }

        private readonly Func<bool> _action;

    }
}
