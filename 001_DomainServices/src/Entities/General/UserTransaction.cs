/*
 * Record of one change: entry id, user, action, table, type, time, number, name and a required
 * Changes text. The UserTransactionState enum here has implicit values Add 0, Update 1 and Delete
 * 2, so reordering it renumbers them.
 */
using DomainServices.Entities.SparePartEntities;
using System;
using System.ComponentModel.DataAnnotations;

namespace DomainServices.Entities.General;

public enum UserTransactionState { Add, Update, Delete }

public class UserTransaction : BaseEntity
{
    public Guid? EntryID { get; set; }
    public Guid? UserId { get; set; }
    public EntityLogState ActionType { get; set; }
    public string? TableName { get; set; }
    public int? Type { get; set; }
    public DateTime Timestamp { get; set; }
    public long? No { get; set; }
    public string? Name { get; set; }

    /// <summary>
    /// تخزين التغييرات بصيغة JSON لسهولة القراءة
    /// </summary>
    [Required]
    public required string Changes { get; set; }
}
