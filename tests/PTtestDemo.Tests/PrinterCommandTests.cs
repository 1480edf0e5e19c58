using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static PTtestDemo.Tests.Harness;

namespace PTtestDemo.Tests
{
    /// <summary>
    /// Each command that the form sends to the printer, through its own buttons, with the exact
    /// bytes that reach the test's printer.
    /// </summary>
    public class PrinterCommandTests
    {
        /// <summary>
        /// Two bytes that lead many of the expected commands here; the gap, DHCP, TSPL restart,
        /// Bluetooth, PIN and one-click address commands are expected without them.
        /// </summary>
        static readonly byte[] Cls = { 0x1B, 0x40 };

        /// <summary>
        /// Fails unless exactly one connection arrived since the last read, so a press that opens
        /// none or two shows up here; returns that connection's bytes.
        /// </summary>
        static byte[] One(Printer printer)
        {
            return Assert.Single(printer.Received());
        }

        [Fact]
        public void ZplTestLabelSendsClsThenTheLabelInTheChosenUnitAndABadSizeSendsNothing()
        {
            // Label for the size boxes as they start. Its 448 x 288 border fits a 6 x 4 cm label
            // at 203 dpi with 16 dots each side: 6 cm is about 480 dots and 480 - 32 = 448, while
            // 4 cm is about 320 and 320 - 32 = 288. That is why 6 x 4 in centimetres below gives
            // the same bytes.
            byte[] label = Bytes(Cls, "^XA\r\n^CFD,40,20^FO40,40^FDPrinter Test!^FS\r\n^FO120,120^FDSpeed 2^FS\r\n"
                + "^FO120,200^FDDensity 7^FS\r\n^FO176,256^FWN,0^SN0001,1,Y^FS\r\n"
                + "^FO16,16^GB448,288,8,B,0^FS^PQ1,0,1,N\r\n^XZ\r\n");
            using (Form1 form = Open())
            using (Printer printer = new Printer())
            {
                form.Press("button_zplPrintTest");
                Assert.Equal(label, One(printer));

                // The same label in centimetres; in inches, 2 x 1 is 406 x 203 dots at 203 dpi.
                form.Get<RadioButton>("radioButton_zplCM").Checked = true;
                form.Fill("textBox_zplWidth", "6");
                form.Fill("textBox_zplHeight", "4");
                form.Press("button_zplPrintTest");
                Assert.Equal(label, One(printer));
                form.Get<RadioButton>("radioButton_zplINCH").Checked = true;
                form.Fill("textBox_zplWidth", "2");
                form.Fill("textBox_zplHeight", "1");
                form.Press("button_zplPrintTest");
                // At 203 dpi, 2 x 1 inch is 406 x 203 dots; taking 32 off each side for the two
                // 16-dot margins gives the 374 x 171 border.
                Assert.Contains("^FO139,139^FWN,0^SN0001,1,Y^FS\r\n^FO16,16^GB374,171,8,B,0^FS", System.Text.Encoding.ASCII.GetString(One(printer)));

                // "6O" ends in a letter O, so the width does not parse: the form shows its
                // message, and the empty Received proves no connection was opened.
                form.Fill("textBox_zplWidth", "6O");
                Assert.Equal(new[] { "Incorrect label specification settings！" }, Answering(() => form.Press("button_zplPrintTest")));
                Assert.Empty(printer.Received());
            }
        }

        [Fact]
        public void ZplThresholdFontListAndDeleteFontSendTheirCommands()
        {
            using (Form1 form = Open())
            using (Printer printer = new Printer())
            {
                form.Press("button_zplSetThreshold");
                // The threshold command goes out in one connection with Cls ahead of it.
                Assert.Equal(Bytes(Cls, new byte[] { 31, 27, 31, 108, 20, 21, 22, 22, 21, 20, 19 }), One(printer));

                form.Press("button_printfontlist");
                Assert.Equal(Bytes(Cls, "^XA^WDE:*.*^XZ"), One(printer));

                // The delete button asks for the name in a dialog with a single text box; the name
                // is typed with spaces around it, and the command carries it trimmed.
                Assert.Equal(new[] { "Remove Font" }, Answering(() => form.Press("button_deletcharacter"),
                    dialog => All(dialog).OfType<TextBox>().Single().Text = " FONT1.TTF "));
                Assert.Equal(Bytes(Cls, "^XA^IDE:FONT1.TTF^XZ"), One(printer));
            }
        }

