using System;
using System.Collections.Generic;
using RALTABEX.Core.IoC.Enums;

namespace RALTABEX.Core.IoC.Interfaces
{
    public interface IContainer
    {
        /// <summary>
        ///     Registers the specified interface to a concrete type
        /// </summary>
        /// <typeparam name="TTypeToResolve">The type to resolve.</typeparam>
        /// <typeparam name="TConcrete">The concrete type.</typeparam>
        /// <param name="lifeCycle">The instance lifeCycle</param>
        void Register<TTypeToResolve, TConcrete>(LifeCycle lifeCycle);

        /// <summary>
        ///     Registers the concrete type into the container
        /// </summary>
        /// <typeparam name="TConcrete">The concrete type.</typeparam>
        /// <param name="lifeCycle">The instance lifeCycle</param>
        void Register<TConcrete>(LifeCycle lifeCycle);

        /// <summary>
        ///     Registers the specified concrete type.
        /// </summary>
        /// <param name="concreteType">Type of the concrete.</param>
        /// <param name="lifeCycle">The instance lifeCycle</param>
        void Register(Type concreteType, LifeCycle lifeCycle);

        /// <summary>
        ///     Registers the specified concrete types.
        /// </summary>
        /// <param name="concreteTypes">The concrete types.</param>
        /// <param name="lifeCycle">The instance lifeCycle</param>
        void Register(IEnumerable<Type> concreteTypes, LifeCycle lifeCycle);

        /// <summary>
        ///     Registers a specific instance. Instance is always a LifeCycle = Singleton
        /// </summary>
        /// <typeparam name="TTypeToResolve">The type to register</typeparam>
        /// <param name="instance">The registered instance.</param>
        void RegisterInstance<TTypeToResolve>(object instance);

        /// <summary>
        ///     Registers a specific instance. Instance is always a LifeCycle = Singleton
        /// </summary>
        /// <param name="instance">The instance to register.</param>
        void RegisterInstance(object instance);

        /// <summary>
        ///     Returns the instance of classes that implement the <see cref="TTypeToResolve" /> class/>
        /// </summary>
        TTypeToResolve Resolve<TTypeToResolve>();

        /// <summary>
        ///     Returns the instance of classes that implement the <paramref name="typeToResolve" /> class/>
        /// </summary>
        /// <param name="typeToResolve">The type to resolve.</param>
        object Resolve(Type typeToResolve);
    }
}
