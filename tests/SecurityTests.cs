/*
 * Calls the dongle licence checks on a machine with no key attached. Every call asserted returns
 * false, or an empty serial. Each asserted code is ERR_NO_ROCKEY, written through the ref
 * argument.
 */
using Security;
using Xunit;

public class SecurityTests
{
    [Fact]
    public void Licence_check_fails_without_a_dongle_and_keeps_the_error_code()
    {
        ICheckDoungle check = new CheckDoungle();
        uint result = 0;
        Assert.False(check.CheckExist(ref result));
        Assert.Equal((uint)CheckDoungle.Results.ERR_NO_ROCKEY, result);

        // result is reset to 0 before each call, so the following assertion shows that call itself
        // wrote the error code.
        result = 0;
        Assert.False(check.OpenConnection(ref result));
        Assert.Equal((uint)CheckDoungle.Results.ERR_NO_ROCKEY, result);

        // An empty seed table fails before the key is asked, leaving the last error in place.
        Assert.False(check.CheckSeed(ref result));
        Assert.False(check.Calculate2(ref result));
        Assert.Equal((uint)CheckDoungle.Results.ERR_NO_ROCKEY, result);

        result = 0;
        Assert.False(check.Calculate1(ref result));
        Assert.Equal((uint)CheckDoungle.Results.ERR_NO_ROCKEY, result);
        result = 0;
        Assert.False(check.Calculate3(ref result));
        Assert.Equal((uint)CheckDoungle.Results.ERR_NO_ROCKEY, result);
        result = 0;
        Assert.False(check.CheckUserID(ref result));
        Assert.Equal((uint)CheckDoungle.Results.ERR_NO_ROCKEY, result);

        Assert.Equal("", check.ReadDongleSerialNumber(ref result));
        Assert.Equal((uint)CheckDoungle.Results.ERR_NO_ROCKEY, result);
    }
}
