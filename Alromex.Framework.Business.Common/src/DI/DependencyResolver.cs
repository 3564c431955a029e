using System;
using SimpleInjector;

namespace Alromex.Framework.Business.Common.DI
{
    /// <summary>
    /// Resolves from the container that DependencyInitializer filled, i.e. the one the program
    /// builds through its kernel factory.
    /// </summary>
    public static class DependencyResolver
    {
        private static Container container;

        internal static void Use(Container initialized)
        {
            container = initialized;
        }

        public static T Get<T>() where T : class
        {
            if (container == null)
            {
                throw new InvalidOperationException("The container is not built yet.");
            }
            return container.GetInstance<T>();
        }
    }
}
