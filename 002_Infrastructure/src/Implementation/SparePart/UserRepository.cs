/*
 * Creates application users with a full set of permissions and default settings, and wipes
 * transactional data from the spare-part, spinning and accounting tables. AddUser saves in three
 * stages, because the permission and setting rows use user.ID, which is read after the first save.
 * ClearTransaction deletes in a fixed order with saves between groups, then sets every account's
 * current balance to zero.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using DomainServices.Interface;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation.SparePart;
internal class UserRepository : RepositoryBase<User>, IUserRepository
{
    public UserRepository(AppDbContext context) : base(context)
    {
    }
    public async Task AddUser(Guid ID, string Name, string Email)
    {
        User user = new User() { Name = Name, Email = Email, AspUserID = ID };

        _context.User.Add(user);
        // user.ID is read only after this save; every permission row and the setting row below
        // reference it.
        await _context.SaveChangesAsync();
        // Each screen gets one row granting Show, Add, Update and Delete. Print is not assigned,
        // so it keeps the entity's default value.
        foreach (Screen screen in _context.Screens)
        {
            _context.UserPermissions.Add(new UserPermission()
            {
                ScreenID = screen.ID,
                UserID = user.ID,
                Add = true,
                Update = true,
                Delete = true,
                Show = true
            });
        }


        await _context.SaveChangesAsync();
        _context.UserSetting.Add(new UserSetting()
        {
            UserID = user.ID,
            ShowCurrencyEqual = true,
            ShowExchangeRate = true,
            ShowPriceInStockReport = true,
            UserType=UserType.secend
        });
        await _context.SaveChangesAsync();

    }

    public async Task ClearTransaction()
    {
        #region SparePart
        // RemoveRange over a whole DbSet loads every row into the change tracker and marks each
        // one deleted. Nothing reaches the database until the next SaveChangesAsync.
        _context.EntryNotes.RemoveRange(_context.EntryNotes);
        _context.ExitNotes.RemoveRange(_context.ExitNotes);
        _context.ExiteNoteByTechnician.RemoveRange(_context.ExiteNoteByTechnician);
        _context.PurchaseOrder.RemoveRange(_context.PurchaseOrder);
        _context.SalesInvoiceSparePart.RemoveRange(_context.SalesInvoiceSparePart);
        _context.TransparentInvoiceSparePart.RemoveRange(_context.TransparentInvoiceSparePart);
        _context.SparePartStock.RemoveRange(_context.SparePartStock);
        await _context.SaveChangesAsync();
        // ExecuteSqlRaw runs at once against the database, outside the change tracker, after the
        // tracked removals above were saved. Detail rows go before the table named for their
        // header, and the following save has nothing from this statement to write.
        _context.Database.ExecuteSqlRaw("delete from SparePartStockFifoDetails");
        await _context.SaveChangesAsync();
        _context.Database.ExecuteSqlRaw("delete from SparePartStockFifo");
        await _context.SaveChangesAsync();
        #endregion

        #region Spinning
        _context.MainInvoice_InPuts.RemoveRange(_context.MainInvoice_InPuts);
        _context.MainInvoice_OutPuts.RemoveRange(_context.MainInvoice_OutPuts);

        _context.Database.ExecuteSqlRaw("delete from manufacturingInvoiceLines");
        await _context.SaveChangesAsync();
        _context.Database.ExecuteSqlRaw("delete from manufacturingInvoices");
        await _context.SaveChangesAsync();
        _context.PershiedSettlementInvoice.RemoveRange(_context.PershiedSettlementInvoice);
        _context.Transparent_Invoice.RemoveRange(_context.Transparent_Invoice);
        _context.ItemStock.RemoveRange(_context.ItemStock);
        await _context.SaveChangesAsync();
        _context.Lot.RemoveRange(_context.Lot);
        await _context.SaveChangesAsync();
        #endregion

        #region accounting

        // Journal entry lines are deleted and saved before the journal entries themselves.
        _context.JournalEntryLines.RemoveRange(_context.JournalEntryLines);
        await _context.SaveChangesAsync();
        _context.JournalEntries.RemoveRange(_context.JournalEntries);
        await _context.SaveChangesAsync();
        // ForEachAsync streams every account into memory and sets CurrentBalance to 0 on the
        // tracked entity. The next save writes them all, so no account keeps a balance built from
        // the deleted entries.
        await _context.Accounts.ForEachAsync(ut => ut.CurrentBalance = 0);
        await _context.SaveChangesAsync();

        #endregion
    }
}
