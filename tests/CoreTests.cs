/*
 * Tests the generic repository behind the entity services: adding, updating, soft and hard
 * deleting, duplicate checks and usage checks. They also cover the audit rows written on each save
 * and the seeding that runs after migration. Each test takes repositories and the AppDbContext
 * from a fixture scope over the shared database. The first test reads back in a second scope, so
 * it sees stored rows rather than entities the first scope still tracks.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Tests.Support;
using Xunit;

public class CoreTests : IClassFixture<DbFixture>
{
    private readonly DbFixture _fixture;
    public CoreTests(DbFixture fixture) => _fixture = fixture;

    [Fact]
    public async Task Generic_repository_adds_updates_soft_deletes_and_reads_back()
    {
        // IDs are carried out of the first scope so the second can look the rows up afresh.
        Guid keptId, removedId;
        using (var scope = _fixture.CreateScope())
        {
            var repo = scope.ServiceProvider.GetRequiredService<IRepositoryBase<Warehouse>>();
            var kept = new Warehouse { Name = "CRUD main" };
            var removed = new Warehouse { Name = "CRUD spare" };
            // The IDs are read from the entities right after the save.
            Assert.True(await repo.AddRangeAsync(new[] { kept, removed }));
            keptId = kept.ID; removedId = removed.ID;

            var loaded = await repo.GetByIDAsync(keptId);
            loaded.Name = "CRUD main renamed";
            Assert.True(await repo.UpdateAsync(loaded));
            // RemoveAsync soft-deletes: the row is marked IsDeleted and then drops out of normal
            // queries.
            Assert.True(await repo.RemoveAsync(await repo.GetByIDAsync(removedId)));
        }

        using (var scope = _fixture.CreateScope())
        {
            var repo = scope.ServiceProvider.GetRequiredService<IRepositoryBase<Warehouse>>();
            // In the new scope, only the renamed warehouse matches the prefix; the removed one is
            // hidden from GetAllAsync, GetByIDAsync, CheckIdExist and CountAsync alike.
            var names = (await repo.GetAllAsync(x => x.Name.StartsWith("CRUD"))).Select(x => x.Name).ToList();
            Assert.Equal(new[] { "CRUD main renamed" }, names);
            Assert.Null(await repo.GetByIDAsync(removedId));
            Assert.False(await repo.CheckIdExist(removedId));
            Assert.Equal(1, await repo.CountAsync(x => x.Name.StartsWith("CRUD")));

            // The row stays in the table, marked deleted, behind the system filter.
            var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
            var row = await db.Warehouse.IgnoreQueryFilters().SingleAsync(x => x.ID == removedId);
            Assert.True(row.IsDeleted);

            // DeleteRangeAsync removes the rows for good.
            Assert.True(await repo.DeleteRangeAsync(await repo.GetListAsync(x => x.ID == keptId)));
            Assert.False(await db.Warehouse.IgnoreQueryFilters().AnyAsync(x => x.ID == keptId));
        }
    }

    [Fact]
    public async Task Duplicate_check_ignores_the_record_being_edited()
    {
        using var scope = _fixture.CreateScope();
        var repo = scope.ServiceProvider.GetRequiredService<IRepositoryBase<Warehouse>>();
        var first = new Warehouse { Name = "Dup A" };
        await repo.AddAsync(first);
        await repo.AddAsync(new Warehouse { Name = "Dup B" });

        // Passing an ID leaves that record out, so Dup A no longer counts against itself while Dup
        // B still does.
        Assert.True(await repo.IsDuplicateAsync(x => x.Name == "Dup A"));
        Assert.False(await repo.IsDuplicateAsync(x => x.Name == "Dup A", first.ID));
        Assert.True(await repo.IsDuplicateAsync(x => x.Name == "Dup B", first.ID));
        Assert.False(await repo.IsDuplicateAsync(x => x.Name == "Dup C"));
    }

    [Fact]
    public async Task Record_usage_follows_the_foreign_keys_and_skips_excluded_types()
    {
        using var scope = _fixture.CreateScope();
        var sections = scope.ServiceProvider.GetRequiredService<IRepositoryBase<Section>>();
        var used = new Section { Name = "Used section" };
        var unused = new Section { Name = "Free section" };
        await sections.AddRangeAsync(new[] { used, unused });
        var machines = scope.ServiceProvider.GetRequiredService<IRepositoryBase<Machine>>();
        await machines.AddRangeAsync(new[] { new Machine { Name = "M1", Section = used }, new Machine { Name = "M2", Section = used } });

        // A section counts as used when a row's foreign key points at it; listing Machine as
        // excluded means the two machines no longer count.
        Assert.True(await sections.IsRecordUsed(used.ID));
        Assert.False(await sections.IsRecordUsed(unused.ID));
        Assert.False(await sections.IsRecordUsed(used.ID, new List<Type> { typeof(Machine) }));
        // Details give each referencing type with its row count, here both machines.
        Assert.Equal(new[] { "Machine: 2" }, await sections.GetUsageDetailsAsync(used.ID));
        Assert.Empty(await sections.GetUsageDetailsAsync(unused.ID));
    }

    [Fact]
    public async Task Saving_writes_an_audit_row_per_change_except_for_excluded_tables()
    {
        using var scope = _fixture.CreateScope();
        var repo = scope.ServiceProvider.GetRequiredService<IRepositoryBase<Warehouse>>();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var warehouse = new Warehouse { Name = "Audited" };
        // Four saves on one warehouse: AddAsync, UpdateAsync, a plain synchronous SaveChanges, and
        // RemoveAsync.
        await repo.AddAsync(warehouse);
        warehouse.Name = "Audited 2";
        await repo.UpdateAsync(warehouse);
        warehouse.Name = "Audited 3";
        db.SaveChanges(); // the synchronous save is audited too
        await repo.RemoveAsync(warehouse);
        db.Screens.Add(new Screen("audit test", "frm_Audit", ScreenType.Null, db.ScreenGroup.First().ID));
        await db.SaveChangesAsync();

        var rows = await db.UserTransactions.Where(x => x.EntryID == warehouse.ID).OrderBy(x => x.Timestamp).ToListAsync();
        // There is one row per save in time order, and the soft delete is logged as Deleted. Each
        // row records the name at that save, so the delete repeats "Audited 3".
        Assert.Equal(new[] { EntityLogState.Added, EntityLogState.Modified, EntityLogState.Modified, EntityLogState.Deleted }, rows.Select(x => x.ActionType));
        Assert.All(rows, x => Assert.Equal("Warehouse", x.TableName));
        Assert.Equal(new[] { "Audited", "Audited 2", "Audited 3", "Audited 3" }, rows.Select(x => x.Name));
        // Screens are left out of the audit, so adding one writes no row.
        Assert.False(await db.UserTransactions.AnyAsync(x => x.TableName == "Screens"));
    }

    [Fact]
    public async Task Seeding_after_migrate_fills_a_fresh_database_once()
    {
        using var scope = _fixture.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();

        // The stored version row matches the seed's version number.
        Assert.Equal(SeedData.VersionNo, (await db.Version.SingleAsync()).VersionNo);
        var screens = await db.Screens.CountAsync();
        Assert.True(screens > 80);
        Assert.Equal(5, await db.ScreenGroup.CountAsync());

        // One domain user with settings for the seeded Identity admin, with rights on every screen.
        var user = await db.User.SingleAsync();
        Assert.Equal("Admin", user.Name);
        Assert.Equal(UserType.Maker, (await db.UserSetting.SingleAsync(x => x.UserID == user.ID)).UserType);
        // The admin has one permission row per screen, each granting Show and Delete.
        Assert.Equal(screens, await db.UserPermissions.CountAsync(x => x.UserID == user.ID && x.Show && x.Delete));

        // System settings point at the seeded currency and at accounts of the seeded chart.
        var setting = await db.Setting.SingleAsync();
        Assert.True(setting.IsDataSeeded);
        Assert.Equal((await db.Currency.SingleAsync()).ID, setting.DefaultCurrencyID);
        var accountIds = await db.Accounts.Select(x => x.ID).ToListAsync();
        Assert.Contains(setting.SP_DefaultSalesAccountId.Value, accountIds);
        Assert.Contains(setting.Spinning_DefaultPerishedAccountId.Value, accountIds);
        Assert.Contains(setting.DefaultVendorParentAccountId.Value, accountIds);

        // The steps run again on every start and add nothing the second time; entry notes of a
        // declared type keep it, one with no valid type is repaired; so are sections.
        var wh = new Warehouse { Name = "Seed store" };
        // Three entry notes, two with declared types and one cast from 0.
        db.EntryNotes.AddRange(new[] { EntryNoteType.PurchaseReturn, EntryNoteType.WithPO, (EntryNoteType)0 }
            .Select((t, i) => new EntryNote { No = i + 1, Type = t, Warehouse = wh, CurrencyID = setting.DefaultCurrencyID }));
        db.Sections.AddRange(new[] { AppType.SpareParts, AppType.Default, (AppType)5 }.Select((t, i) => new Section { Name = $"Seed section {i}", AppType = t }));
        await db.SaveChangesAsync();
        // Runs the seeding steps again on the already seeded database.
        await DbFixture.RunSeedingSteps(db, NullLogger.Instance);
        // Declared types are kept and the note cast from 0 becomes WithoutPO; the section cast
        // from 5 becomes Default.
        Assert.Equal(new[] { EntryNoteType.PurchaseReturn, EntryNoteType.WithPO, EntryNoteType.WithoutPO },
            await db.EntryNotes.AsNoTracking().OrderBy(x => x.No).Select(x => x.Type).ToListAsync());
        Assert.Equal(new[] { AppType.SpareParts, AppType.Default, AppType.Default },
            await db.Sections.AsNoTracking().Where(x => x.Name.StartsWith("Seed section")).OrderBy(x => x.Name).Select(x => x.AppType).ToListAsync());
        // The rerun adds nothing: screens, settings, version and permissions keep their counts.
        Assert.Equal(screens, await db.Screens.CountAsync());
        Assert.Equal(1, await db.Setting.CountAsync());
        Assert.Equal(1, await db.Version.CountAsync());
        Assert.Equal(screens, await db.UserPermissions.CountAsync());
    }
}
