/*
 * Starts the Caliburn.Micro application with IShell as the root view model and answers every
 * service lookup from one MEF container. SelectAssemblies adds each "*Pack*.dll" beside the
 * executable to the scanned assemblies. Configure builds a catalog over them and registers fixed
 * service instances. GetInstance, GetAllInstances and BuildUp then all use _container, so
 * Configure must run first.
 */
namespace CardPlay.Client
{
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.ComponentModel.Composition;
  using System.ComponentModel.Composition.Hosting;
  using System.ComponentModel.Composition.Primitives;
  using System.IO;
  using System.Linq;
  using System.Reflection;
  using System.Windows.Threading;
  using Caliburn.Micro;
  using CardPlay.Client.Controls;
  using CardPlay.Client.Model;
  using CardPlay.Client.Model.Persistence;
  using CardPlay.Client.Tasks;
  using CardPlay.Presentation;

  public class AppBootstrapper : Bootstrapper<IShell>
  {
    private CompositionContainer _container;

    protected override void Configure()
    {
      AggregateCatalog aggregateCatalog = new AggregateCatalog(AssemblySource.Instance.Select(x => new AssemblyCatalog(x)));

      _container = new CompositionContainer(aggregateCatalog);

      CompositionBatch batch = new CompositionBatch();
      // Subclass hook: exports added here go into the same batch and are composed in the same
      // Compose call as the built-in services.
      this.AddExports(batch);
      batch.AddExportedValue<IWindowManager>(new WindowManager());
      batch.AddExportedValue<IStorage>(new LocalStorage());
      batch.AddExportedValue<IEventAggregator>(new EventAggregator());
      batch.AddExportedValue<IGraphics>(new Graphics());
      // The container and its catalog export themselves, so parts can import them.
      batch.AddExportedValue(_container);
      batch.AddExportedValue(aggregateCatalog);
      _container.Compose(batch);
    }

    protected virtual void AddExports(CompositionBatch batch)
    {
    }

    protected override IEnumerable<Assembly> SelectAssemblies()
    {
      const string filter = "*Pack*.dll";

      // Only the executable's own folder is searched, not its subfolders.
      string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      IEnumerable<Assembly> assemblies =
        from path in Directory.EnumerateFiles(assemblyPath, filter)
        select Assembly.LoadFrom(path);
      return base.SelectAssemblies().Concat(assemblies);
    }

    protected override object GetInstance(Type serviceType, string key)
    {
      // A null or empty key falls back to the type's MEF contract name, which is the type's full
      // name; for example, typeof(IWindowManager) gives "Caliburn.Micro.IWindowManager".
      string contract = string.IsNullOrEmpty(key) ? AttributedModelServices.GetContractName(serviceType) : key;
      IEnumerable<object> exports = _container.GetExportedValues<object>(contract);

      if (exports.Any())
      {
        // When several exports match, only the first is used.
        return exports.First();
      }

      throw new Exception(string.Format("Could not locate any instances of contract {0}.", contract));
    }

    protected override IEnumerable<object> GetAllInstances(Type serviceType)
    {
      // Unlike GetInstance, this returns an empty sequence rather than throwing when nothing is
      // exported.
      return _container.GetExportedValues<object>(AttributedModelServices.GetContractName(serviceType));
    }

    protected override void BuildUp(object instance)
    {
      // Fills the [Import] members of an object the container did not create.
      _container.SatisfyImportsOnce(instance);
    }
  }
}
