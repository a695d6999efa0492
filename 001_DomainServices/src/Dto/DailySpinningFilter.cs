/*
 * Filter input that pairs a single Date with an ItemType value, and holds no logic.
 */
using DomainServices.Entities.SparePartEntities;
using DomainServices.Entities.Spinning;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace DomainServices.Dto;
public class DailySpinningFilter
{
    public DateTime Date { get; set; }
    public ItemType ItemType { get; set; }
}
