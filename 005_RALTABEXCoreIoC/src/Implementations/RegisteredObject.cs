/*
 * Holds one registration: the requested type, the concrete type to build, its life cycle, and the
 * instance last built or supplied.
 */
using System;
using RALTABEX.Core.IoC.Enums;

namespace RALTABEX.Core.IoC.Implementations
{
    public class RegisteredObject
    {
        public RegisteredObject(Type typeToResolve, Type concreteType, LifeCycle lifeCycle)
        {
            TypeToResolve = typeToResolve;
            ConcreteType = concreteType;
            LifeCycle = lifeCycle;
        }

        public Type TypeToResolve { get; private set; }
        public Type ConcreteType { get; private set; }
        public Object Instance { get; private set; }
        public LifeCycle LifeCycle { get; private set; }

        public void CreateInstance(params object[] args)
        {
            // Activator picks the constructor of the concrete type that matches these argument
            // values. IocContainer passes the values it resolved for the first public
            // constructor's parameters.
            Instance = Activator.CreateInstance(ConcreteType, args);
        }

        public void SetInstance(object instance)
        {
            Instance = instance;
        }
    }
}
