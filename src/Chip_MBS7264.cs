using System.Collections.Generic;
using System.Linq;
using ChipCommon.Interfaces;
using ChipCommon.Model;
using Common.Public.Enums;
using Nova.DMLayer.Object;
using Nova.PDLayer.Plugins.ChipCommon;

namespace Chip_MBS7264_Pro
{
    /// <summary>
    /// The MBS7264 driver chip: its register sets and its frame-rate defaults. It has no
    /// frequency support of its own, so the version-1 capability panel serves it.
    /// </summary>
    public class Chip_MBS7264 : IChipCommon
    {
        /// <summary>
        /// The chip's default registers 0..17, the same on R, G and B: gray depth 14 with one
        /// sub-frame, shadow elimination time 3, P 1 with first-line time 168, M 32, N 5, Div 4
        /// and current gain step 63.
        /// </summary>
        public static readonly uint[] DefaultRegisters =
        {
            0x0040, 0x0001, 0x00A6, 0x0000, 0x12A0, 0x0000, 0x0000, 0x0000, 0x0000,
            0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x003F, 0x0000,
        };

        public ChipPluginInfo ChipPlugin { get; } = new ChipPluginInfo { VsFreqVersion = FreVerionEnum.First };

        public List<ChipRegister> Register { get; } = new List<ChipRegister>
        {
            new ChipRegister { Registers = DefaultRegisters.Select((value, i) => new Register { Index = i + 1, R = value, G = value, B = value }).ToList() },
        };

        public List<AddFrequencyModel> FrequencyDefaults { get; } = new List<AddFrequencyModel> { new AddFrequencyModel { FixedValue = 60 } };

        public int SelectIndex { get; set; }
    }
}
