using System;
using System.Collections.Generic;
using CommonServiceLocator;

namespace Replay.Common.Ioc
{
    /// <summary>
    /// Disposing the container releases every component it tracks, singletons included.
    /// </summary>
    public interface IContainer : IDisposable
    {
        /// <summary>
        /// Retrieve a service locator using the internal container 
        /// </summary>
        IServiceLocator CreateServiceLocator();

        /// <summary>
        /// Habilita a opção que os componentes não precisam estar previamente registrados
        /// </summary>
        void EnableLazyLoading();

         /// <summary>
         /// Renove IOC, descartando cadastros anteriores.
         /// </summary>
         void Reset();

        /// <summary>
        /// Registra a instância escolhida em nosso container
        /// </summary>
        void RegisterComponentInstance(string name, Type serviceType, object instance);

        /// <summary>
        /// Registra o componente passado em memória para ser usado pelo objeto Resolve
        /// </summary>
        void RegisterComponent(string name, Type serviceType, Type componentType);
        /// <summary>
        /// Uses the service type's full name as the registration key.
        /// </summary>
        void RegisterComponent(Type serviceType, Type componentType);

        /// <summary>
        /// Registra o componente passado em memória para ser usado pelo objeto Resolve com definições de lifecycle
        /// </summary>
        void RegisterComponent(string name, Type serviceType, Type componentType, Lifecycle lifecycle);
        /// <summary>
        /// Uses the service type's full name as the registration key with the chosen lifestyle.
        /// </summary>
        void RegisterComponent(Type serviceType, Type componentType, Lifecycle lifecycle);

        /// <summary>
        /// Remove o componente da lista de components.
        /// </summary>
        void UnregisterComponent(string name);

        /// <summary>
        /// Check if the given interface has been registered
        /// </summary>
        bool IsTypeRegistered(Type serviceType);

        /// <summary>
        /// Resolve a component by its service type
        /// </summary>
        T Resolve<T>();

        /// <summary>
        /// Resolve a component by its key and service type
        /// </summary>
        T Resolve<T>(String name);

        /// <summary>
        /// Resolve all instances of the given service type
        /// </summary>
        T[] ResolveAll<T>();

        /// <summary>
        /// Search this IOC container for all implementations of the given type.
        /// </summary>
        string[] FindAllImplementationsOf(Type serviceType);

        /// <summary>
        /// Methodo que recupera todos as implementações de determinado serviço, incluindo todos os serviços que possuem
        /// dependência com ele de acordo com o atributos que as classes possuem. 
        /// </summary>
        /// <param name="serviceType">Serviço que será procurado</param>
        IDictionary<string, IEnumerable<string>> FindAllImplementationsOfWithDependents(Type serviceType);

        #region ServiceLocator Proxy
        /// <summary>
        /// Resolve a component by its service type
        /// </summary>
        /// <param name="serviceType">service type</param>
        /// <returns>resolved instance</returns>
        object Resolve(Type serviceType);

        /// <summary>
        /// Resolve a component by its key and service type
        /// </summary>
        /// <param name="name">service instance key</param>
        /// <param name="serviceType">service type</param>
        /// <returns>resolved instance</returns>
        object Resolve(String name, Type serviceType);

        /// <summary>
        /// Resolve all instances of the given service type
        /// </summary>
        /// <param name="serviceType">service type</param>
        /// <returns>array of resolved instances</returns>
        Array ResolveAll(Type serviceType);
        #endregion

        /// <summary>
        /// Lets the container release a transient it tracks; without this, such instances stay
        /// referenced until the container is disposed.
        /// </summary>
        void ReleaseComponent(object instance);
    }
}
