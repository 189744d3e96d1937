/*
 * Most properties here stand for a bit range of a numbered chip parameter, either per R, G or B
 * channel or tagged Multi. A setter stores the value, raises UCPropertyNotify with the parameter
 * index, channel, high and low bit and value, and then raises PropertyChanged. Incoming data runs
 * the other way: SetAllRegisterToNormalMode keeps the Register list, and SetUCPropertyValue cuts
 * each range out of the R, G and B words, assigns it through the same setters and may resend the
 * whole list. The gains are linked to percent values through a 64-step table. The command handlers
 * turn the stored list into frames, so that list must be set first.
 */
namespace Chip_MBS7264_Pro.ViewModel
{
    using ChipCommon;
    using ChipCommon.Helper;
    using ChipCommon.Interfaces;
    using ChipCommon.Model;
    using Common.Public.Enums;
    using Controls.MessageBox;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using LangStrResource;
    using Newtonsoft.Json;
    using Nova.DMLayer.Common;
    using Nova.DMLayer.Object;
    using Nova.DMLayer.Object.ChipCommonData;
    using Nova.DMLayer.Object.XxController;
    using Nova.SampleFrameWork.Log;
    using Nova.PDLayer.Plugins.ChipCommon;
    using Nova.SampleFrameWork.Utilities;
    using ProtocalLibComomon;
    using SI.ControllerMode;
    using SI.ControllerMode.Equipment;
    using Singleton;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using ThirdGenProtocolLib;

    /// <summary>
    /// The constructor hooks UpdateLanguage to the static SwitchLanguage event. That event keeps
    /// each instance reachable until Dispose removes the handler.
    /// </summary>
    public class UC_MBS7264_ExtendViewModel : ViewModelBase, IUCPropertyNotify, IChipCurrentGain, IChipHandlerNotify, IDisposable
    {
        /// <summary>
        /// True only while UpdateLanguage runs. It lets ROpentestThresholdValue accept an unchanged
        /// value, and it stops SetUCPropertyValue from assigning that property in the meantime.
        /// </summary>
        private bool isEnableLanguage = false;
        /// <summary>
        /// Taken once from the scan-board singleton in the constructor. The command handlers send
        /// their frames through it, while the real-time resend in SetUCPropertyValue goes through
        /// the singleton's Accessor directly.
        /// </summary>
        private readonly IDataAccessor dataAccessor;
        /// <summary>
        /// Step table that maps each six-bit gain value to a fractional current gain. It is set
        /// through GainStepInfo, or filled with the default 64-step table the first time a gain
        /// percent is updated with no table present.
        /// </summary>
        private CurrentGainStepInfo _currentGainStepInfo;
        /// <summary>
        /// Cached object shared by SetGainInfo and GetGainInfo. GetGainInfo overwrites its fields
        /// and hands back this same instance instead of a fresh one.
        /// </summary>
        private GainInfo _gainInfo;
        /// <summary>
        /// List passed to SetAllRegisterToNormalMode, kept by reference, not copied. The frame
        /// builders serialise it, and SetUCPropertyValue resends nothing while it is null.
        /// </summary>
        private List<Register> _registerList;
        private Visibility _visibility6869;
        private ObservableCollection<string> _rOpentestThresholdValueList;
        /// <summary>
        /// Holds the value as it goes to bits 2~0 of parameter 5. The fourth combo entry is stored
        /// here as 4, not 3.
        /// </summary>
        private byte _rOpentestThresholdValue;
        private ObservableCollection<string> _rOpentestVolateList;
        private byte _rOpentestVolateValue;
        private bool _rFirstSweepEliminationEn;
        private bool _gFirstSweepEliminationEn;
        private bool _bFirstSweepEliminationEn;
        private byte _rFirstSweepElimination;
        private byte _gFirstSweepElimination;
        private byte _bFirstSweepElimination;
        private byte _rUnderEliminateGhost;
        private byte _gUnderEliminateGhost;
        private byte _bUnderEliminateGhost;
        private bool _rDarkBlockCompensationOneEn;
        private bool _gDarkBlockCompensationOneEn;
        private bool _bDarkBlockCompensationOneEn;
        private byte _rDarkBlockCompensationOne;
        private byte _gDarkBlockCompensationOne;
        private byte _bDarkBlockCompensationOne;
        private byte _rDarkBlockCompensationTwo;
        private byte _gDarkBlockCompensationTwo;
        private byte _bDarkBlockCompensationTwo;
        private byte _rDarkBlockCompensationThree;
        private byte _gDarkBlockCompensationThree;
        private byte _bDarkBlockCompensationThree;
        private byte _rLowAshColorCastCompensation;
        private byte _gLowAshColorCastCompensation;
        private byte _bLowAshColorCastCompensation;
        private bool _rLowGrayEn;
        private bool _gLowGrayEn;
        private bool _bLowGrayEn;
        private bool _rOpenLowGrayEn;
        private bool _gOpenLowGrayEn;
        private bool _bOpenLowGrayEn;
        private byte _rAdvancedRLowAshColorCastCompensation1;
        private byte _gAdvancedRLowAshColorCastCompensation1;
        private byte _bAdvancedRLowAshColorCastCompensation1;
        private byte _StaggeredChannels;
        private byte _StaggeredChannelsG;
        private byte _StaggeredChannelsB;
        private byte _ChannelsStartSpeed;
        private byte _ChannelsStartSpeedG;
        private byte _ChannelsStartSpeedB;
        private byte _rAdvancedRLowAshColorCastCompensation2;
        private byte _gAdvancedRLowAshColorCastCompensation2;
        private byte _bAdvancedRLowAshColorCastCompensation2;
        private byte _rAdvancedRLowAshColorCastCompensation3;
        private byte _gAdvancedRLowAshColorCastCompensation3;
        private byte _bAdvancedRLowAshColorCastCompensation3;
        private byte _rLowGrayFour1;
        private byte _gLowGrayFour1;
        private byte _bLowGrayFour1;
        private byte _rLowGrayFour2;
        private byte _gLowGrayFour2;
        private byte _bLowGrayFour2;
        private byte _rLowGrayFour3;
        private byte _gLowGrayFour3;
        private byte _bLowGrayFour3;
        private bool _rGrayHorizontalStripesEliminateEn;
        private bool _gGrayHorizontalStripesEliminateEn;
        private bool _bGrayHorizontalStripesEliminateEn;
        private byte _LowAshUniformityImproved1;
        private byte _rLowAshUniformityImproved2;
        private byte _gLowAshUniformityImproved2;
        private byte _bLowAshUniformityImproved2;
        private byte _rDislodgeBadPointsGrade;
        private byte _gDislodgeBadPointsGrade;
        private byte _bDislodgeBadPointsGrade;
        private byte _rCurrentGain;
        private byte _gCurrentGain;
        private byte _bCurrentGain;
        /// <summary>
        /// Percent forms of the three gains, rounded to two decimals from the step table. For
        /// example, gain 36 in the default table gives 62.5.
        /// </summary>
        private double _RCurrentGainP;
        private double _GCurrentGainP;
        private double _BCurrentGainP;
        /// <summary>
        /// Display text for the R gain, for example "62.50%". It reads "0%" until a gain in the
        /// range 0 to 63 is first set.
        /// </summary>
        private string _rCurrentGainPercent = "0%";
        private string _gCurrentGainPercent = "0%";
        private string _bCurrentGainPercent = "0%";
        /// <summary>
        /// When true, a change to any one of the three gains is copied to the other two by the gain
        /// setters.
        /// </summary>
        private bool synAdjustEnable = false;
        private bool _failureLEDEliminationEn;
        private bool _failureResetEn;
        /// <summary>
        /// Command instances are created on first access to the matching property and reused
        /// afterwards.
        /// </summary>
        private RelayCommand _clickFailureResetEn;
        private RelayCommand _btnSettingConfig;
        private RelayCommand _clickFailureLEDEliminationEn;

        /// <summary>
        /// Outgoing change channel: each register-backed setter passes a one-element list
        /// describing parameter index, channel, bit range and value. JsonIgnore keeps the delegate
        /// out of Newtonsoft serialisation of this object.
        /// </summary>
        [JsonIgnore]
        public Action<List<UCPropertyNotifyModel>> UCPropertyNotify { get; set; }

        /// <summary>
        /// Raised by SendLctDataEvent with (address, payload, int) tuples.
        /// OnClickFailureLEDEliminationEn passes these same three values to GetPackageThird, so
        /// subscribers see each LCT frame that is also sent through dataAccessor.
        /// </summary>
        public event Action<List<Tuple<uint, byte[], int>>> ChipHandlerNotify;

        /// <summary>
        /// Wraps a single tuple in a list so subscribers always receive a list. If nothing is
        /// subscribed, the null-conditional call does nothing.
        /// </summary>
        public void SendLctDataEvent(Tuple<uint, byte[], int> data)
        {
            ChipHandlerNotify?.Invoke(new List<Tuple<uint, byte[], int>> { data });
        }
        /// <summary>
        /// Forwards an already built list unchanged, for callers that send several frames in one
        /// event.
        /// </summary>
        public void SendLctDataEvent(List<Tuple<uint, byte[], int>> list)
        {
            ChipHandlerNotify?.Invoke(list);
        }
        public CurrentGainStepInfo GainStepInfo
        {
            get { return _currentGainStepInfo; }
            // Replaces the table used by GetNearIndex and by the percent updates. Existing percent
            // texts keep their old values until the next gain change recomputes them.
            set { _currentGainStepInfo = value; RaisePropertyChanged(nameof(GainStepInfo)); }
        }

        /// <summary>
        /// Four localised entries whose list positions 0 to 3 act as combo indexes. Because
        /// ROpentestThresholdValue turns position 3 into register value 4, the entries stand for
        /// register values 0, 1, 2 and 4. It is filled in the constructor, and UpdateLanguage later
        /// rebuilds the same four entries in the new language.
        /// </summary>
        private void InitOpentestThresholdValueList()
        {
            ROpentestThresholdValueList = new ObservableCollection<string>
            {
                LangStrResource.ModeBase.GetLangStrEx("关闭","Module_close"),
                LangStrResource.ModeBase.GetLangStrEx("动态节能+","chip_DynamicEnergySaveAdd"),
                LangStrResource.ModeBase.GetLangStrEx("动态节能模式1","chip_DynamicEnergySaveMode1"),
                LangStrResource.ModeBase.GetLangStrEx("动态节能模式2","chip_DynamicEnergySaveMode2")
            };
        }
        /// <summary>
        /// Four fixed labels, one for each value the two-bit field 15~14 of parameter 4 can hold.
        /// List position therefore equals the value ROpentestVolateValue sends, for example
        /// position 2 gives 2.
        /// </summary>
        private void InitVoltageValueList()
        {
            List<string> voltageValueList = new List<string>
            {
                "0.8V",
                "1.2V",
                "1.5V",
                "1.8V"
            };
            ROpentestVolateList = new ObservableCollection<string>(voltageValueList);
        }
        #region 公开属性

        //静燥
        public Visibility Visibility6869
        {
            // Plain notify property. No other member of this class reads or assigns it.
            get { return _visibility6869; }
            set { _visibility6869 = value; RaisePropertyChanged(nameof(Visibility6869)); }
        }

        /// <summary>
        /// 自动动态节能控制模式
        /// </summary>
        public ObservableCollection<string> ROpentestThresholdValueList
        {
            get => _rOpentestThresholdValueList;
            // UpdateLanguage replaces this collection as a whole instead of editing it. The
            // PropertyChanged raised here is what tells a bound view about the new labels.
            set
            {
                _rOpentestThresholdValueList = value;
                RaisePropertyChanged("ROpentestThresholdValueList");
            }
        }

        /// <summary>
        /// 参数编号:5   Bits:2~0
        /// </summary>
        public byte ROpentestThresholdValue
        {
            // Turns the stored register value back into a combo position: 4 becomes 3, and the
            // decrement is written back to the field. Other values pass through unchanged, for
            // example 2 stays 2.
            get
            {              
                if (_rOpentestThresholdValue == 4)
                {
                    _rOpentestThresholdValue--;
                }
                return _rOpentestThresholdValue;
            }
            set
            {
                // An unchanged value is normally ignored. During UpdateLanguage, isEnableLanguage
                // lets the same value through so it is stored and notified again after the item
                // list has been replaced.
                if (value == _rOpentestThresholdValue && !isEnableLanguage) return;
                // Combo position 3 is sent as register value 4, so choosing the fourth entry
                // yields Value = 4 in bits 2~0 of parameter 5. Positions 0 to 2 are sent as they
                // are. Bits 2~0 can hold 0 to 7, and nothing here limits the value to that range.
                if (value == 3)
                {
                    value++;
                }
                _rOpentestThresholdValue = value;
                var list = new List<UCPropertyNotifyModel>
                {
                    new UCPropertyNotifyModel
                    {
                        // Tagged Multi, because the setting belongs to the whole parameter and not
                        // to one channel. StartBitIndex is the high bit and EndBitIndex the low
                        // bit, the same order the other setters use.
                        Index = 5,
                        RGBType = RGBType.Multi,
                        StartBitIndex = 2,
                        EndBitIndex = 0,
                        Value = (int)value,
                    },
                };
                // With no subscriber, the value is still stored and PropertyChanged still fires,
                // but nothing reaches the register side.
                UCPropertyNotify?.Invoke(list);
                RaisePropertyChanged("ROpentestThresholdValue");
            }
        }

