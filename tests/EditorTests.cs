using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppControl;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>The EQ band editor MyEqControl, the curve thumbnail MyEqIcon and the DRC editor.</summary>
    public class EditorTests
    {
        static T Child<T>(Control c, string name)
        {
            return (T)c.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c);
        }

        // The user steps the frequency, picks a type, steps Q and gain; each raises its event
        // and the band reads back what was entered.
        [Fact]
        public void EqBandEditorReportsWhatTheUserEnters()
        {
            var eq = new MyEqControl();
            using (Host(eq))
            {
                string log = "";
                eq.FreqValueChanged += (s, e) => log += "F" + eq.FreqValue;
                eq.TypeValueChanged += (s, e) => log += "T" + eq.TypeValue;
                eq.EqValueChanged += (s, e) => log += "Q" + eq.QValue;
                eq.GainValueChanged += (s, e) => log += "G" + eq.GainValue;
                eq.FreqValue = 1000;
                Child<MyUpDownText>(eq, "txt_Freq").UpRow();
                Child<MyComboBox>(eq, "cob_Type").SelectedIndex = 9;
                Child<MyUpDownText>(eq, "txt_Q").UpRow();
                Child<MyUpDownText>(eq, "txt_Q").UpRow();
                Child<MyUpDownText>(eq, "txt_Gain").DownRow();
                Child<MyUpDownText>(eq, "txt_Gain").DownRow();
                Assert.Equal("F1000F1001T9Q0.1Q0.2G-1G-2", log);
                Assert.Equal(new[] { 1001f, 0.2f, -2f, 9f }, new[] { eq.FreqValue, eq.QValue, eq.GainValue, eq.TypeValue });
            }
        }

        // One Q step right after a gain change raises EqValueChanged once, with ChangeValue Q.
        [Fact]
        public void EqBandEditorReportsAChangeAfterAnotherBox()
        {
            var eq = new MyEqControl();
            using (Host(eq))
            {
                string log = "";
                eq.EqValueChanged += (s, e) => log += eq.ChangeValue + "" + eq.QValue + ",";
                eq.GainValue = 3;
                Child<MyUpDownText>(eq, "txt_Q").UpRow();
                Assert.Equal("Q0.1,", log);
            }
        }

        // The rules the band editor rests on: types 0 and 9 show the gain box and the second combo
        // and take their shelf order from it (type 9: entry 0 is type 10), other types hide both;
        // focusing a box marks the band active (SendMessage goes to the control's own WndProc)
        // and keeps focus.
        [Fact]
        public void EqBandEditorRules()
        {
            var eq = new MyEqControl();
            using (Host(eq))
            {
                var type = Child<MyComboBox>(eq, "cob_Type");
                var slv = Child<MyComboBox>(eq, "cob_SlvQ");
                var gain = Child<MyUpDownText>(eq, "txt_Gain");
                int types = 0;
                eq.TypeValueChanged += (s, e) => types++;
                eq.TypeValue = 9;
                Assert.Equal(new[] { 1, 1 }, new[] { slv.SelectedIndex, types });
                Assert.True(gain.Visible);
                Assert.True(slv.Visible);
                slv.SelectedIndex = 0;
                Assert.Equal(10, eq.TypeValue);
                Assert.Equal(new[] { 10, 2 }, new[] { type.SelectedIndex, types });
                Assert.False(gain.Visible);
                Assert.False(slv.Visible);
                Assert.Equal(12, eq.TypeItems.Length);

                var box = Child<MyUpDownText>(eq, "txt_Q");
                box.Focus();
                Application.DoEvents();
                Assert.True(eq.Activity);
                Assert.True(box.Focused);
            }
        }

        // Type 0 shows the shelf-order combo, and its second entry makes the band type 1.
        [Fact]
        public void EqShelfOrderIsOfferedForTypeZero()
        {
            var eq = new MyEqControl();
            using (Host(eq))
            {
                var slv = Child<MyComboBox>(eq, "cob_SlvQ");
                Child<MyComboBox>(eq, "cob_Type").SelectedIndex = 0;
                Assert.True(slv.Visible);
                slv.SelectedIndex = 1;
                Assert.Equal(1, eq.TypeValue);
            }
        }

        // ValueChanged comes once for each value the user changes, and ChangeValue names it.
        [Fact]
        public void EqValueChangedReportsEveryValue()
        {
            var eq = new MyEqControl();
            using (Host(eq))
            {
                string log = "";
                eq.ValueChanged += (s, e) => log += eq.ChangeValue + ",";
                Child<MyUpDownText>(eq, "txt_Freq").UpRow();
                Child<MyUpDownText>(eq, "txt_Q").UpRow();
                Child<MyUpDownText>(eq, "txt_Gain").DownRow();
                Child<MyComboBox>(eq, "cob_Type").SelectedIndex = 4;
                Assert.Equal("Freq,Q,Gain,Type,", log);
            }
        }

        // Thumbnail: a peaking band rises by its gain at fc and is flat far away; bypass is flat.
        [Fact]
        public void EqIconDrawsTheBandResponse()
        {
            var icon = new MyEqIcon { Size = new Size(301, 40) };
            icon.SetEq(0, 1000, 6, 2, 5, 0);
            float[] db = icon.EqInfoGain;
            int peak = Array.IndexOf(db, db.Max());
            Assert.Equal(6, db[peak], 1);
            Assert.InRange(20 * Math.Pow(1000, peak / 300.0), 950, 1050);
            Assert.Equal(0, db[0], 1);
            Assert.Equal(0, db[300], 1);
            icon.SetEq(0, 1000, 6, 2, 5, 1);
            Assert.All(icon.EqInfoGain, x => Assert.Equal(0, x, 3));
        }

        // The filter rules: a shelf reaches its gain at its far end and half of it at fc; an HPF
        // of slope n is -3 dB at fc and falls 6n dB per octave below it, and bypass removes it.
        [Fact]
        public void EqIconFilterRules()
        {
            var icon = new MyEqIcon { Size = new Size(301, 40) };
            int at1k = 170;
            double fc = 20 * Math.Pow(1000, at1k / 300.0);
            icon.SetEq(0, (float)fc, -12, 0.707f, 1, 0);
            Assert.Equal(-12, icon.EqInfoGain[0], 1);
            Assert.Equal(-6, icon.EqInfoGain[at1k], 0);
            Assert.Equal(0, icon.EqInfoGain[300], 1);
            icon.SetHlp("H", (float)fc, 2, 0);
            Assert.Equal(1, icon.IsHPF);
            Assert.Equal(-3, icon.HPFInfoGain[at1k], 0);
            Assert.Equal(-12.3, icon.HPFInfoGain[at1k - 30], 0);
            icon.SetHlp("H", (float)fc, 2, 1);
            Assert.Equal(new[] { 0, 0f }, new[] { icon.IsHPF, icon.HPFInfoGain.Min() });
        }

        // Dragging the slider moves the Hold box and reports Hold; a Hold entry moves the
        // slider; the wheel steps the slider and is relayed as BarMouseMove.
        [Fact]
        public void DrcSliderAndHoldBoxStayInStep()
        {
            var drc = new MyDrcControl();
            using (Host(drc))
            {
                var bar = Child<MyNewTrackBar>(drc, "tBar");
                var hold = Child<MyUpDownText>(drc, "txt_Hold");
                string log = "";
                drc.ValueChanged += (s, e) => log += drc.Logo + "" + drc.HoldValue + ",";
                int relayed = 0;
                drc.BarMouseMove += (s, e) => relayed++;
                Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, bar.Height - 2, 0));
                Raise(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 20, bar.Height - 2, 0));
                Assert.Equal(new[] { 10m, 10m }, new[] { (decimal)bar.Value, hold.Value });
                Assert.StartsWith("Hold10,", log);
                hold.Value = 4;
                Assert.Equal(4, bar.Value);
                Assert.Equal(4u, drc.HoldValue);
                Raise(bar, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 20, 20, 120));
                Assert.Equal(new[] { 3, 1 }, new[] { bar.Value, relayed });
            }
        }

        // A host shows a device's settings: limits, then values, reach the boxes and the slider.
        [Fact]
        public void DrcShowsTheValuesAHostSets()
        {
            var drc = new MyDrcControl { ThrdMinValue = -60, ThrdValue = -20, HoldMaxValue = 200, HoldValue = 150 };
            Assert.Equal(-20m, Child<MyUpDownText>(drc, "txt_Thrd").Value);
            Assert.Equal(150, Child<MyNewTrackBar>(drc, "tBar").Value);
        }

        // With a FixValues table the Attack box holds an index and AttackValue is its entry.
        [Fact]
        public void DrcAttackIndexGivesTheTableEntry()
        {
            var drc = new MyDrcControl { FixValues = new uint[] { 1, 5, 10, 20 } };
            Child<MyUpDownText>(drc, "txt_Attack").Value = 2;
            Assert.Equal(10u, drc.AttackValue);
        }
    }
}
