/*
 * Code-behind for a MAUI page whose constructor only builds the layout declared in its XAML.
 */
using Pelbenor.Models;

namespace Pelbenor.Views.Vehicles;

public partial class CheckListPage : ContentPage
{
	public CheckListPage()
	{
		InitializeComponent();
	}
}
