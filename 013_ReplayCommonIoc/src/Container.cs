using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Castle.Core;
using Castle.Core.Internal;
using Castle.Core.Resource;
using CommonServiceLocator;
using Castle.MicroKernel;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.MicroKernel.SubSystems.Naming;
using Castle.Windsor;
using Castle.Windsor.Configuration;
using Castle.Windsor.Configuration.Interpreters;
using Castle.Windsor.Installer;
using CoreConfiguration = Castle.Core.Configuration.IConfiguration;

namespace Replay.Common.Ioc
{
    /// <summary>
    /// Biblioteca IOC usando Windsor Container. Faz o ServiceLocator trabalhar com ele de costas dadas
    /// </summary>
    public sealed class Container : IContainer
    {
        private WindsorContainer _container;

        /// <summary>
        /// Lazy singleton instance of the container
        /// </summary>
        private static Lazy<Container> _instance = new Lazy<Container>(() => new Container());

        /// <summary>
        /// Built lazily so SetConfigurationResource and SetExtendedConfigurationSources can run
        /// before the first Current call; both static fields are read when Value is first taken,
        /// not when this field is initialised.
        /// </summary>
        private static Lazy<IConfigurationInterpreter> _configurationInterpreter = new Lazy<IConfigurationInterpreter>(
            () => CreateConfigurationInterpreter(_configurationResource, _extendedConfigurationPaths));

        private static IEnumerable<String> _extendedConfigurationPaths;

        private static IResource _configurationResource;

        /// <summary>
        /// Uses the shared interpreter, so every parameterless container built before
        /// RefreshConfigurations reuses the same interpreter instance and its merged stores.
        /// </summary>
        private Container()
        {
            // Criando container com os componentes cadastrados na configuração
            _container = new WindsorContainer(_configurationInterpreter.Value);

            RegisterSelf();
        }

        /// <summary>
        /// The interpreter built here is private to this container and never touches the shared
        /// static configuration.
        /// </summary>
        private Container(string configurationPath, IEnumerable<String> extendedConfigurationPaths)
        {
            // The resource is disposed as soon as the WindsorContainer constructor returns, so the
            // configuration must be fully read during construction.
            using (var configurationResource = new AssemblyResource(configurationPath))
            {
                var interpreter = CreateConfigurationInterpreter(configurationResource, extendedConfigurationPaths);

                _container = new WindsorContainer(interpreter);
            }
            
            // Runs after construction so the instance is registered under the name "container" on
            // top of whatever the XML declared.
            RegisterSelf();
        }

        /// <summary>
        /// Recuperando a instância singleton padrão do container
        /// </summary>
        public static IContainer Current
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// True once SetConfigurationResource has run; setting it does not rebuild an instance that
        /// already exists.
        /// </summary>
        public static bool IsConfigurationResourceSet { get { return _configurationResource != null; } }

        /// <summary>
        /// Takes effect only for interpreters created after this call; call RefreshConfigurations
        /// if Current was already read.
        /// </summary>
        public static void SetExtendedConfigurationSources(IEnumerable<String> extendedConfigurationPaths)
        {
            _extendedConfigurationPaths = extendedConfigurationPaths;
        }

        public static void RefreshConfigurations()
        {
            // Both lazies are replaced, so the next Current read builds a fresh interpreter and
            // container. The previous container is not disposed here.
            _configurationInterpreter = new Lazy<IConfigurationInterpreter>(() => 
                CreateConfigurationInterpreter(_configurationResource, _extendedConfigurationPaths));

            // Callers holding the old Current keep using the old container.
            _instance = new Lazy<Container>(() => new Container());
        }

        public static void SetConfigurationResource(string configurationResource)
        {
            // The resource is kept open for the lifetime of the static field and is not disposed
            // by this class.
            _configurationResource = new AssemblyResource(configurationResource);
        }

