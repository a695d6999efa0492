/*
 * Writes an audit row for each tracked entity change as part of the same save. The synchronous and
 * asynchronous save hooks both scan the change tracker before the base save runs and skip
 * unchanged, detached and excluded-table entries. Each remaining entity gets one UserTransaction
 * stamped with the current HTTP user's id, the table, the entity's key and a few common fields.
 * Because the rows are added before saving, they go out in the same SaveChanges call as the
 * changes they describe.
 */
using DomainServices.Entities.General;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.Utilities;

public class AuditSaveChangesInterceptor : SaveChangesInterceptor
{
    /// <summary>
    /// Source of the acting user. Its HttpContext is null outside a request, and audit rows then
    /// get an empty user id.
    /// </summary>
    private readonly IHttpContextAccessor _httpContextAccessor;

    // This array defines which tables are excluded (case-sensitive, matching database table names)
    private readonly List<string> _excludedTables = new List<string>
    {
        // Framework - Identity - Jobs Tables
        "__EFMigrationsHistory", "AspNetRoles", "AspNetUsers", "AspNetRoleClaims", "AspNetUserClaims", "AspNetUserLogins",
        "AspNetUserRoles", "AspNetUserTokens", "Schema", "Job", "State", "JobParameter", "JobQueue", "Server", "List", "Set",
        "Counter", "Hash", "AggregatedCounter", "EntryNoteLines", "ExitNoteLines", "PurchaseOrderLines", "TransparentInvoiceLinesSparePart", "salesInvoiceLineSparePart", "ItemManufacturingDetails", "lot_PackingMaterials", "ManufacturingItemResults", "Transparent_InvoiceLines" ,"manufacturingInvoiceLines","PershiedSettlement_PershiedMaterials","PershiedSettlement_RawMaterials",

        // Framework - System Tables
        "sysdiagrams",
        "Version",
        "SparePartStockFifo",
        "SparePartStockFifoDetails",
        "SparePartStock",
        "Lot_MixingRatio",
        "ManufacturingStockTransaction",
        "ItemStockHistory",
        "ItemStock",
        // => Framework -  other Tables
        "MainInvoiceLine_InPuts",
        "MainInvoiceLine_OutPuts",
        "Screens",
        "LotItems"
    };

