// Stand-in for ESBasic, the commercial base library that the chat client (038-040) imports. Only
// the types and members that the client calls are here, written from those calls: delegates, the
// logger interface, a cycle engine on a background thread, property accessors built from compiled
// expressions, size and path helpers, and the emoticon board control.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ESBasic
{
    public delegate void CbGeneric();
    public delegate void CbGeneric<T>(T obj);
    public delegate void CbGeneric<T1, T2>(T1 obj1, T2 obj2);
}

namespace ESBasic.Loggers
{
    public enum ErrorLevel
    {
        Standard
    }

    public interface IAgileLogger
    {
        bool Enabled { set; }
        void Log(Exception ee, string location, ErrorLevel level);
        void Log(string errorType, string msg, string location, ErrorLevel level);
        void LogSimple(Exception ee, string location, ErrorLevel level);
        void LogWithTime(string msg);
    }
}

namespace ESBasic.Threading.Engines
{
    public interface IEngineActor
    {
        /// <summary>One unit of work; returning false ends the engine's cycle.</summary>
        bool EngineAction();
    }

    /// <summary>Runs the actor again and again on a background thread, waiting DetectSpanInSecs between runs.</summary>
    public class AgileCycleEngine
    {
        private readonly IEngineActor _actor;
        private volatile bool _stop;
        private Thread _thread;

        public AgileCycleEngine(IEngineActor actor)
        {
            _actor = actor;
        }

        public int DetectSpanInSecs { get; set; }

        public bool IsRunning { get; private set; }

        public void Start()
        {
            if (IsRunning)
            {
                return;
            }
            _stop = false;
            IsRunning = true;
            _thread = new Thread(Run) { IsBackground = true };
            _thread.Start();
        }

        public void Stop()
        {
            _stop = true;
        }

        private void Run()
        {
            try
            {
                while (!_stop && _actor.EngineAction())
                {
                    for (int waited = 0; waited < DetectSpanInSecs * 1000 && !_stop; waited += 50)
                    {
                        Thread.Sleep(50);
                    }
                }
            }
            finally
            {
                IsRunning = false;
            }
        }
    }
}

namespace ESBasic.Emit.ForEntity
{
    public interface IPropertyQuicker
    {
        object GetValue(object target, string propertyName);
        void SetValue(object target, string propertyName, object value);
    }

    /// <summary>Builds, once for each type, compiled getters and setters of its public read-write properties.</summary>
    public static class PropertyQuickerFactory
    {
        public static IPropertyQuicker CreatePropertyQuicker(Type type)
        {
            return new PropertyQuicker(type);
        }

        private class PropertyQuicker : IPropertyQuicker
        {
            private readonly Dictionary<string, Func<object, object>> _getters = new Dictionary<string, Func<object, object>>();
            private readonly Dictionary<string, Action<object, object>> _setters = new Dictionary<string, Action<object, object>>();

            public PropertyQuicker(Type type)
            {
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (property.GetIndexParameters().Length > 0 || _getters.ContainsKey(property.Name))
                    {
                        continue;
                    }
                    ParameterExpression target = Expression.Parameter(typeof(object), "target");
                    ParameterExpression value = Expression.Parameter(typeof(object), "value");
                    Expression typedTarget = Expression.Convert(target, type);
                    if (property.CanRead)
                    {
                        _getters[property.Name] = Expression.Lambda<Func<object, object>>(
                            Expression.Convert(Expression.Property(typedTarget, property), typeof(object)), target).Compile();
                    }
                    if (property.CanWrite && !type.IsValueType)
                    {
                        // Unboxing a number into an enum property of the same size works here, as it does in IL.
                        _setters[property.Name] = Expression.Lambda<Action<object, object>>(
                            Expression.Assign(Expression.Property(typedTarget, property), Expression.Convert(value, property.PropertyType)),
                            target, value).Compile();
                    }
                }
            }

            public object GetValue(object target, string propertyName)
            {
                return _getters[propertyName](target);
            }

            public void SetValue(object target, string propertyName, object value)
            {
                _setters[propertyName](target, value);
            }
        }
    }
}

namespace ESBasic.Helpers
{
    public static class ReflectionHelper
    {
        public static void SetProperty(object obj, string propertyName, object propertyValue)
        {
            obj.GetType().GetProperty(propertyName).SetValue(obj, propertyValue, null);
        }
    }

    public static class PublicHelper
    {
        public static string GetSizeString(ulong size)
        {
            return GetSizeString(size, 2);
        }

        /// <summary>The size in B, KB, MB or GB, whichever keeps the number under 1024, with the given decimals.</summary>
        public static string GetSizeString(ulong size, byte decimals)
        {
            string[] units = { "B", "KB", "MB", "GB" };
            double value = size;
            int unit = 0;
            while (value >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return Math.Round(value, unit == 0 ? 0 : decimals) + units[unit];
        }
    }

    public static class FileHelper
    {
        /// <summary>Asks the user where to save; null when the dialog is cancelled.</summary>
        public static string GetPathToSave(string title, string defaultName, string initialDirectory)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = title;
                dialog.FileName = defaultName;
                if (initialDirectory != null)
                {
                    dialog.InitialDirectory = initialDirectory;
                }
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }
    }

    public static class IconUtils
    {
        /// <summary>There is no shell icon store here: every extension gets the system's generic document icon.</summary>
        public static Icon GetIconForFileExtension(string extension, bool small, bool linkOverlay)
        {
            return SystemIcons.WinLogo;
        }
    }
}

namespace ESBasic.Widget
{
    /// <summary>Draws the emoticon images in rows of CountPerLine cells and reports the index of the one clicked.</summary>
    public class FaceEmotionBoard : Control
    {
        private List<Image> _images = new List<Image>();

        public event CbGeneric<int> EmotionClicked;

        public int CountPerLine { get; set; } = 10;

        public int ImageLength { get; set; } = 24;

        public int Span { get; set; } = 4;

        public void Initialize(List<Image> images)
        {
            _images = images ?? new List<Image>();
            Invalidate();
        }

        private int Cell
        {
            get { return ImageLength + Span; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < _images.Count; i++)
            {
                e.Graphics.DrawImage(_images[i], Span + i % CountPerLine * Cell, Span + i / CountPerLine * Cell, ImageLength, ImageLength);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int column = (e.X - Span) / Cell;
            int index = (e.Y - Span) / Cell * CountPerLine + column;
            if (e.X >= Span && e.Y >= Span && column < CountPerLine && index < _images.Count && EmotionClicked != null)
            {
                EmotionClicked(index);
            }
        }
    }
}
