/*
 * Code-behind for a MAUI content page whose layout and controls are all declared in the companion
 * XAML.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Pelbenor.Models;
using Prism.Commands;

namespace Pelbenor;

public partial class LoginPage : ContentPage
{
	public LoginPage()
	{
		// Builds the XAML-declared controls; without this call the page shows nothing.
		InitializeComponent();
	}
}
