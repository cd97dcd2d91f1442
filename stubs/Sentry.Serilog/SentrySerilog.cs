// Replacement for the Sentry.Serilog package, which the registry does not serve: only what the
// plug-in calls. The work is handed on to the Sentry package.
using System;
using Sentry;
using Sentry.Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Sentry.Serilog
{
    /// <summary>
    /// Sentry options with the levels that the sink sends on.
    /// </summary>
    public class SentrySerilogOptions : SentryOptions
    {
        /// <summary>
        /// Events at or above this level, but below MinimumEventLevel, become breadcrumbs.
        /// </summary>
        public LogEventLevel MinimumBreadcrumbLevel { get; set; }

        /// <summary>
        /// Events at or above this level are captured as Sentry events.
        /// </summary>
        public LogEventLevel MinimumEventLevel { get; set; }
    }

    /// <summary>
    /// Sends Serilog events to Sentry; disposing it closes the SDK, flushing what is queued.
    /// </summary>
    public sealed class SentrySink : ILogEventSink, IDisposable
    {
        private readonly SentrySerilogOptions _options;

        public SentrySink(SentrySerilogOptions options)
        {
            _options = options;
        }

        public void Emit(LogEvent logEvent)
        {
            var message = logEvent.RenderMessage();
            if (logEvent.Level >= _options.MinimumEventLevel)
                SentrySdk.CaptureEvent(new SentryEvent(logEvent.Exception)
                {
                    Message = message,
                    // Serilog's Verbose and Debug both map to Sentry's Debug, the rest one to one.
                    Level = (SentryLevel)Math.Max(0, (int)logEvent.Level - 1)
                });
            else if (logEvent.Level >= _options.MinimumBreadcrumbLevel)
                SentrySdk.AddBreadcrumb(message);
        }

        public void Dispose()
        {
            SentrySdk.Close();
        }
    }
}

namespace Serilog
{
    public static class SentrySinkExtensions
    {
        /// <summary>
        /// Initialises the Sentry SDK with the options that configureOptions sets and adds its sink.
        /// </summary>
        public static LoggerConfiguration Sentry(
            this LoggerSinkConfiguration loggerConfiguration,
            Action<SentrySerilogOptions> configureOptions)
        {
            var options = new SentrySerilogOptions();
            configureOptions(options);
            SentrySdk.Init(options);
            return loggerConfiguration.Sink(new SentrySink(options));
        }
    }
}
