using DomainServices.Entities.General;
using System.Threading.Tasks;

namespace DomainServices.Interface.General
{
    public interface ISettingRepository:IRepositoryBase<Setting>
    {
        /// <summary>
        /// The result selects FIFO costing for spare parts.
        /// </summary>
        Task<bool> UseFifoInSparePart();
        /// <summary>
        /// The settings record; null when there is none.
        /// </summary>
        Task<Setting> GetSetting();
    }
}
