using ChipCommon.Helper;
using Nova.DMLayer.Object;
using Nova.DMLayer.Object.RegValue;

namespace Chip_MBS7264_Pro.CommonClass
{
    public class CommonFunc
    {
        public static CommonFunc Instance { get; } = new CommonFunc();

        /// <summary>
        /// Loads the chip's default registers and DCLK settings into the card, unless its
        /// parameters were read from the scan board. The scan count in bits 12..7 of group 0 stays.
        /// </summary>
        public void GetDefaultRegister(ReceiverCardConstData constData)
        {
            if (CommonConstValue.Instance.IsReadParamFromScan) return;

            uint scanCount = UIntOperation.GetBitsValue(constData.ChipRegisterGroups[0].Red, 12, 7);
            for (int i = 0; i < Chip_MBS7264.DefaultRegisters.Length; i++)
            {
                uint value = i == 0 ? UIntOperation.SetBitsValue(Chip_MBS7264.DefaultRegisters[0], 12, 7, scanCount) : Chip_MBS7264.DefaultRegisters[i];
                constData.ChipRegisterGroups[i].Red = value;
                constData.ChipRegisterGroups[i].Green = value;
                constData.ChipRegisterGroups[i].Blue = value;
            }
            constData.CapabilityParam.DclkUnitCycle = 10;
            constData.CapabilityParam.DclkHighRatio = 50;
            constData.CapabilityParam.DclkPhase = 2;
        }
    }
}
