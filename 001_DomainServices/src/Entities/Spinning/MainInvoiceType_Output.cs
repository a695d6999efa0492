namespace DomainServices.Entities.Spinning;
/// <summary>
/// Starts at 1. Sales is 1 here but 0 in SP_ExitInvoiceType.
/// </summary>
public enum MainInvoiceType_Output
{
    Sales=1,
    SalesReturn=2,
    Exit=3,
    // Names used by ItemRepository.ItemStatusAsync (as MainInvoiceOutPutstatus).
    ReturnToProductionUnits = SalesReturn,
    DeliveryToProductionUnits = Exit
}
