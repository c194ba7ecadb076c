/*
 * Defines the application object, whose constructor loads its markup-declared components.
 */
using System.CodeDom.Compiler;
using Pelbenor.Converters;

namespace Pelbenor;

public partial class App : Application
{
	public App()
	{
		InitializeComponent();
	}
}
