/*
 * Pairs a record's Guid identifier with its long number.
 */
namespace DomainServices.Dto.General
{
    public class IDsListDto
    {
        public Guid ID { get; set; }
        public long No { get; set; }
    }
}
