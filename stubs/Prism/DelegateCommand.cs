// Stand-in for Prism's DelegateCommand (Prism is not served here), handed on to CommunityToolkit.Mvvm's RelayCommand.
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;

namespace Prism.Commands;

public class DelegateCommand : ICommand
{
    private readonly RelayCommand command;

    public DelegateCommand(Action executeMethod) => command = new RelayCommand(executeMethod);

    public event EventHandler CanExecuteChanged
    {
        add => command.CanExecuteChanged += value;
        remove => command.CanExecuteChanged -= value;
    }

    public bool CanExecute(object parameter) => command.CanExecute(parameter);

    public void Execute(object parameter) => command.Execute(parameter);
}
