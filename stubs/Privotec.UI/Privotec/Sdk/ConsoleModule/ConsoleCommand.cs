// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Input;

namespace Privotec.Sdk.ConsoleModule
{
    /// <summary>
    /// 一个窗口内的路由命令: 窗口里的控件挂到它的 CommandBinding 上
    /// </summary>
    public class ConsoleCommand
    {
        public ConsoleCommand(string name)
        {
            Command = new RoutedCommand(name, typeof(ConsoleCommand));
        }

        public RoutedCommand Command { get; }

        public CommandBinding GetCommandBinding(UIElement element)
        {
            foreach (CommandBinding binding in element.CommandBindings)
            {
                if (binding.Command == Command)
                {
                    return binding;
                }
            }
            var newBinding = new CommandBinding(Command);
            element.CommandBindings.Add(newBinding);
            return newBinding;
        }

        public void ExecuteCommand(object parameter, IInputElement target)
        {
            Command.Execute(parameter, target);
        }
    }
}
