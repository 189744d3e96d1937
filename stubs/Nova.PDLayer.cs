// Stand-in for the host program's Nova.PDLayer chip plug-in library: the capability panel's
// base class and the register write helper.
using System.Collections.Generic;
using ChipCommon.Helper;
using ChipCommon.Model;
using Common.Public.Enums;
using GalaSoft.MvvmLight;
using Nova.DMLayer.Object;

namespace Nova.PDLayer.Plugins.ChipCommon
{
    public class ChipPluginInfo
    {
        public FreVerionEnum VsFreqVersion { get; set; }
    }
}

namespace Nova.PDLayer.Plugins.ChipCommon.Abstracts
{
    /// <summary>The frequency/timing panel of a chip; the host binds its view to it.</summary>
    public abstract class Chip_CapabilityBase : ViewModelBase
    {
        protected ReceiverCard _receiverCard = CommonConstValue.Instance.ReceiverCardInstance;

        public abstract void Init(object chipTemp, List<Register> regs, AddFrequencyModel frequencyModel, bool isFirst = true);

        public virtual void SetControlStatus()
        {
        }

        public virtual void SaveUIParamToReceiverCard()
        {
        }

        /// <summary>The reverse of SaveUIParamToReceiverCard; plain in the stand-in.</summary>
        public virtual void UpdateReceiverCardToUIParam()
        {
        }

        public virtual void UpdateCapability(float vsfreq = -1)
        {
        }

        public virtual void SetScanCountToRegister(List<Register> registers, ushort index = 0, byte startBit = 5, byte endBit = 0)
        {
        }

        public virtual void UpdateDecodeParamRange()
        {
        }
    }
}

namespace Nova.PDLayer.Plugins.ChipCommon.Helper
{
    public static class WriteRegisterHelper
    {
        /// <summary>Writes value into bits startBit..endBit of registers[index] and of the card's register group index, all three colours.</summary>
        public static void SaveRegister(ReceiverCard card, List<Register> registers, RGBType rgbType, ushort index, byte startBit, byte endBit, uint value)
        {
            var register = registers[index];
            register.R = UIntOperation.SetBitsValue(register.R, startBit, endBit, value);
            register.G = UIntOperation.SetBitsValue(register.G, startBit, endBit, value);
            register.B = UIntOperation.SetBitsValue(register.B, startBit, endBit, value);
            var group = card.ConstData.ChipRegisterGroups[index];
            group.Red = UIntOperation.SetBitsValue(group.Red, startBit, endBit, value);
            group.Green = UIntOperation.SetBitsValue(group.Green, startBit, endBit, value);
            group.Blue = UIntOperation.SetBitsValue(group.Blue, startBit, endBit, value);
        }
    }
}
