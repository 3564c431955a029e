using SimpleInjector;


namespace Alromex.Framework.Common.Global.CommonType
{
    /// <summary>
    /// 인젝션을 위한 클래스타입
    /// </summary>
    public interface IInjectable
    {
        /// <summary>
        /// Implementers register their own services into the container passed in by the caller.
        /// </summary>
        void Bootstrap(Container container);
    }
}
