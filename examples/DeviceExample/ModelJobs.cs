// Builds the sample device's model from Devices.xml (DevHelper), makes it the current
// device (CSysMess.CurGUID) and queries it, then switches the language.
using System;
using System.Collections.Generic;
using System.Data;
using DevOperate;

namespace DeviceExample
{
    static partial class Program
    {
        static partial void RunModelJobs()
        {
            // Fills CSysMess.DevListDt, which must happen before the row below is read.
            DevHelper.InlitTable();
            // Only the first device row is used, so the table needs at least one row.
            DataRow row = CSysMess.DevListDt.Rows[0];
            string model = (string)row["model"], guid = (string)row["guid"];
            // The row's model name picks the module, default-value and interface tables used to
            // build the device model.
            DevMess dm = DevHelper.InlitDevMess(DevHelper.LoadModuleDt()[model], DevHelper.LoadDefValueDt()[model], row, CSysMess.ProInterface[model]);
            // The model is registered under its guid before that guid becomes current.
            CSysMess.GuidAndMess[guid] = dm;
            // Subscribed before CurGUID is set, so any notice the assignment raises reaches this
            // handler.
            CSysMess.CurDeviceChanged += (name, dr, mess) => Console.WriteLine("current device: {0} ({1} {2}, {3})",
                name, DevHelper.GetDeviceFactName(dr), model, CSysMess.CurInterface);
            CSysMess.CurGUID = guid;
            Console.WriteLine("modules: " + string.Join(", ", dm.MdList));
            // Input channels are listed first, then output channels.
            foreach (Dictionary<string, string> names in new[] { dm.InputNames, dm.OutputNames })
                foreach (KeyValuePair<string, string> ch in names)
                    Console.WriteLine("  {0,-4} {1,-4} {2}{3}", ch.Key, ch.Value,
                        CSysMess.IsBridge(ch.Key) ? "bridged with " + CSysMess.BridgeOtherChan(ch.Key) + (CSysMess.IsSetBridge(ch.Key) ? " (sets the pair)" : "")
                        : CSysMess.IsStereo(ch.Key) ? "stereo" : CSysMess.IsPrallel(ch.Key) ? "parallel" : "-",
                        CSysMess.GetChannelIsLock(ch.Key) ? ", locked" : "");
            Console.WriteLine("matrix mixer: {0}, SS15: {1}, error 1: {2}", CSysMess.IsGPAMatrixMixer, CSysMess.IsSS15, CSysMess.Err[1]);
            // Routing is built from the row before Outlist is printed.
            DevHelper.InitlRoute(row);
            Console.WriteLine("output sources: " + string.Join(", ", CSysMess.Outlist));
            Console.WriteLine("-3.26 dB is set as {0} dB", DevHelper.GetValidValue(-3.26f, "dB"));
            CSysMess.CurLanguageChanged += () => Console.WriteLine("language changed to " + CSysMess.SysLang);
            // Set twice, to "en" and then "zh", so the change handler can be seen running for
            // each.
            CSysMess.SysLang = "en";
            CSysMess.SysLang = "zh";
        }
    }
}
