/*
 * Fills a SimpleInjector container for the business layer. DapperKernelFactory gets the container
 * first, then the services and workflows are registered, and only then is the container handed to
 * DependencyResolver, which is what static lookups such as Meta use.
 */
using SimpleInjector;
using Alromex.Framework.Business.Common.Service;
using Alromex.Framework.Business.Common.Service.Base;
using Alromex.Framework.Business.Common.Workflow;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Dao.Dapper.DI;

namespace Alromex.Framework.Business.Common.DI
{
    public class DependencyInitializer
    {
        /// <summary>
        /// Registers the DAOs, services and workflows in the given container and makes it the one
        /// DependencyResolver resolves from.
        /// </summary>
        public void Initialize(ref Container container)
        {
            // The new object is discarded, so only what its constructor does with the container
            // matters here.
            new DapperKernelFactory(container);

            // Register with no lifestyle uses SimpleInjector's default transient lifestyle, so
            // each resolve builds a new instance.
            container.Register<IPenChartDeviceService, PenChartDeviceService>();
            container.Register<IPcService, PcService>();
            container.Register<IPenChartSampleDocService, PenChartSampleDocService>();
            container.Register<IUserService, UserService>();
            container.Register<ILoginWorkflow, LoginWorkflow>();
            container.Register<IPenChartWorkflow, PenChartWorkflow>();
            container.Register<ICheckupWorkflow, CheckupWorkflow>();
            container.Register<IConsentWorkflow, ConsentWorkflow>();

            // This has to run last: DependencyResolver.Get throws until it runs, so Meta.Hospital
            // cannot load before this point.
            DependencyResolver.Use(container);
        }
    }
}
