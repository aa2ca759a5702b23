using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using Google.Draroro.Utils;

namespace Google.Play.Games.Logging
{
    /// <summary>
    /// A named source of log lines. Every logger writes to the same global set of writers; a line
    /// is the concatenation of the parts passed to Debug/Info/Warn/Error, preceded by the fields of
    /// the global format handlers.
    /// <para />
    /// Parts are plain strings, so an interpolation such as <c>{ex:full}</c> is formatted by the
    /// compiler before the logger sees it: Exception is not IFormattable, the "full" specifier is
    /// ignored and the hole becomes <c>ex.ToString()</c>, which is the full form (type, message,
    /// inner exceptions and stack trace).
    /// </summary>
    public sealed class Logger
    {
        /// <summary>
        /// Writers and handlers are replaced whole (copy on write) under this lock, so a line being
        /// written sees one consistent set.
        /// </summary>
        private static readonly object _globalsLock = new object();
        private static volatile ILogWriter[] _writers = new ILogWriter[0];
        private static volatile Func<Logger, string, string>[] _formatHandlers = new Func<Logger, string, string>[0];
        private static bool _standardFormatHandlersAdded;

        private Logger(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The name of the type the logger was created for, without its namespace.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Creates a logger named after the type whose member calls this, which for the usual
        /// <c>static readonly Logger _log = Logger.ForEnclosingType();</c> is the type declaring
        /// the field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Logger ForEnclosingType()
        {
            var type = new StackFrame(1, false).GetMethod()?.DeclaringType;
            return new Logger(type == null ? "?" : Namer.Name(type));
        }

        public static void AddWriter(ILogWriter writer)
        {
            lock (_globalsLock)
            {
                var writers = new ILogWriter[_writers.Length + 1];
                _writers.CopyTo(writers, 0);
                writers[_writers.Length] = writer;
                _writers = writers;
            }
        }

        public static void RemoveWriter(ILogWriter writer)
        {
            lock (_globalsLock)
            {
                _writers = Array.FindAll(_writers, w => !ReferenceEquals(w, writer));
            }
        }

        /// <summary>
        /// Prefixes every line with its local time, the process and thread ids, the level and the
        /// logger name, e.g. <c>2024-03-01 10:15:02.123 [4242:7] INFO StartUpHandler: ...</c>.
        /// Adding them again has no effect.
        /// </summary>
        public static void AddStandardGlobalFormatHandlers()
        {
            lock (_globalsLock)
            {
                if (_standardFormatHandlersAdded)
                {
                    return;
                }
                _standardFormatHandlersAdded = true;
                var processId = Process.GetCurrentProcess().Id;
                _formatHandlers = new Func<Logger, string, string>[]
                {
                    (logger, level) => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
                    (logger, level) => $"[{processId}:{Thread.CurrentThread.ManagedThreadId}]",
                    (logger, level) => level,
                    (logger, level) => logger.Name + ":",
                };
            }
        }

        public void Debug(params string[] parts) => Write("DEBUG", parts);

        public void Info(params string[] parts) => Write("INFO", parts);

        public void Warn(params string[] parts) => Write("WARN", parts);

        public void Error(params string[] parts) => Write("ERROR", parts);

        private void Write(string level, string[] parts)
        {
            var writers = _writers;
            if (writers.Length == 0)
            {
                return;
            }

            var message = string.Concat(parts);
            var handlers = _formatHandlers;
            if (handlers.Length > 0)
            {
                var fields = new string[handlers.Length + 1];
                for (var i = 0; i < handlers.Length; i++)
                {
                    fields[i] = handlers[i](this, level);
                }
                fields[handlers.Length] = message;
                message = string.Join(" ", fields);
            }

            foreach (var writer in writers)
            {
                writer.Write(message);
            }
        }
    }
}
