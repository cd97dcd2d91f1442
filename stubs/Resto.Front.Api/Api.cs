// Stand-in for the host program's plug-in API, which no registry serves: only the types and
// members that the plug-in calls. The host program sets PluginContext; it is not rebuilt here.
using System;

namespace Resto.Front.Api
{
    /// <summary>
    /// A plug-in that the host creates on load and disposes on unload.
    /// </summary>
    public interface IFrontPlugin : IDisposable
    {
    }

    /// <summary>
    /// What the host hands to its plug-ins.
    /// </summary>
    public static class PluginContext
    {
        public static ILog Log { get; set; }
        public static IOperationService Operations { get; set; }
    }

    /// <summary>
    /// The host's log.
    /// </summary>
    public interface ILog
    {
        void Info(string message);
        void Warn(string message);
        void Error(string message);
        void Error(string message, Exception exception);
    }

    /// <summary>
    /// The host's answers about where it runs.
    /// </summary>
    public interface IOperationService
    {
        Guid GetHostAgentId();
        Data.Common.ITerminal GetHostTerminal();
        Data.Common.IRestaurant GetHostRestaurant();
    }
}

namespace Resto.Front.Api.Attributes
{
    /// <summary>
    /// The licence module a plug-in runs under; the host checks it, this attribute only holds it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
            ModuleId = moduleId;
        }

        public int ModuleId { get; }
    }
}

namespace Resto.Front.Api.Data.Common
{
    /// <summary>
    /// The host's terminal.
    /// </summary>
    public interface ITerminal
    {
        Guid Id { get; }
        string Name { get; }
    }

    /// <summary>
    /// The host's restaurant.
    /// </summary>
    public interface IRestaurant
    {
        string Name { get; }
        string DepartmentCode { get; }
    }
}
