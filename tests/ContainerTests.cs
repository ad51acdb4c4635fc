/*
 * Checks the IoC container: transient registrations give a new instance each time while their
 * singleton dependency is shared, and misuse throws.
 */
using RALTABEX.Core.IoC.Enums;
using RALTABEX.Core.IoC.Exceptions;
using RALTABEX.Core.IoC.Implementations;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RALTABEX.Tests
{
    public class ContainerTests
    {
        public interface IRepository { }
        public class Repository : IRepository { }
        public class Service
        {
            public Service(IRepository repository) { Repository = repository; }
            public IRepository Repository { get; }
        }

        [Fact]
        public void LifeCyclesAndConstructorInjection()
        {
            var container = new IocContainer();
            container.Register<IRepository, Repository>(LifeCycle.Singleton);
            container.Register<Service>(LifeCycle.Transient);

            var first = container.Resolve<Service>();
            var second = container.Resolve<Service>();

            Assert.NotSame(first, second);
            Assert.IsType<Repository>(first.Repository);
            Assert.Same(first.Repository, second.Repository);
        }

        [Fact]
        public void UnregisteredAndWronglyRegisteredTypesThrow()
        {
            var container = new IocContainer();
            container.Register<Service>(LifeCycle.Transient);

            // Service is registered but its constructor needs IRepository, which is not, so
            // resolving must fail.
            Assert.Throws<TypeNotRegisteredException>(() => container.Resolve<Service>());
            // Service does not implement IRepository, so registration itself throws.
            Assert.Throws<InstanceNotImplementingInterfaceException>(() => container.Register<IRepository, Service>(LifeCycle.Singleton));
        }
    }
}
