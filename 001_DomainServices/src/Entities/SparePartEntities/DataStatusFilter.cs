namespace DomainServices.Entities.SparePartEntities
{
    /// <summary>
    /// Stock list status filter, by the sign of the total: the numbers are the status ints the
    /// stock lists take (0 positive, 1 negative, 2 zero, 3 all).
    /// </summary>
    public enum DataStatusFilter
    {
        Credit = 0,
        Deficit = 1,
        Zero = 2,
        All = 3
    }
}
