// Stand-in for the FreshMvvm package, which no registry here serves: FreshIOC.Container, a container of
// instances by type, with the two calls the app makes.
using System;
using System.Collections.Generic;

namespace FreshMvvm
{
    public static class FreshIOC
    {
        public static InstanceContainer Container { get; } = new InstanceContainer();
    }

    public class InstanceContainer
    {
        private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        public void Register<T>(T instance)
        {
            _instances[typeof(T)] = instance;
        }

        public T Resolve<T>()
        {
            if (!_instances.TryGetValue(typeof(T), out var instance))
                throw new InvalidOperationException($"{typeof(T).FullName} is not registered.");
            return (T)instance;
        }
    }
}
