namespace TallaRix
{
    /// <summary>
    /// صنف يحتوي على الإعدادات العامة للبرنامج.
    /// </summary>
    public static class GlobalSettings
    {
        /// <summary>
        /// مفتاح يستخدم لتحديد ما إذا كان النظام المحاسبي مفعّلًا أم لا.
        /// يتحكم هذا المفتاح في تفعيل أو تعطيل الوظائف المرتبطة بالمحاسبة في التطبيق.
        /// </summary>
        public static bool IsAccountingEnabled { get; set; } = false;
    }
}
