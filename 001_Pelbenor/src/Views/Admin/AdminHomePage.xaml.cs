namespace Pelbenor.Views.Admin;

public partial class AdminHomePage : ContentPage
{
	/// <summary>
	/// Home screen for a signed-in admin; the bound view model supplies the admin and LogOutCommand.
	/// </summary>
	public AdminHomePage()
	{
		InitializeComponent();
	}
}
