/*
 * The parameter blocks of the DSP modules that DevHelper builds, one per module and channel (or one
 * for the device), from the device's module table and default-value table. A field is set from the
 * default-value parameter of the same name; a block carries only what is read from it.
 */
namespace DevOperate
{
    /// <summary>
    /// Mode is "Stereo", "Bridge" or "Parallel"; Pair names the other channel of a bridged pair.
    /// </summary>
    public class ProAMPOutMode
    {
        public string Mode;
        public string Pair;
    }

    public class ProEQLock
    {
        public bool Lock;
    }

    public class ProAEC_Level_Set { }
    public class ProAMPImpedance { }
    public class ProAutoMix_In_Set { }
    public class ProAutoMix_In_Set_Ex { }
    public class ProAutoMix_Out_Set { }
    public class ProAuxMd { }
    public class ProBypass { }
    public class ProCamTrackCommParamSet { }
    public class ProCameraChannelSet { }
    public class ProCameraFunctionSet { }
    public class ProCameraStatusRead { }
    public class ProCameraTrackMicSet { }
    public class ProChanel_Name_Set { }
    public class ProDelay { }
    public class ProDeq { }
    public class ProDevBaudrate { }
    public class ProDigitalSignal { }
    public class ProDspVu { }
    public class ProEcho_Set { }
    public class ProEqMode { }
    public class ProFeedBack { }
    public class ProFeedBackLevel { }
    public class ProFirHlpf { }
    public class ProFirPeq { }
    public class ProGPIO { }
    public class ProGain { }
    public class ProHiLevel { }
    public class ProHlpf { }
    public class ProInAndMix { }
    public class ProInSrc { }
    public class ProInSrcMix { }
    public class ProInputMode { }
    public class ProInputMode_460 { }
    public class ProMixer { }
    public class ProOutMd { }
    public class ProPeakDrc { }
    public class ProPeq { }
    public class ProPhantomPower { }
    public class ProPinkNoise { }
    public class ProPresetLockParam { }
    public class ProPriority_Input { }
    public class ProRemOut { }
    public class ProReverb_Set { }
    public class ProRmsDrc { }
    public class ProRouteMode { }
    public class ProSelect { }
    public class ProSignal_Presence { }
    public class ProSineWave { }
    public class ProSpdifMd { }
    public class ProSwitch { }
    public class ProWhiteNoise { }
    public class ProWorkMode { }
}
