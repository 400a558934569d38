/*
 * Static registry of service instances keyed by the type argument used at registration. Register
 * keeps the first instance for a type and ignores later ones. Get returns the registered instance,
 * or null for an unregistered reference type. ITuningService is the exception: on its first miss a
 * MockTuningService is registered and returned.
 */
using System;
using System.Collections.Generic;

namespace Lorrorio.SabersEdge.Services
{
    public static class ServiceLocator
    {
        private static Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static void Register<T>(T service)
        {
            Type type = typeof(T);
            if (!_services.ContainsKey(type))
            {
                _services[type] = service;
            }
        }

        public static T Get<T>()
        {
            object service = null;
            _services.TryGetValue(typeof(T), out service);

            if (service == null && typeof(T) == typeof(ITuningService))
            {
                Register<ITuningService>(new MockTuningService());
                _services.TryGetValue(typeof(T), out service);
            }

            return (T)service;
        }
    }
}
