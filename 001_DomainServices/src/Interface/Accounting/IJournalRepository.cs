/*
 * Journal entry contract on the generic repository. It covers entry create, update, delete and
 * fetch, listing by date range with an optional entry type, number issuing and account balance
 * recalculation. A second group of Sync methods takes documents from the spare-part and spinning
 * entity namespaces, each passed with its lines where the signature includes them.
 */
using DomainServices.Dto.General;
using DomainServices.Entities.Accounting;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface.Accounting
{
    public interface IJournalRepository : IRepositoryBase<JournalEntry>
    {
        Task<JournalEntry> CreateEntry(JournalEntry entry);
        Task<JournalEntry> UpdateEntry(Guid id, JournalEntry entry);
        Task<bool> DeleteEntry(Guid id);
        Task<IEnumerable<JournalEntry>> GetEntries(DateTime from, DateTime to, JournalEntryType? type = null);
        Task<IEnumerable<IDsListDto>> GetIDsList(JournalEntryType? type = null);
        Task<JournalEntry> GetEntryById(Guid id);
        /// <summary>
        /// Numbers are requested per JournalEntryType, so each type can keep its own sequence of
        /// long values.
        /// </summary>
        Task<long> GetNewNo(JournalEntryType type);
        /// <summary>
        /// Takes only an account id and returns no value, so the caller receives no balance from
        /// this call.
        /// </summary>
        Task RecalculateAccountBalance(Guid accountId);

        /// <summary>
        /// Five of the seven Sync methods take a header together with its lines; the manufacturing
        /// and Pershied settlement ones take only the header.
        /// </summary>
        Task SyncPurchaseInvoice(MainInvoice_InPut invoice, IEnumerable<MainInvoiceLine_InPut> lines);
        Task SyncSalesInvoice(SalesInvoiceSparePart invoice, IEnumerable<SalesInvoiceLineSparePart> lines);
        Task SyncMainOutputInvoice(MainInvoice_Output invoice, IEnumerable<MainInvoiceLine_OutPut> lines);
        Task SyncEntryNote(EntryNote invoice, IEnumerable<EntryNoteLines> lines);
        Task SyncExitNote(ExitNote invoice, IEnumerable<ExitNoteLines> lines);
        Task SyncManufacturingInvoice(ManufacturingInvoice invoice);
        Task SyncPershiedSettlementInvoice(PershiedSettlementInvoice invoice);
    }
}
