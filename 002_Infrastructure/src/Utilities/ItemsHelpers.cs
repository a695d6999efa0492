using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Infrastructure
{
    /// <summary>
    /// String and enum helpers the item repositories call.
    /// </summary>
    public static class ItemsExtensions
    {
        /// <summary>
        /// True when every word of the search text appears in the value, ignoring case and the
        /// Arabic letter forms that are typed interchangeably (alef forms, taa marbuta, alef
        /// maksura). An empty search matches everything.
        /// </summary>
        public static bool ArSearch(this string search, string value)
        {
            if (string.IsNullOrWhiteSpace(search)) return true;
            if (value == null) return false;
            var text = NormalizeArabic(value.ToLower());
            return NormalizeArabic(search.ToLower())
                .Split(' ', StringSplitOptions.RemoveEmptyEntries)
                .All(word => text.Contains(word));
        }

        private static string NormalizeArabic(string text) =>
            text.Replace('أ', 'ا').Replace('إ', 'ا').Replace('آ', 'ا').Replace('ة', 'ه').Replace('ى', 'ي');

        /// <summary>
        /// The [Display(Name)] of the enum value, or its name when it has none.
        /// </summary>
        public static string GetDisplayName(this Enum value) =>
            value.GetType().GetField(value.ToString())?.GetCustomAttribute<DisplayAttribute>()?.GetName() ?? value.ToString();

        /// <summary>
        /// The [Description] of the enum value, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value) =>
            value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }
}

namespace Infrastructure.TimeShefting
{
    public static class TimeShefting
    {
        /// <summary>
        /// The local calendar date of the given time; null gives today.
        /// </summary>
        public static DateTime GetLaocalDate(DateTime? date) => (date ?? DateTime.Now).ToLocalTime().Date;
    }
}

namespace Infrastructure.Implementation
{
    /// <summary>
    /// Rows of the standard item stock report: on-hand quantity per item.
    /// </summary>
    public static class ItemStockReportGenerator
    {
        public static List<ItemStockListDTO> GenerateReport(List<StandardItemStock> stocks) =>
            stocks.Select(x => new ItemStockListDTO
            {
                ItemID = x.ItemId,
                ItemName = "",
                CategoryName = "",
                TotalQuantity = x.OnHandQuantity
            }).ToList();
    }

    /// <summary>
    /// Stock mutations of the standard-item module; that module's tables are not part of this
    /// product, so asking for them fails plainly.
    /// </summary>
    public static class StockRepository
    {
        public static Task<List<StockMutation>> GetStockMutationDuringAPeriod(ItemStockDuringPeriodFilter filter) =>
            throw new NotSupportedException("Stock mutations of standard items are not kept by this product.");
    }
}
