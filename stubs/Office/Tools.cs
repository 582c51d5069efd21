// Stand-in for VSTO (Microsoft.Office.Tools, Microsoft.Office.Tools.Excel, Microsoft.VisualStudio.Tools.Applications.Runtime)
// as F4 PRO calls it: the add-in base class and its life cycle, the Excel factory and the start-up attribute.
using System;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Microsoft.Office.Tools
{
    public class Factory
    {
        readonly RibbonFactory ribbons = new RibbonFactory();
        public RibbonFactory GetRibbonFactory() => ribbons;
    }

    // VSTO creates the add-in with its factory and a service provider that hands over the host's objects, then, through
    // IEntryPoint, calls Initialize, InitializeDataBindings, CreateRibbonExtensibilityObject (Office asks for the ribbon
    // before start-up), FinishInitialization (which raises Startup) and, on close, OnShutdown. A host does the same by
    // casting the add-in to IEntryPoint; the members stay protected on AddInBase as in VSTO.
    public class AddInBase : IEntryPoint
    {
        readonly IServiceProvider serviceProvider;

        protected AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        // An add-in caches no data in a document: VSTO gives it none.
        protected CachedDataHost DataHost => null;

        protected T GetHostItem<T>(Type type, string primaryCookie) => (T)serviceProvider.GetService(type);

        protected virtual void Initialize() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void FinishInitialization() { }
        protected virtual void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);
        protected virtual void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);
        protected virtual IRibbonExtensibility CreateRibbonExtensibilityObject() => null;

        public void BeginInit() { }
        public void EndInit() { }

        void IEntryPoint.Initialize() => Initialize();
        void IEntryPoint.InitializeDataBindings() => InitializeDataBindings();
        IRibbonExtensibility IEntryPoint.CreateRibbonExtensibilityObject() => CreateRibbonExtensibilityObject();
        void IEntryPoint.FinishInitialization() => FinishInitialization();
        void IEntryPoint.OnShutdown() => OnShutdown();
    }

    public class CustomTaskPaneCollection : IDisposable
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }

    public class SmartTagCollection : IDisposable
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public class ApplicationFactory : Factory
    {
        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent)
            => new CustomTaskPaneCollection();

        public SmartTagCollection CreateSmartTagCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent)
            => new SmartTagCollection();
    }
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { Index = index; }
        public int Index { get; }
    }

    // How the runtime starts an add-in (see AddInBase).
    public interface IEntryPoint
    {
        void Initialize();
        void InitializeDataBindings();
        IRibbonExtensibility CreateRibbonExtensibilityObject();
        void FinishInitialization();
        void OnShutdown();
    }

    public class CachedDataHost
    {
        public bool IsCacheInitialized => false;
        public void FillCachedData(object hostItem) { }
        public void StartCaching(object hostItem, string memberName) { }
        public void StopCaching(object hostItem, string memberName) { }
        public bool IsCached(object hostItem, string memberName) => false;
        public bool NeedsFill(object hostItem, string memberName) => false;
    }
}
