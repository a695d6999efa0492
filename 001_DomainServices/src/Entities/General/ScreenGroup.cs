/*
 * Group that Screen rows point to through ScreenGroupID, holding only a required Arabic name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using DomainServices.Entities.SparePartEntities;
namespace DomainServices.Entities.General;
public class ScreenGroup : BaseEntity
{
    public required string ArabicName { get; set; }
}