        [Fact]
        public void ZplFontUploadSendsTheHeaderTheHexBlocksAndTheFileList()
        {
            string path = Path.Combine(Path.GetTempPath(), "testfont.TTF");
            // 7268 bytes: one full 7168-byte piece and a 100-byte rest, with values cycling
            // through 0..250.
            byte[] font = Enumerable.Range(0, 7168 + 100).Select(i => (byte)(i % 251)).ToArray();
            File.WriteAllBytes(path, font);
            using (Form1 form = Open())
            using (Printer printer = new Printer())
            {
                // Mono's file dialog: type the path into the file name box and press Open.
                Answering(() => form.Press("button_selectDownloadFont"), dialog =>
                {
                    // The file dialog is answered by typing the path into its editable combo box
                    // and pressing Open.
                    All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    All(dialog).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                });
                // Upper-case hex with no separators, built in the two pieces split at byte 7168;
                // joined, they equal the hex of the whole file.
                string hex = BitConverter.ToString(font.Take(7168).ToArray()).Replace("-", "")
                    + BitConverter.ToString(font.Skip(7168).ToArray()).Replace("-", "");
                // One connection holds the header with the name without its extension and the
                // total size 7268, the hex, then Cls and the font list query; afterwards the
                // progress bar reads 100 and the status label is visible.
                Assert.Equal(Bytes(Cls, "~DUE:testfont,7268,", hex, Cls, "^XA^WDE:*.*^XZ"), One(printer));
                Assert.Equal(100, form.Get<ProgressBar>("progressBar").Value);
                Assert.True(form.Get<Label>("label_Zplfontstate").Visible);
            }
            File.Delete(path);
        }

        [Fact]
        public void ZplRawSendGoesOutOnceACopyThenTheTimerStops()
        {
            using (Form1 form = Open())
            using (Printer printer = new Printer())
            {
                form.Fill("textBox_zplsend", "^XA^FDHi^FS^XZ");
                form.Fill("textBox_zplInterval", "20");
                form.Fill("textBox_zplCopies", "3");
                // button42 starts timer1, which sends each copy in its own connection and turns
                // itself off after the last one. PumpUntil runs the message loop for up to 10 s so
                // the ticks can fire.
                form.Press("button42");
                Timer timer1 = form.Get<Timer>("timer1");
                PumpUntil(() => !timer1.Enabled);

                Assert.False(timer1.Enabled);
                Assert.Equal(Enumerable.Repeat(Bytes("^XA^FDHi^FS^XZ"), 3), printer.Received());

                // In hex mode the pairs go out as the bytes they stand for, on each copy.
                form.Get<CheckBox>("checkBox_zplhex").Checked = true;
                // Lower-case pairs such as "d6" are accepted along with upper case.
                form.Fill("textBox_zplsend", "1B 40 d6 D0");
                form.Fill("textBox_zplCopies", "2");
                form.Press("button42");
                PumpUntil(() => !timer1.Enabled);
                Assert.Equal(Enumerable.Repeat(new byte[] { 0x1B, 0x40, 0xD6, 0xD0 }, 2), printer.Received());

                // "4G" is not a hex pair, so the message appears and nothing is sent.
                form.Fill("textBox_zplsend", "1B 4G");
                Assert.Equal(new[] { "十六进制数据不正确!\r\n(Incorrect hex data!)" }, Answering(() => form.Press("button42")));
                Assert.Empty(printer.Received());
            }
        }

        [Fact]
        public void SettingListsSendTheCommandOfTheChosenEntry()
        {
            byte[] gap = { 31, 27, 31, 118, 2, 3, 4, 9, 9, 9 };
            byte[] cutter = { 0x1F, 0x1B, 0x1F, 0x72, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06 };
            byte[] star = { 0x1F, 0x1B, 0x1F, 0xDC, 0x10, 0x11, 0x12, 0x15, 0x16, 0x17 };
            byte[] dhcp = { 0x1F, 0x1B, 0x1F, 0x10, 0x13, 0x14, 0x15, 0x19, 0x18, 0x17 };
            using (Form1 form = Open())
            using (Printer printer = new Printer())
            {
                // For entries 0 and 1, all four buttons are pressed and four connections are
                // expected in button order. Only the tail follows the entry: for example, gap ends
                // 120, 22 for entry 0 and 135, 22 for entry 1, and the star list's last byte runs
                // opposite to the cutter's.
                foreach (int entry in new[] { 0, 1 })
                {
                    foreach (string list in new[] { "gap_detection", "cutter_buzzes", "star_instruction", "DHCP_setting" })
                    {
                        form.Get<ComboBox>("comboBox_" + list).SelectedIndex = entry;
                        form.Press("button_" + list);
                    }
                    Assert.Equal(new[]
                    {
                        Bytes(gap, new byte[] { entry == 0 ? (byte)120 : (byte)135, 22 }),
                        Bytes(Cls, cutter, new byte[] { entry == 0 ? (byte)0x33 : (byte)0x55 }),
                        Bytes(Cls, star, new byte[] { entry == 0 ? (byte)0x55 : (byte)0x33 }),
                        Bytes(dhcp, new byte[] { entry == 0 ? (byte)0x44 : (byte)0x11 }),
                    }, printer.Received());
                }
            }
        }

