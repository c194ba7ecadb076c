using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Pelbenor.PelbeNorApi.Models;

namespace Pelbenor.Popups;

public partial class SelectChecklistPage : Popup
{
    public List<CheckListTemplate> CheckListTemplates { get; }
    public CheckListTemplate? Selected { get; set; }
    /// <summary>
    /// Holds the last search text; it starts empty because every name contains "", so all templates
    /// show at first.
    /// </summary>
    private string txt = "";

    public SelectChecklistPage(List<CheckListTemplate> checkListTemplates)
    {
        InitializeComponent();
        CheckListTemplates = checkListTemplates;
        lstSupplier.ItemsSource = CheckListTemplates;
    }

    void SearchBar_TextChanged(object? sender, TextChangedEventArgs e)
    {
        // Null text becomes empty, which again matches every template.
        txt = e.NewTextValue ?? "";
        // Each keystroke reuses the search handler, so the list filters as the user types.
        SearchBar_SearchButtonPressed(sender, e);
    }

    void SearchBar_SearchButtonPressed(object? sender, EventArgs e)
    {
        // Clearing the selection before swapping the source disables slButton through the
        // selection handler.
        lstSupplier.SelectedItem = null;
        lstSupplier.ItemsSource = null;
        // Lowering both sides makes the match case-insensitive: "SAFE" matches "Fire safety".
        // CheckListTemplates itself is never changed.
        lstSupplier.ItemsSource = CheckListTemplates
            .Where(x => x.Name.ToLower().Contains(txt.ToLower()))
            .ToList();
    }

    void lstSupplier_SelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection.Any())
        {
            // Only the first selected item is used.
            Selected = (CheckListTemplate)e.CurrentSelection.First();
            slButton.IsEnabled = true;
        }
        else
        {
            slButton.IsEnabled = false;
        }
    }

    async void slButton_Clicked(object? sender, EventArgs e)
    {
        // Returns Selected as the popup result.
        await CloseAsync(Selected);
    }
}
