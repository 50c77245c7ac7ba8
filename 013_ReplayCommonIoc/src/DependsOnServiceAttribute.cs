using System;

namespace Replay.Common.Ioc
{
    /// <summary>
    /// Apply this attribute to a class if you want to indicate that the current class should
    /// be declared as a dependent class when using the FindAllImplementationsOfWithDependents
    /// on the IOC container
    /// </summary>
    /// <example>
    /// public static void AddToDomainMap<TId, T>() where T : IDomainObject<TId>
    /// {
    ///      Assembly dataAccessAssembly = Assembly.GetExecutingAssembly();
    ///      var entities = ioc.FindAllImplementationsOfWithDependents(typeof(T));
    /// 
    ///      foreach (string entity in entities.Keys)
    ///      {
    ///          Type entityType = dataAccessAssembly.FindType(entity, true);
    ///          Type entityMapType = dataAccessAssembly.FindType(entity + "Map", true);
    /// 
    ///          Type genericClassType = typeof(ClassMap<>);
    ///          Type constructedClassType = genericClassType.MakeGenericType(entityType);
    /// 
    ///          var classMapType = (PersistenceMap)Activator.CreateInstance(entityMapType);
    ///          var classMap = (ClassMapBase)Activator.CreateInstance(constructedClassType, classMapType);
    /// 
    ///         this.AddClassMap<T>(classMap);
    ///      }
    /// </example>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class DependsOnServiceAttribute : Attribute
    {
        /// <summary>
        /// A null service marks the class as depending on every implementation found by
        /// FindAllImplementationsOfWithDependents; a type adds only the components assignable to
        /// it.
        /// </summary>
        public DependsOnServiceAttribute(Type service)
        {
            Service = service;
        }

        public Type Service { get; private set; }
    }
}