        /// <summary>
        ///Para caso seja necessário inicializar uma IOC para único uso. Lembrar de dar um dispose após o uso
        /// Com Container.Current este problema nao acontece
        /// </summary>
        public static IContainer CreateNew()
        {
            // Shares the static interpreter with Current, so the extended sources and resource set
            // statically apply here too.
            return new Container();
        }

        public static IContainer CreateNew(string configurationPath)
        {
            return new Container(configurationPath, null);
        }

        public static IContainer CreateNew(string configurationPath, params String[] extendedConfigurationPaths)
        {
            return new Container(configurationPath, extendedConfigurationPaths);
        }

        /// <summary>
        /// Recupera um ServiceLocator criado a partir deste IOC
        /// </summary>
        public IServiceLocator CreateServiceLocator()
        {
            return new ServiceLocatorAdapter(this);
        }

        /// <summary>
        /// Habilita a opção que os componentes não precisam estar previamente registrados
        /// </summary>
        public void EnableLazyLoading()
        {
            // Registered under the service's full name as a singleton; a second call throws
            // because that name is already taken.
            RegisterComponent(typeof(ILazyComponentLoader), typeof(LazyLoader));
        }

        /// <summary>
        /// Renove IOC, descartando cadastros anteriores.
        /// </summary>
        public void Reset()
        {
            // Disposes everything built so far, including singletons, before replacing the
            // container.
            _container.Dispose();

            // The new container uses a plain XmlInterpreter, so the embedded resource and extended
            // sources are not reapplied after Reset.
            _container = new WindsorContainer(new XmlInterpreter());
            RegisterSelf();
        }

        /// <summary>
        /// Registra a instância escolhida em nosso container
        /// </summary>
        public void RegisterComponentInstance(string name, Type serviceType, object instance)
        {
            _container.Register(Component.For(serviceType).Named(name).Instance(instance));
        }

        /// <summary>
        /// Registra o componente passado em memória para ser usado pelo objeto Resolve
        /// </summary>
        /// <param name="name">Nome utilizado para registo no IOC</param>
        /// <param name="serviceType">Tipo da interface do objeto ou presta serviço</param>
        /// <param name="componentType">Implemenração do objeto em si</param>
        public void RegisterComponent(string name, Type serviceType, Type componentType)
        {
            // Defaults to singleton lifestyle. The name argument is used as the component's key in
            // Windsor.
            RegisterComponent(name, serviceType, componentType, Lifecycle.Singleton);
        }

        public void RegisterComponent(Type serviceType, Type componentType)
        {
            // Windsor names the component after its implementation when none is given.
            RegisterComponent(null, serviceType, componentType);
        }

        /// <summary>
        /// Registra o componente passado em memória para ser usado pelo objeto Resolve com definições de lifecycle
        /// </summary>
        public void RegisterComponent(string name, Type serviceType, Type componentType,
                                             Lifecycle lifecycle)
        {
            switch (lifecycle)
            {
                case Lifecycle.Singleton:
                    _container.Register(Component.For(serviceType).ImplementedBy(componentType).Named(name).LifeStyle.Singleton);
                    break;
                
                case Lifecycle.SingletonPerThread:
                    _container.Register(Component.For(serviceType).ImplementedBy(componentType).Named(name).LifeStyle.PerThread);
                    break;
                
                case Lifecycle.Transient:
                    _container.Register(Component.For(serviceType).ImplementedBy(componentType).Named(name).LifeStyle.Transient);
                    break;

                default:
                    // Unknown enum values, such as casts of out-of-range integers, fail here
                    // instead of registering with a default lifestyle.
                    throw new ArgumentException("Invalid lifecycle", "lifecycle");
            }
        }

        public void RegisterComponent(Type serviceType, Type componentType, Lifecycle lifecycle)
        {
            RegisterComponent(null, serviceType, componentType, lifecycle);
        }

        /// <summary>
        /// Remove o componente da lista de components.
        /// </summary>
        /// <param name="name">chave utilizada no cadastro do componente</param>
        public void UnregisterComponent(string name)
        {
            // Windsor 3 and later cannot remove a registered component.
            throw new NotSupportedException("Removing component '" + name + "' is not supported by the container.");
        }

