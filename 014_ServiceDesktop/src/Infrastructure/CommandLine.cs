/*
 * Turns the program's startup arguments into static flags. Assigning StartupArgs stores the array
 * and classifies it at once through Set. Set checks the U8 launch form first, then the test
 * switch, the autorun switch and an existing-directory argument, and each assignment sets at most
 * one flag. Flags are only ever switched on, so reassigning the arguments never clears one already
 * set.
 */
using System;
using System.IO;

namespace ServiceDesktop.Infrastructure
{
    /// <summary>
    /// 启动时的命令行的设置
    /// </summary>
    public static class CommandLine
    {
        #region 公开构造
        /// <summary>
        /// 设置用于确定程序行为的命令行参数
        /// </summary>
        public static string[] StartupArgs
        {
            get
            {
                // A null or unassigned array is replaced by an empty one, so Set and
                // IsStartupFromU8 can read Length without a null check.
                if (_startupArgs == null)
                    _startupArgs = new string[0];
                return _startupArgs;
            }
            set
            {
                _startupArgs = value;
                Set();
            }
        }

        private static void Set()
        {
            string[] args = StartupArgs;
            // Empty arguments set nothing. For {"/AUTORUN"}, the value lowercased to "/autorun"
            // sets AutoRun. For {"/autorun", "x"}, the length test fails and the code falls
            // through to Directory.Exists("/autorun").
            if (args.Length > 0)
            {
                //优先判断是否是从U8调用
                if (IsStartupFromU8)
                    return;
                else if (args[0].ToLower() == "-test")
                    IsTest = true;
                else if (args.Length == 1 && args[0].ToLower() == "/autorun")
                    AutoRun = true;
                else if (Directory.Exists(args[0]))
                    UpdateUpdater = true;
            }
        }
        #endregion

        #region 公开属性

        /// <summary>
        /// 过U8程序启动
        /// </summary>
        public static bool IsStartupFromU8
        {
            get
            {
                // The answer is worked out once and cached. If this is read before StartupArgs is
                // assigned, it stays false even after arguments such as "-Lxyz" arrive. The prefix
                // check is case-sensitive.
                if (!_isStartupFormU8.HasValue)
                    _isStartupFormU8 = StartupArgs.Length > 0 && StartupArgs[0].StartsWith("-L");
                return _isStartupFormU8.Value;
            }
        }

        private static bool _isTest = false;
        /// <summary>
        /// 判断程序是不是在测试状态
        /// </summary>
        public static bool IsTest
        {
            get { return _isTest; }
            private set { _isTest = value; }
        }
        #endregion 

        #region Help
        static string[] _startupArgs;
        private static bool? _isStartupFormU8;

        private static bool _isAutoRun = false;
        /// <summary>
        /// 如果程序以/AUTORUN启动，那其迷你UU将以自启动图标显示
        /// </summary>
        public static bool AutoRun
        {
            get { return CommandLine._isAutoRun; }
            private set { CommandLine._isAutoRun = value; }
        }

        private static bool _UpdateUpdater=false;
        /// <summary>
        /// 传过来的参数首项是路径时，说明是要迭代自动升级程序
        /// </summary>
        public static bool UpdateUpdater
        {
            get { return CommandLine._UpdateUpdater; }
            private set { CommandLine._UpdateUpdater = value; }
        }
         #endregion
    }
}
