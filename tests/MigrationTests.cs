/*
 * Generates the whole migration script from a SQL Server-configured context and checks three
 * things. Every table the model maps must be created there, or reached by a rename. Every
 * Migration subclass in the assembly must be registered with the migrator. Three report procedures
 * must appear in the script text.
 */
using System.Text.RegularExpressions;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Xunit;

public class MigrationTests
{
    [Fact]
    public void Migration_chain_creates_every_model_table_and_the_report_procedures()
    {
        using var context = new AppDbContext(new DbContextOptionsBuilder<AppDbContext>().UseSqlServer("Server=.;Database=x").Options, null, null);
        var script = context.GetService<IMigrator>().GenerateScript();

        // Tables created, plus the names tables are renamed to later (sp_rename without 'COLUMN').
        var created = Regex.Matches(script, @"CREATE TABLE \[(\w+)\]").Select(m => m.Groups[1].Value)
            .Concat(Regex.Matches(script, @"EXEC sp_rename N'\[\w+\]', N'(\w+)';").Select(m => m.Groups[1].Value))
            .ToHashSet();
        // Owned types and types with no primary key are left out, and Distinct folds entity types
        // that map to one table.
        var modelTables = context.Model.GetEntityTypes()
            .Where(e => !e.IsOwned() && e.FindPrimaryKey() != null && e.GetTableName() != null)
            .Select(e => e.GetTableName()).Distinct().ToList();

        // This floor means a model that loaded almost nothing cannot pass the Except check below
        // by having nothing to compare.
        Assert.True(modelTables.Count > 50);
        // Every migration class is found, so none drops out of the chain unnoticed.
        Assert.Equal(typeof(AppDbContext).Assembly.GetTypes().Count(t => t.IsSubclassOf(typeof(Migration))),
            context.GetService<IMigrationsAssembly>().Migrations.Count);
        Assert.Empty(modelTables.Except(created));
        Assert.Contains("CREATE PROCEDURE Report.Usp_Get_LastPriQce_forItems @json", script);
        Assert.Contains("CREATE PROCEDURE sp_GetPagedLotReport @PageNumber int, @PageSize int", script);
        Assert.Contains("CREATE PROCEDURE getAccountHierarchy @parentId", script);
    }
}
