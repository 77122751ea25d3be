// Stand-in for the VSTO 2005 SE runtime, which no registry serves: only the types and members that the add-in uses.
namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    using System;

    public interface IRuntimeServiceProvider
    {
        object GetService(Type serviceType);
    }

    public interface IHostItemProvider
    {
        void GetHostObject(string primaryType, string primaryCookie, out object hostObject);
    }

    public interface ICachedDataProvider
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }

    public interface IStartup
    {
        void Initialize();
        void FinishInitialization();
        void InitializeDataBindings();
        void OnShutdown();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index)
        {
        }
    }
}

namespace Microsoft.Office.Tools
{
    using System;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;

    public class AddIn
    {
        public event EventHandler Startup;
        public event EventHandler Shutdown;

        /// <summary>
        /// Every argument is dropped here, unlike the VSTO AddIn, which keeps the providers and the
        /// cookie to reach the host's objects.
        /// </summary>
        public AddIn(IHostItemProvider hostItemProvider, IRuntimeServiceProvider runtimeServiceProvider, string primaryCookie, object container, string identifier)
        {
        }

        protected void BeginInit()
        {
        }

        protected void EndInit()
        {
        }

        protected void OnStartup()
        {
            if (Startup != null) Startup(this, EventArgs.Empty);
        }

        public virtual void OnShutdown()
        {
            if (Shutdown != null) Shutdown(this, EventArgs.Empty);
        }
    }
}
