/*
 * WhatsApp settings contract. Its GetFirstAsync returns a nullable result and hides the
 * parameterless base one. It also has a GetWithDecrypt variant and UpdateLastSentDate, which takes
 * the current time.
 */
using DomainServices.Entities;
using System;
using System.Threading.Tasks;

namespace DomainServices.Interface.Spinning
{
    public interface IWhatsAppSettingRepository : IRepositoryBase<WhatsAppSetting>
    {
        Task<WhatsAppSetting?> GetFirstAsync();
        Task<WhatsAppSetting?> GetWithDecrypt();
        Task UpdateLastSentDate(DateTime currentTime);
    }
}
