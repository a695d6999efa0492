/*
 * One movement line of a spare part's stock statement: the screen type and its name, the movement
 * date, the entered or exited count, the balance, price and total, and the section, machine and
 * technician involved. EnterCount and ExitCount are nullable, while Balance is not, so every row
 * carries a balance even when it has no count. Section, Machine, TypeName and PartName are
 * required members.
 */
using DomainServices.Entities.SparePartEntities;
using System;

namespace DomainServices.Dto.SparePart
{
    public class SparePartStatmentDTO
    {
        public DomainServices.Entities.General.ScreenType Type { get; set; }
        public required string TypeName { get; set; }
        public Guid ID { get; set; }
        public Guid WarehouseID { get; set; }
        public DateTime? MovementDate { get; set; }
        public long PartNumber { get; set; }
        public required string PartName { get; set; }
        public decimal? EnterCount { get; set; }
        public decimal? ExitCount { get; set; }
        public decimal Balance { get; set; }
        public decimal? Price { get; set; }
        public decimal? Total { get; set; }
        public required string Section { get; set; }
        public required string Machine { get; set; }
        public long No { get; set; }
        public string? Technician { get; set; }
        public string Notes { get; set; }
        public Guid PartID { get; set; }
        public int SortID { get; set; }

    }

  
}
