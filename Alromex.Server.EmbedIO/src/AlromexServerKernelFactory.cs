/*
 * Wraps a SimpleInjector container. The constructor uses the given container, or a new one if
 * null, and runs the DependencyInitializer on it at once. GetInstance resolves a registered type
 * and returns it through GlobalUtil.CreateProxyObject.
 */
using SimpleInjector;
using Alromex.Framework.Business.Common.DI;
using Alromex.Framework.Common.Global.Util;

namespace Alromex.Server.EmbedIO;

public class AlromexServerKernelFactory
{
    private readonly DependencyInitializer _initializer = new DependencyInitializer();

    public AlromexServerKernelFactory(Container container)
    {
        Container = container ?? new Container();
        PreBootstrap(Container);
    }

    public Container Container { get; }

    private void PreBootstrap(Container container)
    {
        _initializer.Initialize(ref container);
    }

    public void Bootstrap(Container container)
    {
    }

    public T? GetInstance<T>() where T : class
    {
        return GlobalUtil.CreateProxyObject(Container.GetInstance<T>());
    }
}
