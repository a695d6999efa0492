/*
 * Reads and updates the single WhatsApp settings record through the shared repository base.
 * GetWithDecrypt returns the first record with its stored secret fields AES-decrypted, and
 * UpdateLastSentDate stamps a send time on that same record.
 */
using DomainServices.Entities;
using DomainServices.Interface;
using DomainServices.Interface.Spinning;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using WellaRex.Reports;

namespace Infrastructure.Implementation.Spinning
{
    public class WhatsAppSettingRepository : RepositoryBase<WhatsAppSetting>, IWhatsAppSettingRepository
    {
        /// <summary>
        /// This one AES helper serves every Decrypt call in this repository.
        /// </summary>
        private readonly AESEncryption Aes = new AESEncryption("AES_KEY_PLACEHOLDER_32_CHARS_XXX");

        public WhatsAppSettingRepository(AppDbContext context) : base(context)
        {
        }

        public async Task<WhatsAppSetting?> GetFirstAsync()
        {
            return await base.GetFirstAsync();
        } 
        
        public async Task<WhatsAppSetting?> GetWithDecrypt()
        {
            try
            {
                var retF = await base.GetFirstAsync();
            
                if (retF is not null)
                {
                    // The fields are overwritten on the loaded entity itself, so the returned
                    // object holds the decrypted values.
                    retF.FTPPassword    = Decrypt(retF.FTPPassword);
                    retF.InstanceId     = Decrypt(retF.InstanceId);
                    retF.AccessToken    = Decrypt(retF.AccessToken);
                
                    retF.Service_Expiration_Date    = Decrypt(retF.Service_Expiration_Date);
                }
            
                return retF;    
            }
            catch (Exception _)
            {
                // Any failure while loading or decrypting gives null, the same result as having no
                // record.
                return null;
            }
        }

        // تحديث LastSentDate
        public async Task UpdateLastSentDate(DateTime currentTime)
        {
            var setting = await GetFirstAsync();
            if (setting != null)
            {
                setting.LastSentDate = currentTime;
                await UpdateAsync(setting);
            }
        }

        private string Decrypt(string text) 
        {
            // Null and empty both pass this test: null?.Length gives null and null > 0 is false,
            // while 0 > 0 is also false, so either case returns empty without calling the
            // decryptor.
            if (text?.Length > 0 == false)
            {
                return ""; 
            }
            return Aes.Decryption(text);
        }
    }
}
