/*
 * Builds a device model (DevMess) from DevHelper's tables, then checks its modules and channels,
 * the CSysMess state and events that follow the current device, and DevHelper's route and value
 * rules. Build takes the first device-list row and looks up that model's module, default-value and
 * interface tables to assemble a DevMess. MakeCurrent registers the model in GuidAndMess and
 * selects it through CurGUID. Tests that subscribe to static events or replace static lists undo
 * that in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevOperate;
using Xunit;

namespace Tests
{
    // The device model built from the sample tables (Devices.xml) and the current device.
    // CSysMess is static: each test makes its own model current under a fresh GUID.
    public class ModelTests
    {
        static DevMess Build()
        {
            // InlitTable fills DevListDt and ProInterface before they are read. The first row's
            // model is the key into all three per-model lookups.
            DevHelper.InlitTable();
            DataRow row = CSysMess.DevListDt.Rows[0];
            string model = (string)row["model"];
            return DevHelper.InlitDevMess(DevHelper.LoadModuleDt()[model], DevHelper.LoadDefValueDt()[model], row, CSysMess.ProInterface[model]);
        }

        static DevMess MakeCurrent()
        {
            DevMess dm = Build();
            string guid = Guid.NewGuid().ToString();
            CSysMess.GuidAndMess[guid] = dm;
            CSysMess.CurGUID = guid;
            return dm;
        }

        [Fact]
        public void ModelHasTheModulesAndChannelsOfItsTables()
        {
            DevMess dm = Build();
            // Build's row is expected to be a GPA-44. Every distinct module name in that table, in
            // any order, must be in MdList.
            DataTable md = DevHelper.LoadModuleDt()["GPA-44"];
            Assert.Equal(md.Rows.Cast<DataRow>().Select(r => (string)r["module"]).Distinct().OrderBy(m => m), dm.MdList.OrderBy(m => m));
            Assert.Equal(new[] { "In1=Lch", "In2=Rch" }, dm.InputNames.Select(kv => kv.Key + "=" + kv.Value));
            Assert.Equal(new[] { "Out1=1-ch", "Out2=2-ch", "Out3=3-ch", "Out4=4-ch" }, dm.OutputNames.Select(kv => kv.Key + "=" + kv.Value));
            // PEQ is stored as a dictionary keyed by channel name; In2 has four ProPeq entries.
            Assert.Equal(4, ((Dictionary<string, ProPeq[]>)dm.Modules["PEQ"])["In2"].Length);
            Assert.IsType<ProGain>(dm.Modules["MAIN_GAIN"]);
            Assert.Equal(DevInterface.GPA, dm.Interface);
            Assert.Equal("Output short circuit", dm.Err[2]);
            Assert.Equal("Hall amp", DevHelper.GetDeviceShowName(dm.CurRow));
        }

        [Fact]
        public void SwitchingDeviceRaisesBothEventsInOrder()
        {
            DevMess dm = Build();
            string guid = Guid.NewGuid().ToString();
            CSysMess.GuidAndMess[guid] = dm;
            List<string> seen = new List<string>();
            // The before handler records whether newRow is already the model's CurRow and whether
            // CurGUID has not switched yet. The after handler records whether CurMess and
            // CurDevRow are already updated.
            Action<DataRow, DataRow> before = (oldRow, newRow) => seen.Add("before " + (newRow == dm.CurRow) + " " + (CSysMess.CurGUID != guid));
            Action<string, DataRow, DevMess> after = (name, row, mess) => seen.Add("after " + name + " " + (mess == dm && CSysMess.CurMess == dm && CSysMess.CurDevRow == row));
            CSysMess.CurDeviceBeforeChanged += before;
            CSysMess.CurDeviceChanged += after;
            try
            {
                // An unknown GUID is ignored and leaves CurGUID as it was. The third assignment
                // therefore repeats the current GUID and raises nothing, so only the first
                // assignment produces the pair.
                CSysMess.CurGUID = guid;
                CSysMess.CurGUID = "no such device";
                CSysMess.CurGUID = guid;
            }
            finally
            {
                CSysMess.CurDeviceBeforeChanged -= before;
                CSysMess.CurDeviceChanged -= after;
            }
            Assert.Equal(new[] { "before True True", "after Hall amp True" }, seen);
            Assert.Equal(guid, CSysMess.CurGUID);
        }

        [Fact]
        public void QueriesReadTheCurrentDevicesModel()
        {
            MakeCurrent();
            // Out2 is bridged with Out1, and the bridge reads as set on Out1 only. Out3 has no
            // partner, so BridgeOtherChan returns null.
            Assert.True(CSysMess.IsBridge("Out2"));
            Assert.Equal("Out1", CSysMess.BridgeOtherChan("Out2"));
            Assert.True(CSysMess.IsSetBridge("Out1"));
            Assert.False(CSysMess.IsSetBridge("Out2"));
            Assert.Null(CSysMess.BridgeOtherChan("Out3"));
            Assert.True(CSysMess.IsStereo("Out3"));
            Assert.False(CSysMess.IsPrallel("Out3") || CSysMess.IsBridge("In1") || CSysMess.IsStereo("In1"));
            // Out3 is locked, while Out4 and the input In1 are not.
            Assert.True(CSysMess.GetChannelIsLock("Out3"));
            Assert.False(CSysMess.GetChannelIsLock("Out4") || CSysMess.GetChannelIsLock("In1"));
            Assert.Equal(DevInterface.GPA, CSysMess.CurInterface);
            Assert.True(CSysMess.IsGPAMatrixMixer);
            Assert.False(CSysMess.IsSS15);
            Assert.Equal("Over temperature", CSysMess.Err[1]);
        }

        [Fact]
        public void LanguageChangeRaisesItsEventOnce()
        {
            int raised = 0;
            Action handler = () => raised++;
            CSysMess.CurLanguageChanged += handler;
            try
            {
                // A fresh GUID makes the first assignment a real change whatever an earlier test
                // left. The repeat must not raise the event again.
                string lang = Guid.NewGuid().ToString();
                CSysMess.SysLang = lang;
                CSysMess.SysLang = lang;
            }
            finally { CSysMess.CurLanguageChanged -= handler; }
            Assert.Equal(1, raised);
        }

        [Fact]
        public void RouteSourcesAreTheDevicesInputs()
        {
            List<string> inlist = CSysMess.Inlist, outlist = CSysMess.Outlist;
            try
            {
                // InitlRoute fills Outlist with "Bridge" followed by the device's input names (Lch
                // and Rch for In1 and In2).
                DevHelper.InitlRoute(Build().CurRow);
                Assert.Equal(new[] { "Bridge", "Lch", "Rch" }, CSysMess.Outlist);
            }
            finally { CSysMess.Inlist = inlist; CSysMess.Outlist = outlist; }
        }

        [Fact]
        public void ValidValueKeepsToTheUnitsStepAndRange()
        {
            // dB values snap to the nearest 0.5 and are capped. -3.26 is 0.24 from -3.5 and 0.26
            // from -3.0, so it becomes -3.5, and 20 is limited to 12. An unknown unit returns the
            // value unchanged.
            Assert.Equal(-3.5f, DevHelper.GetValidValue(-3.26f, "dB"));
            Assert.Equal(12f, DevHelper.GetValidValue(20f, "dB"));
            Assert.Equal(1.234f, DevHelper.GetValidValue(1.234f, "no unit"));
        }
    }
}
