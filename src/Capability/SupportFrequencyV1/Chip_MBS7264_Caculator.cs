using System;
using ChipCommon.Helper;
using Nova.DMLayer.Object;

namespace Chip_MBS7264_Pro.Capability.SupportFrequencyV1
{
    public class Chip_MBS7264_Caculator
    {
        /// <summary>The clock DCLK and GCLK are divided from, in Hz.</summary>
        private const double BaseClock = 125e6;

        /// <summary>
        /// Works out the refreshes per frame, the GCLKs one scan line needs and holds, and the
        /// brightness efficiency from the card's capability values at the given frame rate.
        /// </summary>
        public void UpdateParameters(ReceiverCard receiver, float baseFrequency)
        {
            var cp = receiver.ConstData.CapabilityParam;
            int scan = receiver.ConstData.CabinetConstructionInfo.ModuleScanType;

            cp.RefNumPerVs = (uint)(Math.Pow(2, (int)cp.GrayDepth - 9) * cp.SubFields);
            // GCLKs one scan line is lit per refresh, plus the added GCLKs in bits 14..10 of group 1.
            uint lit = cp.RefNumPerVs == 0 ? 0 : (uint)(Math.Pow(2, cp.GrayDepth) / cp.RefNumPerVs);
            cp.GclkCountPerScan = lit + UIntOperation.GetBitsValue(receiver.ConstData.ChipRegisterGroups[1].Red, 14, 10);

            uint divisor = cp.DclkUnitCycle * cp.GclkFreqN * cp.GclkFreqDIV * cp.GclkFreqP;
            double gclk = divisor == 0 ? 0 : BaseClock * cp.GclkFreqM / divisor;
            double scanLinesPerSecond = baseFrequency * cp.RefNumPerVs * scan;
            cp.TotalGclkUintCountPerScan = scanLinesPerSecond > 0 ? (uint)Math.Floor(gclk / scanLinesPerSecond) : 0;
            cp.BrightEfficiency = cp.TotalGclkUintCountPerScan == 0 ? 0 : (float)lit / cp.TotalGclkUintCountPerScan;
        }
    }
}
