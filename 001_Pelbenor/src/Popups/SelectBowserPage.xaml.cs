/*
 * A popup that lists bowsers, filters them by name and lets the user pick one; picking stores the
 * item in Selected and enables the button, which closes the popup. Every text change re-runs the
 * filter.
 */
using CommunityToolkit.Maui.Views;
using Pelbenor.PelbeNorApi.Models;

using SearchBar = Microsoft.Maui.Controls.SearchBar;

namespace Pelbenor.Popups;

public partial class SelectBowserPage : Popup
{
    public List<Bowser> Bowsers { get; }
    public Bowser Selected { get; set; }
    private String txt = "";
    public SelectBowserPage(List<Bowser> bowsers)
    {
        InitializeComponent();

        Bowsers = bowsers;

        lstSupplier.ItemsSource = Bowsers;

 
    }

    private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        txt = e.NewTextValue ?? "";
        // Typing reuses the search handler, so the list filters on each keystroke.
        SearchBar_SearchButtonPressed(sender, e);
    }

    private void SearchBar_SearchButtonPressed(object sender, EventArgs e)
    {
        lstSupplier.SelectedItem = null;

        lstSupplier.ItemsSource = null;
        // Both sides are lowercased, so "ab" matches a name containing "AB".
        lstSupplier.ItemsSource = Bowsers.Where(x => x.Name.ToLower().Contains(txt.ToLower())).ToList();
    }

    private void lstSupplier_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection.Any())
        {
            Selected = (Bowser)e.CurrentSelection.First();
            slButton.IsEnabled = true;
        }
        else
        {
            // An empty selection disables the button, but Selected keeps its previous item.
            slButton.IsEnabled = false;
        }
    }

    private async void slButton_Clicked(object sender, EventArgs e)
    {
        await this.CloseAsync(); 
    }
}
