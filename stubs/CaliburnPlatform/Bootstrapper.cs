// Stand-in for the platform part of Caliburn.Micro, which no package registry serves: only the
// members that CardPlay calls, written from those calls.
namespace Caliburn.Micro
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows;

    /// <summary>
    /// Starts the application: when it starts up, collects the assemblies, wires IoC to this
    /// bootstrapper, runs Configure and shows the root view model's window.
    /// </summary>
    public class Bootstrapper<TRootModel>
    {
        public Bootstrapper()
        {
            if (Application.Current != null)
                Application.Current.Startup += (sender, e) => Start();
        }

        private void Start()
        {
            PlatformProvider.Current = new XamlPlatformProvider();
            AssemblySource.Instance.AddRange(SelectAssemblies());
            IoC.GetInstance = GetInstance;
            IoC.GetAllInstances = GetAllInstances;
            IoC.BuildUp = BuildUp;
            Configure();
            IoC.Get<IWindowManager>().ShowWindowAsync(IoC.Get<TRootModel>());
        }

        protected virtual void Configure()
        {
        }

        /// <summary>The application's own assembly, where its views and view models are.</summary>
        protected virtual IEnumerable<Assembly> SelectAssemblies()
        {
            return new[] { Application.Current.GetType().Assembly };
        }

        protected virtual object GetInstance(Type service, string key)
        {
            return Activator.CreateInstance(service);
        }

        protected virtual IEnumerable<object> GetAllInstances(Type service)
        {
            return new[] { Activator.CreateInstance(service) };
        }

        protected virtual void BuildUp(object instance)
        {
        }
    }

    /// <summary>The assemblies that views and parts are looked up in.</summary>
    public static class AssemblySource
    {
        public static readonly BindableCollection<Assembly> Instance = new BindableCollection<Assembly>();
    }
}
