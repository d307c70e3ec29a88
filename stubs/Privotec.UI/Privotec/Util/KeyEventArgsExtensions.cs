// Stand-in for the maker's framework: only the members the program calls.
using System.Text;
using System.Windows.Input;
using Privotec.Sdk;

namespace Privotec.Util
{
    public static class KeyEventArgsExtensions
    {
        /// <summary>
        /// 按下的键是 key 且所有 modifiers 都按住
        /// </summary>
        public static bool IsKeyPack(this KeyEventArgs e, Key key, params ModifierKeys[] modifiers)
        {
            var pressed = e.Key == Key.System ? e.SystemKey : e.Key;
            if (pressed != key)
            {
                return false;
            }
            foreach (var m in modifiers)
            {
                if ((Keyboard.Modifiers & m) != m)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 按键文字, 如 "Ctrl+Alt+Home"
        /// </summary>
        public static string ToKeyText(this KeyEventArgs e)
        {
            var sb = new StringBuilder();
            var mod = Keyboard.Modifiers;
            if ((mod & ModifierKeys.Control) != 0) sb.Append("Ctrl+");
            if ((mod & ModifierKeys.Shift) != 0) sb.Append("Shift+");
            if ((mod & ModifierKeys.Alt) != 0) sb.Append("Alt+");
            sb.Append(e.Key == Key.System ? e.SystemKey : e.Key);
            return sb.ToString();
        }

        /// <summary>
        /// 把按键交给快捷键处理者
        /// </summary>
        public static void RaiseHotKey(this KeyEventArgs e, HotKeyActionHandler handler, object sender)
        {
            handler?.Invoke(HotKeyManager.FindHotkey(e.ToKeyText()), sender, e);
        }
    }
}
