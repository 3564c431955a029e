namespace Alromex.Framework.Business.Common.Service.Base
{
    public interface IPenChartSampleDocService
    {
        void DeletePenChartSampleDoc(string id);
    }
}
