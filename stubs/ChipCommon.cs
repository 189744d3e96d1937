// Stand-in for the host program's ChipCommon library (chip plug-in models, helpers and
// interfaces). The host itself is not part of this project; only what the plug-in uses is here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ChipCommon.Enums;
using ChipCommon.Interfaces;
using Nova.DMLayer.Object;
using Nova.PDLayer.Plugins.ChipCommon;
using ThirdGenProtocolLib;

namespace ChipCommon
{
    public static class ConstValue
    {
        /// <summary>The chip the host selected.</summary>
        public static IChipCommon NowSelectChipCommon { get; set; }
    }
}

namespace ChipCommon.Model
{
    public class AddFrequencyModel
    {
        /// <summary>Frame rate in frames per second.</summary>
        public float FixedValue { get; set; }
    }

    public class KeyAndValue
    {
        public int Key { get; set; }
        public uint Value { get; set; }
        public string DispalyName { get; set; }
    }

    /// <summary>One register set of a chip.</summary>
    public class ChipRegister
    {
        public List<Register> Registers { get; set; }
    }

    /// <summary>A register panel of the host; its DataContext is the panel's view model.</summary>
    public class RegisterModel
    {
        public FrameworkElement UC_Resister { get; set; }
    }
}

namespace ChipCommon.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ChipChildAttribute : Attribute
    {
        public ChipChildAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace ChipCommon.Enums
{
    public enum FreqyencyGroupEnum
    {
        Expand,
    }
}

namespace ChipCommon.Interfaces
{
    public interface IChipCommon
    {
        ChipPluginInfo ChipPlugin { get; }
    }

    // The host calls the register panel's view model through these; the plug-in names them only.
    public interface IUCPropertyNotify
    {
    }

    public interface IChipCurrentGain
    {
    }

    public interface IChipHandlerNotify
    {
    }
}

namespace ChipCommon.Helper
{
    public static class UIntOperation
    {
        /// <summary>Bits high..low of value, shifted down.</summary>
        public static uint GetBitsValue(uint value, int high, int low)
        {
            return (value >> low) & Mask(high, low);
        }

        /// <summary>value with bits high..low replaced by field, masked to the width.</summary>
        public static uint SetBitsValue(uint value, int high, int low, uint field)
        {
            uint mask = Mask(high, low);
            return (value & ~(mask << low)) | ((field & mask) << low);
        }

        private static uint Mask(int high, int low)
        {
            int width = high - low + 1;
            return width >= 32 ? uint.MaxValue : (1u << width) - 1;
        }
    }

    /// <summary>The frequency-panel controls the host registers by name and group.</summary>
    public static class ExpandHelper
    {
        private static readonly Dictionary<string, object> controls = new Dictionary<string, object>();

        public static void AddFrequencyControl(string name, FreqyencyGroupEnum group, object control)
        {
            controls[group + "." + name] = control;
        }

        public static object FindFrequencyControl(string name, FreqyencyGroupEnum group)
        {
            controls.TryGetValue(group + "." + name, out object control);
            return control;
        }
    }

    public static class ChipRegisterHelper
    {
        /// <summary>The register group: R, G and B of each register, low byte first, then two zero bytes.</summary>
        public static DataPackage GetSpecialGroupPackage(List<Register> registers, IChipCommon chip)
        {
            var data = registers.SelectMany(r => new[] { r.R, r.G, r.B, 0u }.SelectMany(v => BitConverter.GetBytes((ushort)v))).ToArray();
            return SendPackageHelper.GetPackageThird(data, 0x1B000000u, 200);
        }

        /// <summary>The host's frame-change command; its content is the host's and is not known here.</summary>
        public static DataPackage GetFramChage()
        {
            return new DataPackage { Data = new byte[0] };
        }
    }
}
