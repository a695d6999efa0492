/*
 * Unit with a Name that is never null when newly created, and a spare-part flag.
 */
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Entities.General;

public class Unit : BaseEntity
{
    public string Name   { get; set; } = string.Empty;
 
    public bool IsSparePart { get; set; }

    
}
