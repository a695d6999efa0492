/*
 * Cheque record holding its number, amount, currency, issue and due dates, status and type. It has
 * optional links to a bank account, a target account and an endorsement account with an
 * endorsement date.
 */
using DomainServices.Entities.SparePartEntities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DomainServices.Entities.Accounting;
public class Check : BaseEntity
{
    public required string CheckNumber { get; set; }
    public decimal Amount { get; set; }
    public Guid CurrencyId { get; set; }
    public Guid? BankAccountId { get; set; }
    public Account? BankAccount { get; set; }
    public DateTime DueDate { get; set; }
    public DateTime IssueDate { get; set; }

    public Guid? TargetAccountId { get; set; }
    public Account? TargetAccount { get; set; }

    /// <summary>
    /// The endorsement id, account and date are all nullable and set independently, and nothing
    /// here keeps them consistent.
    /// </summary>
    public Guid? EndorsedToAccountId { get; set; }
    public Account? EndorsedToAccount { get; set; }
    public DateTime? EndorsedDate { get; set; }

    public CheckStatus Status { get; set; }
    public string? Description { get; set; }
    public CheckType Type { get; set; }

    [ForeignKey("CurrencyId")]
    public Currency? Currency { get; set; }

    public decimal ExchangeRate { get; set; } = 1; // default 1

    /// <summary>
    /// Concurrency token: EF Core throws DbUpdateConcurrencyException when the stored version no
    /// longer matches the one that was loaded.
    /// </summary>
    [Timestamp] //, Timestamp for Concurrency Control (Optimistic Locking)
    public byte[] RowVersion { get; set; }
}
