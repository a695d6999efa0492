/*
 * Carries one item with its descriptive data, file attachments, unit, category and the child lists
 * shown alongside it. FullName is computed on each read from No and Name, and every list property
 * stays null until filled.
 */
using DomainServices.Entities.Spinning;
using System;
using System.Collections.Generic;

namespace DomainServices.Dto.Spinning
{
    public class ItemDto
    {
        public Guid ID { get; set; }
        public long No { get ; set ; } //Auto serial
        public required string Name { get ; set ; }
        /// <summary>
        /// Computed on every read and has no setter: No 15 and Name "Cotton" give "15_Cotton", and
        /// changing either changes the result.
        /// </summary>
        public string FullName => $"{No}_{Name}";
        public string? Code { get; set; }
        public string? LotNo { get; set; }
        public string? VendorLotNo { get; set; }
        public string? countryOfOrigin { get; set; }
        public string? TechnicalSpecifications { get; set; }
        /// <summary>
        /// Images and PDFs can travel as raw bytes or as a URL; each pair is two independent
        /// nullable properties.
        /// </summary>
        public byte[]? imageData { get; set; }
        public string? imageUrl { get; set; }
        public string? PdfFileURL { get ; set ; }
        public byte[]? PdfData { get; set; }
        public string? Color { get; set; }
        public Guid? UnitID { get; set; }
        public string? Unit { get; set; }
        //============= static data=========================
        public decimal? Weight { get; set; }
        public string? MaxingRatio { get; set; }

        /// <summary>
        /// ThreadNumber and ManufacturingCompany are non-nullable strings with no initializer or
        /// required modifier, so they read null until set.
        /// </summary>
        public string ThreadNumber { get; set; }
        public string ManufacturingCompany { get; set; } //الشركه المصنعه
        public int MinimumOrder { get; set; }
        public ItemType? Type { get; set; }
        public Guid CategoryID { get; set; }
        /// <summary>
        /// No initializer, so this collection is null until assigned.
        /// </summary>
        public ICollection<ItemManufacturingDetailsDto> ItemManufacturingDetails { get; set; }
        // Filled by the foreign GetOneItemWithDetailsFromStockRecords (CategoryName and UnitName
        // also by GetOneItemWithDetailsAsync).
        public bool IsLocked { get; set; }
        public bool IsMuslinCloth { get; set; }
        public bool IsStopDealing { get; set; }
        public string? NameEn { get; set; }
        public Guid AccountID { get; set; }
        public long AccountNO { get; set; }
        public string? AccountName { get; set; }
        public string? CategoryName { get; set; }
        public string? UnitName { get; set; }
        public string? Hint { get; set; }
        public decimal CountBalance { get; set; }
        public List<ItemQualityDto>? ItemQualityList { get; set; }
        public List<ItemQuantityDTO>? ItemQuantityList { get; set; }
        public List<ItemFieldDTO>? ItemFieldList { get; set; }
        public List<ItemExportDTO>? ItemExportList { get; set; }
        public List<ItemFileDTO>? ItemFileList { get; set; }
        public List<ItemPurchaseRequestDTO>? ItemPurchaseRequestList { get; set; }
        public List<ItemBarCodesDTO>? ItemBarCodesList { get; set; }

    }

    /// <summary>
    /// One item category's percentage share; a collection of these describes a mix, as ItemDto and
    /// the lot DTOs use it.
    /// </summary>
    public class ItemManufacturingDetailsDto
    {
        public decimal Percent { get; set; }
        public Guid ItemCategoryID { get; set; } // doesn't required.
        public string ItemCategoryName { get; set; }
    }
}
