/*
 * Exposes an MBS7264 chip's clock, gray-depth, sub-field and timing settings as bindable
 * properties, and keeps them in step with the shared receiver card's register groups. Each setter
 * stores its value, raises PropertyChanged, then calls SaveUIParamToReceiverCard, whose Save*
 * helpers write the same bit field into both receiverConstData.ChipRegisterGroups and the
 * _registers list. UpdateCapability then runs Chip_MBS7264_Caculator and refreshes the derived
 * values and the error flags on the controls. Init must run first: until it supplies _registers
 * and clears _isInitial, the saves and the recalculation return early.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using ChipCommon.Model;
using Common.Controls;
using Nova.SampleFrameWork.UI.Wpf.Controls;
using ChipCommon.Attributes;
using ChipCommon.Helper;
using ChipCommon.Interfaces;
using Nova.DMLayer.Object.RegValue;
using Nova.DMLayer.Object.ScanBoard;
using Nova.PDLayer.Plugins.ChipCommon;
using Nova.PDLayer.Plugins.ChipCommon.Abstracts;
using Nova.DMLayer.Object;
using ChipCommon.Enums;
using Nova.PDLayer.Plugins.ChipCommon.Helper;
using Chip_MBS7264_Pro.Capability.SupportFrequencyV1;
using Chip_MBS7264_Pro.CommonClass;

namespace Chip_MBS7264_Pro.NoSupportFrequency
{
	[ChipChildAttribute("Chip_MBS7264_Pro.UC_7264Drive")]
    public class Chip_MBS7264_Capability : Chip_CapabilityBase
    {
        #region 变量
        /// <summary>
        /// Assigned by Init. When its FixedValue is above zero, UpdateCapability uses it instead of
        /// 60 as the base frequency for RefreshRate.
        /// </summary>
        public AddFrequencyModel FrequencyModel { get; set; }
        /// <summary>
        /// Receiver card singleton captured at construction. The DCLK helpers write its
        /// ConstData.CapabilityParam, and Init writes the scan type into its group 0.
        /// </summary>
        private ReceiverCard receiver = CommonConstValue.Instance.ReceiverCardInstance;
        /// <summary>
        /// Register list handed to Init. Each Save* helper writes the same bits here as in
        /// receiverConstData, so indices 0, 1, 2, 4 and 8 must exist. While it is null, every
        /// register save and UpdateCapability return early.
        /// </summary>
        private List<Register> _registers = null;
        /// <summary>
        /// Reassigned from receiver in Init. Set to null by ClearReferences, which makes the Save*
        /// guards and UpdateCapability stop at their first check.
        /// </summary>
        private ReceiverCardConstData receiverConstData = CommonConstValue.Instance.ReceiverCardInstance.ConstData;
        /// <summary>
        /// Taken from ChipCommon.ConstValue.NowSelectChipCommon at construction and replaced by
        /// Init's argument. UpdateCapability reads FrequencyDefaults[SelectIndex] from it.
        /// </summary>
        private Chip_MBS7264 chip = null;
        /// <summary>
        /// True only while Init is running. Property setters fired by InitParamUI therefore raise
        /// events without writing registers or recomputing, and Init does one save after clearing
        /// the flag.
        /// </summary>
        private bool _isInitial = false;

        #region 传参用全局变量
        /// <summary>
        /// Display-only value. UpdateCapability overwrites it with RefNumPerVs times the base
        /// frequency, so 1920 is shown only before the first update.
        /// </summary>
        private int refreshRate = 1920; //默认刷新率
        ObservableCollection<int> grayDepth_ItemSourse;
        /// <summary>
        /// UI depth, 13 to 16. SaveGrayDepth clamps it to that range.
        /// </summary>
        int grayDepth = 14;
        /// <summary>
        /// Drawn from {1, 2, 4, 8}. Its base-2 logarithm is stored in bits 3..2 of group 0, so 8 is
        /// written as 3.
        /// </summary>
        private int partNumPerRef = 1; //每帧分块数量
        ObservableCollection<int> partNumPerRef_ItemSourse;
        /// <summary>
        /// Percent value: UpdateCapability stores CapabilityParam.BrightEfficiency × 100.
        /// </summary>
        decimal brightEfficiency = 0;
        ObservableCollection<KeyAndValue> dclkClock_ItemSourse;
        /// <summary>
        /// Selected entry of DclkClock_ItemSourse. Its Key is the divider that SaveDclk writes to
        /// DclkUnitCycle.
        /// </summary>
        private KeyAndValue dclkClock;
        /// <summary>
        /// DCLK high time as a percent of the DCLK cycle.
        /// </summary>
        private int _dclkDuty = 50;
        private int dclkPhase = 2;
        ObservableCollection<int> dclkPhase_ItemSourse;
        /// <summary>
        /// Written to bits 6..0 of group 4, a 7-bit field.
        /// </summary>
        private int m = 2;
        /// <summary>
        /// Written to bits 11..7 of group 4, a 5-bit field.
        /// </summary>
        private int n = 5;
        /// <summary>
        /// Stored as P − 1 in bits 10..8 of group 2. UpdateCapability re-reads it from those bits.
        /// </summary>
        private int p = 0;
        /// <summary>
        /// Display-only value filled from GetGclkRate.
        /// </summary>
        private float gclkClock;
        /// <summary>
        /// One of 8, 4, 2 or 1. It is encoded as 3 − log2 in bits 13..12 of group 4.
        /// </summary>
        private int div = 1;
        /// <summary>
        /// Written to bits 14..10 of group 1, a 5-bit field holding 0 to 31.
        /// </summary>
        private int addedGCLKNum = 0;
        ObservableCollection<int> div_ItemSourse;
        /// <summary>
        /// Gray compensation flag, stored in bit 12 of group 2. When it is set, the depth bits hold
        /// one less than GrayDepth.
        /// </summary>
        private int grayEnable = 0;
        /// <summary>
        /// Stored minus 2 in bits 7..0 of group 2 when the value is 3 or more; 168 is written as
        /// 166.
        /// </summary>
        private int gradientTransTime = 168; //默认值
        /// <summary>
        /// Stored minus 2 in bits 9..0 of group 1 when 3 or more, so the default 3 is written as 1.
        /// </summary>
        private int shadowEliminationTime = 3;
        /// <summary>
        /// Written to bits 6..0 of group 8. PartNumPerRef sets its control's maximum to count × 16
        /// − 1.
        /// </summary>
        private int _fullrefresh = 0;
        #endregion
        #endregion
        #region "用于解决扫描板插入和拔出多次刷新而报异常问题"
        /// <summary>
        /// Unsubscribes the language handler from the event reached through
        /// Common.Params.ConstValue and drops the card and chip references. Later setter calls then
        /// stop at the null guards in the Save* helpers and UpdateCapability.
        /// </summary>
        public void ClearReferences()
        {
            Common.Params.ConstValue.SwitchLanguage -= UpdateLanguage;
            FrequencyModel = null;
            receiverConstData = null;
            receiver = null;
            chip = null;
        }
        #endregion
        #region 构造函数
        public Chip_MBS7264_Capability()
        {
            // The cast throws if the currently selected chip object is not a Chip_MBS7264.
            chip = (Chip_MBS7264)ChipCommon.ConstValue.NowSelectChipCommon;
            // Removing before adding keeps this instance's handler registered at most once on the
            // event.
            Common.Params.ConstValue.SwitchLanguage -= UpdateLanguage;
            Common.Params.ConstValue.SwitchLanguage += UpdateLanguage;
        }
        #endregion
        #region override
        /// <summary>
        /// 初始化参数
        /// </summary>
        /// <param name="chipTemp"></param>
        /// <param name="regs"></param>
        /// <param name="frequencyModel"></param>
        /// <param name="isFirst"></param>
        public override void Init(object chipTemp, List<Register> regs, AddFrequencyModel frequencyModel, bool isFirst = true)
        {
            // Suppresses register writes from the property setters that InitParamUI triggers
            // below.
            _isInitial = true;
            chip = (Chip_MBS7264)chipTemp;
            //根据扫描方式配置数据选择器
            var type = (byte)receiver.ConstData.CabinetConstructionInfo.ModuleScanType;
            // Writes the module scan type minus 1, masked to 6 bits, into bits 12..7 of group 0
            // for each color. For example, type 32 gives 31, and type 0 wraps to 63. This runs on
            // every Init, not just the first.
            receiver.ConstData.ChipRegisterGroups[0].Red = UIntOperation.SetBitsValue(receiver.ConstData.ChipRegisterGroups[0].Red, 12, 7, (uint)((type - 1) & 0x3F));
            receiver.ConstData.ChipRegisterGroups[0].Green = UIntOperation.SetBitsValue(receiver.ConstData.ChipRegisterGroups[0].Green, 12, 7, (uint)((type - 1) & 0x3F));
            receiver.ConstData.ChipRegisterGroups[0].Blue = UIntOperation.SetBitsValue(receiver.ConstData.ChipRegisterGroups[0].Blue, 12, 7, (uint)((type - 1) & 0x3F));
            // From here on the Save* helpers write to this list as well as to the receiver's
            // groups.
            _registers = regs;
            FrequencyModel = frequencyModel;
            receiverConstData = receiver.ConstData;
            // Resets this receiver field to a fresh three-element array on each Init.
            receiver.Scanboard02Info.SixthConfigRegister = new short[3];

            // A first Init rebuilds the choice lists and reloads every UI value from the
            // registers. A later Init only re-saves the current UI values and recomputes.
            if (isFirst)
            {
                // 灰度参数
                GrayDepth = 14;
                // The GrayDepth assignment above runs while _isInitial is true, so it only updates
                // control states and raises events.
                GrayDepth_ItemSourse = new ObservableCollection<int> { 13, 14, 15, 16 };
                //每帧分块数量
                PartNumPerRef_ItemSourse = new ObservableCollection<int> { 1, 2, 4, 8 };
                // The count comes from bits 3..2 of register group 0, read as a power of two.
                partNumPerRef = (int)Math.Pow(2, UIntOperation.GetBitsValue(receiverConstData.ChipRegisterGroups[0].Red,3,2));

                // The DCLK and phase lists must exist before InitParamUI, which searches them for
                // the stored values.
                InitDclkItemList();
                InitDclkPhaseItemList();
                CommonFunc.Instance.GetDefaultRegister(receiverConstData);
                // Copies the receiver's group values into every chip register set before
                // InitParamUI decodes the UI values from receiverConstData.
                SyncReceiverToRegisterData();
                InitParamUI();
            }
            // Clears the flag, then performs the single write pass and recalculation, so the
            // registers match the values loaded above.
            _isInitial = false;
            SaveUIParamToReceiverCard();
            UpdateCapability();
        }
        /// <summary>
        /// 设置控件可用状态
        /// </summary>
        public override void SetControlStatus()
        {
            // The control is looked up by binding name in the Expand group. If it is not found,
            // its enabled state is left unchanged.
            var comboxControl = ExpandHelper.FindFrequencyControl("GrayDepth",FreqyencyGroupEnum.Expand) as NovaComboBox;
            if (comboxControl != null)
            {
                // The depth can be chosen while gray compensation is off.
                comboxControl.SetControlEnableValue(grayEnable <= 0);
            }
        }
        #endregion

        #region  function
        /// <summary>
        /// 增加语言切换处理
        /// </summary>
        private void UpdateLanguage()
        {
            // The title, tooltip and description are re-localized only for boards other than
            // MBS7264最简IC板. The same text, key "chip_FirstDarkTime", goes into all three.
            var boardInfo = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleDriverTypePro;
            if (boardInfo != ModuleDriverType.MBS7264最简IC板)
            {
                var gradientTransTimeControl = ExpandHelper.FindFrequencyControl("GradientTransTime",FreqyencyGroupEnum.Expand) as NovaNumberField;
                if (gradientTransTimeControl != null)
                {
                    gradientTransTimeControl.Title = LangStrResource.ModeBase.GetLangStrEx("第一行偏暗补偿时间：", "chip_FirstDarkTime");
                    gradientTransTimeControl.ToolTip = LangStrResource.ModeBase.GetLangStrEx("第一行偏暗补偿时间：", "chip_FirstDarkTime");
                    gradientTransTimeControl.NumberFieldDesc = LangStrResource.ModeBase.GetLangStrEx("第一行偏暗补偿时间：", "chip_FirstDarkTime");
                }
            }
        }
        /// <summary>
        /// 将读卡器属性赋值到寄存器
        /// </summary>
        private void SyncReceiverToRegisterData()
        {
            // For each chip register set k, copies every receiver group i across by index. Each
            // set therefore needs at least as many Registers as there are ChipRegisterGroups.
            for (int k = 0; k < chip.Register.Count; k++)
            {
                for (int i = 0; i < receiverConstData.ChipRegisterGroups.Count(); i++)
                {
                    chip.Register[k].Registers[i].R = receiverConstData.ChipRegisterGroups[i].Red;
                    chip.Register[k].Registers[i].G = receiverConstData.ChipRegisterGroups[i].Green;
                    chip.Register[k].Registers[i].B = receiverConstData.ChipRegisterGroups[i].Blue;
                }
            }
        }
        /// <summary>
        /// 获取gclk的实际频率
        /// </summary>
        /// <returns>gclk的实际频率值</returns>
        private float GetGclkRate()
        {
            // Returns 0 when there is no const data. Any exception, such as a null or too-short
            // _registers list, is also caught and returns 0.
            if (receiverConstData == null) return 0;

            try
            {
                // DCLK divider chosen in the UI: the DCLK runs at 125 divided by this value.
                var dclkTimes = receiverConstData.CapabilityParam.DclkUnitCycle;

                // These locals shadow the m, n and div fields and are decoded from _registers,
                // which the saves keep equal to the receiver's groups.
                var m = (byte)UIntOperation.GetBitsValue(_registers[4].R, 6, 0);//[6:0]
                var n = (byte)UIntOperation.GetBitsValue(_registers[4].R, 11, 7);
                // Decodes the divider field f as 2^(3 − f), so 0 gives 8 and 3 gives 1.
                var div = (byte)(Math.Pow(2, 3 - UIntOperation.GetBitsValue(_registers[4].R, 13, 12)));
                var point = (byte)UIntOperation.GetBitsValue(_registers[2].R, 10, 8) + 1;
                // The result is 125 / DclkUnitCycle × M / (N × div × point), rounded to one
                // decimal. For example, divider 5, M 96, N 5, div 1 and point 1 give 25 × 96 / 5 =
                // 480.0.
                return (float)Math.Round((125f / dclkTimes * m / (n * div * point)), 1);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// 根据默认值和输入规则添加dclk可选列表
        /// </summary>
        private void InitDclkItemList()
        {
            // Dividers from 64 down to 4 are tried, producing entries in ascending frequency.
            byte min = 4;
            byte max = 64;
            float dclk;
            string dclkStr;

            var list = new List<KeyAndValue>();
            var values = new List<string>();
            for (int i = max; i >= min; i--)
            {
                // Example: divider 64 gives "1.95" and divider 4 gives "31.25". Key and Value both
                // keep the divider.
                dclk = 125 / ((i) * 1.0f);
                dclkStr = dclk.ToString("f2");
                // Dividers whose two-decimal text is already listed are skipped, so the larger
                // divider keeps that text.
                if (!values.Contains(dclkStr))
                {
                    list.Add(new KeyAndValue
                    {
                        Key = i,
                        Value = (uint)i,
                        DispalyName = dclkStr
                    });
                    values.Add(dclkStr);
                }
            }
            // Entry 0 is divider 64. InitParamUI falls back to it when no entry matches the stored
            // DclkUnitCycle.
            DclkClock_ItemSourse = new ObservableCollection<KeyAndValue>(list);
        }
        /// <summary>
        /// 添加dclk相位可选列表
        /// </summary>
        private void InitDclkPhaseItemList()
        {
            var list = new List<int>();
            // Phases 0 to 36 inclusive, 37 choices.
            for (int i = 0; i <= 36; i++)
            {
                list.Add(i);
            }
            DclkPahse_ItemSourse = new ObservableCollection<int>(list);
        }
        #endregion
        #region 参数UI
        public int RefreshRate
        {
            get { return refreshRate; }
            set
            {
                // Raises PropertyChanged only. UpdateCapability is what sets this value.
                refreshRate = value;
                RaisePropertyChanged("RefreshRate");
            }
        }
        public ObservableCollection<int> GrayDepth_ItemSourse
        {
            get
            {
                return grayDepth_ItemSourse;
            }
            set
            {
                grayDepth_ItemSourse = value;
                RaisePropertyChanged("GrayDepth_ItemSourse");
            }
        }
        public int GrayDepth
        {
            get
            {
                return grayDepth;
            }
            set
            {
                // The order matters here. UpdateGrayDepth first sets the checkbox and combo states
                // for the new depth. Then the depth is saved, the base class re-reads the card
                // into the UI, and the values are recomputed.
                grayDepth = value;
                UpdateGrayDepth(grayDepth);
                RaisePropertyChanged("GrayDepth");
                SaveUIParamToReceiverCard();
                UpdateReceiverCardToUIParam();
                UpdateCapability();
            }
        }
        private void SaveGrayDepth()
        {
            // Skips the write until Init has finished and while references are cleared.
            if (receiverConstData == null || _isInitial || _registers == null) return;

            // The clamp also rewrites the field, so a depth of 17 becomes 16 in the UI too.
            if (grayDepth < 13) { grayDepth = 13; }
            if (grayDepth > 16) { grayDepth = 16; }

            int gray = grayDepth;
            // With compensation on, the register stores one less than the UI depth. For example,
            // depth 15 is encoded as for 14: 3 − (14 − 13) = 2. Without compensation, 15 is stored
            // as 1; 13 is stored as 3 and 16 as 0.
            if (GrayEnable > 0) { gray--; }
            _registers[0].R = UIntOperation.SetBitsValue(_registers[0].R, 6, 5, (byte)(3 - (gray - 13)));
            _registers[0].G = UIntOperation.SetBitsValue(_registers[0].G, 6, 5, (byte)(3 - (gray - 13)));
            _registers[0].B = UIntOperation.SetBitsValue(_registers[0].B, 6, 5, (byte)(3 - (gray - 13)));

            receiverConstData.ChipRegisterGroups[0].Red = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[0].Red, 6, 5, (byte)(3 - (gray - 13)));
            receiverConstData.ChipRegisterGroups[0].Green = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[0].Green, 6, 5, (byte)(3 - (gray - 13)));
            receiverConstData.ChipRegisterGroups[0].Blue = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[0].Blue, 6, 5, (byte)(3 - (gray - 13)));
            // CapabilityParam receives the UI depth, not the reduced register depth.
            receiverConstData.CapabilityParam.GrayDepth = (uint)grayDepth;
        }



        public ObservableCollection<int> PartNumPerRef_ItemSourse
        {
            get
            {
                return partNumPerRef_ItemSourse;
            }
            set
            {
                partNumPerRef_ItemSourse = value;
                RaisePropertyChanged("PartNumPerRef_ItemSourse");
            }
        }

        public int PartNumPerRef
        {
            get
            {
                return partNumPerRef;
            }
            set
            {
                // Works only on a real change. It raises the event, caps Fullrefresh at count × 16
                // − 1 (8 gives 127, the largest value of the 7-bit field SaveFull writes), then
                // saves and recomputes.
                if (partNumPerRef != value)
                {
                    partNumPerRef = value;
                    RaisePropertyChanged("PartNumPerRef");
                    var fullrefreshControl = ExpandHelper.FindFrequencyControl("Fullrefresh",FreqyencyGroupEnum.Expand) as NovaNumberField;
                    if (fullrefreshControl != null)
                    {
                        fullrefreshControl.SetControlMaxValue(value * 16 - 1);
                    }
                    SaveUIParamToReceiverCard();
                    UpdateCapability();
                }
            }
        }
        private void savePartNum()
        {
            if (receiverConstData == null || _isInitial || _registers == null) return;

            // SubFields keeps the count itself, while bits 3..2 get its base-2 log truncated to an
            // integer, so 4 is written as 2.
            receiverConstData.CapabilityParam.SubFields = (byte)partNumPerRef;
            _registers[0].R = UIntOperation.SetBitsValue(_registers[0].R, 3, 2, (uint)Math.Log(partNumPerRef, 2));
            _registers[0].G = UIntOperation.SetBitsValue(_registers[0].G, 3, 2, (uint)Math.Log(partNumPerRef, 2));
            _registers[0].B = UIntOperation.SetBitsValue(_registers[0].B, 3, 2, (uint)Math.Log(partNumPerRef, 2));

            receiverConstData.ChipRegisterGroups[0].Red = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[0].Red, 3, 2, (uint)Math.Log(partNumPerRef, 2));
            receiverConstData.ChipRegisterGroups[0].Green = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[0].Green, 3, 2, (uint)Math.Log(partNumPerRef, 2));
            receiverConstData.ChipRegisterGroups[0].Blue = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[0].Blue, 3, 2, (uint)Math.Log(partNumPerRef, 2));
        }


        public decimal BrightEfficiency
        {
            get
            {
                return brightEfficiency;
            }
            set
            {
                // Rounds to two decimals by formatting and reparsing: 87.456 becomes 87.46.
                brightEfficiency = (decimal)float.Parse(value.ToString("f2"));
                RaisePropertyChanged("BrightEfficiency");
            }
        }

        public ObservableCollection<KeyAndValue> DclkClock_ItemSourse
        {
            get
            {
                return dclkClock_ItemSourse;
            }
            set
            {
                dclkClock_ItemSourse = value;
                RaisePropertyChanged("DclkClock_ItemSourse");
            }
        }

        public KeyAndValue DclkClock
        {
            get
            {
                return dclkClock;
            }
            set
            {
                // Ignores null, and ignores any value while the list is missing. Otherwise the
                // selection becomes the list entry with the same Key. No match leaves it null, so
                // SaveDclk skips and ParamValidation fails.
                if (value == null || DclkClock_ItemSourse == null) return;
                dclkClock = DclkClock_ItemSourse.FirstOrDefault(x => value.Key == x.Key);
                RaisePropertyChanged("DclkClock");
                SaveUIParamToReceiverCard();
                UpdateCapability();
            }
        }

        public ObservableCollection<int> DclkPahse_ItemSourse
        {
            get
            {
                return dclkPhase_ItemSourse;
            }
            set
            {
                dclkPhase_ItemSourse = value;
                RaisePropertyChanged("DclkPahse_ItemSourse");
            }
        }

        public int DclkPahse
        {
            get
            {
                return dclkPhase;
            }
            set
            {
                // Saves and recomputes only when the phase actually changes.
                if (dclkPhase != value)
                {
                    dclkPhase = value;
                    RaisePropertyChanged("DclkPahse");
                    SaveUIParamToReceiverCard();
                    UpdateCapability();
                }
            }
        }


        public int DclkDuty
        {
            get
            {
                return _dclkDuty;
            }
            set
            {
                // Saves and recomputes only on change. SaveDclkDuty derives DclkHigh from this
                // percentage.
                if (_dclkDuty != value)
                {
                    _dclkDuty = value;
                    RaisePropertyChanged("DclkDuty");
                    SaveUIParamToReceiverCard();
                    UpdateCapability();
                }
            }
        }

        public float GclkClock
        {
            get
            {
                return gclkClock;
            }
            set
            {
                // Raises PropertyChanged only, with no save, because the value is derived from the
                // registers.
                gclkClock = value;
                RaisePropertyChanged("GclkClock");
            }
        }

        public int M
        {
            get
            {
                return m;
            }
            set
            {
                // No change check: assigning the same value still saves and recomputes.
                m = value;
                RaisePropertyChanged("M");
                SaveUIParamToReceiverCard();
                UpdateCapability();
            }
        }

        private void SaveMnp()
        {
            // Writes M, N and P into both the receiver's groups and _registers, and also records
            // them in CapabilityParam.
            if (receiverConstData == null || _isInitial||_registers == null) return;

            #region  保存M

            // Bits 6..0 of group 4 hold M, 0 to 127.
            receiverConstData.ChipRegisterGroups[4].Red = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[4].Red, 6, 0, (byte)M);
            receiverConstData.ChipRegisterGroups[4].Green = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[4].Green, 6, 0, (byte)M);
            receiverConstData.ChipRegisterGroups[4].Blue = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[4].Blue, 6, 0, (byte)M);
            receiverConstData.CapabilityParam.GclkFreqM = (byte)M;

            _registers[4].R = UIntOperation.SetBitsValue(_registers[4].R, 6, 0, (byte)M);
            _registers[4].G = UIntOperation.SetBitsValue(_registers[4].G, 6, 0, (byte)M);
            _registers[4].B = UIntOperation.SetBitsValue(_registers[4].B, 6, 0, (byte)M);
            #endregion

            #region 保存N
            // Bits 11..7 of group 4 hold N, 0 to 31.
            receiverConstData.ChipRegisterGroups[4].Red = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[4].Red, 11, 7, (byte)N);
            receiverConstData.ChipRegisterGroups[4].Green = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[4].Green, 11, 7, (byte)N);
            receiverConstData.ChipRegisterGroups[4].Blue = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[4].Blue, 11, 7, (byte)N);

            _registers[4].R = UIntOperation.SetBitsValue(_registers[4].R, 11, 7, (byte)N);
            _registers[4].G = UIntOperation.SetBitsValue(_registers[4].G, 11, 7, (byte)N);
            _registers[4].B = UIntOperation.SetBitsValue(_registers[4].B, 11, 7, (byte)N);
            receiverConstData.CapabilityParam.GclkFreqN = (byte)N;
            #endregion

            #region 保存P
            // P is stored as P − 1 in the 3-bit field 10..8, so P 1 to 8 maps to 0 to 7; P 4 is
            // written as 3.
            receiverConstData.ChipRegisterGroups[2].Red = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[2].Red, 10, 8, (byte)(P - 1));
            receiverConstData.ChipRegisterGroups[2].Green = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[2].Green, 10, 8, (byte)(P - 1));
            receiverConstData.ChipRegisterGroups[2].Blue = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[2].Blue, 10, 8, (byte)(P - 1));

            _registers[2].R = UIntOperation.SetBitsValue(_registers[2].R, 10, 8, (byte)(P - 1));
            _registers[2].G = UIntOperation.SetBitsValue(_registers[2].G, 10, 8, (byte)(P - 1));
            _registers[2].B = UIntOperation.SetBitsValue(_registers[2].B, 10, 8, (byte)(P - 1));
            receiverConstData.CapabilityParam.GclkFreqP = (byte)P;
            #endregion
        }

        public int N
        {
            get
            {
                return n;
            }
            set
            {
                n = value;
                RaisePropertyChanged("N");
                SaveUIParamToReceiverCard();
                UpdateCapability();
            }
        }

        public int P
        {
            get
            {
                return p;
            }
            set
            {
                p = value;
                RaisePropertyChanged("P");

                // UpdateCapability then re-reads p from the register bits, so the displayed P
                // matches what was stored.
                SaveUIParamToReceiverCard();
                UpdateCapability();
            }
        }

        public int Div
        {
            get
            {
                return div;
            }
            set
            {
                // Snaps the value to the fixed list. A value outside {8, 4, 2, 1} becomes 0, which
                // ParamValidation rejects.
                div = Div_ItemSourse.FirstOrDefault(x => value == x);
                RaisePropertyChanged("Div");
                SaveUIParamToReceiverCard();
                UpdateCapability();
            }
        }




        private void SaveDiv()
        {
            if (receiverConstData == null || _isInitial || _registers == null) return;

            // Encodes 3 − log2(Div): 8 → 0, 4 → 1, 2 → 2, 1 → 3. This is the inverse of the 2^(3 −
            // f) decode in GetGclkRate and InitParamUI. CapabilityParam keeps the plain divider.
            byte intdiv = (byte)(3 - Math.Log(Div, 2));
            receiverConstData.ChipRegisterGroups[4].Red = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[4].Red, 13, 12, intdiv);
            receiverConstData.ChipRegisterGroups[4].Green = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[4].Green, 13, 12, intdiv);
            receiverConstData.ChipRegisterGroups[4].Blue = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[4].Blue, 13, 12, intdiv);
            receiverConstData.CapabilityParam.GclkFreqDIV = (byte)Div;

            _registers[4].R = UIntOperation.SetBitsValue(_registers[4].R, 13, 12, intdiv);
            _registers[4].G = UIntOperation.SetBitsValue(_registers[4].G, 13, 12, intdiv);
            _registers[4].B = UIntOperation.SetBitsValue(_registers[4].B, 13, 12, intdiv);
        }

        public ObservableCollection<int> Div_ItemSourse
        {
            get
            {
                // The getter rebuilds the fixed list {8, 4, 2, 1} on each read, and that list is
                // what Div matches against.
                div_ItemSourse = new ObservableCollection<int> { 8, 4, 2, 1 };
                return div_ItemSourse;
            }
            set
            {
                div_ItemSourse = value;
            }
        }

        public int AddedGCLKNum
        {
            get
            {
                return addedGCLKNum;
            }
            set
            {
                // Saves and recomputes only on change.
                if (addedGCLKNum != value)
                {
                    addedGCLKNum = value;
                    RaisePropertyChanged("AddedGCLKNum");
                    SaveUIParamToReceiverCard();
                    UpdateCapability();
                }
            }
        }

        private void SaveAddedGclkNum()
        {
            if (receiverConstData == null || _isInitial || _registers == null) return;

            // Stored in the 5-bit field 14..10 of group 1.
            byte value = (byte)AddedGCLKNum;
            receiverConstData.ChipRegisterGroups[1].Red = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[1].Red, 14, 10, value);
            receiverConstData.ChipRegisterGroups[1].Green = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[1].Green, 14, 10, value);
            receiverConstData.ChipRegisterGroups[1].Blue = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[1].Blue, 14, 10, value);

            _registers[1].R = UIntOperation.SetBitsValue(_registers[1].R, 14, 10, value);
            _registers[1].G = UIntOperation.SetBitsValue(_registers[1].G, 14, 10, value);
            _registers[1].B = UIntOperation.SetBitsValue(_registers[1].B, 14, 10, value);
        }

        public int GrayEnable
        {
            get
            {
                return grayEnable;
            }
            set
            {
                // UpdateGrayEnable shifts grayDepth before the save. For example, enabling at
                // depth 14 shows 15, and SaveGrayDepth then stores 15 − 1, so the depth bits stay
                // at 2.
                grayEnable = value;
                UpdateGrayEnable(grayEnable);
                SaveUIParamToReceiverCard();
                UpdateCapability();
                RaisePropertyChanged("GrayEnable");
            }
        }
        private void SaveGray()
        {
            if (receiverConstData == null || _isInitial || _registers == null) return;

            // Written to the single bit 12 of group 2 for each color.
            uint value = (uint)GrayEnable;
            receiverConstData.ChipRegisterGroups[2].Red = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[2].Red, 12, 12, value);
            receiverConstData.ChipRegisterGroups[2].Green = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[2].Green, 12, 12, value);
            receiverConstData.ChipRegisterGroups[2].Blue = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[2].Blue, 12, 12, value);

            _registers[2].R = UIntOperation.SetBitsValue(_registers[2].R, 12, 12, value);
            _registers[2].G = UIntOperation.SetBitsValue(_registers[2].G, 12, 12, value);
            _registers[2].B = UIntOperation.SetBitsValue(_registers[2].B, 12, 12, value);
        }

        public int GradientTransTime
        {
            get
            {
                return gradientTransTime;
            }
            set
            {
                // No change check. Every assignment saves and recomputes.
                gradientTransTime = value;
                RaisePropertyChanged("GradientTransTime");
                SaveUIParamToReceiverCard();
                UpdateCapability();
            }
        }
        private void SaveGrad()
        {
            if (receiverConstData == null || _isInitial || _registers == null) return;

            // Values of 3 or more are stored minus 2; smaller values are written unchanged.
            // InitParamUI adds 2 back and raises results below 3 to 3.
            uint value = (uint)GradientTransTime;
            if (value >= 3)
            {
                value = value - 2;
            }
            receiverConstData.ChipRegisterGroups[2].Red = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[2].Red, 7, 0, value);
            receiverConstData.ChipRegisterGroups[2].Green = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[2].Green, 7, 0, value);
            receiverConstData.ChipRegisterGroups[2].Blue = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[2].Blue, 7, 0, value);

            _registers[2].R = UIntOperation.SetBitsValue(_registers[2].R, 7, 0, value);
            _registers[2].G = UIntOperation.SetBitsValue(_registers[2].G, 7, 0, value);
            _registers[2].B = UIntOperation.SetBitsValue(_registers[2].B, 7, 0, value);
        }

        /// <summary>
        /// ShadowEliminationTime follows the same minus-2 storage as GradientTransTime, but in
        /// group 1 bits 9..0.
        /// </summary>
        public int ShadowEliminationTime
        {
            get
            {
                return shadowEliminationTime;
            }
            set
            {
                shadowEliminationTime = value;
                RaisePropertyChanged("ShadowEliminationTime");
                SaveUIParamToReceiverCard();
                UpdateCapability();
            }
        }
        private void SetShadowElimination()
        {
            if (receiverConstData == null || _isInitial || _registers == null) return;

            uint value = (uint)ShadowEliminationTime;
            // Example: 3 is written as 1 and 100 as 98; 0 to 2 are written unchanged.
            if (value >= 3)
            {
                receiverConstData.ChipRegisterGroups[1].Red = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[1].Red, 9, 0, value - 2);
                receiverConstData.ChipRegisterGroups[1].Green = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[1].Green, 9, 0, value - 2);
                receiverConstData.ChipRegisterGroups[1].Blue = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[1].Blue, 9, 0, value - 2);

                _registers[1].R = UIntOperation.SetBitsValue(_registers[1].R, 9, 0, value - 2);
                _registers[1].G = UIntOperation.SetBitsValue(_registers[1].G, 9, 0, value - 2);
                _registers[1].B = UIntOperation.SetBitsValue(_registers[1].B, 9, 0, value - 2);
            }
            else
            {
                receiverConstData.ChipRegisterGroups[1].Red = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[1].Red, 9, 0, value);
                receiverConstData.ChipRegisterGroups[1].Green = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[1].Green, 9, 0, value);
                receiverConstData.ChipRegisterGroups[1].Blue = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[1].Blue, 9, 0, value);
                _registers[1].R = UIntOperation.SetBitsValue(_registers[1].R, 9, 0, value);
                _registers[1].G = UIntOperation.SetBitsValue(_registers[1].G, 9, 0, value);
                _registers[1].B = UIntOperation.SetBitsValue(_registers[1].B, 9, 0, value);
            }
        }

        public int Fullrefresh
        {
            get
            {
                return _fullrefresh;
            }
            set
            {
                // Its control's maximum is set by PartNumPerRef.
                _fullrefresh = value;
                RaisePropertyChanged("Fullrefresh");
                SaveUIParamToReceiverCard();
                UpdateCapability();
            }
        }
        private void SaveFull()
        {
            if (receiverConstData == null || _isInitial || _registers == null) return;

            uint value = (uint)Fullrefresh;
            // Bits 6..0 of group 8 hold values 0 to 127.
            receiverConstData.ChipRegisterGroups[8].Red = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[8].Red, 6, 0, value);
            receiverConstData.ChipRegisterGroups[8].Green = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[8].Green, 6, 0, value);
            receiverConstData.ChipRegisterGroups[8].Blue = UIntOperation.SetBitsValue(receiverConstData.ChipRegisterGroups[8].Blue, 6, 0, value);

            _registers[8].R = UIntOperation.SetBitsValue(_registers[8].R, 6, 0, value);
            _registers[8].G = UIntOperation.SetBitsValue(_registers[8].G, 6, 0, value);
            _registers[8].B = UIntOperation.SetBitsValue(_registers[8].B, 6, 0, value);
        }

        private void SaveDclk()
        {
            if (DclkClock == null || receiverConstData == null) return;

            // The divider Key becomes DclkUnitCycle, which GetGclkRate and SaveDclkDuty read.
            receiver.ConstData.CapabilityParam.DclkUnitCycle = (uint)DclkClock.Key;
        }

        private void SaveDclkDuty()
        {
            if (receiverConstData == null)
            {
                return;
            }
            receiver.ConstData.CapabilityParam.DclkHighRatio = (uint)DclkDuty;
            // Uses the DclkUnitCycle that SaveDclk has just set, truncated: divider 5 at 50% gives
            // 2.5, stored as 2.
            receiver.ConstData.CapabilityParam.DclkHigh = (uint)(receiver.ConstData.CapabilityParam.DclkUnitCycle * DclkDuty / 100f);
        }

        private void SaveDclkPhase()
        {
            if (receiver == null) return;
            // Only the phase value is stored; no register bits change here.
            receiver.ConstData.CapabilityParam.DclkPhase = (uint)DclkPahse;
        }

        #endregion

        public override void SaveUIParamToReceiverCard()
        {
            // _isInitial suppresses the write during Init's first load. The early return on
            // _receiverCard covers an instance without a card.
            if (_receiverCard == null || _isInitial) return;
            base.SaveUIParamToReceiverCard();
            // SaveDclk must run before SaveDclkDuty, because the duty's DclkHigh is computed from
            // DclkUnitCycle.
            SaveDclk();
            SaveDclkDuty();
            SaveDclkPhase();
            SaveGrayDepth();
            savePartNum();
            SaveDiv();
            SaveMnp();
            SaveAddedGclkNum();
            SetShadowElimination();
            SaveGrad();
            SaveGray();
            SaveFull();
            // Ends by re-applying the localized text of the gradient control.
            UpdateDecodeParamRange();
        }

        public void InitParamUI()
        {
            if (receiverConstData == null) return;

            // Decodes the depth as 3 − field + 13, so field 2 gives 14. The grayEnable field is
            // then set directly, bypassing the setter, so UpdateGrayEnable does not shift the
            // depth a second time.
            GrayDepth = 3 - (int)UIntOperation.GetBitsValue(receiverConstData.ChipRegisterGroups[0].Red, 6, 5) + 13;
            grayEnable = (UIntOperation.GetBitsValue(receiverConstData.ChipRegisterGroups[2].Red, 12, 12) > 0) ? 1 : 0;
            // Reverses SaveGrayDepth's minus one under compensation. For example, a stored 14 is
            // shown as 15.
            if ((grayEnable > 0) && (GrayDepth == 14 || GrayDepth == 15))
            {
                GrayDepth += 1;
            }

            // Selects the entry whose divider equals the stored DclkUnitCycle.
            foreach (var item in DclkClock_ItemSourse)
            {
                if (item.Key == receiverConstData.CapabilityParam.DclkUnitCycle)
                {
                    DclkClock = item;
                    break;
                }
            }
            // With no match and no earlier selection, the first entry (divider 64, "1.95") is
            // used.
            if (DclkClock == null)
            {
                DclkClock = DclkClock_ItemSourse[0];
            }
            // A phase outside 0 to 36 leaves the current value, 2 by default.
            foreach (var item in DclkPahse_ItemSourse)
            {
                if (item == receiverConstData.CapabilityParam.DclkPhase)
                {
                    DclkPahse = item;
                }
            }
            DclkDuty = (int)receiverConstData.CapabilityParam.DclkHighRatio;


            // These decodes are the inverses of SaveMnp and SaveDiv. During Init their setters do
            // not write back, because _isInitial is set.
            M = (byte)UIntOperation.GetBitsValue(receiverConstData.ChipRegisterGroups[4].Red, 6, 0);
            N = (byte)UIntOperation.GetBitsValue(receiverConstData.ChipRegisterGroups[4].Red, 11, 7);
            Div = (byte)(Math.Pow(2, 3 - UIntOperation.GetBitsValue(receiverConstData.ChipRegisterGroups[4].Red, 13, 12)));
            P = (byte)UIntOperation.GetBitsValue(receiverConstData.ChipRegisterGroups[2].Red, 10, 8) + 1;

            // Adds back the 2 removed by SaveGrad and raises results below 3 to 3, so a stored 166
            // shows 168 and a stored 0 shows 3.
            ushort gradTime = (ushort)(UIntOperation.GetBitsValue(receiverConstData.ChipRegisterGroups[2].Red, 7, 0) + 2);
            GradientTransTime = gradTime >= 3 ? gradTime : 3;

            // Same reversal for the shadow elimination field: a stored 1 shows 3.
            ushort shadowelim = (ushort)(UIntOperation.GetBitsValue(receiverConstData.ChipRegisterGroups[1].Red, 9, 0) + 2);
            ShadowEliminationTime = shadowelim >= 3 ? shadowelim : 3;

            AddedGCLKNum = (byte)UIntOperation.GetBitsValue(receiverConstData.ChipRegisterGroups[1].Red, 14, 10);
            Fullrefresh = (int)UIntOperation.GetBitsValue(receiverConstData.ChipRegisterGroups[8].Red, 6, 0);

            // When parameters were read from the scan board, the count comes from SubFields, and a
            // value not in the list becomes 0. The explicit event is raised because the setter
            // does nothing when the value is unchanged.
            if (CommonConstValue.Instance.IsReadParamFromScan)
            {
                Div = (byte)(Math.Pow(2, 3 - UIntOperation.GetBitsValue(receiverConstData.ChipRegisterGroups[4].Red, 13, 12)));
                PartNumPerRef = PartNumPerRef_ItemSourse.FirstOrDefault(x => x == receiverConstData.CapabilityParam.SubFields);
                RaisePropertyChanged("PartNumPerRef");
            }
        }

        public override void UpdateCapability(float vsfreq = -1)
        {
            // Does nothing before Init completes or after ClearReferences.
            if (receiverConstData == null || _isInitial || _registers == null) return;
            float baseFreq = 60;
            if (FrequencyModel != null && FrequencyModel.FixedValue > 0)
            {
                baseFreq = FrequencyModel.FixedValue;
            }
            // The calculator is given the chip's default frequency for the selected index.
            // RefreshRate below uses baseFreq instead, which is 60 unless FrequencyModel sets a
            // positive FixedValue.
            var calc = new Chip_MBS7264_Caculator();
            var baseFrequency = chip.FrequencyDefaults[chip.SelectIndex].FixedValue;
            calc.UpdateParameters(receiver, baseFrequency);

            // Converts the fraction to a percent: 0.875 gives 87.5.
            BrightEfficiency = (decimal)(receiverConstData.CapabilityParam.BrightEfficiency * 100);
            // Example: RefNumPerVs 32 at base 60 gives 1920.
            RefreshRate = (int)(receiverConstData.CapabilityParam.RefNumPerVs * baseFreq);
            GclkClock = GetGclkRate();
            // Sets the field, not the setter, so re-deriving P from bits 10..8 plus one does not
            // start another save.
            p = (byte)UIntOperation.GetBitsValue(receiverConstData.ChipRegisterGroups[2].Red, 10, 8) + 1;
            RaisePropertyChanged("P");
            ParamsValidation();
        }

        public override void SetScanCountToRegister(List<Register> registers, ushort index = 0, byte startBit = 5, byte endBit = 0)
        {
            // Nothing is written when the list is missing or empty.
            if (registers == null || registers.Count < 1) return;

            // The caller's bit range is replaced by 12..7, the same field that Init fills from the
            // scan type minus 1.
            endBit = 7;
            startBit = 12;
            var type = (byte)_receiverCard.ConstData.CabinetConstructionInfo.ModuleScanType;
            WriteRegisterHelper.SaveRegister(_receiverCard, registers, RGBType.SSD, index, startBit, endBit, (uint)(ushort)(type - 1));
        }

        public override void UpdateDecodeParamRange()
        {
            // Here this only re-applies the gradient control's localized text.
            UpdateLanguage();
        }

        /// <summary>
        /// 根据灰度深度设置灰度补偿和灰度深度控件的可用状态
        /// </summary>
        /// <param name="depth">灰度深度</param>
        private void UpdateGrayDepth(int depth)
        {
            // With compensation on, the checkbox stays enabled. With it off, the checkbox is
            // disabled at depth 16 and enabled below that.
            if (ExpandHelper.FindFrequencyControl("GrayEnable",FreqyencyGroupEnum.Expand) is NovaCheckBox grayCheckBox)
            {
                if (grayEnable > 0)
                {
                    grayCheckBox.IsEnabled = true;
                }
                else
                {
                    if (depth > 15)
                    {
                        grayCheckBox.IsEnabled = false;
                    }
                    else
                    {
                        grayCheckBox.IsEnabled = true;
                    }
                }
                RaisePropertyChanged("GrayEnable");
            }
            if (ExpandHelper.FindFrequencyControl("GrayDepth",FreqyencyGroupEnum.Expand) is NovaComboBox comboxControl)
            {
                bool isEnabled;
                // With compensation on, the depth combo is enabled only at depth 13; with it off,
                // it is always enabled.
                if (grayEnable > 0)
                {
                    isEnabled = GrayDepth == 13;
                }
                else
                {
                    isEnabled = true;
                }
                comboxControl.SetControlEnableValue(isEnabled);
                RaisePropertyChanged("GrayDepth");
            }
        }
        /// <summary>
        /// 根据灰度补偿使能调整GrayDepth
        /// </summary>
        /// <param name="enabledInt">灰度补偿使能</param>
        private void UpdateGrayEnable(int enabledInt)
        {
            // Nothing changes if the GrayDepth combo is not found, and the depth is not shifted in
            // that case.
            if (ExpandHelper.FindFrequencyControl("GrayDepth",FreqyencyGroupEnum.Expand) is NovaComboBox comboxControl)
            {
                bool isEnabled = true;

                // Enabling raises the depth by one (14 becomes 15) and locks the combo, except at
                // 16, which stays unchanged and enabled. Disabling lowers it by one, except at 13.
                if (enabledInt > 0)
                {
                    if (GrayDepth != 16)
                    {
                        // Writes the field, not the property, so the GrayDepth setter's save and
                        // recalculation do not run; the GrayEnable setter saves afterward.
                        grayDepth = GrayDepth + 1;
                        isEnabled = false;
                    }
                }
                else
                {
                    if (GrayDepth != 13)
                    {
                        grayDepth = GrayDepth - 1;
                    }
                }
                comboxControl.SetControlEnableValue(isEnabled);

                RaisePropertyChanged("GrayDepth");
            }
        }

        /// <summary>
        /// 参数验证
        /// </summary>
        private void ParamsValidation()
        {
            // True means the parameters failed validation. That one flag
            // marks every clock and timing control as an error together, so the fault cannot be
            // traced to a single field.
            var isInvalid = !ParamValidation();

            // Each control is found by binding name. Controls that are absent are skipped without
            // error.
            if (ExpandHelper.FindFrequencyControl("DclkClock",FreqyencyGroupEnum.Expand) is NovaComboBox dclkClockControl)
            {
                dclkClockControl.IsError = isInvalid;
                RaisePropertyChanged("DclkClock");
            }
            if (ExpandHelper.FindFrequencyControl("M",FreqyencyGroupEnum.Expand) is NovaNumberField mControl)
            {
                mControl.IsError = isInvalid;
                RaisePropertyChanged("M");
            }
            if (ExpandHelper.FindFrequencyControl("N",FreqyencyGroupEnum.Expand) is NovaNumberField nControl)
            {
                nControl.IsError = isInvalid;
                RaisePropertyChanged("N");
            }
            if (ExpandHelper.FindFrequencyControl("Div",FreqyencyGroupEnum.Expand) is NovaComboBox divControl)
            {
                divControl.IsError = isInvalid;
                RaisePropertyChanged("Div");
            }
            if (ExpandHelper.FindFrequencyControl("ShadowEliminationTime",FreqyencyGroupEnum.Expand) is NovaNumberField shadowEliminationTimeControl)
            {
                shadowEliminationTimeControl.IsError = isInvalid;
                RaisePropertyChanged("ShadowEliminationTime");
            }
            if (ExpandHelper.FindFrequencyControl("GradientTransTime",FreqyencyGroupEnum.Expand) is NovaNumberField gradientTransTimeControl)
            {
                gradientTransTimeControl.IsError = isInvalid;
                RaisePropertyChanged("GradientTransTime");
            }
            // The efficiency percent has its own check: it must lie in (0, 100].
            if (ExpandHelper.FindFrequencyControl("BrightEfficiency",FreqyencyGroupEnum.Expand) is NovaTextBlock brightEfficiencyControl)
            {
                if (BrightEfficiency > 100 || BrightEfficiency <= 0)
                {
                    brightEfficiencyControl.IsError = true;
                    RaisePropertyChanged("BrightEfficiency");
                }
                else
                {
                    brightEfficiencyControl.IsError = false;
                    RaisePropertyChanged("BrightEfficiency");
                }
            }
        }
        /// <summary>
        /// 故障验证不要UI处理
        /// </summary>
        /// <returns></returns>
        public bool ParamValidation()
        {
            // Parses the display text of the selected DCLK, for example "25.00" for divider 5.
            // With no selection the text is "0", which then fails the pixel-clock range.
            if (!float.TryParse((dclkClock?.DispalyName?.ToString()) ?? "0", out float dclk)) return false;

            // Rejecting zero here keeps the divisions below finite.
            if (N == 0 || Div == 0) return false;
            float f = (dclk * M) / (N * Div); // gclk
            // PixelFreq is dclk / N × 10, and it must lie in 7 to 25. For example, dclk 25 with N
            // 20 gives 12.5, which passes.
            float PixelFreq = ((float)(dclk * 1.0 / N) * 10);//background clk
            if (PixelFreq > 25 || PixelFreq < 7) return false;
            float f0 = dclk * M / N;
            // The pre-divider rate dclk × M / N is range-checked only when Div is 1. For example,
            // 25 × 96 / 20 = 120 lies inside (60, 300).
            if (Div == 1 && (f0 <= 60 || f0 >= 300)) return false;
            // The divided GCLK must stay below 180; 120 / 1 passes.
            if (f >= 180) return false;
            // Fails when the GCLK units available per scan are fewer than the GCLK count each scan
            // needs.
            if (receiverConstData.CapabilityParam.TotalGclkUintCountPerScan < receiverConstData.CapabilityParam.GclkCountPerScan)
                return false;
            // The efficiency fraction must lie in (0, 1], matching the (0, 100] percent check in
            // ParamsValidation.
            if (receiverConstData.CapabilityParam.BrightEfficiency > 1 || receiverConstData.CapabilityParam.BrightEfficiency <= 0)
                return false;
            return true;
        }

    }
}
