/*
 * Callback interface that receives the BaseReport passed when a report is added.
 */
namespace QuasaLix
{
    public interface ReportAddedListener
    {
        void OnReportAdded(BaseReport r);
    }
}
