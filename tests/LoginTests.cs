using Pelbenor.Models;

namespace Pelbenor.Tests;

public class LoginTests
{
    [Fact]
    public void AppStartsOnLoginPageBoundToItsViewModel()
    {
        var page = TestApp.Start().CurrentPage();

        var viewModel = Assert.IsType<LoginViewModel>(Assert.IsType<LoginPage>(page).BindingContext);
        page.FindByName<Entry>("EntryCompanyCode").Text = "demo";
        Assert.Equal("demo", viewModel.CompanyCode);
    }
}
