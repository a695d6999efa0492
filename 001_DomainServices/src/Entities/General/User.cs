/*
 * User record linking an optional name, email and role text to an AspUserID Guid.
 */
using System;
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Entities.General;

public class User : BaseEntity
{
    public string? Name     { get; set; }
    public string? Email    { get; set; }
    public string? Role     { get; set; }

    public Guid AspUserID { get; set; }
}
