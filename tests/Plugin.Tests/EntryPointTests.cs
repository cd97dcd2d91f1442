/*
 * Tests the plug-in entry point's start and stop against a log that records each entry and a host
 * whose terminal lookup can be made to throw. The constructor puts both into the static
 * PluginContext before each test, and the tests read the recorded entries and SentrySdk's state
 * afterwards. The expectations are: start writes one warning banner and captures it as a Sentry
 * event; a failing start is logged as an error and the plug-in still stops; stopping logs a final
 * Info entry and disables the SDK.
 */
using System;
using Plugin.Extension;
using Resto.Front.Api;
using Resto.Front.Api.Data.Common;
using Sentry;
using Xunit;

namespace Plugin.Tests
{
    public class EntryPointTests
    {
        private readonly RecordingLog _log = new RecordingLog();
        private readonly Host _host = new Host();

        /// <summary>
        /// xUnit creates a new instance for each test, so each test starts with an empty log and a
        /// host whose terminal lookup succeeds.
        /// </summary>
        public EntryPointTests()
        {
            PluginContext.Log = _log;
            PluginContext.Operations = _host;
        }

        [Fact]
        public void StartLogsTheBannerAsAWarningAndSendsItToErrorTracking()
        {
            using (new EntryPoint())
            {
                var banner = $"Start project:\"{Consts.ProjectName}\", version:\"{Consts.ReleaseVersion}\", env:\"{Consts.ReleaseType}\"";
                Assert.Equal(new (string, string, Exception)[] { ("Warn", banner, null) }, _log.Entries);
                // A non-empty LastEventId shows the banner was captured as a Sentry event.
                Assert.NotEqual(SentryId.Empty, SentrySdk.LastEventId);
            }
        }

        [Fact]
        public void StartFailureIsRecordedAndThePluginStillStops()
        {
            // This is set before construction, so the failure happens during start.
            _host.TerminalError = new InvalidOperationException("no terminal");

            new EntryPoint().Dispose();

            // Exactly two entries are expected: the exception's message together with the
            // exception itself, then the stop notice, with no banner.
            Assert.Equal(new (string, string, Exception)[]
            {
                ("Error", "no terminal", _host.TerminalError),
                ("Info", "Plugin stopped.", null),
            }, _log.Entries);
        }

        [Fact]
        public void StopEndsTheHostLogAndClosesErrorTracking()
        {
            var plugin = new EntryPoint();
            Assert.True(SentrySdk.IsEnabled);

            plugin.Dispose();

            Assert.Equal(("Info", "Plugin stopped.", (Exception)null), _log.Entries[_log.Entries.Count - 1]);
            // Disposing the plug-in has to close the Sentry SDK as well.
            Assert.False(SentrySdk.IsEnabled);
        }

        /// <summary>
        /// The host's answers; GetHostTerminal throws TerminalError once it is set.
        /// </summary>
        private sealed class Host : IOperationService, ITerminal, IRestaurant
        {
            public Exception TerminalError { get; set; }
            public Guid Id { get; } = Guid.NewGuid();
            public string Name => "Corner Cafe";
            public string DepartmentCode => "D-17";

            public Guid GetHostAgentId() => Guid.NewGuid();
            /// <summary>
            /// Once TerminalError is set, every call throws it, through a throw expression.
            /// </summary>
            public ITerminal GetHostTerminal() => TerminalError == null ? this : throw TerminalError;
            public IRestaurant GetHostRestaurant() => this;
        }
    }
}
