/*
 * One node of a spare-part tree, linked to its parent by ParentId, with a number, a required name
 * and a required Type string.
 */
namespace DomainServices.Dto.SparePart;

public class SparePartTreeDTO
{
        public Guid? ParentId { get; set; }
        public Guid ID { get; set; }
        public long NO { get; set; }
        public required string Name { get; set; } = null!;
        public required string Type {get; set;} = null!;
}
