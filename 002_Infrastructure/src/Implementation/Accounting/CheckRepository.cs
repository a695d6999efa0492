/*
 * Records cheques and keeps the ledger in step with them. Creating a cheque or changing its status
 * runs inside one database transaction: the cheque row is saved first, then a two-line balanced
 * journal entry is built from the accounts in the first Setting row and the cheque's own accounts,
 * and passed to the journal repository. Any exception from either step rolls the transaction back,
 * so a cheque row is not kept without its entry. Status changes are posted only for fixed
 * old-to-new pairs per cheque type. The read methods project untracked rows to CheckDto, and
 * deletion is limited to cheques still in their starting status.
 */
using DomainServices.Dto.Accounting;
using DomainServices.Entities.Accounting;
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.Accounting;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Infrastructure.Implementation.Accounting
{
    /// <summary>
    /// Builds on RepositoryBase for the generic add, and uses the shared AppDbContext directly for
    /// transactions, lookups and the Setting row.
    /// </summary>
    public class CheckRepository : RepositoryBase<Check>, ICheckRepository
    {
        private readonly AppDbContext _context;
        /// <summary>
        /// Receives the finished JournalEntry objects; this class only decides the account lines
        /// and never writes entries itself.
        /// </summary>
        private readonly IJournalRepository _journalRepository;
        private readonly ILogger<CheckRepository> _logger;

        public CheckRepository(
            AppDbContext context, 
            IJournalRepository journalRepository,
            ILogger<CheckRepository> logger) : base(context)
        {
            _context = context;
            _journalRepository = journalRepository;
            _logger = logger;
        }

        public async Task<Check> CreateCheckAsync(CreateCheckDto input)
        {
            // The transaction covers both the cheque insert and the journal posting, so a failure
            // while building the entry also removes the freshly saved cheque.
            using var transaction = await _context.Database.BeginTransactionAsync();
            try
            {
                // The starting status depends only on the type: Receivable starts as Received,
                // anything else as Issued. These are the only statuses the status-change postings
                // start from and the only ones DeleteCheckAsync accepts.
                var check = new Check
                {
                    CheckNumber = input.CheckNumber,
                    Amount = input.Amount,
                    CurrencyId = input.CurrencyId,
                    ExchangeRate = input.ExchangeRate,
                    DueDate = input.DueDate,
                    IssueDate = input.IssueDate,
                    BankAccountId = input.BankAccountId,
                    TargetAccountId = input.TargetAccountId,
                    Description = input.Description,
                    Type = input.Type,
                    Status = input.Type == CheckType.Receivable ? CheckStatus.Received : CheckStatus.Issued
                };

                // The cheque is saved before the entry is built, so any values the save fills in
                // are already set when CreateLine copies data from it.
                await AddAsync(check);
                await _context.SaveChangesAsync();

                // Create Journal Entry
                await CreateJournalEntryForInitialCheck(check);

                await transaction.CommitAsync();
                return check;
            }
            catch (Exception ex)
            {
                // The error is logged here and then rethrown unchanged after the rollback, so
                // callers still see the original exception.
                _logger.LogError(ex, "Error creating check");
                await transaction.RollbackAsync();
                throw;
            }
        }

        public async Task<Check> UpdateCheckStatusAsync(UpdateCheckStatusDto input)
        {
            // The status update, optional account changes and the posting share one transaction,
            // so a rejected transition or a missing setting leaves the cheque exactly as it was.
            using var transaction = await _context.Database.BeginTransactionAsync();
            try
            {
                // FindAsync returns a tracked entity, which is what lets the RowVersion override
                // below take part in the save.
                var check = await _context.Checks.FindAsync(input.CheckId);
                if (check == null) throw new KeyNotFoundException("الشيك غير موجود");

                // Replacing the original RowVersion with the caller's copy makes the save compare
                // against the version the caller last read. A stale copy then ends in the
                // DbUpdateConcurrencyException branch rather than silently overwriting another
                // user's change.
                if (input.RowVersion != null)
                {
                    _context.Entry(check).Property(x => x.RowVersion).OriginalValue = input.RowVersion;
                }

                // The old status is kept because the journal rules depend on the pair of old and
                // new status, not on the new one alone.
                var oldStatus = check.Status;
                check.Status = input.NewStatus;

                // A null BankAccountId in the input keeps the stored bank account; it is set
                // before the posting, so a Collected or Settled change can supply the bank in the
                // same call.
                if (input.BankAccountId.HasValue)
                    check.BankAccountId = input.BankAccountId;

                // The endorsement date comes from ActionDate only when an endorsement account is
                // given; otherwise the stored endorsement fields stay untouched.
                if (input.EndorsedToAccountId.HasValue)
                {
                    check.EndorsedToAccountId = input.EndorsedToAccountId;
                    check.EndorsedDate = input.ActionDate;
                }

                _context.Checks.Update(check);
                // Saving happens before the transition is checked, so an invalid transition throws
                // after this point and relies on the rollback in the general catch to undo the
                // status change.
                await _context.SaveChangesAsync();

                // Create Journal Entry for Status Change
                await CreateJournalEntryForStatusChange(check, oldStatus, input.NewStatus, input.ActionDate);

                await transaction.CommitAsync();
                return check;
            }
            catch (DbUpdateConcurrencyException)
            {
                // Concurrency conflicts are rolled back and turned into an
                // InvalidOperationException with a reload message, without being logged like other
                // errors.
                await transaction.RollbackAsync();
                throw new InvalidOperationException("بواسطة مستخدم آخر قام بتعديل هذا الشيك أثناء عملك عليه. يرجى إعادة تحميل البيانات والمحاولة مرة أخرى.");
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error updating check status");
                await transaction.RollbackAsync();
                throw;
            }
        }

        /// <summary>
        /// Every filter is optional; with no arguments all cheques are returned.
        /// </summary>
        public async Task<IEnumerable<CheckDto>> GetChecksAsync(
            CheckType? type = null,
            CheckStatus? status = null,
            DateTime? from = null,
            DateTime? to = null)
        {
            // The four navigation properties are included so the projection can read the currency
            // and account names.
            var query = _context.Checks.AsNoTracking()
                .Include(c => c.Currency)
                .Include(c => c.TargetAccount)
                .Include(c => c.BankAccount)
                .Include(c => c.EndorsedToAccount)
                .AsQueryable();

            // Each supplied filter narrows the query, and together they combine with AND.
            if (type.HasValue) query = query.Where(c => c.Type == type.Value);
            if (status.HasValue) query = query.Where(c => c.Status == status.Value);
            // Both bounds are inclusive and compare the full IssueDate. For example, to =
            // 2024-05-31 00:00 drops a cheque issued that day at 10:00.
            if (from.HasValue) query = query.Where(c => c.IssueDate >= from.Value);
            if (to.HasValue) query = query.Where(c => c.IssueDate <= to.Value);

            // The projection runs in the database and turns a missing related row into an empty
            // string, whereas GetCheckByIdAsync returns null names in the same case.
            return await query.Select(c => new CheckDto
            {
                ID = c.ID,
                CheckNumber = c.CheckNumber,
                Amount = c.Amount,
                CurrencyId = c.CurrencyId,
                CurrencyName = c.Currency != null ? c.Currency.Name : "",
                DueDate = c.DueDate,
                IssueDate = c.IssueDate,
                BankAccountId = c.BankAccountId,
                BankAccountName = c.BankAccount != null ? c.BankAccount.Name : "",
                TargetAccountId = c.TargetAccountId,
                TargetAccountName = c.TargetAccount != null ? c.TargetAccount.Name : "",
                EndorsedToAccountId = c.EndorsedToAccountId,
                EndorsedToAccountName = c.EndorsedToAccount != null ? c.EndorsedToAccount.Name : "",
                EndorsedDate = c.EndorsedDate,
                Status = c.Status,
                Description = c.Description,
                Type = c.Type,
                RowVersion = c.RowVersion
            }).ToListAsync();
        }

        public async Task<CheckDto> GetCheckByIdAsync(Guid id)
        {
            // The entity is loaded in full and mapped in memory, so a missing currency or account
            // gives a null name here instead of an empty string.
            var c = await _context.Checks.AsNoTracking()
                .Include(c => c.Currency)
                .Include(c => c.TargetAccount)
                .Include(c => c.BankAccount)
                .Include(c => c.EndorsedToAccount)
                .FirstOrDefaultAsync(x => x.ID == id);

            // A null return, not an exception, is how callers learn the id does not exist.
            if (c == null) return null;

            return new CheckDto
            {
                ID = c.ID,
                CheckNumber = c.CheckNumber,
                Amount = c.Amount,
                CurrencyId = c.CurrencyId,
                CurrencyName = c.Currency?.Name,
                DueDate = c.DueDate,
                IssueDate = c.IssueDate,
                BankAccountId = c.BankAccountId,
                BankAccountName = c.BankAccount?.Name,
                TargetAccountId = c.TargetAccountId,
                TargetAccountName = c.TargetAccount?.Name,
                EndorsedToAccountId = c.EndorsedToAccountId,
                EndorsedToAccountName = c.EndorsedToAccount?.Name,
                EndorsedDate = c.EndorsedDate,
                Status = c.Status,
                Description = c.Description,
                Type = c.Type,
                RowVersion = c.RowVersion
            };
        }

        public async Task<bool> DeleteCheckAsync(Guid id)
        {
            // Returns false for an unknown id and throws for a cheque that has moved past its
            // starting status, so callers get two distinct outcomes.
            var check = await _context.Checks.FindAsync(id);
            if (check == null) return false;

            // يمكن فقط حذف الشيكات التي لم يتم ترحيلها أو تغيير حالتها (طالما لم يتم تحصيلها أو تداولها)
            if (check.Status != CheckStatus.Received && check.Status != CheckStatus.Issued)
                throw new InvalidOperationException("لا يمكن حذف شيك تم تغيير حالته، يرجى إلغاؤه بدلاً من ذلك.");

            // The removal is saved on its own, with no transaction and no journal posting in this
            // method.
            _context.Checks.Remove(check);
            await _context.SaveChangesAsync();
            return true;
        }

        /// <summary>
        /// Posts the opening entry for a new cheque; it throws if the Setting row or the required
        /// default cheque account is missing, which rolls back the caller's insert.
        /// </summary>
        private async Task CreateJournalEntryForInitialCheck(Check check)
        {
            // Only the first Setting row is read, and without an ordering, so a single settings
            // row is assumed.
            var settings = await _context.Setting.AsNoTracking().FirstOrDefaultAsync();
            if (settings == null) throw new Exception("يجب إكمال الإعدادات");

            // The entry is created as Posted with the cheque's issue date, currency and exchange
            // rate; each line repeats the currency and rate through CreateLine.
            var entry = new JournalEntry
            {
                Date = check.IssueDate,
                Description = $"شيك {(check.Type == CheckType.Receivable ? "قبض" : "دفع")}: {check.CheckNumber} - {check.Description}",
                ReferenceNumber = check.CheckNumber,
                JournalEntryType = JournalEntryType.Checks,
                Status = JournalEntryStatus.Posted,
                CurrencyId = check.CurrencyId,
                ExchangeRate = check.ExchangeRate,
                Lines = new List<JournalEntryLine>()
            };

            // For an amount of 500, a receivable cheque debits the receivable-cheques account 500
            // and credits the customer account 500. A payable cheque debits the supplier account
            // 500 and credits the payable-cheques account 500.
            if (check.Type == CheckType.Receivable)
            {
                // سند قيد القبض: من حـ/ شيكات أوراق قبض (مدين) - إلى حـ/ العميل (دائن)
                if (!settings.DefaultChecksReceivableAccountId.HasValue)
                    throw new Exception("حساب الشيكات الواردة غير محدد في الإعدادات");

                // The default account is required and checked first, but the customer line is
                // added only when the cheque has a target account.
                entry.Lines.Add(CreateLine(settings.DefaultChecksReceivableAccountId.Value, check.Amount, 0, check, "أوراق قبض"));

                // دائن: حساب العميل
                if (check.TargetAccountId.HasValue)
                    entry.Lines.Add(CreateLine(check.TargetAccountId.Value, 0, check.Amount, check, "دفع عميل (شيك)"));
            }
            else
            {
                // سند قيد الدفع: من حـ/ المورد (مدين) - إلى حـ/ شيكات أوراق دفع (دائن)
                if (!settings.DefaultChecksPayableAccountId.HasValue)
                    throw new Exception("حساب الشيكات الصادرة غير محدد في الإعدادات");

                // Without a target account only the payable-cheques line is built, which falls
                // short of the two-line minimum below.
                if (check.TargetAccountId.HasValue)
                    entry.Lines.Add(CreateLine(check.TargetAccountId.Value, check.Amount, 0, check, "دفع مورد (شيك)"));

                entry.Lines.Add(CreateLine(settings.DefaultChecksPayableAccountId.Value, 0, check.Amount, check, "أوراق دفع"));
            }

            // With a single line the entry would not balance, so nothing is posted; the cheque
            // itself stays saved.
            if (entry.Lines.Count >= 2)
                await _journalRepository.CreateEntry(entry);
        }

        /// <summary>
        /// Maps each supported old-to-new status pair to one debit line and one credit line of the
        /// full amount. Each branch checks first that both accounts it needs are present, and
        /// throws before building any line if one is missing.
        /// </summary>
        private async Task CreateJournalEntryForStatusChange(Check check, CheckStatus oldStatus, CheckStatus newStatus, DateTime date)
        {
            // The Setting row is read again here, not passed from the caller, so each posting uses
            // the current settings.
            var settings = await _context.Setting.AsNoTracking().FirstOrDefaultAsync();
            if (settings == null) throw new Exception("إعدادات المحاسبة غير موجودة");

            // The entry is dated with the action date from the request, not the cheque's issue or
            // due date, and the description records both statuses.
            var entry = new JournalEntry
            {
                Date = date,
                Description = $"تغيير حالة الشيك ({oldStatus} -> {newStatus}): {check.CheckNumber}",
                ReferenceNumber = check.CheckNumber,
                JournalEntryType = JournalEntryType.Checks,
                Status = JournalEntryStatus.Posted,
                CurrencyId = check.CurrencyId,
                ExchangeRate = check.ExchangeRate,
                Lines = new List<JournalEntryLine>()
            };

            // قيود أوراق القبض
            if (check.Type == CheckType.Receivable)
            {
                // أ) تحت التحصيل (إيداع الشيك في البنك للتحصيل)
                if (oldStatus == CheckStatus.Received && newStatus == CheckStatus.UnderCollection)
                {
                    // Depositing moves the amount from the receivable-cheques account to the
                    // under-collection account, so both defaults must be configured.
                    if (!settings.DefaultChecksUnderCollectionAccountId.HasValue)
                        throw new Exception("حساب شيكات تحت التحصيل غير محدد في الإعدادات");
                    if (!settings.DefaultChecksReceivableAccountId.HasValue)
                        throw new Exception("حساب شيكات القبض غير محدد في الإعدادات");

                    // مدين: شيكات تحت التحصيل (أصل جاري)
                    entry.Lines.Add(CreateLine(settings.DefaultChecksUnderCollectionAccountId.Value, check.Amount, 0, check, "شيكات تحت التحصيل"));
                    // دائن: أوراق قبض (لتخفيف رصيد الشيكات المعلقة وتحويلها لشيكات قيد التحصيل)
                    entry.Lines.Add(CreateLine(settings.DefaultChecksReceivableAccountId.Value, 0, check.Amount, check, "أوراق قبض (تسوية)"));
                }
                // ب) تم التحصيل (دخول الشيك البنك - جاري عميل/شيك)
                else if (oldStatus == CheckStatus.UnderCollection && newStatus == CheckStatus.Collected)
                {
                    // This pair applies only after an UnderCollection step, so a Received cheque
                    // cannot go straight to Collected.
                    if (!settings.DefaultChecksUnderCollectionAccountId.HasValue)
                        throw new Exception("حساب شيكات تحت التحصيل غير محدد في الإعدادات");
                    // The bank account may come from this same update, set from the input before
                    // the posting is built.
                    if (!check.BankAccountId.HasValue)
                        throw new Exception("لم يتم تحديد حساب البنك للتحصيل");

                    // مدين: حساب البنك المحدد (إيداع)
                    entry.Lines.Add(CreateLine(check.BankAccountId.Value, check.Amount, 0, check, "إيداع بنكي"));
                    // دائن: شيكات تحت التحصيل (تخلص من الأصل الجاري لأنه أصبح نقداً/بنكاً)
                    entry.Lines.Add(CreateLine(settings.DefaultChecksUnderCollectionAccountId.Value, 0, check.Amount, check, "شيكات تحت التحصيل (محصلة)"));
                }
                // ج) شيك مرتجع (شيك ارتد بنسخة إلى حساب العميل)
                else if (oldStatus == CheckStatus.UnderCollection && newStatus == CheckStatus.Returned)
                {
                    // A bounced cheque is charged back to the customer through TargetAccountId,
                    // which reverses the under-collection balance.
                    if (!settings.DefaultChecksUnderCollectionAccountId.HasValue)
                        throw new Exception("حساب شيكات تحت التحصيل غير محدد في الإعدادات");
                    if (!check.TargetAccountId.HasValue)
                        throw new Exception("حساب العميل غير موجود");

                    // مدين: حساب العميل (إعادة الشيك إليه) - إلغاء تحصيل
                    entry.Lines.Add(CreateLine(check.TargetAccountId.Value, check.Amount, 0, check, "شيك مرفوض (إرجاع للعميل)"));
                    // دائن: شيكات تحت التحصيل
                    entry.Lines.Add(CreateLine(settings.DefaultChecksUnderCollectionAccountId.Value, 0, check.Amount, check, "شيكات تحت التحصيل (إرجاع)"));
                }
                // د) تجيير الشيك (تسليم الشيك لطرف آخر مقابل سداد دين للطرف الآخر)
                else if (oldStatus == CheckStatus.Received && newStatus == CheckStatus.Endorsed)
                {
                    // Endorsing pays a supplier with a received cheque: the endorsee is debited
                    // and the receivable-cheques balance is cleared.
                    if (!settings.DefaultChecksReceivableAccountId.HasValue)
                        throw new Exception("حساب شيكات القبض غير محدد في الإعدادات");
                    // EndorsedToAccountId is set from the input earlier in the same update when
                    // provided, so it can be supplied with the status change.
                    if (!check.EndorsedToAccountId.HasValue)
                        throw new Exception("لم يتم تحديد الحساب المجير له (المورد)");

                    // مدين: حساب المورد (إغلاق الدين عليه بالشيك)
                    entry.Lines.Add(CreateLine(check.EndorsedToAccountId.Value, check.Amount, 0, check, "تجيير شيك"));
                    // دائن: أوراق قبض (إخلاء مسؤوليتنا وإقفال رصيد الشيكات المعلقة)
                    entry.Lines.Add(CreateLine(settings.DefaultChecksReceivableAccountId.Value, 0, check.Amount, check, "أوراق قبض (مجيرة)"));
                }
                // هـ) إرجاع شيك مجير (استرداد الشيك من الطرف المجير له لأنه لم يحصل)
                else if (oldStatus == CheckStatus.Endorsed && newStatus == CheckStatus.Returned)
                {
                    // This reverses the endorsement branch line for line: the receivable-cheques
                    // account is debited back and the endorsee credited.
                    if (!settings.DefaultChecksReceivableAccountId.HasValue)
                        throw new Exception("حساب شيكات القبض غير محدد في الإعدادات");
                    if (!check.EndorsedToAccountId.HasValue)
                        throw new Exception("الحساب المجير له غير موجود");

                    // مدين: أوراق قبض (إعادة ادراجها ضمن الشيكات المعلقة)
                    entry.Lines.Add(CreateLine(settings.DefaultChecksReceivableAccountId.Value, check.Amount, 0, check, "ارتجاع شيك مجير (دخول الصندوق)"));
                    // دائن: حساب المورد (تخفيف الدين عليه لأنه ارتد)
                    entry.Lines.Add(CreateLine(check.EndorsedToAccountId.Value, 0, check.Amount, check, "ارتجاع شيك مجير (عكسي)"));
                }
                // و) إرجاع شيك قيد الانتظار للعميل مباشرة (لم يودع بعد)
                else if (oldStatus == CheckStatus.Received && newStatus == CheckStatus.Returned)
                {
                    // A cheque handed back before deposit reverses the creation entry: the
                    // customer is debited and the receivable-cheques account credited.
                    if (!settings.DefaultChecksReceivableAccountId.HasValue)
                        throw new Exception("حساب شيكات القبض غير محدد في الإعدادات");
                    if (!check.TargetAccountId.HasValue)
                        throw new Exception("حساب العميل غير موجود");

                    // مدين: حساب العميل
                    entry.Lines.Add(CreateLine(check.TargetAccountId.Value, check.Amount, 0, check, "إرجاع شيك للعميل"));
                    // دائن: أوراق قبض
                    entry.Lines.Add(CreateLine(settings.DefaultChecksReceivableAccountId.Value, 0, check.Amount, check, "أوراق قبض (مرتجعة)"));
                }
            }
            // قيود أوراق الدفع
            else
            {
                // أ) تسوية الشيك (صرف الشيك المصدر بنكياً وإقفاله)
                if (oldStatus == CheckStatus.Issued && newStatus == CheckStatus.Settled)
                {
                    // Settling an issued cheque moves the amount from the payable-cheques account
                    // to the bank, so the bank account must be set by now.
                    if (!settings.DefaultChecksPayableAccountId.HasValue)
                        throw new Exception("حساب الشيكات الصادرة غير محدد في الإعدادات");
                    // As with collection, the bank account may have been supplied in the same
                    // status update.
                    if (!check.BankAccountId.HasValue)
                        throw new Exception("لم يتم تحديد حساب البنك للصرف");

                    // مدين: أوراق دفع (طرح الشيكات المعلقة)
                    entry.Lines.Add(CreateLine(settings.DefaultChecksPayableAccountId.Value, check.Amount, 0, check, "أوراق دفع (مسواة)"));
                    // دائن: حساب البنك المخصوم منه
                    entry.Lines.Add(CreateLine(check.BankAccountId.Value, 0, check.Amount, check, "صرف بنكي"));
                }
                // ب) إرجاع شيك صادر مرتد من البنك (خصمنا من العميل ولازم نرجعها)
                else if (oldStatus == CheckStatus.Issued && newStatus == CheckStatus.Returned)
                {
                    // A returned issued cheque debits the payable-cheques account and credits the
                    // supplier, which reverses the creation entry.
                    if (!settings.DefaultChecksPayableAccountId.HasValue)
                        throw new Exception("حساب الشيكات الصادرة غير محدد في الإعدادات");
                    if (!check.TargetAccountId.HasValue)
                        throw new Exception("حساب المورد غير موجود");

                    // مدين: أوراق دفع (تصفير المعلق)
                    entry.Lines.Add(CreateLine(settings.DefaultChecksPayableAccountId.Value, check.Amount, 0, check, "ارتجاع شيك صادر"));
                    // دائن: حساب المورد (نرجع الدين زي ما كان)
                    entry.Lines.Add(CreateLine(check.TargetAccountId.Value, 0, check.Amount, check, "حساب المورد (عكسي)"));
                }
            }

            // A change to a status that the branches post for, from a status that none of them
            // starts from, is rejected, so no posting is skipped. Other changes post nothing.
            if (entry.Lines.Count == 0 && oldStatus != newStatus && newStatus is CheckStatus.UnderCollection
                or CheckStatus.Collected or CheckStatus.Returned or CheckStatus.Endorsed or CheckStatus.Settled)
                throw new InvalidOperationException($"لا يمكن تغيير حالة الشيك من {oldStatus} إلى {newStatus}");

            // Status pairs that produce no lines and are not rejected above, such as an unchanged
            // status, leave the journal untouched.
            if (entry.Lines.Count >= 2)
                await _journalRepository.CreateEntry(entry);
        }

        /// <summary>
        /// Builds one line with the amount on one side and zero on the other. The foreign-currency
        /// side is the amount divided by the cheque's rate; for example, a debit of 1000 at rate 4
        /// gives a foreign debit of 250.
        /// </summary>
        private JournalEntryLine CreateLine(Guid accountId, decimal debit, decimal credit, Check check, string desc)
        {
            // A zero or negative rate is replaced by 1 only for the division, so the foreign
            // amount equals the amount, while the line still stores the cheque's original
            // ExchangeRate.
            decimal rate = check.ExchangeRate > 0 ? check.ExchangeRate : 1;
            return new JournalEntryLine
            {
                AccountId = accountId,
                Debit = debit,
                Credit = credit,
                Description = desc,
                CurrencyId = check.CurrencyId,
                ExchangeRate = check.ExchangeRate,
                ForeignDebit = debit == 0 ? 0 : debit / rate,
                ForeignCredit = credit == 0 ? 0 : credit / rate
            };
        }
    }
}
