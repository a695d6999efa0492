/*
 * Starts the web service only after the dongle licence check passes, then registers services with
 * the configured connection string, prepares the database in a scope, and runs the app.
 */
using Api;
using Infrastructure.Utilities;
using Security;

var builder = WebApplication.CreateBuilder(args);
using var loggerFactory = LoggerFactory.Create(b => b.AddConsole());
var logger = loggerFactory.CreateLogger("Startup");

// 1. The licence check comes first: without a valid dongle the service does not start.
ICheckDoungle dongle = new CheckDoungle();
uint result = 0;
// The && chain stops at the first failing step, so result keeps that step's status code for the
// log.
bool licensed = dongle.CheckExist(ref result) && dongle.OpenConnection(ref result)
    && dongle.CheckSeed(ref result) && dongle.Calculate1(ref result) && dongle.Calculate2(ref result)
    && dongle.Calculate3(ref result) && dongle.CheckUserID(ref result);
// A separate variable keeps the close status from overwriting the failing step's code, and the
// connection is closed whether or not the checks passed.
uint closeResult = 0;
dongle.CloseConnection(ref closeResult);
if (!licensed)
{
    const string message = "No valid licence dongle was found. The service cannot start.";
    dongle.ShowMessage(message, "Licence");
    logger.LogCritical("{Message} Dongle error code: {Code} ({Name})", message, result, (CheckDoungle.Results)result);
    // Returning 1 ends the process before any service is registered or the database is touched.
    return 1;
}

// 2. Services.
builder.Services.AddErpServices(builder.Configuration.GetConnectionString("ConString")!);
var app = builder.Build();

// 3. Database: migrations, seeding, users.
using (var scope = app.Services.CreateScope())
{
    var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
    await SeedData.InitializeDatabase(db, logger);
    await SeedData.SeedUsersAsync(scope.ServiceProvider);
}

// 4. Run.
app.Run();
return 0;
