/*
 * Stores the settings for sending messages through a WhatsApp API and the list of recipient
 * numbers. WhatsAppSetting groups the API address, the service expiry, optional FTP upload
 * settings, instance and token credentials, and the daily report schedule. WhatsAppNumber holds
 * one recipient with a flag for each message kind plus an overall Enabled switch.
 */
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Entities
{
    public class WhatsAppSetting : BaseEntity
    {
        #region part of  Server URL
        public string? ApiUrl { get; set; }
        /// <summary>
        /// Kept as a string, so any date comparison needs parsing by whatever reads it.
        /// </summary>
        public string? Service_Expiration_Date { get; set; }
        #endregion

        #region 📂 FTP Server Settings (optional, for file upload)
        public string? FTPServerUrl { get; set; }       // مثال: ftp://example.com
        public string? FTPFolder { get; set; }          // مثال: public_html/images
        public string? FTPPassword { get; set; }
        public string? FTPUser { get; set; }
        #endregion

        #region 🔑 WhatsApp API Credentials
        public string? InstanceId { get; set; }         // معرف النسخة
        public string? AccessToken { get; set; }        // توكن الوصول
        #endregion

        #region  Daily Report Sending Time
        public string? Daily_Send_Time { get; set; }    // وقت الإرسال اليومي (مثال: "08:00")
        public bool IsDailyReportEnabled { get; set; } // تفعيل التقرير اليومي
        /// <summary>
        /// Nullable, so while it is null no send has been recorded.
        /// </summary>
        public DateTime? LastSentDate { get; set; } // لتخزين تاريخ آخر إرسال
        #endregion

    }

    public class WhatsAppNumber : BaseEntity
    {
        public string? Number { get; set; }
        public string? Name { get; set; }
        public bool User_Login { get; set; }
        public bool SendLot { get; set; }
        public bool Purchase_Order_Add { get; set; }
        public bool Pending_Purchase_Orders { get; set; }
        public bool Daily_Production_Report { get; set; }
        public bool Minimum_Materials { get; set; }
        public bool Minimum_Spare_Parts { get; set; }
        public bool ReadyMaterialGroupedStockAndPershied { get; set; }
        public bool Enabled { get; set; }
    }
}
