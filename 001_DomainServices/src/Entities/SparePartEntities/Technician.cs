/*
 * Technician with a name and an integer fingerprint id.
 */
using System.ComponentModel.DataAnnotations;
using DomainServices.Interface.General;

namespace DomainServices.Entities.SparePartEntities;

public class Technician : BaseEntity
{
    public string Name    { get; set; }
    public int    FingerPrintID { get; set; }
}
