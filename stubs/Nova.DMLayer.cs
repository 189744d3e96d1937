// Stand-in for the host program's Nova.DMLayer library: the receiver card and its parameters,
// the chip registers and the gain models.
using System.Collections.Generic;
using Nova.DMLayer.Object.RegValue;
using Nova.DMLayer.Object.ScanBoard;

namespace Nova.DMLayer.Object
{
    public class CommonConstValue
    {
        public static CommonConstValue Instance { get; } = new CommonConstValue();

        public ReceiverCard ReceiverCardInstance { get; set; } = new ReceiverCard();
        public bool IsReadParamFromScan { get; set; }
        public bool IsDriverChipParamsSendRealTime { get; set; }
    }

    public class ReceiverCard
    {
        public ReceiverCardConstData ConstData { get; set; } = new ReceiverCardConstData();
        public Scanboard02Info Scanboard02Info { get; set; } = new Scanboard02Info();
        public List<object> ChipList { get; set; }
        public int SelectChipModelIndex { get; set; }
    }

    /// <summary>One chip register; Index is 1-based.</summary>
    public class Register
    {
        public int Index { get; set; }
        public uint R { get; set; }
        public uint G { get; set; }
        public uint B { get; set; }
    }

    public enum RGBType
    {
        R,
        G,
        B,
        Multi,
        SYNADJUST,
        SSD,
    }
}

namespace Nova.DMLayer.Object.RegValue
{
    public class ReceiverCardConstData
    {
        /// <summary>Sized by the host for the selected chip.</summary>
        public List<ChipRegisterGroup> ChipRegisterGroups { get; set; } = new List<ChipRegisterGroup>();
        public CapabilityParam CapabilityParam { get; set; } = new CapabilityParam();
        public CabinetConstructionInfo CabinetConstructionInfo { get; set; } = new CabinetConstructionInfo();
    }

    public class ChipRegisterGroup
    {
        public uint Red { get; set; }
        public uint Green { get; set; }
        public uint Blue { get; set; }
    }

    public class CapabilityParam
    {
        public uint GrayDepth { get; set; }
        public byte SubFields { get; set; }
        public uint DclkUnitCycle { get; set; }
        public uint DclkHighRatio { get; set; }
        public uint DclkHigh { get; set; }
        public uint DclkPhase { get; set; }
        public byte GclkFreqM { get; set; }
        public byte GclkFreqN { get; set; }
        public byte GclkFreqP { get; set; }
        public byte GclkFreqDIV { get; set; }
        public uint RefNumPerVs { get; set; }
        public uint GclkCountPerScan { get; set; }
        public uint TotalGclkUintCountPerScan { get; set; }
        public float BrightEfficiency { get; set; }
    }
}

namespace Nova.DMLayer.Object.ScanBoard
{
    public class CabinetConstructionInfo
    {
        /// <summary>The scan count of the module.</summary>
        public int ModuleScanType { get; set; }
        public ModuleDriverType ModuleDriverTypePro { get; set; }
    }

    public enum ModuleDriverType
    {
        // 0 is any other board.
        MBS7264最简IC板 = 1,
    }

    public class Scanboard02Info
    {
        public short[] SixthConfigRegister { get; set; }
        public bool IsStarSwipPoint { get; set; }
    }
}

namespace Nova.DMLayer.Object.ChipCommonData
{
    public class CurrentGainStepInfo
    {
        public int TotalStep { get; set; }
        /// <summary>Keyed by step.</summary>
        public Dictionary<int, RegistorGainMapping> GainStepMapping { get; set; } = new Dictionary<int, RegistorGainMapping>();
    }

    public class RegistorGainMapping
    {
        public byte RegistorValue { get; set; }
        /// <summary>The gain as a fraction of full current.</summary>
        public float CurrentGain { get; set; }
    }
}

namespace Nova.DMLayer.Object.XxController
{
    public class GainInfo
    {
        public bool IsSynAdjust { get; set; }
        public int RGain { get; set; }
        public int GGain { get; set; }
        public int BGain { get; set; }
        public int MaxGain { get; set; }
        public int MinGain { get; set; }
    }
}

namespace Nova.DMLayer.Common
{
    public class DefaultGain
    {
        public int RLevel { get; set; }
        public int GLevel { get; set; }
        public int BLevel { get; set; }
    }
}
