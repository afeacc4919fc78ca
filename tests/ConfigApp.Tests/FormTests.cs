/*
 * Checks the window's own behaviour with no serial traffic. Each test gets a fresh Form1 from
 * Ui.Run, drives it through named controls with Ui's helpers and asserts on the state of those
 * controls. Ui.Run shows the form and pumps messages before the body runs, so the handlers that
 * run on showing have already finished when the asserts start.
 */
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ConfigApp.Tests
{
    /// <summary>
    /// The jobs of the window itself: opening, the device type, the type lists, reset, the hint.
    /// </summary>
    public class FormTests
    {
        [Fact]
        public void WindowOpensFixedWithThePortsAndTheDefaults()
        {
            Ui.Run(form =>
            {
                Assert.True(form.Visible);
                Assert.Equal(FormBorderStyle.FixedSingle, form.FormBorderStyle);
                Assert.False(form.MaximizeBox);
                Assert.Equal(810, form.Height);
                // The port list is filled from the system's port names in their order, and the
                // first one is preselected. The virtual port must be among them, so this test also
                // fails outside the environment that creates it.
                var ports = form.Get<ComboBox>("cbSerial");
                Assert.Equal(SerialPort.GetPortNames(), ports.Items.Cast<string>());
                Assert.Equal(0, ports.SelectedIndex);
                Assert.Contains(Ui.Port, SerialPort.GetPortNames());
                Assert.True(form.IsChecked("HRTypePT100First") && form.IsChecked("HTTypeKSecond") && form.IsChecked("HTNoAlarmSecond"));
                // groupBox6 starts disabled; the next test shows dev_model3 enabling it and
                // dev_model2 disabling it again.
                Assert.False(form.Get<GroupBox>("groupBox6").Enabled);
            });
        }

        [Fact]
        public void DeviceTypeSwitchesChannelTwoAndTheSecondOutput()
        {
            Ui.Run(form =>
            {
                form.Check("dev_model2");
                // Each device type button changes both tabs at once. Channel one's second-output
                // radio is shown with dev_model2 and hidden with dev_model3, while channel two's
                // group goes the other way.
                Assert.True(form.Get<RadioButton>("HRSecondOutput0First").Visible);
                Assert.False(form.Get<GroupBox>("groupBox6").Enabled);
                form.Check("dev_model3");
                Assert.False(form.Get<RadioButton>("HRSecondOutput0First").Visible);
                Assert.True(form.Get<GroupBox>("groupBox6").Enabled);
                // groupBox14 on the thermocouple tab is already enabled by the dev_model3 click
                // made while the RTD tab was open, so the switch does not wait for its tab to be
                // shown.
                form.Tab(1);
                Assert.True(form.Get<GroupBox>("groupBox14").Enabled);
                form.Check("dev_model2");
                Assert.True(form.Get<RadioButton>("HTSecondOutput2First").Visible);
                Assert.False(form.Get<GroupBox>("groupBox14").Enabled);
                form.Check("dev_model1");
                // dev_model1 hides the thermocouple second-output radio as dev_model3 does;
                // channel two's group is not checked for it.
                Assert.False(form.Get<RadioButton>("HTSecondOutput2First").Visible);
            });
        }

        [Fact]
        public void ChoosingATypeChecksTheRadioThatTheWritesRead()
        {
            Ui.Run(form =>
            {
                // The writes read the type radio, not the list, so each selection must check its
                // radio. Index 4 of channel one's RTD list gives Ni1000 and index 11 of channel
                // two's gives Ni100 with R0. Indices 0 and 8 of the thermocouple lists give K and
                // L.
                form.Get<ComboBox>("RTD_list1").SelectedIndex = 4;
                form.Get<ComboBox>("RTD_list2").SelectedIndex = 11;
                form.Get<ComboBox>("TC_list1").SelectedIndex = 0;
                form.Get<ComboBox>("TC_list2").SelectedIndex = 8;
                Assert.True(form.IsChecked("HRTypeNi1000First"));
                Assert.True(form.IsChecked("HRTypeNi100_R0Second"));
                Assert.True(form.IsChecked("HTTypeKFirst"));
                Assert.True(form.IsChecked("HTTypeLSecond"));
            });
        }

        [Fact]
        public void ResetBringsBackTheSettingsTheWindowOpensWith()
        {
            Ui.Run(form =>
            {
                // Settings on both tabs are changed first, so the asserts after reset_all show
                // that one press restores the RTD and thermocouple tabs together.
                form.Check("dev_model3");
                form.Get<ComboBox>("RTD_list2").SelectedIndex = 3;
                form.Check("HRHighAlarmFirst");
                form.Get<RichTextBox>("HRInputMaxFirst_T").Text = "850";
                form.Tab(1);
                form.Get<ComboBox>("TC_list1").SelectedIndex = 5;
                form.Check("HTSecondOutput1Second");
                form.Get<RichTextBox>("HTInputZeroSecond_T").Text = "-50";
                form.Press("reset_all");
                Assert.True(form.IsChecked("HRTypePT100Second") && form.IsChecked("HTTypeKFirst"));
                Assert.True(form.IsChecked("HRNoAlarmFirst") && form.IsChecked("HTSecondOutput0Second"));
                Assert.Equal("0", form.TextOf("HTInputZeroSecond_T"));
                Assert.Equal("200", form.TextOf("HRInputMaxFirst_T"));
                // Reset leaves the lists with no selection (index -1, empty text) instead of
                // picking an entry, while the type radios go back to their defaults. The device
                // type chosen before stays checked.
                Assert.Equal(-1, form.Get<ComboBox>("TC_list1").SelectedIndex);
                Assert.Equal("", form.TextOf("RTD_list2"));
                Assert.True(form.IsChecked("dev_model3"));
            });
        }

        [Fact]
        public void HoveringOverReadCjcShowsAHintAndLeavingClearsIt()
        {
            Ui.Run(form =>
            {
                var button = form.Get<Button>("Timer_flash");
                // OnMouseHover and OnMouseLeave are protected, so reflection raises them on the
                // button as the mouse would, which runs the form's hover and leave handlers.
                var raise = typeof(Control).GetMethod("OnMouseHover", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                raise.Invoke(button, new object[] { System.EventArgs.Empty });
                Assert.Contains("Остановить", form.TextOf("infobox"));
                typeof(Control).GetMethod("OnMouseLeave", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(button, new object[] { System.EventArgs.Empty });
                Assert.Equal("", form.TextOf("infobox"));
            });
        }
    }
}
