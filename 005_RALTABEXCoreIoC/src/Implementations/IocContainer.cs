/*
 * Maps requested types to concrete types and builds instances by reflection. One list holds at
 * most one entry per requested type, and later registrations replace earlier ones. To resolve a
 * type, the container finds its entry and, if a new instance is needed, first resolves each
 * parameter of the first public constructor recursively, then calls that constructor. Singletons
 * are cached on their entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALTABEX.Core.IoC.Enums;
using RALTABEX.Core.IoC.Exceptions;
using RALTABEX.Core.IoC.Interfaces;

namespace RALTABEX.Core.IoC.Implementations
{
    public class IocContainer : IContainer
    {
        private readonly IList<RegisteredObject> _registeredObjects = new List<RegisteredObject>();

        /// <inheritdoc />
        public void Register<TConcrete>(LifeCycle lifeCycle)
        {
            Register<TConcrete, TConcrete>(lifeCycle);
        }

        /// <inheritdoc />
        public void Register<TTypeToResolve, TConcrete>(LifeCycle lifeCycle)
        {
            RegisterPrivate(typeof (TTypeToResolve), typeof (TConcrete), lifeCycle);
        }

        /// <inheritdoc />
        public void Register(Type concreteType, LifeCycle lifeCycle)
        {
            RegisterPrivate(concreteType, concreteType, lifeCycle);
        }

        /// <inheritdoc />
        public void Register(IEnumerable<Type> concreteTypes, LifeCycle lifeCycle)
        {
            foreach (Type concreteType in concreteTypes)
            {
                Register(concreteType, lifeCycle);
            }
        }

        /// <inheritdoc />
        public void RegisterInstance(object instance)
        {
            if (instance == null) throw new ArgumentNullException("instance");
            var instanceType = instance.GetType();
            // The entry is keyed by the instance's runtime type, so resolving an interface or base
            // type of it fails unless that type is also registered.
            RegisterPrivate(instanceType, instanceType, LifeCycle.Singleton).SetInstance(instance);
        }

        /// <inheritdoc />
        public void RegisterInstance<TTypeToResolve>(Object instance)
        {
            if (instance == null) throw new ArgumentNullException("instance");
            // The instance is stored as a singleton and returned as-is. The check in
            // RegisterPrivate rejects an instance whose type is not assignable to TTypeToResolve.
            RegisterPrivate(typeof (TTypeToResolve), instance.GetType(), LifeCycle.Singleton).SetInstance(instance);
        }

        /// <inheritdoc />
        public TTypeToResolve Resolve<TTypeToResolve>()
        {
            return (TTypeToResolve) ResolveObject(typeof (TTypeToResolve));
        }

        /// <inheritdoc />
        public object Resolve(Type typeToResolve)
        {
            return ResolveObject(typeToResolve);
        }

        private RegisteredObject RegisterPrivate(Type typeToResolve, Type concreteType, LifeCycle lifeCycle)
        {
            // For example, Register<IFoo, Foo> passes only if Foo implements or derives from IFoo,
            // while Register<Foo> always passes because a type is assignable from itself.
            if (!typeToResolve.IsAssignableFrom(concreteType))
                throw new InstanceNotImplementingInterfaceException(string.Format("The type {0} does not implement interface {1}", concreteType.Name,
                    typeToResolve.Name));

            var registeredObject = new RegisteredObject(typeToResolve, concreteType, lifeCycle);
            // Drops any earlier entry for the same requested type, so the latest registration wins
            // and its cached singleton is discarded. When there is no earlier entry, Remove gets
            // null and just returns false.
            _registeredObjects.Remove(_registeredObjects.FirstOrDefault(o => o.TypeToResolve == typeToResolve));
            _registeredObjects.Add(registeredObject);
            return registeredObject;
        }

        private object ResolveObject(Type typeToResolve)
        {
            // The lookup matches the exact type, so a registration for a derived or implementing
            // type does not answer a request for its base.
            var registeredObject = _registeredObjects.FirstOrDefault(o => o.TypeToResolve == typeToResolve);
            if (registeredObject == null)
                throw new TypeNotRegisteredException(string.Format("The type {0} has not been registered", typeToResolve.Name));
            
            return GetInstance(registeredObject);
        }

        private object GetInstance(RegisteredObject registeredObject)
        {
            // A singleton is built on its first resolve and reused after that. A transient is
            // rebuilt on every call and overwrites the stored instance.
            if (registeredObject.Instance == null || registeredObject.LifeCycle == LifeCycle.Transient)
            {
                //resolve params
                var constructorParameters = ResolveConstructorParameters(registeredObject);
                registeredObject.CreateInstance(constructorParameters.ToArray());
            }
            return registeredObject.Instance;
        }

        private IEnumerable<object> ResolveConstructorParameters(RegisteredObject registeredObject)
        {
            // Uses the first public instance constructor that reflection returns. The choice does
            // not depend on the number of parameters.
            var constructor = registeredObject.ConcreteType.GetConstructors().FirstOrDefault();
            if(constructor == null)
                throw new PublicConstructorNotFoundException(string.Format("The public constructor not found for {0}", registeredObject.ConcreteType));
            var constructorParameters = constructor.GetParameters();
            foreach (var parameter in constructorParameters)
            {
                // Runs lazily when ToArray enumerates it. For example, Foo(IBar bar) resolves
                // IBar, including all of its own dependencies, before Foo is constructed.
                yield return ResolveObject(parameter.ParameterType);
            }
        }
    }
}
