/*
 * Page code-behind whose constructor only loads the layout declared in XAML.
 */
using Pelbenor.PelbeNorApi.Models;

namespace Pelbenor.Views.Vehicles;

public partial class VehicleFuelLogPage : ContentPage
{
    public VehicleFuelLogPage()
    {
        // Builds the controls from the page's XAML; without it the page stays empty.
        InitializeComponent();
    }
}