    public AuditSaveChangesInterceptor(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    public override InterceptionResult<int> SavingChanges(
        DbContextEventData eventData,
        InterceptionResult<int> result)
    {
        if (eventData.Context != null)
        {
            AddAuditLogs(eventData.Context);
        }

        return base.SavingChanges(eventData, result);
    }

    public override ValueTask<InterceptionResult<int>> SavingChangesAsync(
        DbContextEventData eventData,
        InterceptionResult<int> result,
        CancellationToken cancellationToken = default)
    {
        var context = eventData.Context;
        if (context == null)
        {
            return base.SavingChangesAsync(eventData, result, cancellationToken);
        }

        // The audit work runs synchronously even on the async path, since the rows only need to be
        // in the tracker before the base call.
        AddAuditLogs(context);

        return base.SavingChangesAsync(eventData, result, cancellationToken);
    }

    private void AddAuditLogs(DbContext context)
    {
        var auditLogs = CreateAuditLogs(context);
        if (auditLogs.Any())
        {
            // These rows are added after the scan, so they are not themselves audited, and they
            // are saved with the batch that raised them.
            context.Set<UserTransaction>().AddRange(auditLogs);
        }
    }

    private List<UserTransaction> CreateAuditLogs(DbContext context)
    {
        // Refreshes entry states first so that entities edited in place show as Modified in the
        // scan below.
        context.ChangeTracker.DetectChanges();

        var auditLogs = new List<UserTransaction>();

        // Get the current user from HttpContext
        var httpContext = _httpContextAccessor.HttpContext;
        var username = httpContext?.User?.Identity?.Name; // Might be null in background or non-auth requests
        var userIdStr = httpContext?.User?.FindFirst(System.Security.Claims.ClaimTypes.NameIdentifier)?.Value;
        Guid userId = Guid.Empty;
        // A missing claim, or one that isn't a Guid, leaves userId as Guid.Empty.
        Guid.TryParse(userIdStr, out userId);

        foreach (var entry in context.ChangeTracker.Entries())
        {
            var tableName = entry.Metadata.GetTableName();

            // The table check is an exact, case-sensitive match against the excluded list, so a
            // table whose name differs only in letter case is still audited. Entities with no
            // table name are skipped.
            if (entry.State != EntityState.Detached &&
                entry.State != EntityState.Unchanged &&
                entry.Entity is not UserTransaction &&
                tableName != null && !_excludedTables.Contains(tableName))
            {
                // Only the first key property is read. A non-Guid key such as an int 42 gives the
                // string "42", which fails to parse, so EntryID stays null.
                var primaryKeyProp = entry.Properties.FirstOrDefault(p => p.Metadata.IsPrimaryKey());
                Guid? entryId = null;

                if (primaryKeyProp != null && primaryKeyProp.CurrentValue != null)
                {
                    if (Guid.TryParse(primaryKeyProp.CurrentValue.ToString(), out Guid parsedId))
                    {
                        entryId = parsedId;
                    }
                }

                object? type = null;
                bool isDeleted = false;
                long no = 0;
                string name = null;

                // Safe helper function to extract properties from heterogeneous Entity Framework generics
                TryGetPropertyValue(entry, "Type", out type);
                // A soft delete that sets IsDeleted to true arrives as Modified but is logged as
                // Deleted below.
                TryGetPropertyValue(entry, "IsDeleted", out isDeleted);
                TryGetPropertyValue(entry, "No", out no);
                TryGetPropertyValue(entry, "Name", out name);

                switch (tableName)
                {
                    // Vendor rows take their type from IsVendor instead: true gives 1, and false
                    // or a missing property gives 0.
                    case "Vendor":
                        bool isVendor; 
                        TryGetPropertyValue(entry, "IsVendor", out isVendor);
                        type = isVendor ? 1 : 0;
                        break;
                    // Item and ItemCategory rows never record a type, even when they have a Type
                    // property.
                    case "Item":
                        type = null;
                        break;
                    case "ItemCategory":
                        type = null;
                        break;
                }

                // The ActionType cast maps by number, so EntityLogState's values must match
                // EntityState's for Added, Modified and Deleted. A No of 0 and a missing Type are
                // both stored as null.
                var audit = new UserTransaction
                {
                    EntryID = entryId,
                    TableName = tableName,
                    Type = type != null ? Convert.ToInt32(type) : null,
                    ActionType = isDeleted ? EntityLogState.Deleted : (EntityLogState)entry.State,
                    Timestamp = DateTime.Now,
                    No = no != 0 ? no : null,
                    UserId = userId,
                    Name = name,
                    Changes = ""
                };

                auditLogs.Add(audit);
            }
        }

        return auditLogs;
    }

    /// <summary>
    /// Reads a named property from the entry, falling back to the original value when the current
    /// one is null, and converts it with Convert.ChangeType. A missing property, a null value or a
    /// failed conversion returns false and leaves the default, such as false, 0 or null. Example:
    /// an int No of 15 converts to the long 15.
    /// </summary>
    private bool TryGetPropertyValue<T>(EntityEntry entry, string propertyName, out T value)
    {
        value = default!;
        var property = entry.Properties.FirstOrDefault(p => p.Metadata.Name == propertyName);

        if (property == null)
        {
            return false;
        }

        var rawValue = property.CurrentValue ?? property.OriginalValue;
        if (rawValue == null)
        {
            return false;
        }

        try
        {
            value = (T)Convert.ChangeType(rawValue, typeof(T));
            return true;
        }
        catch
        {
            return false;
        }
    }
}
