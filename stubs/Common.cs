// Stand-in for the host program's Common, Controls and LangStrResource libraries: the
// frequency-panel controls (plain classes that keep the state set on them, no WPF), the host's
// parameters and language switch, its message box and its language strings.
using System;

namespace Common.Controls
{
    public class NovaComboBox
    {
        public bool IsEnabled { get; private set; } = true;
        public bool IsError { get; set; }

        public void SetControlEnableValue(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }
    }

    public class NovaNumberField
    {
        public int MaxValue { get; private set; }
        public bool IsError { get; set; }
        public string Title { get; set; }
        public string ToolTip { get; set; }
        public string NumberFieldDesc { get; set; }

        public void SetControlMaxValue(int maxValue)
        {
            MaxValue = maxValue;
        }
    }
}

namespace Common.Params
{
    public class ConstValue
    {
        public static ConstValue Instance { get; } = new ConstValue();

        /// <summary>Raised by the host when the user switches the language.</summary>
        public static event Action SwitchLanguage;

        public static void OnSwitchLanguage()
        {
            SwitchLanguage?.Invoke();
        }

        public bool IsEditing { get; set; }
    }
}

namespace Common.Public.Enums
{
    public enum FreVerionEnum
    {
        First,
        Second,
    }
}

namespace Controls.MessageBox
{
    public enum NovaMessageBoxImage
    {
        Information,
        Error,
    }

    public static class NovaMessageBox
    {
        public static void Show(string text, NovaMessageBoxImage image = NovaMessageBoxImage.Information)
        {
            Console.WriteLine($"[{image}] {text}");
        }
    }
}

namespace LangStrResource
{
    public static class ModeBase
    {
        /// <summary>The text in the current language; there are no language tables here, so the given text.</summary>
        public static string GetLangStrEx(string text, string key)
        {
            return text;
        }
    }
}
