// Stand-in for the host program: it sets PluginContext, loads the plug-in, waits for a line or the
// end of standard input and unloads it. The host's licence check is not rebuilt.
using System;
using Resto.Front.Api;
using Resto.Front.Api.Data.Common;

namespace FrontHost
{
    /// <summary>
    /// The host's log, written to standard output, and its answers, taken from the command line:
    /// terminal name, restaurant name and department code.
    /// </summary>
    internal sealed class Program : ILog, IOperationService, ITerminal, IRestaurant
    {
        private readonly Guid _hostAgentId = Guid.NewGuid();
        private readonly string[] _args;

        private Program(string[] args)
        {
            _args = args;
        }

        public Guid Id { get; } = Guid.NewGuid();
        public string Name => _args[0];
        string IRestaurant.Name => _args[1];
        public string DepartmentCode => _args[2];

        public void Info(string message) => Console.WriteLine("INFO " + message);
        public void Warn(string message) => Console.WriteLine("WARN " + message);
        public void Error(string message) => Console.WriteLine("ERROR " + message);
        public void Error(string message, Exception exception) => Console.WriteLine("ERROR " + message + " " + exception);

        public Guid GetHostAgentId() => _hostAgentId;
        public ITerminal GetHostTerminal() => this;
        public IRestaurant GetHostRestaurant() => this;

        private static void Main(string[] args)
        {
            var host = new Program(args);
            PluginContext.Log = host;
            PluginContext.Operations = host;
            var plugin = new Plugin.EntryPoint();
            Console.ReadLine();
            plugin.Dispose();
        }
    }
}
