/*
 * A spare part as shown in search results: its number, name, category, barcode, serial and part
 * numbers, unit, specifications, count and last purchase price. Name and CategoryName are required
 * members, and ID is nullable.
 */
using DomainServices.Entities.General;
using System;

namespace DomainServices.Dto.SparePart
{
    public class SparePartSearchListDTO
    {
        public Guid? ID { get; set; }
        public long No { get; set; }
        public required string Name { get; set; }
        public required string CategoryName { get; set; } 
        public string? OriginalName { get; set; }
        public string? Barcode { get; set; }
        public string? Unit { get; set; } 
        public string? SerialNumber { get; set; }
        public string? PartNumber { get; set; }
        public string? Specifications { get; set; }
        public decimal? Count { get; set; }
        public decimal? LastPurchasePrice { get; set; }
    }
}
