using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Entities.General;

/// <summary>
/// Warehouse tagged with the application area it belongs to.
/// </summary>
public class Warehouse : BaseEntity
{
    public string Name { get; set; }
    public AppType AppType { get; set; }
}
