/*
 * Ledger account record that can form a tree: each Account may point to a parent Account, hold
 * child Accounts and name a Currency. It also carries a number, name, level, CurrentBalance, type
 * enums and flags, plus a row version for concurrent updates.
 */
using DomainServices.Entities.SparePartEntities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DomainServices.Entities.Accounting;
public class Account : BaseEntity
{
    public long No { get; set; }
    public required string Name { get; set; }

    /// <summary>
    /// A null parent id and a null ParentAccount mean the account has no parent, so it is a root of
    /// the tree.
    /// </summary>
    public Guid? ParentAccountId { get; set; }
    public Guid? CurrencyId { get; set; }


    public bool IsSub { get; set; }

    public int Level { get; set; }
    public decimal CurrentBalance { get; set; }

    public bool IsFinal { get; set; }
    public bool UseJustCurrency { get; set; }

    public AccountType Type { get; set; }
    public FinalAccountType FinalAccountType { get; set; }
    public SubAccountType SubAccountType { get; set; }

    public Guid? RelatedId { get; set; }

    public Account? ParentAccount { get; set; }

  
    public Currency? Currency { get; set; }
    public ICollection<Account>? ChildAccounts { get; set; }

    /// <summary>
    /// EF Core sends the loaded RowVersion in the update's WHERE clause and throws
    /// DbUpdateConcurrencyException when another writer changed the row first.
    /// </summary>
    [Timestamp] //, Timestamp for Concurrency Control (Optimistic Locking)
    public byte[] RowVersion { get; set; }

    // Read only by the foreign parts of FinalAccountingReportRepository; not columns.
    [NotMapped] public string NameA { get; set; }
    [NotMapped] public string NameE { get; set; }
    [NotMapped] public string Path { get; set; }
    /// <summary>
    /// ParentId and CurrencyID are unmapped and separate from ParentAccountId and CurrencyId; the
    /// names differ only in case, so setting one never changes the other.
    /// </summary>
    [NotMapped] public Guid? ParentId { get; set; }
    [NotMapped] public Guid? CurrencyID { get; set; }
    [NotMapped] public bool IsTree { get; set; }
}