        /// <summary>
        /// Check if the given interface has been registered
        /// </summary>
        /// <param name="serviceType">interface type</param>
        public bool IsTypeRegistered(Type serviceType)
        {
            return _container.Kernel.HasComponent(serviceType);
        }

        /// <summary>
        /// Retorna um unico objeto de um determinado tipo buscando por ele nos componentes registrados 
        /// </summary>
        public T Resolve<T>()
        {
            return _container.Resolve<T>();
        }

        /// <summary>
        /// Retorna um unico objeto de um determinado tipo buscando por ele nos componentes registrados 
        /// incluindo o nome utilizado no xml.
        /// </summary>
        public T Resolve<T>(string name)
        {
            return _container.Resolve<T>(name);
        }

        /// <summary>
        /// Search this IOC container for all implementations of the given type.
        /// </summary>
        public string[] FindAllImplementationsOf(Type serviceType)
        {
            var naming = (INamingSubSystem)_container.Kernel.GetSubSystem(SubSystemConstants.NamingKey);
            var result = new List<String>();
            foreach (IHandler handler in naming.GetAllHandlers())
            {
                // A forwarded registration shares its component's one handler.
                // IsDependableType also lets an open generic definition match, e.g. typeof(IRepo<>)
                // against a registered closed implementation.
                if (IsDependableType(serviceType, handler.ComponentModel.Implementation))
                {
                    // Several handlers can point at the same component, so names are added only
                    // once.
                    if (!result.Contains(handler.ComponentModel.Name))
                    {
                        result.Add(handler.ComponentModel.Name);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Methodo que recupera todos as implementações de determinado serviço, incluindo todos os serviços que possuem
        /// dependência com ele de acordo com o atributos que as classes possuem. 
        /// </summary>
        /// <param name="serviceType">Serviço que será procurado</param>
        public IDictionary<string, IEnumerable<string>> FindAllImplementationsOfWithDependents(Type serviceType)
        {
            var naming = (INamingSubSystem)_container.Kernel.GetSubSystem(SubSystemConstants.NamingKey);
            var implementations = new List<String>();

            //Recuperando Todos
            foreach (IHandler handler in naming.GetAllHandlers())
            {

                // Same dedupe by name as FindAllImplementationsOf, so forwarded handlers do not
                // add a component twice.
                if (IsDependableType(serviceType, handler.ComponentModel.Implementation)
                    && !implementations.Contains(handler.ComponentModel.Name))
                {
                    implementations.Add(handler.ComponentModel.Name);
                }
            }

            Dictionary<string, IEnumerable<string>> dependsOn = new Dictionary<string, IEnumerable<string>>();
            foreach (GraphNode node in _container.Kernel.GraphNodes)
            {
                var component = node as ComponentModel;
                if (component == null)
                    continue;

                // A component already seen with a non-empty list keeps its first result; an empty
                // one is dropped and rebuilt.
                if (dependsOn.ContainsKey(component.Name))
                {
                    if (dependsOn[component.Name].Any()) 
                        continue;

                    dependsOn.Remove(component.Name);
                }

                if (implementations.FirstOrDefault(z => z == component.Name) != null)
                {
                    var dependencies = new List<string>();

                    // Walks the component's dependency graph and collects the first matching
                    // components on each path.
                    AddDependencies(serviceType, component, dependencies);

                    // Adicionado pois ele não deve aparecer no modelo de dependencia, porém deve
                    // estar o IOC
                    foreach (
                        DependsOnServiceAttribute attribute in
                            component.Implementation.GetCustomAttributes(typeof(DependsOnServiceAttribute), true))
                    {
                        if (attribute.Service != null)
                        {
                            foreach (IHandler handler in _container.Kernel.GetAssignableHandlers(attribute.Service))
                            {
                                if (!dependencies.Contains(handler.ComponentModel.Name)) 
                                    dependencies.Add(handler.ComponentModel.Name);
                            }
                        }
                        else
                        {
                            // An attribute with a null service makes the component depend on every
                            // implementation found above, replacing earlier entries.
                            dependencies.Clear();
                            dependencies.AddRange(implementations);
                        }
                    }

                    dependsOn.Add(
                        component.Name, 
                        dependencies);
                }
            }

            return dependsOn;
        }

        /// <summary>
        /// Resolve all instances of the given service type
        /// </summary>
        /// <typeparam name="T">service interface type</typeparam>
        public T[] ResolveAll<T>()
        {
            return _container.ResolveAll<T>();
        }

        #region ServiceLocator Proxy
        /// <summary>
        /// Resolve a component by its service type
        /// </summary>
        /// <param name="serviceType">service type</param>
        /// <returns>resolved instance</returns>
        public object Resolve(Type serviceType)
        {
            return _container.Resolve(serviceType);
        }

        /// <summary>
        /// Resolve a component by its key and service type
        /// </summary>
        /// <param name="name">service instance key</param>
        /// <param name="serviceType">service type</param>
        /// <returns>resolved instance</returns>
        public object Resolve(String name, Type serviceType)
        {
            return _container.Resolve(name, serviceType);
        }

        /// <summary>
        /// Resolve all instances of the given service type
        /// </summary>
        /// <param name="serviceType">service type</param>
        /// <returns>array of resolved instances</returns>
        public Array ResolveAll(Type serviceType)
        {
            return _container.ResolveAll(serviceType);
        }
        #endregion

        public void ReleaseComponent(object instance)
        {
            _container.Kernel.ReleaseComponent(instance);
        }
        #region Dispose
        public void Dispose()
        {
            if (_container != null)
            {
                _container.Dispose();
                _container = null;
            }
        }
        #endregion

        private static IConfigurationInterpreter CreateConfigurationInterpreter(IResource configurationResource, IEnumerable<String> extendedConfigurationPaths)
        {
            // A null source list is treated the same as an empty one.
            extendedConfigurationPaths = extendedConfigurationPaths ?? Enumerable.Empty<String>();

            // Materialised once so Any and the later enumeration in the interpreter do not run a
            // lazy sequence twice.
            var extendedPaths = extendedConfigurationPaths as IList<String> ?? extendedConfigurationPaths.ToList();
            
            if (!extendedPaths.Any())
            {
                // With no resource, the base XmlInterpreter reads its default configuration
                // source.
                return configurationResource == null 
                    ? new ExtendedXmlInterpreter() 
                    : new ExtendedXmlInterpreter(configurationResource);
            }

            return configurationResource == null
                ? new ExtendedXmlInterpreter(extendedPaths)
                : new ExtendedXmlInterpreter(configurationResource, extendedPaths);
        }

        private void AddDependencies(Type serviceType, ComponentModel component, List<string> dependencies )
        {
            // Dependents are cast straight to ComponentModel; any other GraphNode type would
            // throw here.
            foreach (var dependent in component.Dependents)
            {
                var model = (ComponentModel) dependent;
                // A matching dependency ends the walk on that branch, so only the nearest matching
                // components are recorded.
                if (IsDependableType(serviceType, model.Implementation))
                {
                    if (!dependencies.Contains(model.Name))
                        dependencies.Add(model.Name);

                    continue;
                }

                //Se não localmente trata os adjacentes da dependência de forma recursiva
                AddDependencies(serviceType, model, dependencies);
            }
        }

        private static bool IsDependableType(Type serviceType, Type typeToCheck)
        {
            // The generic definition test lets an open type such as IEntity<> match closed
            // implementations.
            return serviceType.IsAssignableFrom(typeToCheck) 
                || IsOpenGenericMatch(serviceType, typeToCheck);
        }

        private static bool IsOpenGenericMatch(Type serviceType, Type typeToCheck)
        {
            if (!serviceType.IsGenericTypeDefinition || typeToCheck == null)
                return false;

            var definition = serviceType.GetGenericTypeDefinition();
            for (var type = typeToCheck; type != null; type = type.BaseType)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == definition)
                    return true;
            }

            return typeToCheck.GetInterfaces()
                .Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == definition);
        }

        #region Privates
        private void RegisterSelf()
        {
            // Lets components take IContainer as a dependency and receive this same instance.
            RegisterComponentInstance("container", typeof(IContainer), this);
        }
        #endregion
    }

