/*
 * Carries an item's key and required name for item lists within a category.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemListByCategoryDTO
    {
        public Guid ID { get; set; }
        public required string Name { get; set; }
    }
}
