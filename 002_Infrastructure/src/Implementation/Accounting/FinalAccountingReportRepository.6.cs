using DomainServices.Interface.Accounting; // Binds to IFinalAccountingReportRepository

namespace Infrastructure.Implementation.Accounting
{
    public partial class FinalAccountingReportRepository : IFinalAccountingReportRepository
    {
    }
}
