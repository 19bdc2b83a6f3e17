using System;
using System.Collections.Generic;

namespace personalplaner.common.mvvm.common
{
    /// <summary>
    /// Services by type: the static global services of the program, and per instance (each view
    /// model has one) services of its own that take precedence over the global ones.
    /// </summary>
    public class ServiceLocator
    {
        private static readonly Dictionary<Type, object> GlobalServices = new Dictionary<Type, object>();
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static void RegisterGlobalService<T>(T service)
        {
            lock (GlobalServices)
            {
                GlobalServices[typeof(T)] = service;
            }
        }

        /// <summary>
        /// Null (default) when no service of type T is registered.
        /// </summary>
        public static T GetGlobalService<T>()
        {
            lock (GlobalServices)
            {
                object service;
                return GlobalServices.TryGetValue(typeof(T), out service) ? (T)service : default(T);
            }
        }

        /// <summary>
        /// Gets the global TInterface service, creating and registering a TImplementation first
        /// when there is none.
        /// </summary>
        public static TInterface GetGlobalService<TInterface, TImplementation>() where TImplementation : TInterface, new()
        {
            lock (GlobalServices)
            {
                object service;
                if (!GlobalServices.TryGetValue(typeof(TInterface), out service))
                {
                    service = new TImplementation();
                    GlobalServices[typeof(TInterface)] = service;
                }
                return (TInterface)service;
            }
        }

        /// <summary>
        /// With overwriteIfExists false a service already registered for T is kept.
        /// </summary>
        public void RegisterService<T>(T service, bool overwriteIfExists = true)
        {
            if (overwriteIfExists || !_services.ContainsKey(typeof(T)))
            {
                _services[typeof(T)] = service;
            }
        }

        /// <summary>
        /// The service registered on this instance, otherwise the global one (or null).
        /// </summary>
        public T GetService<T>()
        {
            object service;
            return _services.TryGetValue(typeof(T), out service) ? (T)service : GetGlobalService<T>();
        }
    }
}
