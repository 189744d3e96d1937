/*
 * Drives Chip_MBS7264_Capability through the same static state the host sets up. Each test
 * installs a fresh card in CommonConstValue and registers fresh controls in ExpandHelper, then
 * Start runs Init on the chip's register set 0. Assertions read bit fields back with
 * UIntOperation.GetBitsValue from both the card's groups and the chip's registers, and compare the
 * shown values, refresh rate, GCLK clock, brightness efficiency and control states. The expected
 * numbers follow the clock and GCLK arithmetic in Chip_MBS7264_Caculator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Chip_MBS7264_Pro;
using Chip_MBS7264_Pro.NoSupportFrequency;
using ChipCommon.Enums;
using ChipCommon.Helper;
using ChipCommon.Model;
using Common.Controls;
using Nova.DMLayer.Object;
using Nova.DMLayer.Object.RegValue;
using Nova.DMLayer.Object.ScanBoard;
using Nova.SampleFrameWork.UI.Wpf.Controls;
using Xunit;

/// <summary>
/// The capability panel as the host joins it: a receiver card with 18 register groups and a
/// 16-scan cabinet, the selected chip and the frequency-panel controls, then Init.
/// </summary>
public class CapabilityTests
{
    private readonly ReceiverCard card = new ReceiverCard();
    private readonly Chip_MBS7264 chip = new Chip_MBS7264();
    private readonly NovaComboBox grayDepthCombo = new NovaComboBox();
    private readonly NovaComboBox dclkCombo = new NovaComboBox();
    private readonly NovaComboBox divCombo = new NovaComboBox();
    private readonly NovaCheckBox grayCheck = new NovaCheckBox();
    private readonly NovaNumberField mField = new NovaNumberField();
    private readonly NovaNumberField nField = new NovaNumberField();
    private readonly NovaNumberField shadowField = new NovaNumberField();
    private readonly NovaNumberField gradientField = new NovaNumberField();
    private readonly NovaNumberField fullrefreshField = new NovaNumberField();
    private readonly NovaTextBlock brightText = new NovaTextBlock();

    /// <summary>
    /// xUnit builds a new instance for each test. Because the card holder, the selected chip and
    /// the control registry are static, this constructor overwrites the previous test's values and
    /// resets IsReadParamFromScan, which one test sets to true.
    /// </summary>
    public CapabilityTests()
    {
        card.ConstData.ChipRegisterGroups = Enumerable.Range(0, 18).Select(i => new ChipRegisterGroup()).ToList();
        card.ConstData.CabinetConstructionInfo.ModuleScanType = 16;
        card.ChipList = new List<object> { chip };
        CommonConstValue.Instance.ReceiverCardInstance = card;
        CommonConstValue.Instance.IsReadParamFromScan = false;
        ChipCommon.ConstValue.NowSelectChipCommon = chip;
        var controls = new Dictionary<string, object>
        {
            ["GrayDepth"] = grayDepthCombo,
            ["DclkClock"] = dclkCombo,
            ["Div"] = divCombo,
            ["GrayEnable"] = grayCheck,
            ["M"] = mField,
            ["N"] = nField,
            ["ShadowEliminationTime"] = shadowField,
            ["GradientTransTime"] = gradientField,
            ["Fullrefresh"] = fullrefreshField,
            ["BrightEfficiency"] = brightText,
        };
        foreach (var control in controls)
        {
            ExpandHelper.AddFrequencyControl(control.Key, FreqyencyGroupEnum.Expand, control.Value);
        }
    }

    private Chip_MBS7264_Capability Start(Chip_MBS7264_Capability capability = null)
    {
        // A capability passed in is initialised again, which lets a test change the card and rerun
        // Init on the same panel.
        capability = capability ?? new Chip_MBS7264_Capability();
        capability.Init(chip, chip.Register[0].Registers, chip.FrequencyDefaults[chip.SelectIndex]);
        return capability;
    }

    /// <summary>Bits high..low of the card's register group, the same on R, G and B, and in the chip's registers.</summary>
    private void AssertField(int group, int high, int low, uint expected)
    {
        var cardGroup = card.ConstData.ChipRegisterGroups[group];
        var register = chip.Register[0].Registers[group];
        // Card groups and chip registers share list positions (register i has Index i + 1), so one
        // group number checks all six values. For example, AssertField(0, 12, 7, 15) reads (value
        // >> 7) & 0x3F from each of them.
        foreach (var value in new[] { cardGroup.Red, cardGroup.Green, cardGroup.Blue, register.R, register.G, register.B })
        {
            Assert.Equal(expected, UIntOperation.GetBitsValue(value, high, low));
        }
    }

    private static object[] Shown(Chip_MBS7264_Capability c)
    {
        return new object[] { c.GrayDepth, c.GrayEnable, c.PartNumPerRef, c.DclkClock.DispalyName, c.DclkPahse, c.DclkDuty, c.M, c.N, c.P, c.Div, c.AddedGCLKNum, c.ShadowEliminationTime, c.GradientTransTime, c.Fullrefresh };
    }

    [Fact]
    public void InitLoadsTheChipDefaults()
    {
        var capability = Start();

        // DCLK is 125 MHz / 10 = 12.50. GCLK is 125 · 32 / (10 · 5 · 4 · 1) = 20 MHz. Refreshes
        // per frame are 2^(14 − 9) · 1 = 32, and 60 · 32 = 1920. Lit GCLKs are 2^14 / 32 = 512 out
        // of floor(20e6 / (60 · 32 · 16)) = 651, so 512 / 651 = 78.65 %.
        Assert.Equal(new object[] { 14, 0, 1, "12.50", 2, 50, 32, 5, 1, 4, 0, 3, 168, 0 }, Shown(capability));
        Assert.Equal(1920, capability.RefreshRate);
        Assert.Equal(20f, capability.GclkClock);
        Assert.Equal(78.65m, capability.BrightEfficiency);
        Assert.True(capability.ParamValidation());
        // DclkHigh is the cycle times the duty: 10 · 50 / 100 = 5.
        Assert.Equal(5u, card.ConstData.CapabilityParam.DclkHigh);
        AssertField(0, 12, 7, 15);
        Assert.Equal(card.ConstData.ChipRegisterGroups.Select(g => g.Red), chip.Register[0].Registers.Select(r => r.R));
    }

    [Fact]
    public void InitKeepsAndDecodesTheScanBoardValues()
    {
        CommonConstValue.Instance.IsReadParamFromScan = true;
        // The read registers decode as follows. Group 0 bits 3..2 hold 1, which shows as 2
        // sub-frames. Group 1 holds 3 added GCLKs and shadow field 8, shown as 10. Group 2 has
        // compensation bit 12 set, P field 1 shown as 2, and 0x62 = 98 shown as 100. Group 4 holds
        // M 40 and N 4. Group 8 holds Fullrefresh 20.
        uint[] read = { 0x0044, 0x0C08, 0x1162, 0, 0x2228, 0, 0, 0, 0x0014 };
        for (int i = 0; i < read.Length; i++)
        {
            card.ConstData.ChipRegisterGroups[i] = new ChipRegisterGroup { Red = read[i], Green = read[i], Blue = read[i] };
        }
        var param = card.ConstData.CapabilityParam;
        param.DclkUnitCycle = 8;
        param.DclkHighRatio = 40;
        param.DclkPhase = 5;
        param.SubFields = 2;

        var capability = Start();

        // Depth field 14 with gray compensation on shows 15.
        Assert.Equal(new object[] { 15, 1, 2, "15.63", 5, 40, 40, 4, 2, 2, 3, 10, 100, 20 }, Shown(capability));
        // 60 · 2^(15 − 9) · 2 = 7680.
        Assert.Equal(7680, capability.RefreshRate);
        // Init keeps every field it read and only writes the 16-scan count into bits 12..7 of
        // group 0, which read 0.
        AssertField(0, 6, 0, 0x44);
        AssertField(0, 12, 7, 15);
        AssertField(4, 13, 0, 0x2228);
        AssertField(2, 12, 0, 0x1162);
        AssertField(1, 14, 0, 0x0C08);
    }

    [Fact]
    public void GrayCompensationRaisesTheDepthAndStoresOneLess()
    {
        var capability = Start();

        // Compensation raises the shown depth to 15 and locks the depth combo; the refresh rate
        // becomes 60 · 2^6 · 1 = 3840.
        capability.GrayEnable = 1;
        Assert.Equal(15, capability.GrayDepth);
        Assert.False(grayDepthCombo.IsEnabled);
        AssertField(2, 12, 12, 1);
        AssertField(0, 6, 5, 2);
        Assert.Equal(15u, card.ConstData.CapabilityParam.GrayDepth);
        Assert.Equal(3840, capability.RefreshRate);

        capability.GrayEnable = 0;
        Assert.Equal(14, capability.GrayDepth);
        Assert.True(grayDepthCombo.IsEnabled);
        AssertField(2, 12, 12, 0);

        // At depth 16 compensation is unavailable: its check box is disabled and bits 6..5 of
        // group 0 are cleared.
        capability.GrayDepth = 16;
        Assert.False(grayCheck.IsEnabled);
        AssertField(0, 6, 5, 0);
    }

    [Fact]
    public void SubFramesSetTheFieldTheFullRefreshMaximumAndTheRefreshRate()
    {
        var capability = Start();

        // The sub-frame field holds log2 of the count: 4 is stored as 2, and the default of 1 is
        // stored as 0. The refresh rate becomes 60 · 2^5 · 4 = 7680.
        capability.PartNumPerRef = 4;

        AssertField(0, 3, 2, 2);
        Assert.Equal(4, card.ConstData.CapabilityParam.SubFields);
        Assert.Equal(63, fullrefreshField.MaxValue);
        Assert.Equal(7680, capability.RefreshRate);
    }

    [Fact]
    public void DclkChoiceDutyAndPhaseGoToTheCard()
    {
        var capability = Start();
        var param = card.ConstData.CapabilityParam;

        // Key 8 is the divider of the 125 MHz base: 125 / 8 = 15.625, shown as 15.63. DclkHigh is
        // 8 · 50 / 100 = 4, and GCLK is 125 · 32 / (8 · 5 · 4 · 1) = 25 MHz.
        capability.DclkClock = new KeyAndValue { Key = 8 };
        Assert.Equal("15.63", capability.DclkClock.DispalyName);
        Assert.Equal(8u, param.DclkUnitCycle);
        Assert.Equal(4u, param.DclkHigh);
        Assert.Equal(25f, capability.GclkClock);

        capability.DclkDuty = 25;
        Assert.Equal(25u, param.DclkHighRatio);
        // 8 · 25 / 100 = 2.
        Assert.Equal(2u, param.DclkHigh);

        capability.DclkPahse = 7;
        Assert.Equal(7u, param.DclkPhase);
    }

    [Fact]
    public void GclkPllValuesAreEncodedInTheirFields()
    {
        var capability = Start();
        var param = card.ConstData.CapabilityParam;

        capability.M = 40;
        capability.N = 4;
        capability.P = 3;
        capability.Div = 2;

        // M and N sit in bits 6..0 and 11..7 of group 4. P is stored less one in bits 10..8 of
        // group 2. Div 2 is stored as 2 in bits 13..12 of group 4.
        AssertField(4, 6, 0, 40);
        AssertField(4, 11, 7, 4);
        AssertField(2, 10, 8, 2);
        AssertField(4, 13, 12, 2);
        Assert.Equal(new byte[] { 40, 4, 3, 2 }, new[] { param.GclkFreqM, param.GclkFreqN, param.GclkFreqP, param.GclkFreqDIV });
        Assert.Equal(3, capability.P);
        // 125 · 40 / (10 · 4 · 2 · 3) = 20.83, asserted as 20.8.
        Assert.Equal(20.8f, capability.GclkClock);
    }

    [Fact]
    public void TimingValuesAreStoredOffsetByTwoFromThree()
    {
        var capability = Start();

        capability.AddedGCLKNum = 5;
        capability.ShadowEliminationTime = 10;
        capability.GradientTransTime = 100;
        capability.Fullrefresh = 15;
        AssertField(1, 14, 10, 5);
        // 512 lit GCLKs plus the 5 added ones give 517.
        Assert.Equal(517u, card.ConstData.CapabilityParam.GclkCountPerScan);
        // From 3 upward the field holds the value minus 2 (10 becomes 8, 100 becomes 98), while
        // Fullrefresh is stored as given.
        AssertField(1, 9, 0, 8);
        AssertField(2, 7, 0, 98);
        AssertField(8, 6, 0, 15);

        capability.ShadowEliminationTime = 2;
        capability.GradientTransTime = 2;
        // A value of 2 is stored as 2, not as 0.
        AssertField(1, 9, 0, 2);
        AssertField(2, 7, 0, 2);
    }

    [Fact]
    public void ParamValidationChecksEachClockRule()
    {
        // Each case starts from a fresh Init, so only its own change is judged.
        void Check(bool expected, Action<Chip_MBS7264_Capability> change)
        {
            var capability = Start();
            change(capability);
            Assert.Equal(expected, capability.ParamValidation());
        }

        Check(false, c => c.N = 31); // background clock under 7
        Check(false, c => c.DclkClock = new KeyAndValue { Key = 8 }); // background clock over 25
        Check(false, c => c.DclkClock = new KeyAndValue { Key = 3 }); // no DCLK in the list
        Check(false, c => c.N = 0);
        Check(false, c => c.Div = 3); // not a listed divider
        Check(false, c => { c.Div = 1; c.M = 20; }); // M/N product at Div 1 at most 60
        Check(true, c => { c.Div = 2; c.M = 20; });
        // With these values GCLK is 125 · 80 / (10 · 5 · 1 · 1) = 200 MHz.
        Check(false, c => { c.Div = 1; c.M = 80; }); // GCLK 180 or more
        // M 26 gives a GCLK of 16.25 MHz, and floor(16.25e6 / 30720) = 528 units per scan line.
        // 512 + 31 = 543 does not fit, while 512 alone does.
        Check(false, c => { c.M = 26; c.AddedGCLKNum = 31; }); // more GCLKs than a scan line holds
        Check(true, c => c.M = 26);
    }

    [Fact]
    public void ValidationMarksTheClockTimingAndEfficiencyControls()
    {
        var timing = new object[] { dclkCombo, mField, nField, divCombo, shadowField, gradientField };
        // The controls are different stub types, so IsError is read through reflection.
        IEnumerable<bool> Errors() => timing.Select(c => (bool)c.GetType().GetProperty("IsError").GetValue(c));
        var capability = Start();
        Assert.Equal(new[] { false, false, false, false, false, false }, Errors());

        capability.DclkClock = new KeyAndValue { Key = 8 };
        // One failing rule marks all six timing controls. The efficiency text stays clear, since
        // 512 / floor(25e6 / 30720) = 512 / 813 is 63 %.
        Assert.Equal(new[] { true, true, true, true, true, true }, Errors());
        Assert.False(brightText.IsError);

        card.ConstData.CabinetConstructionInfo.ModuleScanType = 32;
        // Running Init again with 32 scans halves the GCLK units per scan line while 512 stay lit,
        // so the efficiency passes 100 and its text is marked.
        Start(capability);
        Assert.True(capability.BrightEfficiency > 100);
        Assert.True(brightText.IsError);
    }

    [Fact]
    public void SetScanCountToRegisterWritesTheScanCountMinusOne()
    {
        var capability = Start();
        card.ConstData.CabinetConstructionInfo.ModuleScanType = 32;

        // Called with the base class's default arguments; the scan count 32 still goes, less one,
        // into bits 12..7, and the low bits keep 0x40.
        capability.SetScanCountToRegister(chip.Register[0].Registers);

        AssertField(0, 12, 7, 31);
        AssertField(0, 6, 0, 0x40);
    }

    [Fact]
    public void LanguageSwitchRelabelsTheCompensationTimeExceptOnTheMinimalBoard()
    {
        Start();
        // The title is cleared first so the assertion shows the switch handler wrote it; the
        // stub's language lookup returns the given text unchanged.
        gradientField.Title = null;

        Common.Params.ConstValue.OnSwitchLanguage();
        Assert.Equal("第一行偏暗补偿时间：", gradientField.Title);

        gradientField.Title = null;
        // On this board the handler leaves the title untouched.
        card.ConstData.CabinetConstructionInfo.ModuleDriverTypePro = ModuleDriverType.MBS7264最简IC板;
        Common.Params.ConstValue.OnSwitchLanguage();
        Assert.Null(gradientField.Title);
    }

    [Fact]
    public void InitTellsBindingsOfTheDclkPhaseList()
    {
        var capability = new Chip_MBS7264_Capability();
        var raised = new List<string>();
        // Subscribed before Init, so notifications raised during Init are recorded.
        capability.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

        Start(capability);

        Assert.Contains("DclkPahse_ItemSourse", raised);
    }

    [Fact]
    public void SetControlStatusEnablesTheGrayDepthOnlyWithCompensationOff()
    {
        var capability = Start();
        // Each control is first forced into the opposite state, so the assertion shows that
        // SetControlStatus set it.
        grayDepthCombo.SetControlEnableValue(false);
        capability.SetControlStatus();
        Assert.True(grayDepthCombo.IsEnabled);

        capability.GrayEnable = 1;
        grayDepthCombo.SetControlEnableValue(true);
        capability.SetControlStatus();
        Assert.False(grayDepthCombo.IsEnabled);
    }
}
