// Stand-in for Prism's MVVM base (Prism is not served here): property change notice, handed on to CommunityToolkit.Mvvm.
using CommunityToolkit.Mvvm.ComponentModel;

namespace Prism.Mvvm;

public class BindableBase : ObservableObject
{
    protected void RaisePropertyChanged(string propertyName) => OnPropertyChanged(propertyName);
}
