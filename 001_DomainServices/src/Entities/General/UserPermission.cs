/*
 * Grants one user five boolean rights (show, add, update, delete, print) on one screen, linked by
 * ScreenID and UserID.
 */
using DomainServices.Entities.SparePartEntities;
using System;

namespace DomainServices.Entities.General;

public class UserPermission : BaseEntity
{
    public bool Show { get; set; }
    public bool Add { get; set; }
    public bool Update { get; set; }
    public bool Delete { get; set; }
    public bool Print { get; set; }
    public Guid ScreenID { get; set; }
    public Guid UserID { get; set; }
    public Screen? Screen { get; set; }
    public User? User { get; set; }
}
