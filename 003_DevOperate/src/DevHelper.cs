using System;
using System.Collections.Generic;
using System.Data;
using AppHelper;

namespace DevOperate
{
    /// <summary>
    /// All members are static, so each field here is a single process-wide copy that every caller
    /// and form shares.
    /// </summary>
    public class DevHelper
    {
        /// <summary>
        /// Each stamp is read from DateTime.Now when the type initializes, so all five start at
        /// nearly the same instant. Differences between them stay about zero until a caller
        /// reassigns one. They hold local wall-clock time, so an interval measured across a clock
        /// or daylight-saving change includes that jump.
        /// </summary>
        public static DateTime clickControlDate = DateTime.Now;
        public static DateTime frameBuildDate = DateTime.Now;
        public static DateTime writeDataDate = DateTime.Now;
        public static DateTime receiveDataDate = DateTime.Now;
        public static DateTime writeDataAfterDate = DateTime.Now;

        /// <summary>
        /// Public static flag shared by all callers. It starts false and changes only when code
        /// assigns it.
        /// </summary>
        public static bool isWriteDB = false;
        /// <summary>
        /// The outer key is a uint and the inner key a string. A plain Dictionary is not
        /// synchronized, so access from more than one thread needs outside locking. Indexing a
        /// missing key throws KeyNotFoundException, and Add with an existing key throws
        /// ArgumentException.
        /// </summary>
        public static Dictionary<uint, Dictionary<string, ChannelPreset>> ChannelPresetDefList = new Dictionary<uint, Dictionary<string, ChannelPreset>>();
        #region 读写mess
        public static void InlitTable()
        {
        }

        public static string GetDeviceShowName(DataRow dr)
        {
            return null;
        }

        public static string GetDeviceDevName(DataRow dr)
        {
            return null;
        }

        public static string GetDeviceFactName(DataRow dr)
        {
            return null;
        }

        public static Dictionary<string, DataTable> LoadModuleDt()
        {
            return null; ;
        }
        public static Dictionary<string, DataTable> LoadDefValueDt()
        {
            return null;
        }
        public static DevMess InlitDevMess(DataTable mdDt, DataTable defVarDt, DataRow curRow, DevInterface itfc)
        {
            return null;
        }

