// Stand-in for the host program's Nova.SampleFrameWork library: the frequency-panel check box
// and text block (plain classes that keep the state set on them, no WPF), the chip log and the
// register-change notice the panels send to the host.
using System;
using Nova.DMLayer.Object;

namespace Nova.SampleFrameWork.UI.Wpf.Controls
{
    public class NovaCheckBox
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class NovaTextBlock
    {
        public bool IsError { get; set; }
    }
}

namespace Nova.SampleFrameWork.Log
{
    public class ChipLogger
    {
        public static ChipLogger Instance { get; } = new ChipLogger();

        public void Log(string source, string message)
        {
            Console.WriteLine($"{source} {message}");
        }
    }
}

namespace Nova.SampleFrameWork.Utilities
{
    /// <summary>A changed bit field: register Index, channel, bits StartBitIndex..EndBitIndex (high to low) and Value.</summary>
    public class UCPropertyNotifyModel
    {
        public int Index { get; set; }
        public RGBType RGBType { get; set; }
        public int StartBitIndex { get; set; }
        public int EndBitIndex { get; set; }
        public int Value { get; set; }
    }
}
