/*
 * Builds the in-memory description of each device model from one XML file that sits beside the
 * assembly and is read once. InlitTable fills the shared device list and the model-to-interface
 * map. LoadModuleDt and LoadDefValueDt split the module and default-value tables by model, and
 * InlitDevMess turns one model's pair of tables into a DevMess. In InlitDevMess one builder per
 * module goes through Read (per channel), One (device-wide), Bands (arrays of bands) or
 * InlitVirtualChannels, and each of these looks values up through GetValue. Add drops null or
 * empty results, so dm.Modules, and the MdList taken from it last, hold only the modules the
 * device has. GetValidValue snaps a number to its unit's step and range from the same file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using AppHelper;

namespace DevOperate
{
    public class DevHelper
    {
        /// <summary>
        /// These five timestamps take the time the type is first initialized; no method in this
        /// class reads or changes them.
        /// </summary>
        public static DateTime clickControlDate = DateTime.Now;
        public static DateTime frameBuildDate = DateTime.Now;
        public static DateTime writeDataDate = DateTime.Now;
        public static DateTime receiveDataDate = DateTime.Now;
        public static DateTime writeDataAfterDate = DateTime.Now;

        /// <summary>
        /// Starts false; nothing in this class reads or sets it.
        /// </summary>
        public static bool isWriteDB = false;
        /// <summary>
        /// Outer key is a uint and inner key a string; the dictionary starts empty and this class
        /// adds nothing to it.
        /// </summary>
        public static Dictionary<uint, Dictionary<string, ChannelPreset>> ChannelPresetDefList = new Dictionary<uint, Dictionary<string, ChannelPreset>>();
        #region 读写mess
        /// <summary>
        /// The device data shipped beside the assembly (Devices.xml), read once: the device rows
        /// ("device"), the modules each channel lists ("module"), their default values ("value")
        /// and each unit's range and step ("unit").
        /// </summary>
        static DataSet _data;
        /// <summary>
        /// The first access loads the file and caches it for the life of the process, so a later
        /// change to the file is not seen. _data is assigned before ReadXml runs, so if the read
        /// throws, the non-null set stays cached and later calls return it without reading again.
        /// </summary>
        static DataSet Data
        {
            get
            {
                if (_data == null)
                {
                    _data = new DataSet();
                    // The path is built from the application base directory, not the current
                    // working directory, so it does not change with where the process was started.
                    _data.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices.xml"));
                }
                return _data;
            }
        }

        /// <summary>
        /// Copy gives CSysMess its own table, so edits there leave the cached data untouched.
        /// Enum.Parse throws when a row's interface text is not a DevInterface name. Because the
        /// map is written through the indexer, a model listed twice ends with the interface of its
        /// last row.
        /// </summary>
        public static void InlitTable()
        {
            CSysMess.DevListDt = Data.Tables["device"].Copy();
            foreach (DataRow dr in CSysMess.DevListDt.Rows)
                CSysMess.ProInterface[(string)dr["model"]] = (DevInterface)Enum.Parse(typeof(DevInterface), (string)dr["interface"]);
        }

        /// <summary>
        /// The "as string" cast yields null for a DBNull cell instead of throwing; a missing column
        /// still throws. The two getters below work the same way.
        /// </summary>
        public static string GetDeviceShowName(DataRow dr)
        {
            return dr["eq_name"] as string;
        }

        public static string GetDeviceDevName(DataRow dr)
        {
            return dr["dev_name"] as string;
        }

        public static string GetDeviceFactName(DataRow dr)
        {
            return dr["fact_name"] as string;
        }

        /// <summary>
        /// Each call rebuilds every per-model table from the cached data set, so callers get fresh
        /// tables that they may change freely.
        /// </summary>
        public static Dictionary<string, DataTable> LoadModuleDt()
        {
            return ByModel("module");
        }
        public static Dictionary<string, DataTable> LoadDefValueDt()
        {
            return ByModel("value");
        }

        /// <summary>
        /// The rows of a data table split by device model.
        /// </summary>
        private static Dictionary<string, DataTable> ByModel(string table)
        {
            // Clone copies only the schema, and ImportRow then copies each row into its model's
            // table. For example, rows for models A, B, A give two tables: A with its two rows in
            // file order and B with one row.
            Dictionary<string, DataTable> dic = new Dictionary<string, DataTable>();
            foreach (DataRow dr in Data.Tables[table].Rows)
            {
                string model = (string)dr["model"];
                if (!dic.ContainsKey(model)) dic.Add(model, dr.Table.Clone());
                dic[model].ImportRow(dr);
            }
            return dic;
        }

        /// <summary>
        /// Builds one device's DevMess from its model's module table and default-value table. Each
        /// builder result goes through Add under a module name, and the error texts and the module
        /// list are filled last. The ref counters come out as the maxima or counts the builders
        /// report.
        /// </summary>
        public static DevMess InlitDevMess(DataTable mdDt, DataTable defVarDt, DataRow curRow, DevInterface itfc)
        {
            DevMess dm = new DevMess();
            dm.CurRow = curRow;
            dm.Interface = itfc;
            int inputNum = 0, outputNum = 0, inPeqCount = 0, outPeqCount = 0, firPeqCount = 0;
            // GAIN names each channel after itself, CHANNEL_NAME then gives the names the tables hold
            Add(dm, "GAIN", InlitGain(mdDt, defVarDt, ref inputNum, ref outputNum, dm.InputNames, dm.OutputNames, itfc));
            // Because it runs after GAIN on the same name dictionaries, a channel listed here
            // takes its CHANNEL_NAME "Name" in place of the name GAIN gave it. For example, input
            // "1" with no GAIN Name is first named "1" and then becomes "Mic" if CHANNEL_NAME has
            // Name "Mic". The counts end as the union of both modules' channels.
            Add(dm, "CHANNEL_NAME", InlitChannelNames(mdDt, defVarDt, ref inputNum, ref outputNum, dm.InputNames, dm.OutputNames, itfc));
            Add(dm, "PEQ", InlitPeq(mdDt, defVarDt, ref inPeqCount, ref outPeqCount));
            Add(dm, "FIR_PEQ", InlitFirPeq(mdDt, defVarDt, ref firPeqCount));
            // The FIR builder and the four virtual-channel builders below call Add themselves
            // instead of returning a value.
            InlitFIRList(mdDt, defVarDt, dm);
            InlitFIRNameList(mdDt, defVarDt, dm);
            InlitL_FIRNameList(mdDt, defVarDt, dm);
            InlitAECChannelSet(mdDt, defVarDt, dm);
            InlitANCChannelSet(mdDt, defVarDt, dm);
            Add(dm, "AMP_OUT_MODE", InitAMPOutModeList(mdDt, defVarDt));
            Add(dm, "ANC_LEVEL", InlitANCLevelSet(mdDt, defVarDt));
            Add(dm, "AEC_LEVEL", InlitAECLevelSet(mdDt, defVarDt));
            Add(dm, "AUTOMIX_IN", InlitAutoMixIn(mdDt, defVarDt));
            Add(dm, "AUTOMIX_IN_EX", InlitAutoMixInEx(mdDt, defVarDt));
            Add(dm, "CAMERA_TRACK_MIC", InlitCameraTrackMicSet(mdDt, defVarDt));
            Add(dm, "EQ_LOCK", InlitEQLock(mdDt, defVarDt));
            Add(dm, "BAUDRATE", InlitDevBaudrate(mdDt, defVarDt));
            Add(dm, "CAMERA_CHANNEL", InlitCameraChannelSet(mdDt, defVarDt));
            Add(dm, "CAM_TRACK_COMM", InlitCamTrackCommParamSet(mdDt, defVarDt));
            Add(dm, "ECHO", InlitEchoSet(mdDt, defVarDt));
            Add(dm, "REVERB", InlitReverb(mdDt, defVarDt));
            Add(dm, "ANC_BP", InlitANC_Bypass(mdDt, defVarDt));
            Add(dm, "REVERB_BP", InlitReverb_Bypass(mdDt, defVarDt));
            Add(dm, "ECHO_BP", InlitEcho_Bypass(mdDt, defVarDt));
            Add(dm, "CAMERA_FUNCTION", InlitCameraFunctionSet(mdDt, defVarDt));
            Add(dm, "CAMERA_STATUS", InlitCameraStatusRead(mdDt, defVarDt));
            Add(dm, "AUTOMIX_OUT", InlitAutoMixOut(mdDt, defVarDt));
            Add(dm, "GGAIN", InlitGGain(mdDt, defVarDt));
            Add(dm, "FIR_HPF", InlitFirHPF(mdDt, defVarDt));
            Add(dm, "FIR_LPF", InlitFirLPF(mdDt, defVarDt));
            Add(dm, "HPF", InlitHPF(mdDt, defVarDt));
            Add(dm, "LPF", InlitLPF(mdDt, defVarDt));
            Add(dm, "COMP", InlitComp(mdDt, defVarDt));
            Add(dm, "EXTENDER", InlitExtender(mdDt, defVarDt));
            Add(dm, "CLIP", InlitClip(mdDt, defVarDt));
            Add(dm, "CLIP_BP", InlitClipBp(mdDt, defVarDt));
            Add(dm, "COMP_BP", InlitCompBp(mdDt, defVarDt));
            Add(dm, "EXT_BP", InlitExtBp(mdDt, defVarDt));
            Add(dm, "NG", InlitNg(mdDt, defVarDt));
            Add(dm, "NG_BP", InlitNgBp(mdDt, defVarDt));
            Add(dm, "MIXER", InlitMixer(mdDt, defVarDt));
            Add(dm, "DELAY", InlitDelay(mdDt, defVarDt));
            Add(dm, "AMP_IMPEDANCE", InlitAMPImpedance(mdDt, defVarDt));
            Add(dm, "DIGITAL_SIGNAL", InlitDigitalSignal(mdDt, defVarDt));
            Add(dm, "IN_MODE", InlitInMode(mdDt, defVarDt));
            Add(dm, "AUDIO_NOISE", InitAudioNoise(mdDt, defVarDt));
            Add(dm, "VU", InlitVu(mdDt, defVarDt));
            Add(dm, "SINE_WAVE", InlitSineWave(mdDt, defVarDt));
            Add(dm, "SINE_WAVE_DAP", InlitSineWave_DAP(mdDt, defVarDt));
            Add(dm, "PINK_NOISE", InlitPinkNoise(mdDt, defVarDt));
            Add(dm, "WHITE_NOISE", InlitWhiteNoise(mdDt, defVarDt));
            Add(dm, "ROUTE_MODE", InlitRouteMode(mdDt, defVarDt));
            Add(dm, "IN_SRC", InlitInSrc(mdDt, defVarDt));
            Add(dm, "NOISE_MUX", InlitNoiseMux(mdDt, defVarDt));
            Add(dm, "SPDIF_MODE", InlitSpdifMd(mdDt, defVarDt));
            Add(dm, "HI_LEVEL", InlitHiLevel(mdDt, defVarDt));
            Add(dm, "AUX_MODE", InlitAuxMode(mdDt, defVarDt));
            Add(dm, "SRC_MIX", InlitSrcMix(mdDt, defVarDt));
            Add(dm, "IN_AND_MIX", InlitInAndMix(mdDt, defVarDt));
            Add(dm, "OUT_MODE", InlitOutMode(mdDt, defVarDt));
            Add(dm, "EQ_MODE", InlitEqModeList(mdDt, defVarDt));
            Add(dm, "SIGNAL_PRESENCE", InitSignalPresence(mdDt, defVarDt));
            Add(dm, "PHANTOM_POWER", InitInputPower(mdDt, defVarDt));
            Add(dm, "PRIORITY_INPUT", InitPriorityInput(mdDt, defVarDt));
            Add(dm, "MAIN_GAIN", InlitMainGain(mdDt, defVarDt));
            Add(dm, "INPUT_MODE", InlitInputMode(mdDt, defVarDt));
            Add(dm, "FEEDBACK_LEVEL", InitFeedBackLevel(mdDt, defVarDt));
            Add(dm, "FEEDBACK", InitFeedBack(mdDt, defVarDt));
            Add(dm, "IN_SWITCH", InitInSwitch(mdDt, defVarDt, "IN_SWITCH"));
            Add(dm, "REMOUT", InitREMOUT(mdDt, defVarDt));
            Add(dm, "NOISE_SOURCE", InlitNoiseSource(mdDt, defVarDt));
            Add(dm, "WORK_MODE", InlitWorkMode(mdDt, defVarDt));
            Add(dm, "NOISE_SWITCH", InlitNoiseSwitc(mdDt, defVarDt));
            Add(dm, "GPIO", InitGPIO(mdDt, defVarDt));
            Add(dm, "PRESET_LOCK", InitPresetLockParam(mdDt, defVarDt));
            Add(dm, "DEQ", InlitDeq(mdDt, defVarDt));
            // the error messages are the "ERR" values, keyed by code in the param column
            foreach (DataRow dr in defVarDt.Rows)
                if ((string)dr["module"] == "ERR") dm.Err[uint.Parse((string)dr["param"])] = (string)dr["value"];
            // Taken after every Add above, so the list holds just the modules this device has, in
            // the order the dictionary enumerates them; later changes to dm.Modules do not reach
            // this copy.
            dm.MdList = InitiMdList(dm);
            return dm;
        }

        /// <summary>
        /// Keeps what a builder built under its module's name, unless the device lacks the module.
        /// </summary>
        private static void Add(DevMess dm, string module, object value)
        {
            // Dictionaries, lists and arrays are all ICollection, so a zero-length band array or a
            // dictionary with no channels counts as missing. A second Add under the same name
            // replaces the first, but an empty result never removes a value already stored.
            if (value != null && !(value is ICollection && ((ICollection)value).Count == 0)) dm.Modules[module] = value;
        }

        /// <summary>
        /// The one reader of the default-value table: a module's parameter value on a channel
        /// ("" for the device), or null where the table has none.
        /// </summary>
        private static string GetValue(DataTable defVarDt, string channel, string module, string param)
        {
            // A linear scan in which the first matching row wins, so a repeated
            // channel/module/param triple keeps its earliest value. The string casts throw if any
            // of these cells holds DBNull.
            foreach (DataRow dr in defVarDt.Rows)
                if ((string)dr["channel"] == channel && (string)dr["module"] == module && (string)dr["param"] == param) return (string)dr["value"];
            return null;
        }

        /// <summary>
        /// A module's block on each channel that lists it ("" for the device), each field of T set
        /// from the value of the parameter of the same name.
        /// </summary>
        private static Dictionary<string, T> Read<T>(DataTable mdDt, DataTable defVarDt, string module) where T : new()
        {
            Dictionary<string, T> dic = new Dictionary<string, T>();
            foreach (DataRow dr in mdDt.Rows)
            {
                string channel = (string)dr["channel"];
                // A channel has one module-table row per module, so the ContainsKey check builds
                // each channel once, at its first row. For example, with rows ("1","GAIN"),
                // ("1","PEQ") and ("2","PEQ") and module GAIN, "1" is built once and "2" is
                // skipped because its modules lack GAIN.
                if (dic.ContainsKey(channel) || !GetModules(mdDt, channel).Contains(module)) continue;
                T t = new T();
                // GetFields returns public fields only, so properties of T are never filled; a
                // field with no value in the table keeps whatever T's constructor gave it.
                foreach (FieldInfo f in typeof(T).GetFields())
                {
                    string value = GetValue(defVarDt, channel, module, f.Name);
                    // The text is converted to the field's type with CSysMess.dbCultureInfo rather
                    // than the thread's culture; text that does not convert makes
                    // Convert.ChangeType throw and stops the whole build.
                    if (value != null) f.SetValue(t, Convert.ChangeType(value, f.FieldType, CSysMess.dbCultureInfo));
                }
                dic.Add(channel, t);
            }
            return dic;
        }

        /// <summary>
        /// A device-wide module's block, or null where the device lacks it.
        /// </summary>
        private static T One<T>(DataTable mdDt, DataTable defVarDt, string module) where T : class, new()
        {
            Dictionary<string, T> dic = Read<T>(mdDt, defVarDt, module);
            // Only the device entry, keyed "", counts; blocks built for real channels are
            // discarded, so a module listed only on channels gives null here.
            return dic.ContainsKey("") ? dic[""] : null;
        }

        /// <summary>
        /// A module's bands on each channel that lists it, as many as its "Bands" value.
        /// </summary>
        private static Dictionary<string, T[]> Bands<T>(DataTable mdDt, DataTable defVarDt, string module) where T : new()
        {
            Dictionary<string, T[]> dic = new Dictionary<string, T[]>();
            foreach (string channel in Read<T>(mdDt, defVarDt, module).Keys)
            {
                // Only the channel keys from Read are used; each band is a fresh T(), so field
                // values from the table never reach the bands. A missing "Bands" value gives a
                // zero-length array, and text that is not an integer makes int.Parse throw. For
                // example, Bands "5" gives five default ProPeq objects.
                T[] bands = new T[int.Parse(GetValue(defVarDt, channel, module, "Bands") ?? "0")];
                for (int i = 0; i < bands.Length; i++) bands[i] = new T();
                dic.Add(channel, bands);
            }
            return dic;
        }

        /// <summary>
        /// Read, and each channel counted and named on its side (the module table's io): by its
        /// "Name" value in the module, else by itself.
        /// </summary>
        private static Dictionary<string, T> ReadChannels<T>(DataTable mdDt, DataTable defVarDt, string module
            , ref int inputNum, ref int outputNum
            , Dictionary<string, string> inputNames, Dictionary<string, string> outputNames) where T : new()
        {
            Dictionary<string, T> dic = Read<T>(mdDt, defVarDt, module);
            foreach (string channel in dic.Keys)
                if (channel != "") (IsInput(mdDt, channel) ? inputNames : outputNames)[channel] = GetValue(defVarDt, channel, module, "Name") ?? channel;
            // The counts are the sizes of the shared dictionaries, so they include channels named
            // by earlier calls. For example, after GAIN names inputs 1 and 2 and CHANNEL_NAME
            // names inputs 2 and 3, inputNum is 3.
            inputNum = inputNames.Count;
            outputNum = outputNames.Count;
            return dic;
        }

        /// <summary>
        /// Only the io of the channel's first row decides; a channel with no row counts as an
        /// output.
        /// </summary>
        private static bool IsInput(DataTable mdDt, string channel)
        {
            foreach (DataRow dr in mdDt.Rows)
                if ((string)dr["channel"] == channel) return (string)dr["io"] == "in";
            return false;
        }

        private static Dictionary<string, ProAMPOutMode> InitAMPOutModeList(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProAMPOutMode>(mdDt, defVarDt, "AMP_OUT_MODE");
        }

        /// <summary>
        /// The maxima only ever grow, so the caller's starting values act as a floor. For example,
        /// inputs with Chunks 2 and 4 and a start of 0 leave maxInFirChunkCount at 4. The returned
        /// list drops the channel keys and keeps the order in which channels first appear in the
        /// module table.
        /// </summary>
        private static List<FIRParam> InitFirParam(DataTable mdDt, DataTable defVarDt,
            ref int maxInFirChunkCount, ref int maxOutFirChunkCount, Dictionary<string, uint[]> SpecialFirChunkCount)
        {
            List<FIRParam> list = new List<FIRParam>();
            foreach (KeyValuePair<string, FIRParam> kv in Read<FIRParam>(mdDt, defVarDt, "FIR"))
            {
                if (IsInput(mdDt, kv.Key)) maxInFirChunkCount = Math.Max(maxInFirChunkCount, kv.Value.Chunks);
                else maxOutFirChunkCount = Math.Max(maxOutFirChunkCount, kv.Value.Chunks);
                list.Add(kv.Value);
            }
            return list;
        }

        private static ProAEC_Level_Set InlitANCLevelSet(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProAEC_Level_Set>(mdDt, defVarDt, "ANC_LEVEL");
        }

        private static ProAEC_Level_Set InlitAECLevelSet(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProAEC_Level_Set>(mdDt, defVarDt, "AEC_LEVEL");
        }

        private static void InlitFIRList(DataTable mdDt, DataTable defVarDt, DevMess dm)
        {
            // The maxima and the chunk map are locals, so only the FIR list reaches dm.
            int maxIn = 0, maxOut = 0;
            Add(dm, "FIR", InitFirParam(mdDt, defVarDt, ref maxIn, ref maxOut, new Dictionary<string, uint[]>()));
        }

        private static void InlitFIRNameList(DataTable mdDt, DataTable defVarDt, DevMess dm)
        {
            // InlitVirtualChannels reads only the default-value table, so these names need no row
            // in the module table; the same holds for the three builders below.
            Add(dm, "FIR_NAME", InlitVirtualChannels(defVarDt, "FIR_NAME"));
        }

        private static void InlitL_FIRNameList(DataTable mdDt, DataTable defVarDt, DevMess dm)
        {
            Add(dm, "L_FIR_NAME", InlitVirtualChannels(defVarDt, "L_FIR_NAME"));
        }

        private static void InlitAECChannelSet(DataTable mdDt, DataTable defVarDt, DevMess dm)
        {
            Add(dm, "AEC_CHANNEL", InlitVirtualChannels(defVarDt, "AEC_CHANNEL"));
        }

        private static void InlitANCChannelSet(DataTable mdDt, DataTable defVarDt, DevMess dm)
        {
            Add(dm, "ANC_CHANNEL", InlitVirtualChannels(defVarDt, "ANC_CHANNEL"));
        }


        private static Dictionary<string, ProAutoMix_In_Set> InlitAutoMixIn(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProAutoMix_In_Set>(mdDt, defVarDt, "AUTOMIX_IN");
        }
        private static Dictionary<string, ProAutoMix_In_Set_Ex> InlitAutoMixInEx(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProAutoMix_In_Set_Ex>(mdDt, defVarDt, "AUTOMIX_IN_EX");
        }

        private static Dictionary<string, ProCameraTrackMicSet> InlitCameraTrackMicSet(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProCameraTrackMicSet>(mdDt, defVarDt, "CAMERA_TRACK_MIC");
        }

        private static Dictionary<string, ProEQLock> InlitEQLock(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProEQLock>(mdDt, defVarDt, "EQ_LOCK");
        }

        private static Dictionary<string, ProDevBaudrate> InlitDevBaudrate(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProDevBaudrate>(mdDt, defVarDt, "BAUDRATE");
        }

        private static Dictionary<string, ProCameraChannelSet> InlitCameraChannelSet(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProCameraChannelSet>(mdDt, defVarDt, "CAMERA_CHANNEL");
        }

        private static ProCamTrackCommParamSet InlitCamTrackCommParamSet(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProCamTrackCommParamSet>(mdDt, defVarDt, "CAM_TRACK_COMM");
        }

        private static ProEcho_Set InlitEchoSet(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProEcho_Set>(mdDt, defVarDt, "ECHO");
        }

        private static ProReverb_Set InlitReverb(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProReverb_Set>(mdDt, defVarDt, "REVERB");
        }

        private static ProBypass InlitANC_Bypass(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProBypass>(mdDt, defVarDt, "ANC_BP");
        }
        private static ProBypass InlitReverb_Bypass(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProBypass>(mdDt, defVarDt, "REVERB_BP");
        }
        private static ProBypass InlitEcho_Bypass(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProBypass>(mdDt, defVarDt, "ECHO_BP");
        }
        private static ProCameraFunctionSet InlitCameraFunctionSet(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProCameraFunctionSet>(mdDt, defVarDt, "CAMERA_FUNCTION");
        }

        private static ProCameraStatusRead InlitCameraStatusRead(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProCameraStatusRead>(mdDt, defVarDt, "CAMERA_STATUS");
        }

        private static ProAutoMix_Out_Set InlitAutoMixOut(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProAutoMix_Out_Set>(mdDt, defVarDt, "AUTOMIX_OUT");
        }
        /// <summary>
        /// The route sources become the device's input names, with "Bridge" in front for outputs.
        /// </summary>
        public static void InitlRoute(DataRow dr)
        {
            // LoadModuleDt()[model] throws KeyNotFoundException when the model has no module rows,
            // and both loaders rebuild every model's tables on each call.
            string model = (string)dr["model"];
            int inputNum = 0, outputNum = 0;
            Dictionary<string, string> inputNames = new Dictionary<string, string>();
            // Only CHANNEL_NAME is read here, so unlike InlitDevMess, a channel that has GAIN but
            // no CHANNEL_NAME entry gets no name. The output dictionary is thrown away.
            InlitChannelNames(LoadModuleDt()[model], LoadDefValueDt()[model], ref inputNum, ref outputNum
                , inputNames, new Dictionary<string, string>(), DevInterface.None);
            CSysMess.Inlist = new List<string>(inputNames.Values);
            // A separate copy, so the Insert below does not change Inlist. For example, Inlist
            // ["Mic1","Mic2"] gives Outlist ["Bridge","Mic1","Mic2"].
            CSysMess.Outlist = new List<string>(CSysMess.Inlist);
            CSysMess.Outlist.Insert(0, "Bridge");
        }

        private static Dictionary<string, ProGain> InlitGain(DataTable mdDt, DataTable defVarDt
            , ref int inputNum, ref int outputNum
            , Dictionary<string, string> inputNames, Dictionary<string, string> outputNames, DevInterface itfc)
        {
            return ReadChannels<ProGain>(mdDt, defVarDt, "GAIN", ref inputNum, ref outputNum, inputNames, outputNames);
        }

        private static ProGain InlitGGain(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProGain>(mdDt, defVarDt, "GGAIN");
        }

        private static Dictionary<string, ProPeq[]> InlitPeq(DataTable mdDt, DataTable defVarDt, ref int inPeqCount, ref int outPeqCount)
        {
            // The counters become the largest band count per side. For example, inputs with 5 and
            // 8 bands set inPeqCount to 8 when it started lower.
            Dictionary<string, ProPeq[]> dic = Bands<ProPeq>(mdDt, defVarDt, "PEQ");
            foreach (KeyValuePair<string, ProPeq[]> kv in dic)
            {
                if (IsInput(mdDt, kv.Key)) inPeqCount = Math.Max(inPeqCount, kv.Value.Length);
                else outPeqCount = Math.Max(outPeqCount, kv.Value.Length);
            }
            return dic;
        }

        private static ProFirHlpf InlitFirHPF(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProFirHlpf>(mdDt, defVarDt, "FIR_HPF");
        }
        private static ProFirHlpf InlitFirLPF(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProFirHlpf>(mdDt, defVarDt, "FIR_LPF");
        }
        private static ProFirPeq[] InlitFirPeq(DataTable mdDt, DataTable defVarDt, ref int PeqCount)
        {
            Dictionary<string, ProFirPeq[]> dic = Bands<ProFirPeq>(mdDt, defVarDt, "FIR_PEQ");
            // FIR_PEQ counts only as a device-wide module; when it is absent, PeqCount keeps its
            // incoming value and Add drops the null.
            if (!dic.ContainsKey("")) return null;
            PeqCount = dic[""].Length;
            return dic[""];
        }

        private static Dictionary<string, ProHlpf> InlitHPF(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProHlpf>(mdDt, defVarDt, "HPF");
        }

        private static Dictionary<string, ProHlpf> InlitLPF(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProHlpf>(mdDt, defVarDt, "LPF");
        }

        private static Dictionary<string, ProRmsDrc> InlitComp(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProRmsDrc>(mdDt, defVarDt, "COMP");
        }

        private static Dictionary<string, ProRmsDrc> InlitExtender(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProRmsDrc>(mdDt, defVarDt, "EXTENDER");
        }

        private static Dictionary<string, ProPeakDrc> InlitClip(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProPeakDrc>(mdDt, defVarDt, "CLIP");
        }

        private static Dictionary<string, ProBypass> InlitClipBp(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProBypass>(mdDt, defVarDt, "CLIP_BP");
        }
        private static Dictionary<string, ProBypass> InlitCompBp(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProBypass>(mdDt, defVarDt, "COMP_BP");
        }
        private static Dictionary<string, ProBypass> InlitExtBp(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProBypass>(mdDt, defVarDt, "EXT_BP");
        }
        private static Dictionary<string, ProRmsDrc> InlitNg(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProRmsDrc>(mdDt, defVarDt, "NG");
        }

        private static Dictionary<string, ProBypass> InlitNgBp(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProBypass>(mdDt, defVarDt, "NG_BP");
        }

        /// <summary>
        /// Public, and the module name is a parameter, so any module shaped like ProMixer can be
        /// read through the same per-channel path.
        /// </summary>
        public static Dictionary<string, ProMixer> InlitMixer(DataTable mdDt, DataTable defVarDt, string module = "MIXER")
        {
            return Read<ProMixer>(mdDt, defVarDt, module);
        }

        private static Dictionary<string, ProChanel_Name_Set> InlitChannelNames(DataTable mdDt, DataTable defVarDt
            , ref int inputnum, ref int outputnum
            , Dictionary<string, string> inputNames, Dictionary<string, string> outputNames, DevInterface itfc)
        {
            return ReadChannels<ProChanel_Name_Set>(mdDt, defVarDt, "CHANNEL_NAME", ref inputnum, ref outputnum, inputNames, outputNames);
        }

        private static Dictionary<string, ProDelay> InlitDelay(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProDelay>(mdDt, defVarDt, "DELAY");
        }

        private static Dictionary<string, ProAMPImpedance> InlitAMPImpedance(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProAMPImpedance>(mdDt, defVarDt, "AMP_IMPEDANCE");
        }

        private static Dictionary<string, ProDigitalSignal> InlitDigitalSignal(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProDigitalSignal>(mdDt, defVarDt, "DIGITAL_SIGNAL");
        }

        private static Dictionary<string, ProInputMode> InlitInMode(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProInputMode>(mdDt, defVarDt, "IN_MODE");
        }

        /// <summary>
        /// AUDIO_NOISE is read into the same block type as IN_MODE, so it fills the same field
        /// names from its own parameters.
        /// </summary>
        private static Dictionary<string, ProInputMode> InitAudioNoise(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProInputMode>(mdDt, defVarDt, "AUDIO_NOISE");
        }

        private static Dictionary<string, ProDspVu> InlitVu(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProDspVu>(mdDt, defVarDt, "VU");
        }

        private static ProSineWave InlitSineWave(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProSineWave>(mdDt, defVarDt, "SINE_WAVE");
        }

        private static ProPinkNoise InlitSineWave_DAP(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProPinkNoise>(mdDt, defVarDt, "SINE_WAVE_DAP");
        }

        private static ProPinkNoise InlitPinkNoise(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProPinkNoise>(mdDt, defVarDt, "PINK_NOISE");
        }

        private static ProWhiteNoise InlitWhiteNoise(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProWhiteNoise>(mdDt, defVarDt, "WHITE_NOISE");
        }

        private static ProRouteMode InlitRouteMode(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProRouteMode>(mdDt, defVarDt, "ROUTE_MODE");
        }

        private static ProInSrc InlitInSrc(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProInSrc>(mdDt, defVarDt, "IN_SRC");
        }

        private static ProInputMode InlitNoiseMux(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProInputMode>(mdDt, defVarDt, "NOISE_MUX");
        }

        private static ProSpdifMd InlitSpdifMd(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProSpdifMd>(mdDt, defVarDt, "SPDIF_MODE");
        }

        private static ProHiLevel InlitHiLevel(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProHiLevel>(mdDt, defVarDt, "HI_LEVEL");
        }

        /// <summary>
        /// Public, unlike most builders, so a caller holding a model's two tables can read this
        /// block directly.
        /// </summary>
        public static ProAuxMd InlitAuxMode(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProAuxMd>(mdDt, defVarDt, "AUX_MODE");
        }

        private static ProInSrcMix InlitSrcMix(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProInSrcMix>(mdDt, defVarDt, "SRC_MIX");
        }

        private static ProInAndMix InlitInAndMix(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProInAndMix>(mdDt, defVarDt, "IN_AND_MIX");
        }

        private static Dictionary<string, ProOutMd> InlitOutMode(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProOutMd>(mdDt, defVarDt, "OUT_MODE");
        }

        /// <summary>
        /// A snapshot of the module names present when it is called.
        /// </summary>
        private static List<string> InitiMdList(DevMess dm)
        {
            return new List<string>(dm.Modules.Keys);
        }

        /// <summary>
        /// The value rounded to the step of its unit and kept in the unit's range; a unit the data
        /// does not list leaves it as it is.
        /// </summary>
        public static float GetValidValue(float value, string symbol)
        {
            // The first unit row whose symbol matches decides the result. Rounding comes before
            // clamping, so a min or max that is off the step grid is returned as it is.
            foreach (DataRow dr in Data.Tables["unit"].Rows)
            {
                if ((string)dr["symbol"] != symbol) continue;
                float step = float.Parse((string)dr["step"], CSysMess.dbCultureInfo);
                // Math.Round rounds halves to even. For example, with step 0.5, 3.3 becomes 3.5
                // (6.6 rounds to 7), 0.75 becomes 1.0 (1.5 rounds to 2) and 0.25 becomes 0 (0.5
                // rounds to 0). A step of 0 gives NaN, and the clamp below passes NaN through.
                value = (float)Math.Round(value / step) * step;
                // For example, with min -60 and max 12, a rounded 20 is returned as 12 and a
                // rounded -80 as -60.
                return Math.Max(float.Parse((string)dr["min"], CSysMess.dbCultureInfo), Math.Min(float.Parse((string)dr["max"], CSysMess.dbCultureInfo), value));
            }
            return value;
        }

        private static Dictionary<string, ProEqMode> InlitEqModeList(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProEqMode>(mdDt, defVarDt, "EQ_MODE");
        }

        private static Dictionary<string, ProSignal_Presence> InitSignalPresence(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProSignal_Presence>(mdDt, defVarDt, "SIGNAL_PRESENCE");
        }

        private static Dictionary<string, ProPhantomPower> InitInputPower(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProPhantomPower>(mdDt, defVarDt, "PHANTOM_POWER");
        }

        private static Dictionary<string, ProPriority_Input> InitPriorityInput(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProPriority_Input>(mdDt, defVarDt, "PRIORITY_INPUT");
        }

        private static ProGain InlitMainGain(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProGain>(mdDt, defVarDt, "MAIN_GAIN");
        }

        private static ProInputMode_460 InlitInputMode(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProInputMode_460>(mdDt, defVarDt, "INPUT_MODE");
        }
        private static Dictionary<string, ProFeedBackLevel> InitFeedBackLevel(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProFeedBackLevel>(mdDt, defVarDt, "FEEDBACK_LEVEL");
        }
        private static Dictionary<string, ProFeedBack> InitFeedBack(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProFeedBack>(mdDt, defVarDt, "FEEDBACK");
        }
        private static ProSwitch InitInSwitch(DataTable mdDt, DataTable defVarDt, string paramName)
        {
            // The module name is passed in, so one ProSwitch reader serves any device-wide switch
            // module.
            return One<ProSwitch>(mdDt, defVarDt, paramName);
        }

        private static ProRemOut InitREMOUT(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProRemOut>(mdDt, defVarDt, "REMOUT");
        }

        private static ProSelect InlitNoiseSource(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProSelect>(mdDt, defVarDt, "NOISE_SOURCE");
        }

        private static Dictionary<string, ProWorkMode> InlitWorkMode(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProWorkMode>(mdDt, defVarDt, "WORK_MODE");
        }

        private static Dictionary<string, ProSwitch> InlitNoiseSwitc(DataTable mdDt, DataTable defVarDt)
        {
            return Read<ProSwitch>(mdDt, defVarDt, "NOISE_SWITCH");
        }

        private static Dictionary<int, ProGPIO> InitGPIO(DataTable mdDt, DataTable defVarDt)
        {
            Dictionary<int, ProGPIO> dic = new Dictionary<int, ProGPIO>();
            // Channel names are used as integer keys, so every channel listing GPIO must be an
            // integer; int.Parse throws on any other name, including the device's empty name.
            foreach (KeyValuePair<string, ProGPIO> kv in Read<ProGPIO>(mdDt, defVarDt, "GPIO")) dic.Add(int.Parse(kv.Key), kv.Value);
            return dic;
        }

        private static ProPresetLockParam InitPresetLockParam(DataTable mdDt, DataTable defVarDt)
        {
            return One<ProPresetLockParam>(mdDt, defVarDt, "PRESET_LOCK");
        }

        private static Dictionary<string, ProDeq[]> InlitDeq(DataTable mdDt, DataTable defVarDt)
        {
            return Bands<ProDeq>(mdDt, defVarDt, "DEQ");
        }

        /// <summary>
        /// Maps each channel, including "" for the device, to its Name value in the module, whether
        /// or not the module table lists that channel.
        /// </summary>
        private static Dictionary<string, string> InlitVirtualChannels(DataTable defVarDt, string module)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (DataRow dr in defVarDt.Rows)
            {
                // Every row of the table is visited, not just this module's rows, so a channel
                // with many rows is looked up and written many times with the same name.
                string channel = (string)dr["channel"], name = GetValue(defVarDt, channel, module, "Name");
                if (name != null) dic[channel] = name;
            }
            return dic;
        }

        /// <summary>
        /// Lists every module row for the channel, repeats included; Read only checks membership,
        /// so a repeated module makes no difference.
        /// </summary>
        private static List<string> GetModules(DataTable mdDt, string channel)
        {
            List<string> list = new List<string>();
            foreach (DataRow dr in mdDt.Rows)
                if ((string)dr["channel"] == channel) list.Add((string)dr["module"]);
            return list;
        }
        #endregion
    }
}