        [Fact]
        public void RestartsSendTheirCommandAndReportSuccess()
        {
            using (Form1 form = Open())
            using (Printer printer = new Printer())
            {
                // Each restart sends its command, then reports "Success"; the TSPL restart goes
                // without Cls.
                Assert.Equal(new[] { "Success" }, Answering(() => form.Press("button_TSPL_restart_printer")));
                Assert.Equal(new byte[] { 0x1F, 0x1B, 0x1F, 0xBB, 0x11, 0x12, 0x13, 0x13, 0x12, 0x11, 0x66 }, One(printer));

                Assert.Equal(new[] { "Success" }, Answering(() => form.Press("button_ESC_restart_printer")));
                Assert.Equal(Bytes(Cls, new byte[] { 0x1F, 0x1B, 0x1F, 0x91, 0x00, 0x49, 0x52 }), One(printer));
            }
        }

        [Fact]
        public void AddressesGoOutAsFourBytesEachAndTheOneClickSetupJoinsAllThree()
        {
            byte[] prefix = { 0x1F, 0x1B, 0x1F, 0x91, 0x00, 0x49 };
            using (Form1 form = Open())
            using (Printer printer = new Printer())
            {
                // Each address goes out as the prefix, a type byte and its four octets: 0x45 for
                // the mask, 0x46 for the gateway and 0x50 for the printer address from
                // ipAddressControl2. The one-click setup joins all three in one connection,
                // printer address first, with no Cls.
                form.Fill("ipAddressControl2", "192.168.1.100");
                form.Fill("ipAddressControl_same_segment_subnet_mask", "255.255.255.0");
                form.Fill("ipAddressControl_same_segment_gateway", "192.168.1.1");
                form.Press("button__same_segment_subnet_mask");
                form.Press("button__same_segment_gateway");
                form.Press("button_one_click_setup_ALLIP");

                Assert.Equal(new[]
                {
                    Bytes(Cls, prefix, new byte[] { 0x45, 255, 255, 255, 0 }),
                    Bytes(Cls, prefix, new byte[] { 0x46, 192, 168, 1, 1 }),
                    Bytes(prefix, new byte[] { 0x50, 192, 168, 1, 100 }, prefix, new byte[] { 0x45, 255, 255, 255, 0 },
                        prefix, new byte[] { 0x46, 192, 168, 1, 1 }),
                }, printer.Received());
            }
        }

        [Fact]
        public void BluetoothNamesAddTheBleNameOnlyWhenOneIsGiven()
        {
            byte[] command = { 0x1F, 0x1B, 0x1F, 0xA4, 0x11, 0x12, 0x13, 0x88, 0x77, 0x66 };
            using (Form1 form = Open())
            using (Printer printer = new Printer())
            {
                // The SPP name's ASCII bytes end in a zero; once a BLE name is given, it follows
                // after 0x3B and the zero moves to its end.
                form.Fill("textBox_sppBluetooth_name", "PT-210");
                form.Press("button_Bluetooth_name");
                form.Fill("textBox_bleBluetooth_name", "PT-BLE");
                form.Press("button_Bluetooth_name");

                Assert.Equal(new[]
                {
                    Bytes(command, "PT-210", new byte[] { 0 }),
                    Bytes(command, "PT-210", new byte[] { 0x3B }, "PT-BLE", new byte[] { 0 }),
                }, printer.Received());
            }
        }

        [Fact]
        public void PinSendsOnlyFourDigits()
        {
            using (Form1 form = Open())
            using (Printer printer = new Printer())
            {
                // An empty, three-digit or non-digit PIN each gives its message and sends no
                // command.
                foreach (var bad in new[] { ("", "Please enter the content"), ("123", "Please enter 4 digits"), ("12a4", "Please enter 4 digits") })
                {
                    form.Fill("textBox_pincode", bad.Item1);
                    Assert.Equal(new[] { bad.Item2 }, Answering(() => form.Press("button_pincode")));
                }
                // Each rejected PIN still leaves a connection that carried nothing, so three empty
                // arrays come before the accepted one, which is the prefix followed by the four
                // digits in ASCII.
                form.Fill("textBox_pincode", "1234");
                form.Press("button_pincode");

                // Received() fails on a connection left open.
                Assert.Equal(new[] { new byte[0], new byte[0], new byte[0], Bytes(new byte[] { 0x1F, 0x1B, 0x1F, 0xB1, 0x02, 0x03, 0x04 }, "1234") },
                    printer.Received());
            }
        }

        [Fact]
        public void WithNoPrinterListeningTheConnectionFailsWithAMessage()
        {
            using (Form1 form = Open())
            {
                // No Printer is opened, so nothing listens on 9100. Connect_Printer shows the
                // failure message and returns false; connected starts as true, so the final
                // assertion shows that the false came from the call.
                bool connected = true;
                Assert.Equal(new[] { "打印机连接失败!\r\n(Printer connection failed!)" },
                    Answering(() => connected = (bool)form.Call("Connect_Printer")));
                Assert.False(connected);
            }
        }
    }
}
