/*
 * UnitDto returns a unit with its ID, while UnitInputDto carries the same name and spare-part flag
 * without an ID.
 */
namespace DomainServices.Dto.General
{
    public class UnitDto
    {
        public Guid ID { get; set; }
        public string Name { get; set; } = string.Empty;
        public bool IsSparePart { get; set; }
    }

    public class UnitInputDto
    {
        public string Name { get; set; } = string.Empty;
        public bool IsSparePart { get; set; }
    }
}
