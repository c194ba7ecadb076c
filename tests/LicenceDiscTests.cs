/*
 * Builds LicenceDisc values from two percent-separated layouts and checks the parsed fields, the
 * expiry date and its Valid or Expired text, and the description. The dates are made from today,
 * so each case sits right at the expiry boundary whatever day the test runs.
 */
using Pelbenor.Models;

namespace Pelbenor.Tests;

public class LicenceDiscTests
{
    [Fact]
    public void MvlLayoutIsExpiredOnItsExpiryDay()
    {
        // An expiry date of today must already read "Expired", so the check treats the expiry day
        // itself as past.
        var today = DateTime.Today.ToString("yyyy-MM-dd");
        var disc = new LicenceDisc($"%MVL1CC44%0159%4025T0GW%1%4025055RSCH%CA765432%VRN123%Bakkie%FORD%RANGER%Silver%ADMFB3CD701054321%ENG1234%{today}%");

        Assert.Equal(("CA765432", "4025055RSCH", "Bakkie", "FORD", "RANGER", "Silver", "ADMFB3CD701054321", "ENG1234"),
            (disc.Registration, disc.LicenceNo, disc.BodyType, disc.Make, disc.Model, disc.Color, disc.VinNumber, disc.EngineNo));
        Assert.Equal(DateTime.Today, disc.ExpiryDate);
        Assert.Equal("Expired", disc.ExpiredText);
        Assert.Equal("FORD RANGER(Silver)", disc.Description);
    }

    [Fact]
    public void RcLayoutExpiresAYearAfterItsDate()
    {
        // A date one year ago plus one day gives an expiry of tomorrow, so the disc is still
        // "Valid".
        var date = DateTime.Today.AddYears(-1).AddDays(1);
        var disc = new LicenceDisc($"%RC12%0159%X%1%Y%GP55XYGP%Truck%MERCEDES%ACTROS%WDB9634031L987654%A%B%{date:yyyy-MM-dd}%");

        Assert.Equal(("GP55XYGP", "Truck", "MERCEDES", "ACTROS", "WDB9634031L987654"),
            (disc.Registration, disc.BodyType, disc.Make, disc.Model, disc.VinNumber));
        Assert.Equal(date.AddYears(1), disc.ExpiryDate);
        Assert.Equal("Valid", disc.ExpiredText);
        // This layout's description leaves out the colour that the first layout adds in brackets.
        Assert.Equal("MERCEDES ACTROS", disc.Description);
    }
}
