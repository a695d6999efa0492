/*
 * Extension helpers for EF Core and LINQ. One runs during model building, after entities are
 * registered, because it reads the model's entity types: it adds an `e.IsDeleted == false` query
 * filter to hierarchy roots that have a bool IsDeleted property, and sets every decimal column to
 * precision 18 with scale 5 or 2. The others apply a predicate only when a condition holds, or
 * swap null for a fallback.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using System.Reflection;

namespace Infrastructure.Utilities
{
    public static class ExtensionMethod
    {
        public static void ApplyGlobalQueryFilters(this ModelBuilder modelBuilder)
        {
            var entityTypes = modelBuilder.Model.GetEntityTypes();
            // 1. قائمة الخصائص التي يجب أن يكون فيها الجدول 5
            List<string> decimal5Properties = new List<string>
            {
                "Weight",
                "RequiredQuantity",
                "ExpectedPerishedweight",
                "Price",
                "Quantity",
                "PriceAfterDiscount",
                "Count",
                "ReelWeight",
                "BagWeight",
                "InputQuantity",
                "OutputQuantity"
            };

            // Materialized once, since the loop and the inner Any check both enumerate it.
            List<IMutableEntityType> typeList = entityTypes.ToList();

            foreach (IMutableEntityType type in typeList)
            {
                Type CLRType = type.ClrType;
                // EF Core accepts query filters only on a hierarchy's root, so derived types are
                // skipped and inherit the root's filter.
                if (type.BaseType == null && !typeList.Any(t => t.ClrType != CLRType && t.ClrType.IsAssignableFrom(CLRType)))
                {
                    PropertyInfo isDeletedProperty = CLRType.GetProperty("IsDeleted");
                    if (isDeletedProperty != null && isDeletedProperty.PropertyType == typeof(bool))
                    {
                        // The lambda is built by hand because the entity type is known only at
                        // runtime.
                        var parameter = Expression.Parameter(CLRType, "e");
                        var filter = Expression.Lambda(
                            Expression.Equal(
                                Expression.Property(parameter, "IsDeleted"),
                                Expression.Constant(false)),
                            parameter);

                        modelBuilder.Entity(CLRType).HasQueryFilter(filter);
                    }
                }

                // 2. ضبط جميع خصائص الأرقام (Decimal)
                foreach (IMutableProperty property in type.GetProperties())
                {
                    // Only exact decimal matches; decimal? properties report a different ClrType
                    // and keep provider defaults.
                    if (property.ClrType == typeof(decimal))
                    {
                        // ضبط الـ Precision: 18 خانة إجماليًا (يسارًا ويمينًا)
                        property.SetPrecision(18);

                        // Case-sensitive name match: Price becomes decimal(18,5), Total becomes
                        // decimal(18,2).
                        if (decimal5Properties.Contains(property.Name))
                        {
                            // تطبيق الضبط الخاص: 5 خانات بعد العلامة العشرية
                            property.SetScale(5);
                        }
                        else
                        {
                            // تطبيق القاعدة الافتراضية: خانتين بعد العلامة العشرية
                            property.SetScale(2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The predicate stays an expression so the provider can translate it; a false condition
        /// returns the query unchanged.
        /// </summary>
        public static IQueryable<T> WhereIf<T>(this IQueryable<T> query, bool condition, Expression<System.Func<T, bool>> predicate)
{
    if (!condition) return query;
    return query.Where(predicate);
}
 public static IEnumerable<T> WhereIf<T>(this IEnumerable<T> query, bool condition, System.Func<T, bool> predicate)
{
    if (!condition) return query;
    return query.Where(predicate);
}
/// <summary>
/// For an unconstrained T, a non-nullable value type never equals null, so obj comes back; for
/// example, a null string with "n/a" yields "n/a".
/// </summary>
public static T IsNull<T>(this T obj, T replace)
        {
            if (obj == null)
            {
                return replace;
            }
            return obj;
        }

    }
}
