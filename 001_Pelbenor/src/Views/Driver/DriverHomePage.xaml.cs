/*
 * Code-behind for a MAUI page whose constructor only loads its compiled XAML layout.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Pelbenor.PelbeNorApi.Models;
using Pelbenor.Models;

namespace Pelbenor.Views.Driver
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverHomePage : ContentPage
    {
        public DriverHomePage()
        {
            // Named XAML elements stay null until this call assigns them.
            InitializeComponent();
        }
    }
}
