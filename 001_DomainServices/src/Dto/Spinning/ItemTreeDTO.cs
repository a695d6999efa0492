/*
 * Carries one node of an item tree, linked to its parent by ParentId; Name and Type are required,
 * so even a Type of 0 must be set explicitly.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemTreeDTO
    {
        public Guid? ParentId { get; set; }
        public Guid ID { get; set; }
        public long NO { get; set; }
        public required string Name { get; set; }
        public string? Typetree { get; set; }
        public required int Type { get; set; }
        public string? TypeName { get; set; }
    }
}
