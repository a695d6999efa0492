/*
 * Any entity used with IRepositoryBase must expose a settable Guid ID.
 */
namespace DomainServices.Interface;
public interface IEntity
{
    public Guid ID { get; set; }
}
