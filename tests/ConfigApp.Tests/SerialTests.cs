/*
 * Exercises the form against the transmitter process on the virtual serial port. Each test
 * connects through Ui.Connect, presses the buttons a user would and then pumps the message loop
 * with Ui.PumpUntil, because frames leave on the form's timers and replies arrive through its
 * receive handler. The write-and-read tests share WriteThenRead, which sends a setup, wipes the
 * form with reset_all and expects the device's reply to restore every control. The transmitter
 * keeps the last setup it got for each channel, so a read returns what the test just wrote.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ConfigApp.Tests
{
    /// <summary>
    /// The jobs that talk to the transmitter stand-in over the virtual serial port.
    /// </summary>
    public class SerialTests
    {
        [Fact]
        public void ConnectsAndDisconnects()
        {
            Ui.Run(form =>
            {
                // Ui.Connect already asserts the button's caption after opening; the port list
                // then stays locked until the port is closed again.
                form.Connect();
                Assert.False(form.Get<ComboBox>("cbSerial").Enabled);
                form.Press("btnSwitch");
                // The disconnected caption ends in a space, and the comparison is exact.
                Assert.Equal("Подключить ", form.TextOf("btnSwitch"));
                Assert.True(form.Get<ComboBox>("cbSerial").Enabled);
            });
        }

        /// <summary>
        /// Writes a channel, sets the form back to its defaults, reads the channel and checks that
        /// the device's reply brings every setting back, the zero change that a read keeps in its
        /// hidden box too.
        /// </summary>
        static void WriteThenRead(Form form, string send, string read, string prefix, string channel,
            string zero, string max, string[] checks)
        {
            // The values typed here are what the read must bring back at the end.
            form.Get<RichTextBox>(prefix + "InputZero" + channel + "_T").Text = zero;
            form.Get<RichTextBox>(prefix + "InputMax" + channel + "_T").Text = max;
            var zeroChange = form.Get<TextBox>(prefix + "ZeroChange" + channel);
            zeroChange.Text = "15";
            form.Get<RichTextBox>("sendToUart").Text = "";
            form.Press(send);
            // The press only hands the frame to a delayed timer (see PSData.who_click), so the
            // test pumps until 32 characters of sent text show that the setup frame went out.
            Assert.True(Ui.PumpUntil(() => form.TextOf("sendToUart").Length >= 32), "no setup frame sent");
            // The zero change box is cleared by hand, so a later 15 can only come from the
            // device's reply.
            zeroChange.Text = "0";
            // The caller's tab is remembered and restored, because PerformClick only clicks a
            // button that can be selected, and the read button must be visible again after
            // reset_all is pressed from tab 1.
            var tab = form.Get<TabControl>("tabControl").SelectedIndex;
            form.Tab(1);
            form.Press("reset_all");
            form.Tab(tab);
            // The first radio to check must not be a default, so this assert proves that reset
            // cleared it before the read.
            Assert.False(form.IsChecked(checks[0]));
            form.Press(read);
            // Waits for the expected text in the receive log; on timeout the log itself becomes
            // the failure message.
            Assert.True(Ui.PumpUntil(() => form.TextOf("txtReceive").Contains("Настройка завершена")), form.TextOf("txtReceive"));
            Assert.Equal(zero, form.TextOf(prefix + "InputZero" + channel + "_T"));
            Assert.Equal(max, form.TextOf(prefix + "InputMax" + channel + "_T"));
            Assert.Equal("15", zeroChange.Text);
            foreach (var name in checks)
                Assert.True(form.IsChecked(name), name);
        }

        [Fact]
        public void RtdChannelOneIsWrittenAndReadBack()
        {
            Ui.Run(form =>
            {
                form.Connect();
                // Index 2 of channel one's RTD list is the CU50 radio; the check after
                // WriteThenRead shows the read also sets the list back to it.
                form.Get<ComboBox>("RTD_list1").SelectedIndex = 2;
                form.Check("HRFirstOutput1First");
                form.Check("HRHighAlarmFirst");
                WriteThenRead(form, "btnHRSendFirst", "btnHRReadInfoFirst", "HR", "First", "-200", "850",
                    new[] { "HRTypeCU50First", "HRFirstOutput1First", "HRHighAlarmFirst" });
                Assert.Equal(2, form.Get<ComboBox>("RTD_list1").SelectedIndex);
            });
        }

        [Fact]
        public void RtdChannelTwoIsWrittenAndReadBack()
        {
            Ui.Run(form =>
            {
                form.Connect();
                // dev_model3 enables channel two's controls and dev_model2 disables them (see
                // FormTests), so dev_model3 is chosen before the channel's settings.
                form.Check("dev_model3");
                form.Get<ComboBox>("RTD_list2").SelectedIndex = 9;
                form.Check("HRSecondOutput2Second");
                form.Check("HRLowAlarmSecond");
                WriteThenRead(form, "btnHRSendSecond", "btnHRReadInfoSecond", "HR", "Second", "-50", "1200",
                    new[] { "HRTypeCU100_R0Second", "HRSecondOutput2Second", "HRLowAlarmSecond" });
            });
        }

        [Fact]
        public void ThermocoupleChannelOneIsWrittenAndReadBack()
        {
            Ui.Run(form =>
            {
                form.Connect();
                form.Tab(1);
                // The CJC read leaves this channel's read open; a reply cut short on the line then
                // must not spoil the next one.
                form.Press("Timer_flash");
                // NA in the temperature box means no CJC reply has come yet. Waiting for it to
                // change makes sure a read went out and came back before polling is stopped.
                Assert.True(Ui.PumpUntil(() => form.TextOf("Temp_box_T") != "NA"));
                form.Press("Stop_flash");
                // Five bytes with a settings-reply head and the 0xDA end byte, well short of the
                // 16-byte reply. They are fed straight into the receive path, as a reply broken
                // off on the line would arrive.
                form.Receive(0x35, 0x53, 0x80, 0x01, 0xDA);
                Ui.Pump(300);
                // dev_model2 makes channel one's second-output radios visible, which Check needs,
                // since PerformClick skips buttons that cannot be selected.
                form.Check("dev_model2");
                form.Get<ComboBox>("TC_list1").SelectedIndex = 3;
                form.Check("HTFirstOutput1First");
                form.Check("HTSecondOutput1First");
                form.Check("HTLowAlarmFirst");
                WriteThenRead(form, "btnHTSendFirst", "btnHTReadInfoFirst", "HT", "First", "5", "99",
                    new[] { "HTTypeJFirst", "HTFirstOutput1First", "HTSecondOutput1First", "HTLowAlarmFirst" });
                // Index 3 of the thermocouple list is type J, and after the read the list shows J
                // again.
                Assert.Equal("J", form.TextOf("TC_list1"));
            });
        }

        [Fact]
        public void ThermocoupleChannelTwoIsWrittenAndReadBack()
        {
            Ui.Run(form =>
            {
                form.Connect();
                form.Tab(1);
                form.Check("dev_model3");
                form.Get<ComboBox>("TC_list2").SelectedIndex = 7;
                form.Check("HTSecondOutput1Second");
                form.Check("HTHighAlarmSecond");
                WriteThenRead(form, "btnHTSendSecond", "btnHTReadInfoSecond", "HT", "Second", "0", "1800",
                    new[] { "HTTypeNSecond", "HTSecondOutput1Second", "HTHighAlarmSecond" });
            });
        }

        [Fact]
        public void CjcTemperatureIsPolledUntilStopped()
        {
            // Uses the same variable and default as the transmitter uses for its CJC temperature,
            // so the expected text matches what the device reports.
            var cjc = decimal.Parse(Environment.GetEnvironmentVariable("TRANSMITTER_CJC") ?? "23.45", CultureInfo.InvariantCulture);
            // The form shows a sign and one decimal: -5.5 gives "-5.5" and 12.3 gives "+12.3".
            var shown = (cjc < 0 ? "-" : "+") + ((double)Math.Abs(cjc)).ToString("0.0");
            Ui.Run(form =>
            {
                form.Connect();
                form.Tab(1);
                form.Press("Timer_flash");
                Assert.True(Ui.PumpUntil(() => form.TextOf("Temp_box_T") == shown), form.TextOf("Temp_box_T"));
                // Two or more CJC lines in the log within three seconds prove that the reading
                // repeats rather than happening once.
                Assert.True(Ui.PumpUntil(() => form.TextOf("txtReceive").Split('\n').Count(l => l.Contains("CJC Temp")) >= 2, 3000), "polling stopped");
                form.Press("Stop_flash");
                // Stopping replaces the reading with dashes at once.
                Assert.Equal("-----", form.TextOf("Temp_box_T"));
                var sent = form.TextOf("sendToUart");
                // Nothing new may be sent for 1.5 s after stopping, so the poll timer must really
                // be off.
                Ui.Pump(1500);
                Assert.Equal(sent, form.TextOf("sendToUart"));
            });
        }

        [Fact]
        public void CjcIsSwitchedOffAndOnInTheDevice()
        {
            Ui.Run(form =>
            {
                form.Connect();
                form.Tab(1);
                // The transmitter logs each switch, so its log file, not the form, shows that the
                // device got the off command and then the on command.
                form.Press("close_cold");
                Assert.True(Ui.PumpUntil(() => Ui.TransmitterLines().LastOrDefault() == "CJC compensation off"));
                form.Press("open_cold");
                Assert.True(Ui.PumpUntil(() => Ui.TransmitterLines().LastOrDefault() == "CJC compensation on"));
            });
        }

        [Fact]
        public void ClearEmptiesTheLog()
        {
            Ui.Run(form =>
            {
                // No port is needed; the clear button empties the receive log whatever it holds.
                form.Get<RichTextBox>("txtReceive").Text = "35538000DA";
                form.Press("btnClearRecvTxt");
                Assert.Equal("", form.TextOf("txtReceive"));
            });
        }

        [Fact]
        public void WriteWithThePortClosedSendsNothing()
        {
            Ui.Run(form =>
            {
                form.Tab(1);
                // dev_model3 enables channel two so that its send button can be pressed; the port
                // is never opened.
                form.Check("dev_model3");
                // The closed-port check shows a message box, which MessageBoxes closes and records
                // so that the test does not hang on it.
                var boxes = Ui.MessageBoxes(() => form.Press("btnHTSendSecond"));
                Assert.Contains(boxes, b => b.Contains("Сначала откройте последовательный порт!"));
                // The pause gives any delayed send time to run, so an empty sent box proves that
                // none was queued.
                Ui.Pump(200);
                Assert.Equal("", form.TextOf("sendToUart"));
            });
        }

        [Fact]
        public void ALowerBoundThatIsNoNumberSendsNothing()
        {
            Ui.Run(form =>
            {
                form.Connect();
                // A lone minus sign is not a number, so the write must stop at validation.
                form.Get<RichTextBox>("HRInputZeroFirst_T").Text = "-";
                var boxes = Ui.MessageBoxes(() =>
                {
                    form.Press("btnHRSendFirst");
                    // Pumping inside MessageBoxes keeps its closing timer running for the 500 ms
                    // in which a delayed frame would otherwise have gone out.
                    Ui.Pump(500);
                });
                Assert.Contains(boxes, b => b.Contains("输入零点需要为数字类型"));
                Assert.Equal("", form.TextOf("sendToUart"));
            });
        }
    }
}
