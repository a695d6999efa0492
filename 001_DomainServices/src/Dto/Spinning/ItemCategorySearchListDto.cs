/*
 * Carries one item category as a search result row: its key, serial number, required name and an
 * optional type label.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemCategorySearchListDto
    {
        /// <summary>
        /// ID and No default to Guid.Empty and 0, so a row built only with Name carries those
        /// values.
        /// </summary>
        public Guid ID { get; set; }
        public long No { get; set; }
        public required string Name { get; set; }
        public string? TypeName { get; set; } //القطع الرئيسيه - القطع الفرعيه
        public ItemCategorySearchListDto()
        {

        }
    }
}
