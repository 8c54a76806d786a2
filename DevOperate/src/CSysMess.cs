/*
 * Holds process-wide state in static members: the loaded device tables, the devices known by GUID,
 * the device currently selected, connection settings and the UI language. Setting CurGUID drives
 * device selection. It looks the GUID up in GuidAndMess, raises CurDeviceBeforeChanged, updates
 * CurDevRow and CurMess, then raises CurDeviceChanged. GuidAndMess must therefore be filled before
 * a GUID is selected. The bridge, mode, lock, interface and Err members all read from CurMess, so
 * they return false, null or DevInterface.None until a device is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using AppControl;
using AppHelper;
namespace DevOperate
{
    /// <summary>
    /// 系统操作类
    /// 包含当前连接设备信息，接口信息
    /// 系统配置信息
    /// </summary>
    public class CSysMess
    {
        /// <summary>
        /// Raised after the switch with the row's eq_name value, the row and the device, so
        /// handlers already see the new CurMess.
        /// </summary>
        public static event Action<string, DataRow, DevMess> CurDeviceChanged;
        /// <summary>
        /// Raised with the old row (null before any selection) and the new row, while CurGUID,
        /// CurDevRow and CurMess still hold the old device.
        /// </summary>
        public static event Action<DataRow, DataRow> CurDeviceBeforeChanged;
        /// <summary>
        /// Raised by the SysLang setter only when the value really changes.
        /// </summary>
        public static event Action CurLanguageChanged;

        public static bool isTesting = false; // Test main UI is showing
        public static bool sleepTest = false; // Sleep。for AE TEST

        public static string companyName = ""; // 导入到dt后就不需要些项目

        /// <summary>
        /// Constant true, so Connected takes the TCP branch.
        /// </summary>
        public static bool IsNetEdition { get { return true; } }

        public static LinkMode LinkMode = LinkMode.None;

        /// <summary>
        /// Fixed en-US culture, kept apart from nowCultureInfo.
        /// </summary>
        public static CultureInfo dbCultureInfo = new CultureInfo("en-US");

        /// <summary>
        /// Read once when the class is first initialized; a later change of the thread culture is
        /// not picked up here.
        /// </summary>
        public static CultureInfo nowCultureInfo = System.Globalization.CultureInfo.CurrentCulture;

        public static DataTable GroupDt { get; set; }
        public static DataTable ProjectDt
        {
            get { return _projectDt; }
            set { _projectDt = value; }
        }
        static DataTable _projectDt = null;
        public static Dictionary<string, DevMess> GuidAndMess
        {
            get { return _guidAndMess; }
            set { _guidAndMess = value; }
        }
        static Dictionary<string, DevMess> _guidAndMess = new Dictionary<string, DevMess>();//GUID和dt的对应，方便local切换
        /// <summary>
        /// Returns null for an unknown GUID instead of throwing; the CurGUID setter relies on this
        /// to ignore unknown ids.
        /// </summary>
        public static DevMess GetMessForGUID(string guid)
        {
            if (!GuidAndMess.ContainsKey(guid)) return null;
            return GuidAndMess[guid];
        }

        public static Dictionary<string, string> GuidAndIP
        {
            get { return _guidAndIP; }
            set { _guidAndIP = value; }
        }
        static Dictionary<string, string> _guidAndIP = new Dictionary<string, string>();//GUID和ip的对应，dante使用
        /// <summary>
        /// Insert or overwrite: the last IP given for a GUID wins.
        /// </summary>
        public static void AddGuidAndIP(string guid, string ip)
        {
            if (GuidAndIP.ContainsKey(guid)) GuidAndIP[guid] = ip;
            else GuidAndIP.Add(guid, ip);
        }

        public static Dictionary<uint, Dictionary<uint, string>> ModuleNameDt
        {
            get { return _moduleNameDt; }
            set { _moduleNameDt = value; }
        }
        static Dictionary<uint, Dictionary<uint, string>> _moduleNameDt = new Dictionary<uint, Dictionary<uint, string>>();

        public static Dictionary<uint, Dictionary<uint, string>> ModuleChannelDt
        {
            get { return _moduleChannelDt; }
            set { _moduleChannelDt = value; }
        }
        static Dictionary<uint, Dictionary<uint, string>> _moduleChannelDt = new Dictionary<uint, Dictionary<uint, string>>();

        public static Dictionary<uint, DataTable> ModuleDt
        {
            get { return _moduleDt; }
            set { _moduleDt = value; }
        }
        static Dictionary<uint, DataTable> _moduleDt = new Dictionary<uint, DataTable>();
        public static DevMess CurMess { get; private set; }
        public static Dictionary<uint, List<ParamsDefine>> ParamsDefMap { get; set; }

        //初始预值或历史文件使用
        static Dictionary<uint, DataTable> _defValueDt = new Dictionary<uint, DataTable>();
        public static Dictionary<uint, DataTable> DefValueDt
        {
            get { return _defValueDt; }
            set { _defValueDt = value; }
        }

        static DataTable _devListDt = new DataTable();
        public static DataTable DevListDt
        {
            get { return _devListDt; }
            set { _devListDt = value; }
        }

        /// <summary>
        /// The current device's block of a module on a channel, or null where it has none.
        /// </summary>
        static T CurParam<T>(string module, string channel) where T : class
        {
            // Modules holds each block as an object that must really be a Dictionary<string, T>,
            // or the cast throws. The result is null when there is no device, no such module or no
            // such channel, e.g. CurParam<ProAMPOutMode>("AMP_OUT_MODE", "1-ch").
            object dic;
            if (CurMess == null || !CurMess.Modules.TryGetValue(module, out dic)) return null;
            T t;
            return ((Dictionary<string, T>)dic).TryGetValue(channel, out t) ? t : null;
        }

        //bridge
        public static bool IsBridge(string channel)
        {
            // A missing block gives null through ?., so the comparison is false rather than
            // throwing.
            return CurParam<ProAMPOutMode>("AMP_OUT_MODE", channel)?.Mode == "Bridge";
        }
        public static string BridgeOtherChan(string channel)
        {
            // Pair is returned only for a bridged channel; every other channel gives null.
            return IsBridge(channel) ? CurParam<ProAMPOutMode>("AMP_OUT_MODE", channel).Pair : null;
        }

        /// <summary>
        /// Whether the channel is the first of its bridged pair in the device's outputs.
        /// </summary>
        public static bool IsSetBridge(string channel)
        {
            // Example: if the output keys enumerate as 1-ch, 2-ch and these two are paired, 1-ch
            // gives 0 < 1 (true) and 2-ch gives 1 < 0 (false). If the partner is not among the
            // outputs, its index is -1 and the result is false.
            string other = BridgeOtherChan(channel);
            if (other == null) return false;
            List<string> outs = new List<string>(CurMess.OutputNames.Keys);
            return outs.IndexOf(channel) < outs.IndexOf(other);
        }

        //Prallel
        public static bool IsPrallel(string channel)
        {
            return CurParam<ProAMPOutMode>("AMP_OUT_MODE", channel)?.Mode == "Parallel";
        }
        public static bool IsStereo(string channel)
        {
            return CurParam<ProAMPOutMode>("AMP_OUT_MODE", channel)?.Mode == "Stereo";
        }

        //通用产品接口
        public static Dictionary<string, DevInterface> ProInterface
        {
            get { return _proInterface; }
            set { _proInterface = value; }
        }
        static Dictionary<string, DevInterface> _proInterface = new Dictionary<string, DevInterface>();//不同接口下的interface

        /// <summary>
        /// Falls back to None when no device is selected.
        /// </summary>
        public static DevInterface CurInterface => CurMess == null ? DevInterface.None : CurMess.Interface;

        static List<DevMess> _devMessList = new List<DevMess>();//进入主视图的设备，进行轮询
        public static List<DevMess> DevMessList
        {
            get { return _devMessList; }
            set { _devMessList = value; }
        }
        static DataRow _curDevRow = null;
        public static DataRow CurDevRow
        {
            get { return _curDevRow; }
            set { _curDevRow = value; }
        }

        static string _curGUID = "";
        public static string CurGUID
        {
            get { return _curGUID; }
            set
            {
                // Setting the same GUID again does nothing and raises no event.
                if (_curGUID == value) return;
                DevMess dev = GetMessForGUID(value);
                // An unknown GUID is ignored silently, and the current device stays as it was.
                if (dev == null) return;
                // This must run before the fields change so handlers can still act on the outgoing
                // device.
                if (CurDeviceBeforeChanged != null) CurDeviceBeforeChanged(_curDevRow, dev.CurRow);
                _curGUID = value;
                CurDevRow = dev.CurRow;
                CurMess = dev;
                // The as-cast yields null when eq_name is not a string, for example DBNull.
                if (CurDeviceChanged != null) CurDeviceChanged(dev.CurRow["eq_name"] as string, dev.CurRow, dev);
            }
        }

        public static string Port { get; set; }
        public static int BaudRate { get; set; }
        /// <summary>
        /// False while Offline; otherwise the network edition asks the TCP link to IPAddress:IPPortNo
        /// (a dropped link is reported through TcpSend.DevOffLine), and the serial edition the port.
        /// </summary>
        public static bool Connected
        {
            get
            {
                if (Offline) return false;
                // Serial path: the state of the shared COM port.
                if (!IsNetEdition) return PortHelper.ComPort.IsOpen;
                NetSocket netSocket;
                // SocketList is shared with TcpSend, so the lookup runs under its lock. The key
                // joins IPAddress and IPPortNo with a colon.
                lock (TcpSend.SocketList)
                {
                    if (!TcpSend.SocketList.TryGetValue(IPAddress + ":" + IPPortNo, out netSocket)) return false;
                }
                // The socket state is checked after the lock is released.
                return TcpSend.checkSocketState(netSocket);
            }
        }
        public static int ProMode { get; set; }//0=com模式，1=db模式

        public static bool Saved { get; set; }

        public static bool IsAddNew { get; set; }

        public static bool IsEditAddr { get; set; }

        public static bool IsConnecting { get; set; }

        public static bool IsReadVu { get; set; }

        public static string SavePath { get; set; }
        public static string Ver { get; set; }
        public static string VerDate { get; set; }

        public static string SysLang
        {
            get { return sysLang; }
            set
            {
                // An unchanged value returns early, so CurLanguageChanged fires only on real
                // changes.
                if (sysLang == value) return;
                sysLang = value;
                if (CurLanguageChanged != null) CurLanguageChanged();
            }
        }
        static string sysLang = "";
        public static SystemSet SystemSet { get; set; }

        public static DataTable NetGroupDt { get; set; }

        public static DataTable TextDt { get; set; }
        public static DataTable DevCFunDt { get; set; }

        public static bool IsAdmin { get; set; }

        public static string DBConnecting { get; set; }
        public static DbOleCtrl DB { get; set; }//数据库ctrl
        public static SqliteCtrl SQLiteDB { get; set; }//aec data

        /// <summary>
        /// Null until a device is selected; otherwise the current device's own error table.
        /// </summary>
        public static Dictionary<uint, string> Err => CurMess == null ? null : CurMess.Err;

        /// <summary>
        /// Defaults to 40 until something assigns EqPresetCount.
        /// </summary>
        static int _eqPresetCount = 40;//设备预设数量
        public static int EqPresetCount
        {
            get { return _eqPresetCount; }
            set { _eqPresetCount = value; }
        }

        public static string IPAddress { get; set; }
        public static int IPPortNo { get; set; }
        public static bool Offline { get; set; }

        public static List<string> Inlist = new List<string>() { "Dante L-ch", "Dante R-ch", "Dante C-ch", "Dante LFE-ch", "Dante Ls-ch", "Dante Rs-ch", "Lch", "Rch", "Sub-ch", "1-ch", "2-ch", "3-ch", "4-ch", "5-ch", "6-ch", "7-ch", "8-ch", "9-ch", "10-ch", "11-ch", "12-ch", "13-ch", "14-ch", "15-ch", "16-ch" };
        /// <summary>
        /// Holds the same names as Inlist, with "Bridge" added at the front.
        /// </summary>
        public static List<string> Outlist = new List<string>() { "Bridge", "Dante L-ch", "Dante R-ch", "Dante C-ch", "Dante LFE-ch", "Dante Ls-ch", "Dante Rs-ch", "Lch", "Rch", "Sub-ch", "1-ch", "2-ch", "3-ch", "4-ch", "5-ch", "6-ch", "7-ch", "8-ch", "9-ch", "10-ch", "11-ch", "12-ch", "13-ch", "14-ch", "15-ch", "16-ch" };

        /// <summary>
        /// With &amp;&amp;, Modules is read only when the current interface is GPA.
        /// </summary>
        public static bool IsGPAMatrixMixer { get { return CurInterface == DevInterface.GPA && CurMess.Modules.ContainsKey("MIXER"); } }
        /// <summary>
        /// False with no current row; DBNull or a non-string model also gives false through the
        /// as-cast.
        /// </summary>
        public static bool IsSS15 { get { return CurDevRow != null && CurDevRow["model"] as string == "SS15"; } }

        /// <summary>
        /// True only when the channel has an EQ_LOCK block whose Lock is true; a missing block
        /// gives null and so false.
        /// </summary>
        public static bool GetChannelIsLock(string chan) { return CurParam<ProEQLock>("EQ_LOCK", chan)?.Lock == true; }
    }
}
