/*
 * Per-lot perished figures: quantity, expected weight and percent, two actual percents, available
 * amount, actual production, loss amount, a percent and a DateOnly date.
 */
namespace DomainServices.Dto.Spinning;

public class DistributeLotPershiedDto
{
    public long LotNo { get; set; }
    public decimal PershiedQuantity { get; set; }
    public decimal ExpectedPerishedweight { get; set; }
    public decimal ExpectedPerishedPercent { get; set; }
    public decimal ActualPerishedPercent { get; set; }
    public decimal ActualPerishedPercent_RM { get; set; }
    public decimal AvailablePerished { get; set; }
    public decimal ActualProductionQuantity { get; set; }
    public decimal AmountLoss { get; set; }
    public decimal Percent { get; set; }
    public DateOnly Date { get; set; }
}