        /// <summary>
        /// The private builders below can be called only from inside DevHelper, so their signatures
        /// can change without touching code in other classes.
        /// </summary>
        private static Dictionary<string, ProAMPOutMode> InitAMPOutModeList(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        /// <summary>
        /// Both counts are ref, so C# requires the caller to assign them before the call, and any
        /// value written here replaces the caller's variable. SpecialFirChunkCount is passed
        /// without ref, but as a Dictionary it is still the caller's own object, not a copy.
        /// </summary>
        private static List<FIRParam> InitFirParam(DataTable mdDt, DataTable defVarDt,
            ref int maxInFirChunkCount, ref int maxOutFirChunkCount, Dictionary<string, uint[]> SpecialFirChunkCount)
        {
            return null;
        }

        private static ProAEC_Level_Set InlitANCLevelSet(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProAEC_Level_Set InlitAECLevelSet(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static void InlitFIRList(DataTable mdDt, DataTable defVarDt, DevMess dm)
        {
        }

        private static void InlitFIRNameList(DataTable mdDt, DataTable defVarDt, DevMess dm)
        {
        }

        private static void InlitL_FIRNameList(DataTable mdDt, DataTable defVarDt, DevMess dm)
        {
        }

        private static void InlitAECChannelSet(DataTable mdDt, DataTable defVarDt, DevMess dm)
        {
        }

        private static void InlitANCChannelSet(DataTable mdDt, DataTable defVarDt, DevMess dm)
        {
        }


        private static Dictionary<string, ProAutoMix_In_Set> InlitAutoMixIn(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }
        private static Dictionary<string, ProAutoMix_In_Set_Ex> InlitAutoMixInEx(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProCameraTrackMicSet> InlitCameraTrackMicSet(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProEQLock> InlitEQLock(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProDevBaudrate> InlitDevBaudrate(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProCameraChannelSet> InlitCameraChannelSet(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProCamTrackCommParamSet InlitCamTrackCommParamSet(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProEcho_Set InlitEchoSet(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProReverb_Set InlitReverb(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProBypass InlitANC_Bypass(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }
        private static ProBypass InlitReverb_Bypass(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }
        private static ProBypass InlitEcho_Bypass(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }
        private static ProCameraFunctionSet InlitCameraFunctionSet(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProCameraStatusRead InlitCameraStatusRead(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProAutoMix_Out_Set InlitAutoMixOut(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }
        public static void InitlRoute(DataRow dr)
        {
        }

        /// <summary>
        /// inputNum and outputNum are ref, so the caller must assign them first and sees any
        /// change. inputNames and outputNames are the caller's own dictionaries, so any entries
        /// added or changed here remain visible afterwards.
        /// </summary>
        private static Dictionary<string, ProGain> InlitGain(DataTable mdDt, DataTable defVarDt
            , ref int inputNum, ref int outputNum
            , Dictionary<string, string> inputNames, Dictionary<string, string> outputNames, DevInterface itfc)
        {
            return null;
        }

        private static ProGain InlitGGain(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        /// <summary>
        /// Both PEQ counts are ref: assign them before the call, and expect the caller's variables
        /// to carry whatever value is written here.
        /// </summary>
        private static Dictionary<string, ProPeq[]> InlitPeq(DataTable mdDt, DataTable defVarDt, ref int inPeqCount, ref int outPeqCount)
        {
            return null;
        }

        private static ProFirHlpf InlitFirHPF(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }
        private static ProFirHlpf InlitFirLPF(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }
        /// <summary>
        /// PeqCount is ref, so the caller's variable is replaced by any value written here.
        /// </summary>
        private static ProFirPeq[] InlitFirPeq(DataTable mdDt, DataTable defVarDt, ref int PeqCount)
        {
            return null;
        }

        private static Dictionary<string, ProHlpf> InlitHPF(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProHlpf> InlitLPF(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProRmsDrc> InlitComp(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProRmsDrc> InlitExtender(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProPeakDrc> InlitClip(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProBypass> InlitClipBp(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }
        private static Dictionary<string, ProBypass> InlitCompBp(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }
        private static Dictionary<string, ProBypass> InlitExtBp(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }
        private static Dictionary<string, ProRmsDrc> InlitNg(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProBypass> InlitNgBp(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        /// <summary>
        /// Public, so callers outside this class depend on this signature. The "MIXER" default is
        /// compiled into each call site, so changing it affects other assemblies only after they
        /// are rebuilt.
        /// </summary>
        public static Dictionary<string, ProMixer> InlitMixer(DataTable mdDt, DataTable defVarDt, string module = "MIXER")
        {
            return null;
        }

        /// <summary>
        /// Same ref-count and name-dictionary shape as InlitGain. If the same variables are passed
        /// to both, the later call starts from whatever the earlier one left in them.
        /// </summary>
        private static Dictionary<string, ProChanel_Name_Set> InlitChannelNames(DataTable mdDt, DataTable defVarDt
            , ref int inputnum, ref int outputnum
            , Dictionary<string, string> inputNames, Dictionary<string, string> outputNames, DevInterface itfc)
        {
            return null;
        }

        private static Dictionary<string, ProDelay> InlitDelay(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProAMPImpedance> InlitAMPImpedance(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProDigitalSignal> InlitDigitalSignal(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProInputMode> InlitInMode(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProInputMode> InitAudioNoise(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProDspVu> InlitVu(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProSineWave InlitSineWave(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProPinkNoise InlitSineWave_DAP(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProPinkNoise InlitPinkNoise(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProWhiteNoise InlitWhiteNoise(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProRouteMode InlitRouteMode(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProInSrc InlitInSrc(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProInputMode InlitNoiseMux(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProSpdifMd InlitSpdifMd(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProHiLevel InlitHiLevel(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        /// <summary>
        /// Public, unlike most builders here, so code outside DevHelper can depend on this
        /// signature.
        /// </summary>
        public static ProAuxMd InlitAuxMode(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProInSrcMix InlitSrcMix(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProInAndMix InlitInAndMix(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProOutMd> InlitOutMode(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static List<string> InitiMdList(DevMess dm)
        {
            return null;
        }

        public static float GetValidValue(float value, string symbol)
        {
            return 0;
        }

        private static Dictionary<string, ProEqMode> InlitEqModeList(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProSignal_Presence> InitSignalPresence(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProPhantomPower> InitInputPower(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProPriority_Input> InitPriorityInput(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProGain InlitMainGain(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProInputMode_460 InlitInputMode(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }
        private static Dictionary<string, ProFeedBackLevel> InitFeedBackLevel(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }
        private static Dictionary<string, ProFeedBack> InitFeedBack(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }
        /// <summary>
        /// paramName is a plain string, so a misspelled name is not caught at compile time.
        /// </summary>
        private static ProSwitch InitInSwitch(DataTable mdDt, DataTable defVarDt, string paramName)
        {
            return null;
        }

        private static ProRemOut InitREMOUT(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProSelect InlitNoiseSource(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProWorkMode> InlitWorkMode(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProSwitch> InlitNoiseSwitc(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        /// <summary>
        /// Keyed by int, unlike the string-keyed builders around it.
        /// </summary>
        private static Dictionary<int, ProGPIO> InitGPIO(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static ProPresetLockParam InitPresetLockParam(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        private static Dictionary<string, ProDeq[]> InlitDeq(DataTable mdDt, DataTable defVarDt)
        {
            return null;
        }

        /// <summary>
        /// Takes only defVarDt and a module string, with no mdDt. defVarDt comes first here, so the
        /// usual (mdDt, defVarDt) argument order does not carry over.
        /// </summary>
        private static Dictionary<string, string> InlitVirtualChannels(DataTable defVarDt, string module)
        {
            return null;
        }

        private static List<string> GetModules(DataTable mdDt, string channel)
        {
            return null;
        }
        #endregion
    }
}
