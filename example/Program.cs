// The start: does the host's part with the real classes (receiver card, frequency-panel
// controls, the selected chip), runs the capability panel and prints what it shows.
// Usage: dotnet run --project example -- [CARD.json] [Name=Value ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Chip_MBS7264_Pro;
using Chip_MBS7264_Pro.NoSupportFrequency;
using ChipCommon.Enums;
using ChipCommon.Helper;
using Common.Controls;
using Newtonsoft.Json;
using Nova.DMLayer.Object;
using Nova.DMLayer.Object.RegValue;
using Nova.SampleFrameWork.UI.Wpf.Controls;

/// <summary>
/// The card is the shared singleton. The capability's base class reads this same instance when it
/// is built, so whatever is set on it here reaches the panel.
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        var card = CommonConstValue.Instance.ReceiverCardInstance;
        // Arguments containing '=' are settings, applied in the order given. The first other
        // argument is the card file, and any further ones are ignored.
        var settings = args.Where(arg => arg.Contains("=")).ToList();
        var cardFile = args.Except(settings).FirstOrDefault();
        if (cardFile != null)
        {
            // The card's parameters as the host read them from the scan board.
            try
            {
                // PopulateObject fills the existing ConstData, so any property the JSON omits
                // keeps its default. Without ChipRegisterGroups in the file, the list stays empty.
                JsonConvert.PopulateObject(File.ReadAllText(cardFile), card.ConstData);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is JsonException)
            {
                Console.WriteLine($"{cardFile}: {ex.Message}");
                return 1;
            }
            // With this flag set, CommonFunc.GetDefaultRegister returns at once, so the registers
            // from the file are kept instead of the chip defaults.
            CommonConstValue.Instance.IsReadParamFromScan = true;
        }
        else
        {
            // Without a file, the card gets one empty group per default register (18) and a
            // 16-scan cabinet, the same setup the tests use; the tests show that Init then fills
            // these groups with the chip defaults.
            card.ConstData.ChipRegisterGroups = Enumerable.Range(0, 18).Select(i => new ChipRegisterGroup()).ToList();
            card.ConstData.CabinetConstructionInfo.ModuleScanType = 16;
        }

        var controls = new Dictionary<string, object>
        {
            ["GrayDepth"] = new NovaComboBox(),
            ["DclkClock"] = new NovaComboBox(),
            ["Div"] = new NovaComboBox(),
            ["GrayEnable"] = new NovaCheckBox(),
            ["M"] = new NovaNumberField(),
            ["N"] = new NovaNumberField(),
            ["ShadowEliminationTime"] = new NovaNumberField(),
            ["GradientTransTime"] = new NovaNumberField(),
            ["Fullrefresh"] = new NovaNumberField(),
            ["BrightEfficiency"] = new NovaTextBlock(),
        };
        foreach (var control in controls)
        {
            // The controls are registered before Init, which changes their enabled, error and
            // maximum state. Registering a name again replaces the earlier control.
            ExpandHelper.AddFrequencyControl(control.Key, FreqyencyGroupEnum.Expand, control.Value);
        }

        var chip = new Chip_MBS7264();
        ChipCommon.ConstValue.NowSelectChipCommon = chip;
        card.ChipList = new List<object> { chip };
        var capability = new Chip_MBS7264_Capability();
        // Init gets the chip's register set 0, which it keeps equal to the card's groups, and the
        // frame-rate default at SelectIndex, which is 60 frames per second.
        capability.Init(chip, chip.Register[0].Registers, chip.FrequencyDefaults[chip.SelectIndex]);
        capability.SetControlStatus();

        // Each setting goes to the capability's property as the panel's binding sets it.
        foreach (var setting in settings)
        {
            // The name ends at the first '=', and the text may hold more, so A=b=c sets A to
            // "b=c". A setting like "=5" has an empty name, finds no property and is skipped.
            var name = setting.Substring(0, setting.IndexOf('='));
            var text = setting.Substring(name.Length + 1);
            try
            {
                var property = typeof(Chip_MBS7264_Capability).GetProperty(name);
                if (property == null || !property.CanWrite) throw new ArgumentException("the capability has no such property");
                // DclkClock takes the item-list entry whose integer key matches (8 gives the 15.63
                // entry), and First throws when no key matches. Every other property converts the
                // text with the invariant culture, so an empty text gives a FormatException.
                property.SetValue(capability, name == nameof(capability.DclkClock)
                    ? capability.DclkClock_ItemSourse.First(item => item.Key == int.Parse(text))
                    : Convert.ChangeType(text, property.PropertyType, CultureInfo.InvariantCulture));
            }
            catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is InvalidOperationException)
            {
                Console.WriteLine($"{setting}: skipped, {ex.Message}");
            }
        }

        foreach (var name in new[] { "GrayDepth", "GrayEnable", "PartNumPerRef", "DclkClock", "DclkPahse", "DclkDuty", "M", "N", "P", "Div", "AddedGCLKNum", "ShadowEliminationTime", "GradientTransTime", "Fullrefresh", "RefreshRate", "BrightEfficiency", "GclkClock" })
        {
            var value = typeof(Chip_MBS7264_Capability).GetProperty(name).GetValue(capability);
            // List entries print their display name; other values, and entries without a name,
            // print as they are.
            Console.WriteLine($"{name} = {(value as ChipCommon.Model.KeyAndValue)?.DispalyName ?? value}");
        }
        Console.WriteLine($"ParamValidation = {capability.ParamValidation()}");
        foreach (var control in controls)
        {
            // Prints every public property of the stub control, e.g. "IsEnabled=True,
            // IsError=False" for a combo box.
            var state = control.Value.GetType().GetProperties().Select(property => $"{property.Name}={property.GetValue(control.Value)}");
            Console.WriteLine($"{control.Key} ({control.Value.GetType().Name}): {string.Join(", ", state)}");
        }
        for (int i = 0; i < card.ConstData.ChipRegisterGroups.Count; i++)
        {
            var group = card.ConstData.ChipRegisterGroups[i];
            // The index is padded to two places and each colour is printed as at least four hex
            // digits; with the defaults, group 4 prints 12A0.
            Console.WriteLine($"{i,2}: {group.Red:X4} {group.Green:X4} {group.Blue:X4}");
        }
        return 0;
    }
}