    /// <summary>
    /// Merges extra XML sources into the main one; components from the extra sources win over main
    /// ones with the same id.
    /// </summary>
    public class ExtendedXmlInterpreter : XmlInterpreter
    {
        private readonly IEnumerable<String> _xmlConfigurationSources;
        private readonly List<IConfigurationStore> _configurationStores;

        public ExtendedXmlInterpreter()
        {
            _xmlConfigurationSources = new List<String>();
            _configurationStores = new List<IConfigurationStore>();
        }

        public ExtendedXmlInterpreter(IResource configurationResource) : base(configurationResource)
        {
            _xmlConfigurationSources = new List<String>();
            _configurationStores = new List<IConfigurationStore>();
        }

        public ExtendedXmlInterpreter(IEnumerable<String> xmlConfigurationSources) 
            : this()
        {
            // Chains to the parameterless constructor so the store list is still created.
            _xmlConfigurationSources = xmlConfigurationSources;
        }

        public ExtendedXmlInterpreter(IResource configurationResource, IEnumerable<String> xmlConfigurationSources)
            : base(configurationResource)
        {
            _xmlConfigurationSources = xmlConfigurationSources;
            _configurationStores = new List<IConfigurationStore>();
        }

        public override void ProcessResource(IResource resource, IConfigurationStore store, IKernel kernel)
        {
            var outerStore = new DefaultConfigurationStore();

            _configurationStores.Clear();

            foreach (var extendedConfigurationSource in _xmlConfigurationSources)
            {
                var innerStore = new DefaultConfigurationStore();
                using (var innerConfigurationResource = new AssemblyResource(new CustomUri(extendedConfigurationSource)))
                {
                    base.ProcessResource(innerConfigurationResource, innerStore, kernel);
                }

                // The store list is rebuilt on each call, so processing a second resource with the
                // same interpreter does not re-add earlier stores.
                _configurationStores.Add(innerStore);
            }

            // The main resource goes into a separate store so its entries can be filtered against
            // the extended ones.
            base.ProcessResource(resource, outerStore, kernel);

            foreach (var configurationStore in _configurationStores)
            {
                foreach (CoreConfiguration componentConfiguration in configurationStore.GetComponents())
                {
                    // Extended components are added first and without checks, so a duplicate id
                    // across extended sources throws.
                    store.AddComponentConfiguration(componentConfiguration.Attributes["id"], componentConfiguration);
                }
            }

            foreach (CoreConfiguration facilityConfiguration in outerStore.GetFacilities())
            {
                // Facilities come only from the main resource; facilities in extended sources are
                // not copied.
                if (store.GetFacilityConfiguration(facilityConfiguration.Attributes["id"]) == null)
                {
                    store.AddFacilityConfiguration(facilityConfiguration.Attributes["id"], facilityConfiguration);
                }
            }

            foreach (CoreConfiguration componentConfiguration in outerStore.GetComponents())
            {
                // Skipped when an extended source already defined the id, which is how the
                // override works.
                if (store.GetComponentConfiguration(componentConfiguration.Attributes["id"]) == null)
                {
                    store.AddComponentConfiguration(componentConfiguration.Attributes["id"], componentConfiguration);
                }
            }

            foreach (CoreConfiguration componentInstallerConfiguration in outerStore.GetInstallers())
            {
                // Contains compares configuration references, not content, so equal installers
                // from different nodes are both added.
                if (!store.GetInstallers().Contains(componentInstallerConfiguration))
                {
                    store.AddInstallerConfiguration(componentInstallerConfiguration);
                }
            }
        }
    }
}
