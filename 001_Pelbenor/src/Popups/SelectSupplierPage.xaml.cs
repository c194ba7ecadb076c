/*
 * Popup that lists suppliers with a search box; the caller reads Selected once the popup's Closed
 * event fires. Each keystroke filters the full list by a case-insensitive substring match on
 * SupplierName and clears the list's selection. The select button is enabled only while an item is
 * selected.
 */
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Pelbenor.PelbeNorApi.Models;
using Pelbenor.PelbeNorApi.V1Api;

namespace Pelbenor.Popups
{
    public partial class SelectSupplierPage : Popup
    {
        public List<Supplier> Suppliers { get; }
        public Supplier Selected { get; set; }
        /// <summary>
        /// Kept as an empty string rather than null, and an empty filter matches every supplier.
        /// </summary>
        private string txt = "";

        public SelectSupplierPage(List<Supplier> suppliers)
        {
            InitializeComponent();
            Suppliers = suppliers;
            lstSupplier.ItemsSource = Suppliers;
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            txt = e.NewTextValue ?? "";
            SearchBar_SearchButtonPressed(sender, e);
        }

        private void SearchBar_SearchButtonPressed(object sender, EventArgs e)
        {
            lstSupplier.SelectedItem = null;
            lstSupplier.ItemsSource = null;
            lstSupplier.ItemsSource = Suppliers.Where(x => x.SupplierName.ToLower().Contains(txt.ToLower())).ToList();
        }

        private void lstSupplier_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.CurrentSelection.Any() == true)
            {
                // Selected keeps the last pick even if the selection is later cleared; only the
                // button state changes then.
                Selected = (Supplier)e.CurrentSelection.First();
                slButton.IsEnabled = true;
            }
            else
            {
                slButton.IsEnabled = false;
            }
        }

        private async void slButton_Clicked(object sender, EventArgs e)
        {
            await CloseAsync();
        }
    }
}
