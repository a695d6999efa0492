/*
 * Reads application settings from the first Setting row returned by the base repository.
 */
using DomainServices.Entities.General;
using DomainServices.Interface;
using Infrastructure.Utilities;
using DomainServices.Interface.General;

namespace Infrastructure.Implementation.SparePart
{
    public class SettingRepository : RepositoryBase<Setting>, ISettingRepository
    {
        public SettingRepository(AppDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns false when no setting row exists, and otherwise returns that row's spare-part
        /// FIFO flag.
        /// </summary>
        public async Task<bool> UseFifoInSparePart()
        {
            var inv = await GetFirstAsync();

            if (inv == null)
            {
                return false;
            }
            return inv.UseFifoInSparePart;
        }

        public async Task<Setting> GetSetting() => await GetFirstAsync();
    }
}
