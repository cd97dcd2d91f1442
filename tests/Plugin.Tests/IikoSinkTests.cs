/*
 * Defines the recording host log that both test classes use and checks how IikoSink turns Serilog
 * events into host log calls. The assembly attribute runs tests one at a time because they all
 * change the same static state. The test logs one event per level and expects this mapping: Error
 * becomes Error, keeping the exception or null; Information becomes Info; Verbose, Debug, Warning
 * and Fatal all become Warn.
 */
using System;
using System.Collections.Generic;
using Plugin.Extension;
using Resto.Front.Api;
using Serilog;
using Xunit;

// The tests share PluginContext, Serilog's Log and SentrySdk.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plugin.Tests
{
    /// <summary>
    /// The host log, recording each entry.
    /// </summary>
    public sealed class RecordingLog : ILog
    {
        /// <summary>
        /// Entries keep the order of the calls, which lets the tests compare whole sequences.
        /// </summary>
        public List<(string Level, string Message, Exception Exception)> Entries { get; } =
            new List<(string, string, Exception)>();

        public void Info(string message) => Entries.Add(("Info", message, null));
        public void Warn(string message) => Entries.Add(("Warn", message, null));
        public void Error(string message) => Entries.Add(("Error", message, null));
        public void Error(string message, Exception exception) => Entries.Add(("Error", message, exception));
    }

    public class IikoSinkTests
    {
        [Fact]
        public void WritesEachLevelToTheHostLog()
        {
            var log = new RecordingLog();
            PluginContext.Log = log;
            var failure = new InvalidOperationException("boom");

            // MinimumLevel.Verbose lets every level reach the sink, and the logger is disposed
            // before the assertion.
            using (var logger = new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.IikoSink().CreateLogger())
            {
                logger.Error(failure, "Order {Number} failed", 7);
                logger.Error("Order {Number} failed", 8);
                // The expected text puts A1 in quotes, as Serilog's default rendering of a string
                // property does.
                logger.Information("Table {Name}", "A1");
                logger.Verbose("verbose");
                logger.Debug("debug");
                logger.Warning("warning");
                logger.Fatal("fatal");
            }

            Assert.Equal(new (string, string, Exception)[]
            {
                ("Error", "Order 7 failed", failure),
                ("Error", "Order 8 failed", null),
                ("Info", "Table \"A1\"", null),
                ("Warn", "verbose", null),
                ("Warn", "debug", null),
                ("Warn", "warning", null),
                ("Warn", "fatal", null),
            }, log.Entries);
        }
    }
}