        /// <summary>
        /// Vol_Set_OT下拉数据项
        /// </summary>
        public ObservableCollection<string> ROpentestVolateList
        {
            get => _rOpentestVolateList;
            set
            {
                _rOpentestVolateList = value;
                RaisePropertyChanged("ROpentestVolateList");
            }
        }

        /// <summary>
        /// 参数编号:4   Bits:15~14
        /// </summary>
        public byte ROpentestVolateValue
        {
            // Two bits, so 0 to 3, one value per entry of ROpentestVolateList. SetUCPropertyValue
            // fills it from bits 15~14 of the R word of the register whose Index is 5.
            get => _rOpentestVolateValue;
            set
            {
                // Equal values return before any notification, so reloading unchanged register
                // data raises neither UCPropertyNotify nor PropertyChanged. The other
                // register-backed setters in this class follow the same rule.
                if (value == _rOpentestVolateValue) return;

                _rOpentestVolateValue = value;
                var list = new List<UCPropertyNotifyModel>();
                list.Add(new UCPropertyNotifyModel
                {
                    Index = 4,
                    RGBType = RGBType.Multi,
                    StartBitIndex = 15,
                    EndBitIndex = 14,
                    Value = (int)value,
                });
                UCPropertyNotify?.Invoke(list);
                RaisePropertyChanged("ROpentestVolateValue");
            }
        }
        /// <summary>
        /// 参数编号:10   Bits:15
        /// </summary>
        public bool RFirstSweepEliminationEn
        {
            get { return _rFirstSweepEliminationEn; }
            set
            {
                if (value == _rFirstSweepEliminationEn) return;
                _rFirstSweepEliminationEn = value;
                // Bit 15 of parameter 10 for the R channel; true is sent as 1 and false as 0. Case
                // 10 reads it back from register Index 11 and counts any non-zero bit as true. In
                // parameter 10, bits 14~10, 9~5 and 4~0 belong to RFirstSweepElimination,
                // RAdvancedRLowAshColorCastCompensation2 and RUnderEliminateGhost.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 10,
                    RGBType = RGBType.R,
                    StartBitIndex = 15,
                    EndBitIndex = 15,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RFirstSweepEliminationEn));
            }
        }
        /// <summary>
        /// 参数编号:10   Bits:15
        /// </summary>
        public bool GFirstSweepEliminationEn
        {
            get { return _gFirstSweepEliminationEn; }
            set
            {
                if (value == _gFirstSweepEliminationEn) return;
                _gFirstSweepEliminationEn = value;
                // Same bit as the R flag but tagged RGBType.G, so the notification concerns only
                // the G word of parameter 10. Case 10 reads it from register.G.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 10,
                    RGBType = RGBType.G,
                    StartBitIndex = 15,
                    EndBitIndex = 15,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GFirstSweepEliminationEn));
            }
        }

        /// <summary>
        /// 参数编号:10   Bits:15
        /// </summary>
        public bool BFirstSweepEliminationEn
        {
            get { return _bFirstSweepEliminationEn; }
            set
            {
                if (value == _bFirstSweepEliminationEn) return;
                _bFirstSweepEliminationEn = value;
                // B-channel copy of the parameter 10 enable bit. It is read back from register.B
                // in case 10.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 10,
                    RGBType = RGBType.B,
                    StartBitIndex = 15,
                    EndBitIndex = 15,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BFirstSweepEliminationEn));
            }
        }

        /// <summary>
        /// 参数编号:10   Bits:14~10
        /// </summary>
        public byte RFirstSweepElimination
        {
            get { return _rFirstSweepElimination; }
            set
            {
                if (value == _rFirstSweepElimination) return;
                _rFirstSweepElimination = value;
                // Five-bit field 14~10 of the R word of parameter 10, range 0 to 31. Case 10
                // recovers it with GetBitsValue(register.R, 14, 10). For example, an R word of
                // 0x5400 yields 21.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 10,
                    RGBType = RGBType.R,
                    StartBitIndex = 14,
                    EndBitIndex = 10,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RFirstSweepElimination));
            }
        }
        /// <summary>
        /// 参数编号:10   Bits:14~10
        /// </summary>
        public byte GFirstSweepElimination
        {
            get { return _gFirstSweepElimination; }
            set
            {
                if (value == _gFirstSweepElimination) return;
                _gFirstSweepElimination = value;
                // G version of the five-bit field 14~10. It shares parameter 10 with the G enable
                // bit above it and with two more five-bit fields below it.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 10,
                    RGBType = RGBType.G,
                    StartBitIndex = 14,
                    EndBitIndex = 10,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GFirstSweepElimination));
            }
        }

        /// <summary>
        /// 参数编号:10   Bits:14~10
        /// </summary>
        public byte BFirstSweepElimination
        {
            get { return _bFirstSweepElimination; }
            set
            {
                if (value == _bFirstSweepElimination) return;
                _bFirstSweepElimination = value;
                // B version of field 14~10 of parameter 10, range 0 to 31, filled from register.B
                // in case 10.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 10,
                    RGBType = RGBType.B,
                    StartBitIndex = 14,
                    EndBitIndex = 10,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BFirstSweepElimination));
            }
        }

        /// <summary>
        /// 参数编号:10   Bits:4~0
        /// </summary>
        public byte RUnderEliminateGhost
        {
            get { return _rUnderEliminateGhost; }
            set
            {
                if (value == _rUnderEliminateGhost) return;
                _rUnderEliminateGhost = value;
                // Lowest five bits, 4~0, of parameter 10 for R, range 0 to 31. For example, an R
                // word of 0x8013 gives 19 here and true for RFirstSweepEliminationEn.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 10,
                    RGBType = RGBType.R,
                    StartBitIndex = 4,
                    EndBitIndex = 0,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RUnderEliminateGhost));
            }
        }
        /// <summary>
        /// 参数编号:10   Bits:4~0
        /// </summary>
        public byte GUnderEliminateGhost
        {
            get { return _gUnderEliminateGhost; }
            set
            {
                if (value == _gUnderEliminateGhost) return;
                _gUnderEliminateGhost = value;
                // G version of bits 4~0 of parameter 10. It is filled from register.G in the last
                // group of assignments in case 10.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 10,
                    RGBType = RGBType.G,
                    StartBitIndex = 4,
                    EndBitIndex = 0,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GUnderEliminateGhost));
            }
        }

        /// <summary>
        /// 参数编号:10   Bits:4~0
        /// </summary>
        public byte BUnderEliminateGhost
        {
            get { return _bUnderEliminateGhost; }
            set
            {
                if (value == _bUnderEliminateGhost) return;
                _bUnderEliminateGhost = value;
                // B version of bits 4~0 of parameter 10, range 0 to 31.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 10,
                    RGBType = RGBType.B,
                    StartBitIndex = 4,
                    EndBitIndex = 0,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BUnderEliminateGhost));
            }
        }
        /// <summary>
        /// 参数编号:9   Bits:15
        /// </summary>
        public bool RDarkBlockCompensationOneEn
        {
            get { return _rDarkBlockCompensationOneEn; }
            set
            {
                if (value == _rDarkBlockCompensationOneEn) return;
                _rDarkBlockCompensationOneEn = value;
                // Bit 15 of parameter 9 for R. Case 9 reads it from register Index 10 with a
                // non-zero test. Parameter 9 is split into this bit and three five-bit fields,
                // 14~10, 9~5 and 4~0, which together use all 16 bits.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 9,
                    RGBType = RGBType.R,
                    StartBitIndex = 15,
                    EndBitIndex = 15,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RDarkBlockCompensationOneEn));
            }
        }

        /// <summary>
        /// 参数编号:9   Bits:15
        /// </summary>
        public bool GDarkBlockCompensationOneEn
        {
            get { return _gDarkBlockCompensationOneEn; }
            set
            {
                if (value == _gDarkBlockCompensationOneEn) return;
                _gDarkBlockCompensationOneEn = value;
                // G version of the parameter 9 enable bit, sent as 1 or 0 and tagged RGBType.G.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 9,
                    RGBType = RGBType.G,
                    StartBitIndex = 15,
                    EndBitIndex = 15,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GDarkBlockCompensationOneEn));
            }
        }
        /// <summary>
        /// 参数编号:9   Bits:15
        /// </summary>
        public bool BDarkBlockCompensationOneEn
        {
            get { return _bDarkBlockCompensationOneEn; }
            set
            {
                if (value == _bDarkBlockCompensationOneEn) return;
                _bDarkBlockCompensationOneEn = value;
                // B version of the parameter 9 enable bit, filled from bit 15 of register.B in
                // case 9.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 9,
                    RGBType = RGBType.B,
                    StartBitIndex = 15,
                    EndBitIndex = 15,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BDarkBlockCompensationOneEn));
            }
        }

        /// <summary>
        /// 参数编号:9   Bits:14~10
        /// </summary>
        public byte RDarkBlockCompensationOne
        {
            get { return _rDarkBlockCompensationOne; }
            set
            {
                if (value == _rDarkBlockCompensationOne) return;
                _rDarkBlockCompensationOne = value;
                // Five-bit field 14~10 of parameter 9 for R, range 0 to 31. For example, an R word
                // of 0x7C00 reads back as 31.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 9,
                    RGBType = RGBType.R,
                    StartBitIndex = 14,
                    EndBitIndex = 10,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RDarkBlockCompensationOne));
            }
        }
        /// <summary>
        /// 参数编号:9   Bits:14~10
        /// </summary>
        public byte GDarkBlockCompensationOne
        {
            get { return _gDarkBlockCompensationOne; }
            set
            {
                if (value == _gDarkBlockCompensationOne) return;
                _gDarkBlockCompensationOne = value;
                // G version of field 14~10 of parameter 9, filled from register.G in case 9.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 9,
                    RGBType = RGBType.G,
                    StartBitIndex = 14,
                    EndBitIndex = 10,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GDarkBlockCompensationOne));
            }
        }

        /// <summary>
        /// 参数编号:9   Bits:14~10
        /// </summary>
        public byte BDarkBlockCompensationOne
        {
            get { return _bDarkBlockCompensationOne; }
            set
            {
                if (value == _bDarkBlockCompensationOne) return;
                _bDarkBlockCompensationOne = value;
                // B version of field 14~10 of parameter 9, range 0 to 31.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 9,
                    RGBType = RGBType.B,
                    StartBitIndex = 14,
                    EndBitIndex = 10,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BDarkBlockCompensationOne));
            }
        }

        /// <summary>
        /// 参数编号:9   Bits:9~5
        /// </summary>
        public byte RDarkBlockCompensationTwo
        {
            get { return _rDarkBlockCompensationTwo; }
            set
            {
                if (value == _rDarkBlockCompensationTwo) return;
                _rDarkBlockCompensationTwo = value;
                // Middle five-bit field 9~5 of parameter 9 for R, range 0 to 31. For example, an R
                // word of 0x0140 reads back as 10.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 9,
                    RGBType = RGBType.R,
                    StartBitIndex = 9,
                    EndBitIndex = 5,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RDarkBlockCompensationTwo));
            }
        }
        /// <summary>
        /// 参数编号:9   Bits:9~5
        /// </summary>
        public byte GDarkBlockCompensationTwo
        {
            get { return _gDarkBlockCompensationTwo; }
            set
            {
                if (value == _gDarkBlockCompensationTwo) return;
                _gDarkBlockCompensationTwo = value;
                // G version of field 9~5 of parameter 9, filled from register.G in case 9.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 9,
                    RGBType = RGBType.G,
                    StartBitIndex = 9,
                    EndBitIndex = 5,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GDarkBlockCompensationTwo));
            }
        }

        /// <summary>
        /// 参数编号:9   Bits:9~5
        /// </summary>
        public byte BDarkBlockCompensationTwo
        {
            get { return _bDarkBlockCompensationTwo; }
            set
            {
                if (value == _bDarkBlockCompensationTwo) return;
                _bDarkBlockCompensationTwo = value;
                // B version of field 9~5 of parameter 9, range 0 to 31.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 9,
                    RGBType = RGBType.B,
                    StartBitIndex = 9,
                    EndBitIndex = 5,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BDarkBlockCompensationTwo));
            }
        }

        /// <summary>
        /// 参数编号:9   Bits:4~0
        /// </summary>
        public byte RDarkBlockCompensationThree
        {
            get { return _rDarkBlockCompensationThree; }
            set
            {
                if (value == _rDarkBlockCompensationThree) return;
                _rDarkBlockCompensationThree = value;
                // Lowest five bits, 4~0, of parameter 9 for R. Case 9 reads this last, after the
                // enable bit and the two higher fields of the same word.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 9,
                    RGBType = RGBType.R,
                    StartBitIndex = 4,
                    EndBitIndex = 0,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RDarkBlockCompensationThree));
            }
        }

        /// <summary>
        /// 参数编号:9   Bits:4~0
        /// </summary>
        public byte GDarkBlockCompensationThree
        {
            get { return _gDarkBlockCompensationThree; }
            set
            {
                if (value == _gDarkBlockCompensationThree) return;
                _gDarkBlockCompensationThree = value;
                // G version of bits 4~0 of parameter 9, range 0 to 31.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 9,
                    RGBType = RGBType.G,
                    StartBitIndex = 4,
                    EndBitIndex = 0,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GDarkBlockCompensationThree));
            }
        }

        /// <summary>
        /// 参数编号:9   Bits:4~0
        /// </summary>
        public byte BDarkBlockCompensationThree
        {
            get { return _bDarkBlockCompensationThree; }
            set
            {
                if (value == _bDarkBlockCompensationThree) return;
                _bDarkBlockCompensationThree = value;
                // B version of bits 4~0 of parameter 9, filled from register.B in case 9.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 9,
                    RGBType = RGBType.B,
                    StartBitIndex = 4,
                    EndBitIndex = 0,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BDarkBlockCompensationThree));
            }
        }
        /// <summary>
        /// 参数编号:13   Bits:15~10
        /// </summary>
        public byte RLowAshColorCastCompensation
        {
            get { return _rLowAshColorCastCompensation; }
            set
            {
                if (value == _rLowAshColorCastCompensation) return;
                _rLowAshColorCastCompensation = value;
                // Six-bit field 15~10 of parameter 13 for R, range 0 to 63, read back in case 13
                // from register Index 14. The rest of that word is split between RLowGrayFour1
                // (9~5) and RLowGrayFour2 (4~0).
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 13,
                    RGBType = RGBType.R,
                    StartBitIndex = 15,
                    EndBitIndex = 10,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RLowAshColorCastCompensation));
            }
        }
        /// <summary>
        /// 参数编号:13   Bits:15~10
        /// </summary>
        public byte GLowAshColorCastCompensation
        {
            get { return _gLowAshColorCastCompensation; }
            set
            {
                if (value == _gLowAshColorCastCompensation) return;
                _gLowAshColorCastCompensation = value;
                // G version of field 15~10 of parameter 13, six bits wide, range 0 to 63.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 13,
                    RGBType = RGBType.G,
                    StartBitIndex = 15,
                    EndBitIndex = 10,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GLowAshColorCastCompensation));
            }
        }

        /// <summary>
        /// 参数编号:13   Bits:15~10
        /// </summary>
        public byte BLowAshColorCastCompensation
        {
            get { return _bLowAshColorCastCompensation; }
            set
            {
                if (value == _bLowAshColorCastCompensation) return;
                _bLowAshColorCastCompensation = value;
                // B version of field 15~10 of parameter 13, filled from register.B in case 13.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 13,
                    RGBType = RGBType.B,
                    StartBitIndex = 15,
                    EndBitIndex = 10,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BLowAshColorCastCompensation));
            }
        }
        /// <summary>
        /// 参数编号:11   Bits:9~8
        /// </summary>
        public bool RLowGrayEn
        {
            get { return _rLowGrayEn; }
            set
            {
                if (value == _rLowGrayEn) return;
                _rLowGrayEn = value;
                // A bool mapped onto the two-bit field 9~8 of parameter 11: true sends 1 and false
                // sends 0, so values 2 and 3 are never sent from here. On readback in case 11,
                // only a field equal to 1 counts as true, so 2 or 3 read as false.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.R,
                    StartBitIndex = 9,
                    EndBitIndex = 8,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RLowGrayEn));
            }
        }

        /// <summary>
        /// 参数编号:11   Bits:9~8
        /// </summary>
        public bool GLowGrayEn
        {
            get { return _gLowGrayEn; }
            set
            {
                if (value == _gLowGrayEn) return;
                _gLowGrayEn = value;
                // G version of field 9~8 of parameter 11, with the same rule that only 1 reads as
                // true.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.G,
                    StartBitIndex = 9,
                    EndBitIndex = 8,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GLowGrayEn));
            }
        }
        //LowGrayEn__B
        /// <summary>
        /// 参数编号:11   Bits:9~8
        /// </summary>
        public bool BLowGrayEn
        {
            get { return _bLowGrayEn; }
            set
            {
                if (value == _bLowGrayEn) return;
                _bLowGrayEn = value;
                // B version of field 9~8 of parameter 11, sent as 1 or 0.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.B,
                    StartBitIndex = 9,
                    EndBitIndex = 8,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BLowGrayEn));
            }
        }

        /// <summary>
        /// 参数编号:11   Bits:6
        /// </summary>
        public bool ROpenLowGrayEn
        {
            get { return _rOpenLowGrayEn; }
            set
            {
                if (value == _rOpenLowGrayEn) return;
                _rOpenLowGrayEn = value;
                // Single bit 6 of parameter 11 for R. Case 11 treats it as true only when it
                // equals 1, which for one bit is the same as non-zero. Bits 7 and 5 of that word
                // belong to no property here.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.R,
                    StartBitIndex = 6,
                    EndBitIndex = 6,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(ROpenLowGrayEn));
            }
        }

        /// <summary>
        /// 参数编号:11   Bits:6
        /// </summary>
        public bool GOpenLowGrayEn
        {
            get { return _gOpenLowGrayEn; }
            set
            {
                if (value == _gOpenLowGrayEn) return;
                _gOpenLowGrayEn = value;
                // G version of bit 6 of parameter 11.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.G,
                    StartBitIndex = 6,
                    EndBitIndex = 6,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GOpenLowGrayEn));
            }
        }

        /// <summary>
        /// 参数编号:11   Bits:6
        /// </summary>
        public bool BOpenLowGrayEn
        {
            get { return _bOpenLowGrayEn; }
            set
            {
                if (value == _bOpenLowGrayEn) return;
                _bOpenLowGrayEn = value;
                // B version of bit 6 of parameter 11, read from register.B in case 11.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.B,
                    StartBitIndex = 6,
                    EndBitIndex = 6,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BOpenLowGrayEn));
            }
        }

        /// <summary>
        /// 参数编号:11   Bits:4~0
        /// </summary>
        public byte RAdvancedRLowAshColorCastCompensation1
        {
            get { return _rAdvancedRLowAshColorCastCompensation1; }
            set
            {
                if (value == _rAdvancedRLowAshColorCastCompensation1) return;
                _rAdvancedRLowAshColorCastCompensation1 = value;
                // Lowest five bits, 4~0, of parameter 11 for R, range 0 to 31. Despite the
                // numbering, the "2" variant lives in parameter 10 and the "3" variant in bits
                // 14~10 of this same parameter 11.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.R,
                    StartBitIndex = 4,
                    EndBitIndex = 0,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RAdvancedRLowAshColorCastCompensation1));
            }
        }

        /// <summary>
        /// 参数编号:11   Bits:4~0
        /// </summary>
        public byte GAdvancedRLowAshColorCastCompensation1
        {
            get { return _gAdvancedRLowAshColorCastCompensation1; }
            set
            {
                if (value == _gAdvancedRLowAshColorCastCompensation1) return;
                _gAdvancedRLowAshColorCastCompensation1 = value;
                // G version of bits 4~0 of parameter 11, filled from register.G in case 11.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.G,
                    StartBitIndex = 4,
                    EndBitIndex = 0,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GAdvancedRLowAshColorCastCompensation1));
            }
        }
        /// <summary>
        /// 参数编号:11   Bits:4~0
        /// </summary>
        public byte BAdvancedRLowAshColorCastCompensation1
        {
            get { return _bAdvancedRLowAshColorCastCompensation1; }
            set
            {
                if (value == _bAdvancedRLowAshColorCastCompensation1) return;
                _bAdvancedRLowAshColorCastCompensation1 = value;
                // B version of bits 4~0 of parameter 11, range 0 to 31.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.B,
                    StartBitIndex = 4,
                    EndBitIndex = 0,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BAdvancedRLowAshColorCastCompensation1));
            }
        }

        /// <summary>
        /// 参数编号:5   Bits:9~8
        /// </summary>
        public byte StaggeredChannels
        {
            get { return _StaggeredChannels; }
            set
            {
                if (value == _StaggeredChannels) return;
                _StaggeredChannels = value;
                // Two-bit field 9~8 of parameter 5, range 0 to 3. This one is tagged R, while the
                // threshold and FailureResetEn in the same parameter are tagged Multi. Case 5
                // reads all three channels from their own words, but reads the Multi fields from
                // register.R only.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 5,
                    RGBType = RGBType.R,
                    StartBitIndex = 9,
                    EndBitIndex = 8,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(StaggeredChannels));
            }
        }
        /// <summary>
        /// 参数编号:5   Bits:9~8
        /// </summary>
        public byte StaggeredChannelsG
        {
            get { return _StaggeredChannelsG; }
            set
            {
                if (value == _StaggeredChannelsG) return;
                _StaggeredChannelsG = value;
                // G version of field 9~8 of parameter 5, filled from register.G in case 5.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 5,
                    RGBType = RGBType.G,
                    StartBitIndex = 9,
                    EndBitIndex = 8,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(StaggeredChannelsG));
            }
        }

        /// <summary>
        /// 参数编号:5   Bits:9~8
        /// </summary>
        public byte StaggeredChannelsB
        {
            get { return _StaggeredChannelsB; }
            set
            {
                if (value == _StaggeredChannelsB) return;
                _StaggeredChannelsB = value;
                // B version of field 9~8 of parameter 5, range 0 to 3.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 5,
                    RGBType = RGBType.B,
                    StartBitIndex = 9,
                    EndBitIndex = 8,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(StaggeredChannelsB));
            }
        }

        //#####ChannelsStartSpeed_R    :6   15:14     Bits    01    通道预充周期控制   通道预充周期
        /// <summary>
        /// 参数编号:6   Bits:15~14
        /// </summary>
        public byte ChannelsStartSpeed
        {
            get { return _ChannelsStartSpeed; }
            set
            {
                if (value == _ChannelsStartSpeed) return;
                _ChannelsStartSpeed = value;
                // Two-bit field 15~14 of parameter 6, range 0 to 3. Case 6 reads it from the R
                // word of register Index 7. This setter is tagged R, so the G and B words are
                // handled by the two properties that follow.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 6,
                    RGBType = RGBType.R,
                    StartBitIndex = 15,
                    EndBitIndex = 14,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(ChannelsStartSpeed));
            }
        }
        //ChannelsStartSpeed_G
        //#####ChannelsStartSpeed_G    :6   15:14     Bits    01    通道预充周期控制   通道预充周期
        /// <summary>
        /// 参数编号:6   Bits:15~14
        /// </summary>
        public byte ChannelsStartSpeedG
        {
            get { return _ChannelsStartSpeedG; }
            set
            {
                if (value == _ChannelsStartSpeedG) return;
                _ChannelsStartSpeedG = value;
                // G version of field 15~14 of parameter 6, filled from register.G in case 6.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 6,
                    RGBType = RGBType.G,
                    StartBitIndex = 15,
                    EndBitIndex = 14,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(ChannelsStartSpeedG));
            }
        }
        /// <summary>
        /// 参数编号:6   Bits:15~14
        /// </summary>
        public byte ChannelsStartSpeedB
        {
            get { return _ChannelsStartSpeedB; }
            set
            {
                if (value == _ChannelsStartSpeedB) return;
                _ChannelsStartSpeedB = value;
                // B version of field 15~14 of parameter 6, range 0 to 3.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 6,
                    RGBType = RGBType.B,
                    StartBitIndex = 15,
                    EndBitIndex = 14,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(ChannelsStartSpeedB));
            }
        }

        /// <summary>
        /// 参数编号:10   Bits:9~5
        /// </summary>
        public byte RAdvancedRLowAshColorCastCompensation2
        {
            get { return _rAdvancedRLowAshColorCastCompensation2; }
            set
            {
                if (value == _rAdvancedRLowAshColorCastCompensation2) return;
                _rAdvancedRLowAshColorCastCompensation2 = value;
                // Middle five-bit field 9~5 of parameter 10 for R, range 0 to 31. It sits between
                // RFirstSweepElimination (14~10) and RUnderEliminateGhost (4~0) in the same word.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 10,
                    RGBType = RGBType.R,
                    StartBitIndex = 9,
                    EndBitIndex = 5,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RAdvancedRLowAshColorCastCompensation2));
            }
        }

        /// <summary>
        /// 参数编号:10   Bits:9~5
        /// </summary>
        public byte GAdvancedRLowAshColorCastCompensation2
        {
            get { return _gAdvancedRLowAshColorCastCompensation2; }
            set
            {
                if (value == _gAdvancedRLowAshColorCastCompensation2) return;
                _gAdvancedRLowAshColorCastCompensation2 = value;
                // G version of field 9~5 of parameter 10, filled from register.G in case 10.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 10,
                    RGBType = RGBType.G,
                    StartBitIndex = 9,
                    EndBitIndex = 5,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GAdvancedRLowAshColorCastCompensation2));
            }
        }

        /// <summary>
        /// 参数编号:10   Bits:9~5
        /// </summary>
        public byte BAdvancedRLowAshColorCastCompensation2
        {
            get { return _bAdvancedRLowAshColorCastCompensation2; }
            set
            {
                if (value == _bAdvancedRLowAshColorCastCompensation2) return;
                _bAdvancedRLowAshColorCastCompensation2 = value;
                // B version of field 9~5 of parameter 10, range 0 to 31.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 10,
                    RGBType = RGBType.B,
                    StartBitIndex = 9,
                    EndBitIndex = 5,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BAdvancedRLowAshColorCastCompensation2));
            }
        }
        /// <summary>
        /// 参数编号:11   Bits:14~10
        /// </summary>
        public byte RAdvancedRLowAshColorCastCompensation3
        {
            get { return _rAdvancedRLowAshColorCastCompensation3; }
            set
            {
                if (value == _rAdvancedRLowAshColorCastCompensation3) return;
                _rAdvancedRLowAshColorCastCompensation3 = value;
                // Five-bit field 14~10 of parameter 11 for R, range 0 to 31, read back in case 11
                // right after the bit-15 flag of the same word.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.R,
                    StartBitIndex = 14,
                    EndBitIndex = 10,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RAdvancedRLowAshColorCastCompensation3));
            }
        }
        /// <summary>
        /// 参数编号:11   Bits:14~10
        /// </summary>
        public byte GAdvancedRLowAshColorCastCompensation3
        {
            get { return _gAdvancedRLowAshColorCastCompensation3; }
            set
            {
                if (value == _gAdvancedRLowAshColorCastCompensation3) return;
                _gAdvancedRLowAshColorCastCompensation3 = value;
                // G version of field 14~10 of parameter 11.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.G,
                    StartBitIndex = 14,
                    EndBitIndex = 10,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GAdvancedRLowAshColorCastCompensation3));
            }
        }
        /// <summary>
        /// 参数编号:11   Bits:14~10
        /// </summary>
        public byte BAdvancedRLowAshColorCastCompensation3
        {
            get { return _bAdvancedRLowAshColorCastCompensation3; }
            set
            {
                if (value == _bAdvancedRLowAshColorCastCompensation3) return;
                _bAdvancedRLowAshColorCastCompensation3 = value;
                // B version of field 14~10 of parameter 11, filled from register.B in case 11.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.B,
                    StartBitIndex = 14,
                    EndBitIndex = 10,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BAdvancedRLowAshColorCastCompensation3));
            }
        }
        /// <summary>
        /// 参数编号:13   Bits:9~5
        /// </summary>
        public byte RLowGrayFour1
        {
            get { return _rLowGrayFour1; }
            set
            {
                if (value == _rLowGrayFour1) return;
                _rLowGrayFour1 = value;
                // Five-bit field 9~5 of parameter 13 for R, range 0 to 31. For example, an R word
                // of 0xFFFF gives 63 for the six-bit field above and 31 here.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 13,
                    RGBType = RGBType.R,
                    StartBitIndex = 9,
                    EndBitIndex = 5,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RLowGrayFour1));
            }
        }

        /// <summary>
        /// 参数编号:13   Bits:9~5
        /// </summary>
        public byte GLowGrayFour1
        {
            get { return _gLowGrayFour1; }
            set
            {
                if (value == _gLowGrayFour1) return;
                _gLowGrayFour1 = value;
                // G version of field 9~5 of parameter 13.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 13,
                    RGBType = RGBType.G,
                    StartBitIndex = 9,
                    EndBitIndex = 5,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GLowGrayFour1));
            }
        }
        /// <summary>
        /// 参数编号:13   Bits:9~5
        /// </summary>
        public byte BLowGrayFour1
        {
            get { return _bLowGrayFour1; }
            set
            {
                if (value == _bLowGrayFour1) return;
                _bLowGrayFour1 = value;
                // B version of field 9~5 of parameter 13, range 0 to 31.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 13,
                    RGBType = RGBType.B,
                    StartBitIndex = 9,
                    EndBitIndex = 5,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BLowGrayFour1));
            }
        }

        /// <summary>
        /// 参数编号:13   Bits:4~0
        /// </summary>
        public byte RLowGrayFour2
        {
            get { return _rLowGrayFour2; }
            set
            {
                if (value == _rLowGrayFour2) return;
                _rLowGrayFour2 = value;
                // Lowest five bits, 4~0, of parameter 13 for R, read last in case 13.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 13,
                    RGBType = RGBType.R,
                    StartBitIndex = 4,
                    EndBitIndex = 0,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RLowGrayFour2));
            }
        }
        /// <summary>
        /// 参数编号:13   Bits:4~0
        /// </summary>
        public byte GLowGrayFour2
        {
            get { return _gLowGrayFour2; }
            set
            {
                if (value == _gLowGrayFour2) return;
                _gLowGrayFour2 = value;
                // G version of bits 4~0 of parameter 13, range 0 to 31.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 13,
                    RGBType = RGBType.G,
                    StartBitIndex = 4,
                    EndBitIndex = 0,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GLowGrayFour2));
            }
        }
        /// <summary>
        /// 参数编号:13   Bits:4~0
        /// </summary>
        public byte BLowGrayFour2
        {
            get { return _bLowGrayFour2; }
            set
            {
                if (value == _bLowGrayFour2) return;
                _bLowGrayFour2 = value;
                // B version of bits 4~0 of parameter 13, filled from register.B in case 13.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 13,
                    RGBType = RGBType.B,
                    StartBitIndex = 4,
                    EndBitIndex = 0,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BLowGrayFour2));
            }
        }
        /// <summary>
        /// 参数编号:14   Bits:15~11
        /// </summary>
        public byte RLowGrayFour3
        {
            get { return _rLowGrayFour3; }
            set
            {
                if (value == _rLowGrayFour3) return;
                _rLowGrayFour3 = value;
                // Five-bit field 15~11 of parameter 14, range 0 to 31, unlike its siblings in
                // parameter 13. Case 14 reads it from register Index 15 together with the
                // bad-point grade in 8~6. Bits 10~9 and 5~0 of that word are not used here.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 14,
                    RGBType = RGBType.R,
                    StartBitIndex = 15,
                    EndBitIndex = 11,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RLowGrayFour3));
            }
        }
        /// <summary>
        /// 参数编号:14   Bits:15~11
        /// </summary>
        public byte GLowGrayFour3
        {
            get { return _gLowGrayFour3; }
            set
            {
                if (value == _gLowGrayFour3) return;
                _gLowGrayFour3 = value;
                // G version of field 15~11 of parameter 14.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 14,
                    RGBType = RGBType.G,
                    StartBitIndex = 15,
                    EndBitIndex = 11,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GLowGrayFour3));
            }
        }
        /// <summary>
        /// 参数编号:14   Bits:15~11
        /// </summary>
        public byte BLowGrayFour3
        {
            get { return _bLowGrayFour3; }
            set
            {
                if (value == _bLowGrayFour3) return;
                _bLowGrayFour3 = value;
                // B version of field 15~11 of parameter 14, range 0 to 31.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 14,
                    RGBType = RGBType.B,
                    StartBitIndex = 15,
                    EndBitIndex = 11,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BLowGrayFour3));
            }
        }
        /// <summary>
        /// 参数编号:11   Bits:15
        /// </summary>
        public bool RGrayHorizontalStripesEliminateEn
        {
            get { return _rGrayHorizontalStripesEliminateEn; }
            set
            {
                if (value == _rGrayHorizontalStripesEliminateEn) return;
                _rGrayHorizontalStripesEliminateEn = value;
                // Top bit 15 of parameter 11 for R. Case 11 reads it with an equality-to-1 test,
                // which for a single bit matches the non-zero tests used for parameters 9 and 10.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.R,
                    StartBitIndex = 15,
                    EndBitIndex = 15,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(RGrayHorizontalStripesEliminateEn));
            }
        }

        /// <summary>
        /// 参数编号:11   Bits:15
        /// </summary>
        public bool GGrayHorizontalStripesEliminateEn
        {
            get { return _gGrayHorizontalStripesEliminateEn; }
            set
            {
                if (value == _gGrayHorizontalStripesEliminateEn) return;
                _gGrayHorizontalStripesEliminateEn = value;
                // G version of bit 15 of parameter 11.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.G,
                    StartBitIndex = 15,
                    EndBitIndex = 15,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(GGrayHorizontalStripesEliminateEn));
            }
        }

        /// <summary>
        /// 参数编号:11   Bits:15
        /// </summary>
        public bool BGrayHorizontalStripesEliminateEn
        { 
            get { return _bGrayHorizontalStripesEliminateEn; }
            set
            {
                if (value == _bGrayHorizontalStripesEliminateEn) return;
                _bGrayHorizontalStripesEliminateEn = value;
                // B version of bit 15 of parameter 11, sent as 1 or 0.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 11,
                    RGBType = RGBType.B,
                    StartBitIndex = 15,
                    EndBitIndex = 15,
                    Value = value ? 1 : 0,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(BGrayHorizontalStripesEliminateEn));
            }
        }
        /// <summary>
        /// 参数编号:0   Bits:1~0
        /// </summary>
        public byte LowAshUniformityImproved1
        {
            get { return _LowAshUniformityImproved1; }
            set
            {
                if (value == _LowAshUniformityImproved1) return;
                _LowAshUniformityImproved1 = value;
                // Bits 1~0 of parameter 0, tagged Multi, range 0 to 3. Case 0 reads it from the R
                // word only of register Index 1, so the G and B words of that register never reach
                // this property.
                var UCPropertyNotifyModel = new UCPropertyNotifyModel()
                {
                    Index = 0,
                    RGBType = RGBType.Multi,
                    StartBitIndex = 1,
                    EndBitIndex = 0,
                    Value = (int)value,
                };
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { UCPropertyNotifyModel });
                RaisePropertyChanged(nameof(LowAshUniformityImproved1));
            }
        }

        /// <summary>
        /// 参数编号:17   Bits:14~13
        /// </summary>
        public byte RLowAshUniformityImproved2
        {
            get { return _rLowAshUniformityImproved2; }
            set
            {
                if (_rLowAshUniformityImproved2 == value) return;
                _rLowAshUniformityImproved2 = value;
                // Two-bit field 14~13 of parameter 17 for R, range 0 to 3, read back in case 17
                // from register Index 18. Setting 2 sends Value 2, which becomes binary 10 in bits
                // 14~13.
                var list = new List<UCPropertyNotifyModel>
                {
                    new UCPropertyNotifyModel
                    {
                        Index = 17,
                        RGBType = RGBType.R,
                        StartBitIndex = 14,
                        EndBitIndex = 13,
                        Value = (int)value,
                    },
                };
                UCPropertyNotify?.Invoke(list);
                RaisePropertyChanged(nameof(RLowAshUniformityImproved2));
            }
        }
        /// <summary>
        /// 参数编号:17   Bits:14~13
        /// </summary>
        public byte GLowAshUniformityImproved2
        {
            get { return _gLowAshUniformityImproved2; }
            set
            {
                if (_gLowAshUniformityImproved2 == value) return;
                _gLowAshUniformityImproved2 = value;
                // G version of field 14~13 of parameter 17.
                var list = new List<UCPropertyNotifyModel>
                {
                    new UCPropertyNotifyModel
                    {
                        Index = 17,
                        RGBType = RGBType.G,
                        StartBitIndex = 14,
                        EndBitIndex = 13,
                        Value = (int)value,
                    },
                };
                UCPropertyNotify?.Invoke(list);
                RaisePropertyChanged(nameof(GLowAshUniformityImproved2));
            }
        }

        /// <summary>
        /// 参数编号:17   Bits:14~13
        /// </summary>
        public byte BLowAshUniformityImproved2
        {
            get { return _bLowAshUniformityImproved2; }
            set
            {
                if (_bLowAshUniformityImproved2 == value) return;
                _bLowAshUniformityImproved2 = value;
                // B version of field 14~13 of parameter 17, filled from register.B in case 17.
                var list = new List<UCPropertyNotifyModel>
                {
                    new UCPropertyNotifyModel
                    {
                        Index = 17,
                        RGBType = RGBType.B,
                        StartBitIndex = 14,
                        EndBitIndex = 13,
                        Value = (int)value,
                    },
                };
                UCPropertyNotify?.Invoke(list);
                RaisePropertyChanged(nameof(BLowAshUniformityImproved2));
            }
        }
        //    #####RDislodgeBadPointsGrade   :14  8:6  Bits  111     R通道坏点阈值RG_E_PO_res级数
        public byte RDislodgeBadPointsGrade
        {
            get { return _rDislodgeBadPointsGrade; }
            set
            {
                if (value == _rDislodgeBadPointsGrade) return;
                _rDislodgeBadPointsGrade = value;
                // Three-bit field 8~6 of parameter 14 for R, range 0 to 7. It is read in case 14
                // together with RLowGrayFour3.
                var list = new List<UCPropertyNotifyModel>();
                list.Add(new UCPropertyNotifyModel
                {
                    Index = 14,
                    RGBType = RGBType.R,
                    StartBitIndex = 8,
                    EndBitIndex = 6,
                    Value = (int)value,
                });
                UCPropertyNotify?.Invoke(list);
                RaisePropertyChanged(nameof(RDislodgeBadPointsGrade));
            }
        }

        /// <summary>
        /// 参数编号:14   Bits:8~6
        /// </summary>
        public byte GDislodgeBadPointsGrade
        {
            get { return _gDislodgeBadPointsGrade; }
            set
            {
                if (value == _gDislodgeBadPointsGrade) return;
                _gDislodgeBadPointsGrade = value;
                // G version of field 8~6 of parameter 14, range 0 to 7.
                var list = new List<UCPropertyNotifyModel>();
                list.Add(new UCPropertyNotifyModel
                {
                    Index = 14,
                    RGBType = RGBType.G,
                    StartBitIndex = 8,
                    EndBitIndex = 6,
                    Value = (int)value,
                });
                UCPropertyNotify?.Invoke(list);
                RaisePropertyChanged(nameof(GDislodgeBadPointsGrade));
            }
        }

        /// <summary>
        /// 参数编号:14   Bits:8~6
        /// </summary>
        public byte BDislodgeBadPointsGrade
        {
            get { return _bDislodgeBadPointsGrade; }
            set
            {
                if (value == _bDislodgeBadPointsGrade) return;
                _bDislodgeBadPointsGrade = value;
                // B version of field 8~6 of parameter 14, filled from register.B in case 14.
                var list = new List<UCPropertyNotifyModel>();
                list.Add(new UCPropertyNotifyModel
                {
                    Index = 14,
                    RGBType = RGBType.B,
                    StartBitIndex = 8,
                    EndBitIndex = 6,
                    Value = (int)value,
                });
                UCPropertyNotify?.Invoke(list);
                RaisePropertyChanged(nameof(BDislodgeBadPointsGrade));
            }
        }

        /// <summary>
        /// 参数编号:16  Bits:5~0
        /// </summary>
        public byte RCurrentGain
        {
            get { return _rCurrentGain; }
            set
            {
                // This early return is what ends the chains of calls between gains and percents.
                // The field is assigned before any update of the others, so a setter that is
                // re-entered with the same value returns here.
                if (value == _rCurrentGain) return;
                _rCurrentGain = value;
                var list = new List<UCPropertyNotifyModel>
                {
                    new UCPropertyNotifyModel
                    {
                        // Six-bit field 5~0 of parameter 16, range 0 to 63, which matches the 64
                        // entries of the default step table and MaxGain 63 in GetGainInfo.
                        Index = 16,
                        RGBType = RGBType.R,
                        StartBitIndex = 5,
                        EndBitIndex = 0,
                        Value = (int)value,
                    },
                };
                UCPropertyNotify?.Invoke(list);
                RaisePropertyChanged(nameof(RCurrentGain));
                // Refreshes the text and RCurrentGainP. RCurrentGainP's setter snaps to a table
                // step and assigns RCurrentGain again with the same register value, which returns
                // at the top of this setter.
                UpdateRCurrentGainPercent(value);
                // With sync on, R writes B and then G. Each of those setters sees SynAdjustEnable
                // as well and tries to write R back, which returns at once because the values now
                // match. For example, R = 40 leaves all three at 40, each notified once.
                if (SynAdjustEnable)
                {
                    BCurrentGain = value;
                    GCurrentGain = value;
                }
            }
        }

        /// <summary>
        /// 参数编号:16  Bits:5~0
        /// </summary>
        public byte GCurrentGain
        {
            get { return _gCurrentGain; }
            set
            {
                if (value == _gCurrentGain) return;
                _gCurrentGain = value;
                // Same six-bit field 5~0 of parameter 16, tagged RGBType.G and built in a single
                // expression.
                var list = new List<UCPropertyNotifyModel> { new UCPropertyNotifyModel() { Index = 16, RGBType = RGBType.G, StartBitIndex = 5, EndBitIndex = 0, Value = (int)value, }, };
                UCPropertyNotify?.Invoke(list);
                RaisePropertyChanged(nameof(GCurrentGain));
                // Same path as for R: the text, then GCurrentGainP, whose write-back to
                // GCurrentGain stops at the equality check.
                UpdateGCurrentGainPercent(value);
                // With sync on, G writes R first and then B. R's own sync step passes G's value on
                // to B, so the later B assignment finds it equal and returns.
                if (SynAdjustEnable)
                {
                    RCurrentGain = value;
                    BCurrentGain = value;
                }
            }
        }
        /// <summary>
        /// 参数编号:16  Bits:5~0
        /// </summary>
        public byte BCurrentGain
        {
            get { return _bCurrentGain; }
            set
            {
                if (value == _bCurrentGain) return;
                _bCurrentGain = value;
                // B version of the parameter 16 gain field, range 0 to 63.
                var list = new List<UCPropertyNotifyModel> { new UCPropertyNotifyModel() { Index = 16, RGBType = RGBType.B, StartBitIndex = 5, EndBitIndex = 0, Value = (int)value, }, };
                UCPropertyNotify?.Invoke(list);
                RaisePropertyChanged(nameof(BCurrentGain));
                UpdateBCurrentGainPercent(value);
                // With sync on, B pushes its value to R and then to G, so the last gain assigned
                // sets all three.
                if (SynAdjustEnable)
                {
                    RCurrentGain = value;
                    GCurrentGain = value;
                }
            }
        }

        
        /// <summary>
        /// Linear search over keys 0 to Count-1 of GainStepMapping for the step whose CurrentGain,
        /// scaled to percent, is closest to value. Ties keep the lower index, because only a
        /// strictly smaller difference replaces the current best. With the default table, 62.0
        /// picks index 36 (62.50%, off by 0.5) over 35 (about 61.11%). It needs
        /// _currentGainStepInfo to be set and its keys to run from 0 without gaps.
        /// </summary>
        private int GetNearIndex(double value)
        {
            var index = 0;
            double minDifference = double.MaxValue;
            for (int i = 0; i < _currentGainStepInfo.GainStepMapping.Count; i++)
            {
                var step = _currentGainStepInfo.GainStepMapping[i];
                var difference = Math.Abs((step.CurrentGain * 100) - value);

                if (minDifference > difference)
                {
                    minDifference = difference;
                    // 更新最近的点为当前点
                    index = i;
                }
            }

            return index;
        }

        /// <summary>
        /// RCurrent( 2.0% -100.0%)
        /// </summary>
        public double RCurrentGainP
        {
            get { return _RCurrentGainP; }
            set
            {
                // Compared with a tolerance through IsEqual, so when UpdateRCurrentGainPercent
                // writes back a percent that was already rounded from the table, this setter stops
                // here.
                if (IsEqual(value, RCurrentGainP)) return;
                // Snaps the entered percent to a table step. For example, 62.0 is stored as 62.5,
                // and register value 36 is pushed into RCurrentGain, which refreshes the text and,
                // with sync on, the other channels.
                var index = GetNearIndex(value);
                _RCurrentGainP = Math.Round((_currentGainStepInfo.GainStepMapping[index].CurrentGain * 100f), 2);
                RaisePropertyChanged(nameof(RCurrentGainP));
                // RegistorValue is cast to byte. In the default table it equals the step key, 0 to
                // 63.
                this.RCurrentGain = (byte)_currentGainStepInfo.GainStepMapping[index].RegistorValue;
            }
        }

        /// <summary>
        /// GCurrent( 2.0% -100.0%)
        /// </summary>
        public double GCurrentGainP
        {
            get { return _GCurrentGainP; }
            set
            {
                if (IsEqual(value, GCurrentGainP)) return;
                // Same snapping as for R; with the default table, 100 maps to step 63 and register
                // value 63.
                var index = GetNearIndex(value);
                _GCurrentGainP = Math.Round((_currentGainStepInfo.GainStepMapping[index].CurrentGain * 100), 2);
                RaisePropertyChanged(nameof(GCurrentGainP));
                this.GCurrentGain = (byte)_currentGainStepInfo.GainStepMapping[index].RegistorValue;
            }
        }
        /// <summary>
        /// BCurrent( 2.0% -100.0%)
        /// </summary>
        public double BCurrentGainP
        {
            get { return _BCurrentGainP; }
            set
            {
                if (IsEqual(value, BCurrentGainP)) return;
                // Same snapping for B; a percent below 12.5 lands on step 0 of the default table.
                var index = GetNearIndex(value);
                _BCurrentGainP = Math.Round((_currentGainStepInfo.GainStepMapping[index].CurrentGain * 100), 2);
                RaisePropertyChanged(nameof(BCurrentGainP));
                this.BCurrentGain = (byte)_currentGainStepInfo.GainStepMapping[index].RegistorValue;
            }
        }

        public string RCurrentGainPercent
        {
            get
            {
                return _rCurrentGainPercent;
            }
            // Assigned only by UpdateRCurrentGainPercent here. Setting it directly changes the
            // shown text but not the gain.
            set
            {
                _rCurrentGainPercent = value;
                RaisePropertyChanged(nameof(RCurrentGainPercent));
            }
        }
        public string GCurrentGainPercent
        {
            get
            {
                return _gCurrentGainPercent;
            }
            set
            {
                _gCurrentGainPercent = value;
                RaisePropertyChanged(nameof(GCurrentGainPercent));
            }
        }
        public string BCurrentGainPercent
        {
            get
            {
                return _bCurrentGainPercent;
            }
            set
            {
                _bCurrentGainPercent = value;
                RaisePropertyChanged(nameof(BCurrentGainPercent));
            }
        }

        public bool SynAdjustEnable
        {
            get => synAdjustEnable;
            set
            {
                if (value == synAdjustEnable) return;
                synAdjustEnable = value;
                // Sends a model with Index 0 and RGBType.SYNADJUST but no bit range or value.
                // Switching sync on does not equalise the gains by itself; only the next gain
                // change copies across.
                UCPropertyNotify?.Invoke(new List<UCPropertyNotifyModel> { new UCPropertyNotifyModel { Index = 0, RGBType = RGBType.SYNADJUST } });
                RaisePropertyChanged(nameof(SynAdjustEnable));
            }
        }

        /// <summary>
        /// 参数编号:2   Bits:11
        /// </summary>
        public bool FailureLEDEliminationEn
        {
            get { return _failureLEDEliminationEn; }
            set
            {
                // Bit 11 of parameter 2, tagged Multi, read back in case 2 from the R word of
                // register Index 3. OnClickFailureLEDEliminationEn and OnSetConfig read this flag
                // to choose what to send.
                if (value == _failureLEDEliminationEn) return;
                _failureLEDEliminationEn = value;
                var list = new List<UCPropertyNotifyModel>
                {
                    new UCPropertyNotifyModel
                    {
                        Index = 2,
                        RGBType = RGBType.Multi,
                        StartBitIndex = 11,
                        EndBitIndex = 11,
                        Value = value ? 1 : 0
                    }
                };
                UCPropertyNotify?.Invoke(list);
                RaisePropertyChanged(nameof(FailureLEDEliminationEn));
            }
        }

        /// <summary>
        /// 参数编号:5   Bits:15
        /// </summary>
        public bool FailureResetEn
        {
            get { return _failureResetEn; }
            set
            {
                // Bit 15 of parameter 5, tagged Multi. OnClickFailureResetEn sets it to true and
                // then back to false around its two sends.
                if (value == _failureResetEn) return;
                _failureResetEn = value;
                var list = new List<UCPropertyNotifyModel>
                {
                    new UCPropertyNotifyModel
                    {
                        Index = 5,
                        RGBType = RGBType.Multi,
                        StartBitIndex = 15,
                        EndBitIndex = 15,
                        Value = value ? 1 : 0,
                    }
                };
                UCPropertyNotify?.Invoke(list);
                RaisePropertyChanged(nameof(FailureResetEn));
            }
        }
        #endregion

        #region 方法区

        /// <summary>
        /// Rebuilds the threshold list in the new language and keeps the chosen entry. The current
        /// position is read first, where a stored 4 reads as 3. The list is then replaced and the
        /// position assigned again, so register value 4 goes to position 3 and is sent again as 4.
        /// </summary>
        private void UpdateLanguage()
        {
            // Must be set before the reassignment below. Otherwise the unchanged position would
            // hit the setter's equality check and would not be sent again.
            isEnableLanguage = true;
            //刷新显示
            byte thresholdIndex = ROpentestThresholdValue;  
            ROpentestThresholdValueList = new ObservableCollection<string>
            {
                LangStrResource.ModeBase.GetLangStrEx("关闭","Module_close"),
                LangStrResource.ModeBase.GetLangStrEx("动态节能+","chip_DynamicEnergySaveAdd"),
                LangStrResource.ModeBase.GetLangStrEx("动态节能模式1","chip_DynamicEnergySaveMode1"),
                LangStrResource.ModeBase.GetLangStrEx("动态节能模式2","chip_DynamicEnergySaveMode2")
            };
            // Goes through the setter, which maps position 3 back to 4 and raises UCPropertyNotify
            // even though the value is unchanged.
            ROpentestThresholdValue = thresholdIndex;         
            // Cleared afterwards, so the normal equality check and the register readback of the
            // threshold take effect again.
            isEnableLanguage = false;

        }

        public UC_MBS7264_ExtendViewModel()
        {
            // The accessor is fetched once here. If the singleton later swaps its Accessor, the
            // command handlers keep using this reference.
            dataAccessor = ScanBoardAccessor.SendScanBoardParameters.Instance.Accessor;
            /*因为此3个变值在自动动态节能 Combobox中用到故只能此处初始化*/
            InitOpentestThresholdValueList();
            // Both item lists exist before any binding reads the combo-backed properties.
            InitVoltageValueList();

            // Removing before adding keeps this instance subscribed at most once, even if this
            // code is reached again.
            Common.Params.ConstValue.SwitchLanguage -= UpdateLanguage;
            Common.Params.ConstValue.SwitchLanguage += UpdateLanguage;
        }
        public void Dispose()
        {
            // Detaches from the static event. Until this runs, the event holds this instance, so
            // it is not collected and its finalizer does not run.
            Common.Params.ConstValue.SwitchLanguage -= UpdateLanguage;
        }

        ~UC_MBS7264_ExtendViewModel()
        {           
            // Drops the references to the register list, the notify delegate and the peer list.
            _registerList = null;
            UCPropertyNotify = null;
            ListTransfer = null;
           
        }

        public void UpdateDataFromRecvcard()
        {
            // Any call throws. Register data reaches this class through SetAllRegisterToNormalMode
            // and SetUCPropertyValue.
            throw new NotSupportedException();
        }

        public void SetAllRegisterToNormalMode(List<Register> registers)
        {
            // Null or empty input returns before anything is stored, so the previously stored list
            // stays in use.
            if (registers == null || !(registers.Count > 0))
                return;
            // Stored before decoding, because SetUCPropertyValue resends only when _registerList
            // is non-null.
            _registerList = registers;
            foreach (var register in registers)
            {
                // Each register that hits a case can trigger its own resend of the whole list. A
                // list with Index 1 to 18 hits 12 cases and can cause up to 12 sends.
                SetUCPropertyValue(register);
            }
        }

        /// <summary>
        /// Decodes one Register into properties. Multi-tagged fields come from the R word only, and
        /// per-channel fields from R, G and B. Every assignment goes through a property setter, so
        /// changed values are also sent out through UCPropertyNotify. Indexes with no case return
        /// before the resend step.
        /// </summary>
        public void SetUCPropertyValue(Register register)
        {
            // Register.Index is 1-based. Null and an Index below 1 are ignored; without this
            // guard, Index 0 would become -1.
            if (register == null || register.Index < 1) return;

            // Parameter number = Index - 1: Index 17 lands in case 16 (gains) and Index 1 in case
            // 0.
            var index = register.Index - 1;
            switch (index)
            {
                case 0:
                    // Only bits 1~0 of R are read; for example, R = 0x0003 gives 3.
                    LowAshUniformityImproved1 = (byte)UIntOperation.GetBitsValue(register.R, 1, 0);
                    break;
                case 2:
                    // Index 3 gives parameter 2. Bit 11 must equal 1, so R = 0x0800 gives true.
                    FailureLEDEliminationEn = UIntOperation.GetBitsValue(register.R, 11, 11) == 1;
                    break;
                case 4:
                    // Bits 15~14 of R; for example, R = 0xC000 gives 3.
                    ROpentestVolateValue = (byte)UIntOperation.GetBitsValue(register.R, 15, 14); break;
                case 5:
                    // The staggered field is per channel, while the threshold and reset bit below
                    // are read from R only.
                    StaggeredChannels = (byte)UIntOperation.GetBitsValue(register.R, 9, 8);
                    StaggeredChannelsG = (byte)UIntOperation.GetBitsValue(register.G, 9, 8);
                    StaggeredChannelsB = (byte)UIntOperation.GetBitsValue(register.B, 9, 8);
                    // While UpdateLanguage is restoring the selection, register data leaves
                    // ROpentestThresholdValue alone.
                    if (isEnableLanguage != true)
                    {
                        // The raw bits 2~0 go into the setter. A register value of 3 would be
                        // remapped to 4 there and notified as 4.
                        ROpentestThresholdValue = (byte)UIntOperation.GetBitsValue(register.R, 2, 0);
                    }
                    FailureResetEn = UIntOperation.GetBitsValue(register.R, 15, 15) == 1;
                    break;
                case 6:
                    // Bits 15~14 of each channel word of register Index 7, range 0 to 3.
                    ChannelsStartSpeed = (byte)UIntOperation.GetBitsValue(register.R, 15, 14);
                    ChannelsStartSpeedG = (byte)UIntOperation.GetBitsValue(register.G, 15, 14);
                    ChannelsStartSpeedB = (byte)UIntOperation.GetBitsValue(register.B, 15, 14);
                    break;
                case 9:
                    // Parameter 9 (register Index 10) holds one enable bit and three five-bit
                    // fields per channel. For example, R = 0x8421 splits into enable 1, and 1 each
                    // for bits 14~10, 9~5 and 4~0.
                    RDarkBlockCompensationOneEn = UIntOperation.GetBitsValue(register.R, 15, 15) != 0;
                    GDarkBlockCompensationOneEn = UIntOperation.GetBitsValue(register.G, 15, 15) != 0;
                    BDarkBlockCompensationOneEn = UIntOperation.GetBitsValue(register.B, 15, 15) != 0;
                    RDarkBlockCompensationOne = (byte)UIntOperation.GetBitsValue(register.R, 14, 10);
                    GDarkBlockCompensationOne = (byte)UIntOperation.GetBitsValue(register.G, 14, 10);
                    BDarkBlockCompensationOne = (byte)UIntOperation.GetBitsValue(register.B, 14, 10);
                    RDarkBlockCompensationTwo = (byte)UIntOperation.GetBitsValue(register.R, 9, 5);
                    GDarkBlockCompensationTwo = (byte)UIntOperation.GetBitsValue(register.G, 9, 5);
                    BDarkBlockCompensationTwo = (byte)UIntOperation.GetBitsValue(register.B, 9, 5);
                    RDarkBlockCompensationThree =
                        (byte)UIntOperation.GetBitsValue(register.R, 4, 0);
                    GDarkBlockCompensationThree =
                        (byte)UIntOperation.GetBitsValue(register.G, 4, 0);
                    BDarkBlockCompensationThree =
                        (byte)UIntOperation.GetBitsValue(register.B, 4, 0);
                    break;
                case 10:
                    // Parameter 10 (register Index 11) has the same layout as parameter 9: bit 15,
                    // then 14~10, 9~5 and 4~0. Any non-zero bit 15 counts as true.
                    RFirstSweepEliminationEn = UIntOperation.GetBitsValue(register.R, 15, 15) != 0;
                    GFirstSweepEliminationEn = UIntOperation.GetBitsValue(register.G, 15, 15) != 0;
                    BFirstSweepEliminationEn = UIntOperation.GetBitsValue(register.B, 15, 15) != 0;
                    RFirstSweepElimination = (byte)UIntOperation.GetBitsValue(register.R, 14, 10);
                    GFirstSweepElimination = (byte)UIntOperation.GetBitsValue(register.G, 14, 10);
                    BFirstSweepElimination = (byte)UIntOperation.GetBitsValue(register.B, 14, 10);

                    RAdvancedRLowAshColorCastCompensation2 = (byte)UIntOperation.GetBitsValue(register.R, 9, 5);
                    GAdvancedRLowAshColorCastCompensation2 = (byte)UIntOperation.GetBitsValue(register.G, 9, 5);
                    BAdvancedRLowAshColorCastCompensation2 = (byte)UIntOperation.GetBitsValue(register.B, 9, 5);

                    RUnderEliminateGhost = (byte)UIntOperation.GetBitsValue(register.R, 4, 0);
                    GUnderEliminateGhost = (byte)UIntOperation.GetBitsValue(register.G, 4, 0);
                    BUnderEliminateGhost = (byte)UIntOperation.GetBitsValue(register.B, 4, 0);
                    break;
                case 11:
                    // Parameter 11 (register Index 12) uses bits 15, 14~10, 9~8, 6 and 4~0; bits 7
                    // and 5 are not read.
                    RGrayHorizontalStripesEliminateEn = UIntOperation.GetBitsValue(register.R, 15, 15) == 1;
                    GGrayHorizontalStripesEliminateEn = UIntOperation.GetBitsValue(register.G, 15, 15) == 1;
                    BGrayHorizontalStripesEliminateEn = UIntOperation.GetBitsValue(register.B, 15, 15) == 1;
                    RAdvancedRLowAshColorCastCompensation3 =
                        (byte)UIntOperation.GetBitsValue(register.R, 14, 10);
                    GAdvancedRLowAshColorCastCompensation3 =
                        (byte)UIntOperation.GetBitsValue(register.G, 14, 10);
                    BAdvancedRLowAshColorCastCompensation3 =
                        (byte)UIntOperation.GetBitsValue(register.B, 14, 10);
                    // The two-bit field counts as true only when it equals 1, so 2 or 3 read as
                    // false.
                    RLowGrayEn = (byte)UIntOperation.GetBitsValue(register.R, 9, 8) == 1;
                    GLowGrayEn = (byte)UIntOperation.GetBitsValue(register.G, 9, 8) == 1;
                    BLowGrayEn = (byte)UIntOperation.GetBitsValue(register.B, 9, 8) == 1;
                    ROpenLowGrayEn = (byte)UIntOperation.GetBitsValue(register.R, 6, 6) == 1;
                    GOpenLowGrayEn = (byte)UIntOperation.GetBitsValue(register.G, 6, 6) == 1;
                    BOpenLowGrayEn = (byte)UIntOperation.GetBitsValue(register.B, 6, 6) == 1;
                    RAdvancedRLowAshColorCastCompensation1 =
                        (byte)UIntOperation.GetBitsValue(register.R, 4, 0);
                    GAdvancedRLowAshColorCastCompensation1 =
                        (byte)UIntOperation.GetBitsValue(register.G, 4, 0);
                    BAdvancedRLowAshColorCastCompensation1 =
                        (byte)UIntOperation.GetBitsValue(register.B, 4, 0);
                    break;
                case 13:
                    // Parameter 13 (register Index 14) is split as six bits 15~10 and five bits
                    // each in 9~5 and 4~0. For example, R = 0xFFFF gives 63, 31 and 31.
                    RLowAshColorCastCompensation =
                        (byte)UIntOperation.GetBitsValue(register.R, 15, 10);
                    GLowAshColorCastCompensation =
                        (byte)UIntOperation.GetBitsValue(register.G, 15, 10);
                    BLowAshColorCastCompensation =
                        (byte)UIntOperation.GetBitsValue(register.B, 15, 10);
                    RLowGrayFour1 =
                        (byte)UIntOperation.GetBitsValue(register.R, 9, 5);
                    GLowGrayFour1 =
                        (byte)UIntOperation.GetBitsValue(register.G, 9, 5);
                    BLowGrayFour1 =
                        (byte)UIntOperation.GetBitsValue(register.B, 9, 5);
                    RLowGrayFour2 =
                        (byte)UIntOperation.GetBitsValue(register.R, 4, 0);
                    GLowGrayFour2 =
                        (byte)UIntOperation.GetBitsValue(register.G, 4, 0);
                    BLowGrayFour2 =
                        (byte)UIntOperation.GetBitsValue(register.B, 4, 0);
                    break;
                case 14:
                    // Parameter 14 (register Index 15) uses five bits 15~11 and three bits 8~6;
                    // bits 10~9 and 5~0 are not read.
                    RLowGrayFour3 =
                        (byte)UIntOperation.GetBitsValue(register.R, 15, 11);
                    GLowGrayFour3 =
                        (byte)UIntOperation.GetBitsValue(register.G, 15, 11);
                    BLowGrayFour3 =
                        (byte)UIntOperation.GetBitsValue(register.B, 15, 11);
                    //#####DislodgeBadPoints_Grade   :14  8:6  Bits  111     R通道坏点阈值RG_E_PO_res级数
                    RDislodgeBadPointsGrade = (byte)UIntOperation.GetBitsValue(register.R, 8, 6);
                    GDislodgeBadPointsGrade = (byte)UIntOperation.GetBitsValue(register.G, 8, 6);
                    BDislodgeBadPointsGrade = (byte)UIntOperation.GetBitsValue(register.B, 8, 6);
                    break;
                case 16:
                    // Gains are assigned R, G, then B. With SynAdjustEnable on, each assignment
                    // overwrites the other two, so all three end at the B value; for example, R =
                    // 10, G = 20, B = 30 finish as 30, 30, 30.
                    RCurrentGain = (byte)UIntOperation.GetBitsValue(register.R, 5, 0);
                    GCurrentGain = (byte)UIntOperation.GetBitsValue(register.G, 5, 0);
                    BCurrentGain = (byte)UIntOperation.GetBitsValue(register.B, 5, 0);
                    // A null ListTransfer makes the comparison false, so the loop is skipped. Each
                    // entry's control must carry a UC_MBS7264_ExtendViewModel as DataContext, or
                    // the cast throws.
                    for (int i = 0; i < ListTransfer?.Count; i++)
                    {
                        var ucResister = ListTransfer[i].UC_Resister;
                        UC_MBS7264_ExtendViewModel vm = (UC_MBS7264_ExtendViewModel)ucResister.DataContext;
                        // Gains are copied before SynAdjustEnable. A peer whose sync was already
                        // on ends with all three at this B gain; a peer with sync off takes R, G
                        // and B as they are.
                        vm.RCurrentGain = this.RCurrentGain;
                        vm.GCurrentGain = this.GCurrentGain;
                        vm.BCurrentGain = this.BCurrentGain;
                        vm.SynAdjustEnable = this.SynAdjustEnable;
                        // FailureLEDEliminationEn is copied as well, even though it comes from
                        // parameter 2 and not parameter 16.
                        vm.FailureLEDEliminationEn = this.FailureLEDEliminationEn;
                    }
                    break;
                case 17:
                    // Bits 14~13 of register Index 18, per channel, range 0 to 3.
                    RLowAshUniformityImproved2 =
                        (byte)UIntOperation.GetBitsValue(register.R, 14, 13);
                    GLowAshUniformityImproved2 =
                        (byte)UIntOperation.GetBitsValue(register.G, 14, 13);
                    BLowAshUniformityImproved2 =
                        (byte)UIntOperation.GetBitsValue(register.B, 14, 13);
                    break;
                default:
                    // Unknown indexes, such as 2 (parameter 1) or anything above 18, leave without
                    // a resend.
                    return;
            }
            //2024/10/10--需求获取芯片参数立室在界面生效
            if (Nova.DMLayer.Object.CommonConstValue.Instance.IsDriverChipParamsSendRealTime && //立即生效
                (List<object>)Nova.DMLayer.Object.CommonConstValue.Instance.ReceiverCardInstance.ChipList != null && !Common.Params.ConstValue.Instance.IsEditing &&//已经连接
                Singleton.NormalSingleton<SI.ControllerMode.Equipment.SelectedEquipmentManager>.Instance.SelectedEquipmentList.Count > 0 && _registerList != null) //大于0 有接受卡参数寄存器值）
            {
                // The resend needs real-time sending on, a chip list present, no editing in
                // progress, at least one device selected and a stored register list. The chip at
                // SelectChipModelIndex builds the package from the whole _registerList, not only
                // from the register just decoded.
                IChipCommon chip = (IChipCommon)((List<object>)Nova.DMLayer.Object.CommonConstValue.Instance.ReceiverCardInstance.ChipList)[Nova.DMLayer.Object.CommonConstValue.Instance.ReceiverCardInstance.SelectChipModelIndex];
                // Sent for each recognised register. The register list is not changed here, so the
                // values decoded above do not flow back into it through this method.
                ScanBoardAccessor.SendScanBoardParameters.Instance.Accessor.SendData(ChipCommon.Helper.ChipRegisterHelper.GetSpecialGroupPackage(_registerList, chip), true);
                // When VsFreqVersion is FreVerionEnum.Second, the GetFramChage package follows the
                // group package.
                if (chip.ChipPlugin.VsFreqVersion == FreVerionEnum.Second)
                {
                    ScanBoardAccessor.SendScanBoardParameters.Instance.Accessor.SendData(ChipCommon.Helper.ChipRegisterHelper.GetFramChage(), true);
                }
            }
        }

        public void SetGainInfo(GainInfo gainInfo)
        {
            // Null returns before _gainInfo is replaced, so the previous cached object stays.
            if (gainInfo == null) return;
            _gainInfo = gainInfo;
            // Sync is applied first. A GainInfo with IsSynAdjust true and differing gains
            // therefore ends with all three at BGain, because each later gain overwrites the
            // others.
            SynAdjustEnable = _gainInfo.IsSynAdjust;
            // Gains of 64 or more are still stored and notified, but UpdateRCurrentGainPercent
            // leaves the percent text and RCurrentGainP at their old values.
            RCurrentGain = (byte)_gainInfo.RGain;
            GCurrentGain = (byte)_gainInfo.GGain;
            BCurrentGain = (byte)_gainInfo.BGain;

        }
        public GainInfo GetGainInfo()
        {
            // Created on first use when SetGainInfo was never called with a value.
            if (_gainInfo == null)
            {
                _gainInfo = new GainInfo();
            }
            _gainInfo.IsSynAdjust = SynAdjustEnable;
            _gainInfo.RGain = RCurrentGain;
            _gainInfo.GGain = GCurrentGain;
            _gainInfo.BGain = BCurrentGain;
            // 63 and 0 are the limits of the six-bit gain field 5~0.
            _gainInfo.MaxGain = 63;
            _gainInfo.MinGain = 0;
            return this._gainInfo;
        }

        /// <summary>
        /// 返回默认亮度值
        /// </summary>
        public DefaultGain GetDefaultGain()
        {
            // Fixed levels that do not depend on the register data or the step table.
            return new DefaultGain()
            {
                RLevel = 6,
                GLevel = 6,
                BLevel = 9
            };
        }
        /// <summary>
        /// Peer register views whose view models case 16 keeps in step with this one. It may be
        /// null.
        /// </summary>
        public List<RegisterModel> ListTransfer { get; set; }
        /// <summary>
        /// Makes sure a step table exists, then fills the text with two decimals and the rounded
        /// percent. For example, gain 36 gives "62.50%" and RCurrentGainP 62.5. A table set through
        /// GainStepInfo needs an entry for each gain from 0 to 63 that can arrive here.
        /// </summary>
        private void UpdateRCurrentGainPercent(byte rGain)
        {
            if (_currentGainStepInfo == null)
            {
                _currentGainStepInfo = CreateDefineCurrentGainStepInfo();
            }

            // A byte is never below 0, so in practice only 64 to 255 are skipped, and the texts
            // keep their previous values.
            if (rGain < 0 || rGain >= 64)
                return;

            RCurrentGainPercent = (_currentGainStepInfo.GainStepMapping[rGain].CurrentGain * 100f).ToString("f2") + "%";
            // Assigning RCurrentGainP snaps to the nearest step and sets RCurrentGain again. The
            // value already matches, so that setter returns early.
            RCurrentGainP = Math.Round((_currentGainStepInfo.GainStepMapping[rGain].CurrentGain * 100f), 2);
        }

        private void UpdateGCurrentGainPercent(byte gGain)
        {
            if (_currentGainStepInfo == null)
            {
                // Same lazy table creation as for R. Whichever gain changes first creates the
                // shared table.
                _currentGainStepInfo = CreateDefineCurrentGainStepInfo();
            }

            if (gGain < 0 || gGain >= 64)
                return;

            GCurrentGainPercent = (_currentGainStepInfo.GainStepMapping[gGain].CurrentGain * 100f).ToString("f2") + "%";
            // The write-back through GCurrentGainP ends at GCurrentGain's equality check.
            GCurrentGainP = Math.Round((_currentGainStepInfo.GainStepMapping[gGain].CurrentGain * 100f), 2);
        }
        private void UpdateBCurrentGainPercent(byte bGain)
        {
            if (_currentGainStepInfo == null)
            {
                _currentGainStepInfo = CreateDefineCurrentGainStepInfo();
            }

            if (bGain < 0 || bGain >= 64)
                return;

            BCurrentGainPercent = (_currentGainStepInfo.GainStepMapping[bGain].CurrentGain * 100f).ToString("f2") + "%";
            // Same pattern for B: the text first, then the percent value, whose setter finds
            // BCurrentGain already equal.
            BCurrentGainP = Math.Round((_currentGainStepInfo.GainStepMapping[bGain].CurrentGain * 100f), 2);
        }

        /// <summary>
        /// Builds 64 steps keyed 0 to 63. RegistorValue equals the key, and CurrentGain rises
        /// linearly from 0.125 to 1.0. Each step adds about 1.39 percentage points, since 87.5 / 63
        /// ≈ 1.389.
        /// </summary>
        public CurrentGainStepInfo CreateDefineCurrentGainStepInfo()
        {
            CurrentGainStepInfo gainInfo = new CurrentGainStepInfo();
            gainInfo.TotalStep = 64;
            // 12.50% - 100.00%
            for (int i = 0; i < gainInfo.TotalStep; i++)
            {
                var item = new RegistorGainMapping();
                item.RegistorValue = (byte)i;
                // (12.5 + i / 63 × 87.5) / 100: i = 0 gives 0.125, i = 36 gives 0.625 and i = 63
                // gives 1.0. The float cast keeps i / 63 fractional; integer division would give 0
                // for every step below 63.
                item.CurrentGain = (12.5f + ((float)i / 63) * 87.5f) / 100f;
                // Keys are added in order, so GetNearIndex can walk them from 0 to Count - 1.
                gainInfo.GainStepMapping.Add(i, item);
            }
            return gainInfo;
        }

        /// <summary>
        /// 获取亮度信息
        /// </summary>
        public Nova.DMLayer.Object.ChipCommonData.CurrentGainStepInfo GetGainStepInfo()
        {
            // Returns null until GainStepInfo is set or a gain from 0 to 63 has been applied.
            return _currentGainStepInfo;
        }

        #endregion
        private bool IsEqual(double a, double b)
        {
            // Tolerance of 1e-6 on percent values, so 62.5 and 62.5000004 count as equal.
            return Math.Abs(a - b) < 0.000001;
        }
        #region Command
        public RelayCommand ClickFailureResetEn
        {
            get
            {
                // The lambda calls the handler each time the command runs; no CanExecute check is
                // supplied.
                return _clickFailureResetEn ?? (_clickFailureResetEn = new RelayCommand(() => { OnClickFailureResetEn(); }));
            }
        }

        /// <summary>
        /// Sends the register group twice, first with bit 15 of parameter 5 set and then with it
        /// cleared. The property setter raises UCPropertyNotify before each snapshot, and the
        /// snapshot is read straight from _registerList. Exceptions are logged, the flag is cleared
        /// and the send-failed box is shown instead of the success box.
        /// </summary>
        private void OnClickFailureResetEn()
        {
            try
            {
                // If the flag is already true, this assignment returns early and no notify goes
                // out before the first snapshot.
                FailureResetEn = true;
                // Throws when no register list is stored, and the catch path then shows the
                // failure box.
                byte[] groupBytes = GetSpecialGroupBytes();
                // Both frames go to the same address 0x1B000000 with the same third argument 200.
                // Only the snapshot contents differ between them.
                dataAccessor.SendData(SendPackageHelper.GetPackageThird(groupBytes, 0x1B000000u, 200), true);
                FailureResetEn = false;
                groupBytes = GetSpecialGroupBytes();
                dataAccessor.SendData(SendPackageHelper.GetPackageThird(groupBytes, 0x1B000000u, 200), true);
                NovaMessageBox.Show($"{LangStrResource.ModeBase.GetLangStrEx("复位成功", "Chip_ResetSuccess")}");
            }
            catch (Exception ex)
            {
                ChipLogger.Instance.Log("", $"OnClickFailureResetEn Exception={ex}");
                // Clears the flag on failure. This raises a clearing notify when the exception
                // came after the flag was set to true.
                FailureResetEn = false;
                NovaMessageBox.Show($"{LangStrResource.ModeBase.GetLangStrEx("参数下发失败！", "CabinetStr_SendFail")}", NovaMessageBoxImage.Error);
            }

        }

        public RelayCommand BtnSettingConfig
        {
            get
            {
                // Runs OnSetConfig, which does nothing while FailureLEDEliminationEn is false.
                return _btnSettingConfig ?? (_btnSettingConfig = new RelayCommand(() => { OnSetConfig(); }));
            }
        }

        public RelayCommand ClickFailureLEDEliminationEn
        {
            get
            {
                return _clickFailureLEDEliminationEn ?? (_clickFailureLEDEliminationEn = new RelayCommand(() => { OnClickFailureLEDEliminationEn(); }));
            }
        }

        /// <summary>
        /// The group snapshot is taken from _registerList before anything is sent. Scanboard02Info
        /// is updated for any connection mode, but frames go out only for the four LCT modes; any
        /// other mode returns without a message. Each frame is first raised through
        /// ChipHandlerNotify and then sent through dataAccessor.
        /// </summary>
        private void OnClickFailureLEDEliminationEn()
        {
            try
            {
                byte[] groupBytes = GetSpecialGroupBytes();
                // Mirrors the current flag into the shared scan-board info before the mode check.
                Nova.DMLayer.Object.CommonConstValue.Instance.ReceiverCardInstance.Scanboard02Info.IsStarSwipPoint = FailureLEDEliminationEn;
                EquipmentConnectionMode type = NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentConnectionMode;
                switch (type)
                {
                    case EquipmentConnectionMode.Lct250K:
                    case EquipmentConnectionMode.Lct12M:
                    case EquipmentConnectionMode.Lct625K:
                    case EquipmentConnectionMode.NetLct:
                        // A single byte goes to address 0x020001A9 before the register group: 5
                        // when the flag is on, 4 when it is off.
                        if (FailureLEDEliminationEn)
                        {
                            this.SendLctDataEvent(new Tuple<uint, byte[], int>(0x020001A9u, new byte[] { 5 }, 10));
                            dataAccessor.SendData(SendPackageHelper.GetPackageThird(new byte[] { 5 }, 0x020001A9u, 10), true);
                        }

                        else
                        {
                            this.SendLctDataEvent(new Tuple<uint, byte[], int>(0x020001A9u, new byte[] { 4 }, 10));
                            dataAccessor.SendData(SendPackageHelper.GetPackageThird(new byte[] { 4 }, 0x020001A9u, 10), true);
                        }
                        // The register group follows, to 0x1B000000 with 200 as the third
                        // argument, the same as the reset handler.
                        this.SendLctDataEvent(new Tuple<uint, byte[], int>(0x1B000000u, groupBytes, 200));
                        dataAccessor.SendData(SendPackageHelper.GetPackageThird(groupBytes, 0x1B000000u, 200), true);
                        // Only the disabling path shows a success message here.
                        if (!FailureLEDEliminationEn)
                        {
                            NovaMessageBox.Show($"{LangStrResource.ModeBase.GetLangStrEx("取消去除坏点成功！", "Chip_CancelRemoveSuccess")}");
                        }

                        break;
                }

            }
            catch (Exception ex)
            {
                // The flag is left as it is after a failure, unlike in the reset handler.
                ChipLogger.Instance.Log("", $"OnClickFailureLEDEliminationEn Exception={ex}");
                NovaMessageBox.Show($"{LangStrResource.ModeBase.GetLangStrEx("参数下发失败！", "CabinetStr_SendFail")}", NovaMessageBoxImage.Error);
            }
        }

        private void OnSetConfig()
        {
            // Returns at once when the flag is off, with no message.
            if (!FailureLEDEliminationEn)
                return;
            try
            {
                // Built before the mode check, so a missing or short register list throws here and
                // lands in the catch, for any mode.
                byte[] groupBytes = GetLedEliminationGroupBytes();
                // Marked true without looking at the connection mode.
                Nova.DMLayer.Object.CommonConstValue.Instance.ReceiverCardInstance.Scanboard02Info.IsStarSwipPoint = true;
                EquipmentConnectionMode type = NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentConnectionMode;
                switch (type)
                {
                    case EquipmentConnectionMode.Lct250K:
                    case EquipmentConnectionMode.Lct12M:
                    case EquipmentConnectionMode.Lct625K:
                    case EquipmentConnectionMode.NetLct:
                        // The elimination frame goes to 0x1B000300 with 50, followed by the single
                        // byte 2 to 0x0100009E with 10.
                        dataAccessor.SendData(SendPackageHelper.GetPackageThird(groupBytes, 0x1B000300u, 50), true);
                        dataAccessor.SendData(SendPackageHelper.GetPackageThird(new byte[] { 2 }, 0x0100009Eu, 10), true);
                        if (FailureLEDEliminationEn)
                        {
                            NovaMessageBox.Show($"{LangStrResource.ModeBase.GetLangStrEx("去除坏点成功！", "Chip_RemoveSuccess")}");
                        }
                        break;
                }

            }
            catch
            {
                // Shows only the failure box; nothing is logged and ChipHandlerNotify is not
                // raised in this handler.
                NovaMessageBox.Show($"{LangStrResource.ModeBase.GetLangStrEx("参数下发失败！", "CabinetStr_SendFail")}", NovaMessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Builds a frame two 8-byte slots longer than the list. All registers are written with bit
        /// 15 of positions 9 and 10 cleared, then those two are written again with bit 15 set at
        /// offsets 144 and 152, which are slots 18 and 19. With an 18-entry list these are the two
        /// extra slots. The list needs at least 18 entries, since (count + 2) × 8 must exceed 157.
        /// </summary>
        private byte[] GetLedEliminationGroupBytes()
        {
            int length = this._registerList.Count + 2;
            byte[] groupBytes = new byte[length * 8];
            // Bit 15 of registers 9 and 10 is changed only for this frame; the list gets its values back below.
            uint[] keptBits = { this._registerList[9].R, this._registerList[9].G, this._registerList[9].B, this._registerList[10].R, this._registerList[10].G, this._registerList[10].B };
            //失效LED消除
            this._registerList[9].R = UIntOperation.SetBitsValue(this._registerList[9].R, 15, 15, 0);
            this._registerList[9].G = UIntOperation.SetBitsValue(this._registerList[9].G, 15, 15, 0);
            this._registerList[9].B = UIntOperation.SetBitsValue(this._registerList[9].B, 15, 15, 0);
            this._registerList[10].R = UIntOperation.SetBitsValue(this._registerList[10].R, 15, 15, 0);
            this._registerList[10].G = UIntOperation.SetBitsValue(this._registerList[10].G, 15, 15, 0);
            this._registerList[10].B = UIntOperation.SetBitsValue(this._registerList[10].B, 15, 15, 0);

            // Each slot holds R, G and B as 16-bit little-endian pairs; bytes 6 and 7 stay 0 and
            // bits above 15 are dropped. For example, R = 0x8A05 becomes 0x05, 0x8A.
            for (int i = 0; i < this._registerList.Count; i++)
            {
                groupBytes[i * 8] = (byte)(this._registerList[i].R & 0xFF);
                groupBytes[i * 8 + 1] = (byte)((this._registerList[i].R & 0xFF00) >> 8);
                groupBytes[i * 8 + 2] = (byte)(this._registerList[i].G & 0xFF);
                groupBytes[i * 8 + 3] = (byte)((this._registerList[i].G & 0xFF00) >> 8);
                groupBytes[i * 8 + 4] = (byte)(this._registerList[i].B & 0xFF);
                groupBytes[i * 8 + 5] = (byte)((this._registerList[i].B & 0xFF00) >> 8);
            }
            //有效LED消除
            this._registerList[9].R = UIntOperation.SetBitsValue(this._registerList[9].R, 15, 15, 1);
            this._registerList[9].G = UIntOperation.SetBitsValue(this._registerList[9].G, 15, 15, 1);
            this._registerList[9].B = UIntOperation.SetBitsValue(this._registerList[9].B, 15, 15, 1);
            this._registerList[10].R = UIntOperation.SetBitsValue(this._registerList[10].R, 15, 15, 1);
            this._registerList[10].G = UIntOperation.SetBitsValue(this._registerList[10].G, 15, 15, 1);
            this._registerList[10].B = UIntOperation.SetBitsValue(this._registerList[10].B, 15, 15, 1);

            // Offset 144 = 18 × 8 and offset 152 = 19 × 8. An R word of 0x0421 at position 9
            // appears in slot 18 as 0x21, 0x84, because bit 15 is now set.
            groupBytes[144] = (byte)(this._registerList[9].R & 0xFF);
            groupBytes[145] = (byte)((this._registerList[9].R & 0xFF00) >> 8);
            groupBytes[146] = (byte)(this._registerList[9].G & 0xFF);
            groupBytes[147] = (byte)((this._registerList[9].G & 0xFF00) >> 8);
            groupBytes[148] = (byte)(this._registerList[9].B & 0xFF);
            groupBytes[149] = (byte)((this._registerList[9].B & 0xFF00) >> 8);
            //10
            groupBytes[152] = (byte)(this._registerList[10].R & 0xFF);
            groupBytes[153] = (byte)((this._registerList[10].R & 0xFF00) >> 8);
            groupBytes[154] = (byte)(this._registerList[10].G & 0xFF);
            groupBytes[155] = (byte)((this._registerList[10].G & 0xFF00) >> 8);
            groupBytes[156] = (byte)(this._registerList[10].B & 0xFF);
            groupBytes[157] = (byte)((this._registerList[10].B & 0xFF00) >> 8);
            // Restoring from keptBits puts back the words that were there before, so the stored
            // list and later GetSpecialGroupBytes output keep their earlier values.
            this._registerList[9].R = keptBits[0];
            this._registerList[9].G = keptBits[1];
            this._registerList[9].B = keptBits[2];
            this._registerList[10].R = keptBits[3];
            this._registerList[10].G = keptBits[4];
            this._registerList[10].B = keptBits[5];

            return groupBytes;
        }

        /// <summary>
        /// Serialises the stored list as it stands, 8 bytes per register in list order: R, G and B
        /// as low 16 bits little-endian, then two zero bytes. Three registers give 24 bytes. It
        /// throws if no list is stored; the handlers here call it inside their try blocks.
        /// </summary>
        public byte[] GetSpecialGroupBytes()
        {
            // The frame size follows the list length, with no extra slots, unlike
            // GetLedEliminationGroupBytes.
            byte[] groupBytes = new byte[this._registerList.Count * 8];
            for (int i = 0; i < this._registerList.Count; i++)
            {
                groupBytes[i * 8] = (byte)(this._registerList[i].R & 0xFF);
                groupBytes[i * 8 + 1] = (byte)((this._registerList[i].R & 0xFF00) >> 8);
                groupBytes[i * 8 + 2] = (byte)(this._registerList[i].G & 0xFF);
                groupBytes[i * 8 + 3] = (byte)((this._registerList[i].G & 0xFF00) >> 8);
                groupBytes[i * 8 + 4] = (byte)(this._registerList[i].B & 0xFF);
                groupBytes[i * 8 + 5] = (byte)((this._registerList[i].B & 0xFF00) >> 8);
            }
            return groupBytes;
        }

        #endregion
        


    }
}
