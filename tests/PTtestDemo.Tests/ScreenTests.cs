/*
 * Checks what Form1 shows and how its controls react, with no printer involved. The tests cover
 * the lists filled at start in the UI culture, the panel each print mode brings forward, the hex
 * view of the send box, the size unit captions, the DIP switches against the baud list, the 16-dot
 * size boxes, and the language menu and download. Controls are set and read through the harness,
 * and private members such as refreshcombobox, timer2_Tick_1 and HttpDownloadFile are called by
 * name. Tests that touch the Languages folder delete it in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static PTtestDemo.Tests.Harness;

namespace PTtestDemo.Tests
{
    /// <summary>
    /// The start, and what stays on the screen, through the form's own controls.
    /// </summary>
    public class ScreenTests
    {
        /// <summary>
        /// Languages folder under the test run's base directory; HttpDownloadFile writes its file
        /// here.
        /// </summary>
        static readonly string Languages = AppDomain.CurrentDomain.BaseDirectory + "Languages";

        static ComboBox[] Lists(Form1 form)
        {
            // Every ComboBox at any depth, including those inside group boxes.
            return All(form).OfType<ComboBox>().ToArray();
        }

        [Theory]
        [InlineData("zh-CN", "票据(ESC)", "打印机状态：")]
        [InlineData("en-US", "Receipt(ESC)", "Printer status:")]
        public void StartFillsTheListsInTheUiLanguageWithTheEscPanelInFront(string culture, string mode, string status)
        {
            using (Form1 form = Open(culture))
            {
                Assert.Equal(mode, form.Get<ComboBox>("comboBox_modechanged").Items[0]);
                Assert.Equal(status, form.Get<ComboBox>("comboBox_esc").Items[0]);
                Assert.Equal(4, form.Get<ComboBox>("comboBox_esc").Items.Count);
                Assert.All(Lists(form), list => Assert.NotEmpty(list.Items));
                Control.ControlCollection top = form.Controls;
                // A lower child index means nearer the front in z-order, so the ESC panel starts
                // above both the TSPL and ZPL panels.
                Assert.True(top.GetChildIndex(form.Get<GroupBox>("groupBox_basicfunction")) < top.GetChildIndex(form.Get<GroupBox>("tspl_basic_set")));
                Assert.True(top.GetChildIndex(form.Get<GroupBox>("groupBox_basicfunction")) < top.GetChildIndex(form.Get<GroupBox>("groupBox_zpl")));
            }
        }

        [Fact]
        public void ASecondLanguageRefreshLeavesOneCopyOfEachList()
        {
            using (Form1 form = Open())
            {
                int[] counts = Lists(form).Select(list => list.Items.Count).ToArray();
                // A second refill must clear before it adds; equal counts show that no list
                // doubled.
                form.Call("refreshcombobox");
                Assert.Equal(counts, Lists(form).Select(list => list.Items.Count));
            }
        }

        [Fact]
        public void PrintModeBringsItsPanelToTheFront()
        {
            using (Form1 form = Open())
            {
                string[] panels = { "groupBox_basicfunction", "tspl_basic_set", "groupBox_zpl" };
                // Counting down ends on mode 0, which leaves the form in ESC mode. The status
                // label is blanked first, so "unknown" afterwards shows that each change rewrote
                // it.
                for (int mode = 2; mode >= 0; mode--)
                {
                    form.Get<Label>("label94_printer_state").Text = "";
                    form.Get<ComboBox>("comboBox_modechanged").SelectedIndex = mode;

                    GroupBox panel = form.Get<GroupBox>(panels[mode]);
                    // The chosen panel moves to (119, 199) and in front of the other two;
                    // comboBox_esc is enabled only in mode 0, and groupBox24_fanhui is hidden only
                    // in mode 2.
                    Assert.Equal(new Point(119, 199), panel.Location);
                    Assert.All(panels, other => Assert.True(form.Controls.GetChildIndex(panel) <= form.Controls.GetChildIndex(form.Get<GroupBox>(other))));
                    Assert.Equal("unknown", form.Get<Label>("label94_printer_state").Text);
                    Assert.Equal(mode == 0, form.Get<ComboBox>("comboBox_esc").Enabled);
                    Assert.Equal(mode != 2, form.Get<GroupBox>("groupBox24_fanhui").Visible);
                }
            }
        }

        [Fact]
        public void HexViewShowsTheBytesAndReadsThemBackOrKeepsBadText()
        {
            using (Form1 form = Open())
            {
                TextBox send = form.Get<TextBox>("textBox_zplsend");
                CheckBox hex = form.Get<CheckBox>("checkBox_zplhex");
                // Turning hex on shows each character as two hex digits and a space: "A1" becomes
                // "41 31 ". Turning it off reads those bytes back as "A1".
                send.Text = "A1";
                hex.Checked = true;
                Assert.Equal("41 31 ", send.Text);
                hex.Checked = false;
                Assert.Equal("A1", send.Text);

                hex.Checked = true;
                // "G1" is not hex, so turning hex off leaves the text as typed.
                send.Text = "41 G1";
                hex.Checked = false;
                Assert.Equal("41 G1", send.Text);
            }
        }

        [Theory]
        [InlineData("en-US", "Label Width(cm):", "Label Width(inch):", "Label Height(mm):")]
        [InlineData("zh-CN", "标签宽度（cm）:", "标签宽度（inch）:", "标签高度（mm）:")]
        public void SizeUnitSetsTheCaptionsAndClearsTheSizeForCmAndMm(string culture, string cm, string inch, string mm)
        {
            using (Form1 form = Open(culture))
            {
                // Choosing cm or mm clears both size boxes, while inch keeps them; "21" is the "2"
                // and "1" typed before.
                form.Get<RadioButton>("radioButton_zplCM").Checked = true;
                Assert.Equal(cm, form.Get<Label>("label_zplWidth").Text);
                Assert.Equal("", form.Get<TextBox>("textBox_zplWidth").Text + form.Get<TextBox>("textBox_zplHeight").Text);

                form.Fill("textBox_zplWidth", "2");
                form.Fill("textBox_zplHeight", "1");
                form.Get<RadioButton>("radioButton_zplINCH").Checked = true;
                Assert.Equal(inch, form.Get<Label>("label_zplWidth").Text);
                Assert.Equal("21", form.Get<TextBox>("textBox_zplWidth").Text + form.Get<TextBox>("textBox_zplHeight").Text);

                form.Get<RadioButton>("radioButton_zplMM").Checked = true;
                Assert.Equal(mm, form.Get<Label>("label_zplHeight").Text);
                Assert.Equal("", form.Get<TextBox>("textBox_zplWidth").Text + form.Get<TextBox>("textBox_zplHeight").Text);
            }
        }

        [Fact]
        public void DipSwitchesFollowTheBaudListAndTheTimerWritesTheirCaptions()
        {
            using (Form1 form = Open())
            {
                ComboBox baud = form.Get<ComboBox>("comboBox_dipBAUD");
                CheckBox[] dip = Enumerable.Range(1, 8).Select(i => form.Get<CheckBox>("checkBox_DIP" + i)).ToArray();
                // pairs[i] holds DIP7 and DIP8 for baud entry i. The first loop checks that the
                // list sets the switches, and the second that the switches select the list entry.
                bool[][] pairs = { new[] { true, false }, new[] { true, true }, new[] { false, false }, new[] { false, true } };
                for (int entry = 0; entry < 4; entry++)
                {
                    baud.SelectedIndex = entry;
                    Assert.Equal(pairs[entry], new[] { dip[6].Checked, dip[7].Checked });
                }
                for (int entry = 0; entry < 4; entry++)
                {
                    dip[6].Checked = pairs[entry][0];
                    dip[7].Checked = pairs[entry][1];
                    Assert.Equal(entry, baud.SelectedIndex);
                }

                foreach (bool on in new[] { true, false })
                {
                    foreach (CheckBox box in dip.Take(6))
                        box.Checked = on;
                    // Calling the tick directly rewrites the first six captions from their checked
                    // state: all on gives the Disable/Dark/Byte/48 set, and all off gives the
                    // other.
                    form.Call("timer2_Tick_1", form, EventArgs.Empty);
                    Assert.Equal(on
                        ? new[] { "1.Disable Cutter", "2.Disable Buzzer", "3.Density: Dark", "4.Byte Mode(ENG)", "5.Chars Per Line:48", "6.Disable CWD(PIT）" }
                        : new[] { "1.Enable Cutter", "2.Enable Buzzer", "3.Density: Light", "4.Word Mode(CHN)", "5.Chars Per Line:42", "6.Enable CWD(PIT）" },
                        dip.Take(6).Select(box => box.Text));
                }
            }
        }

        [Theory]
        [InlineData("textBox_width")]
        [InlineData("textBox_high")]
        public void SixteenDotSizeTakesDigitsOnlyUpTo9999(string name)
        {
            using (Form1 form = Open())
            {
                TextBox box = form.Get<TextBox>(name);
                // Control.OnKeyPress raises KeyPress as a keystroke would; 'a' is marked handled
                // and so dropped, while '5' and backspace pass.
                MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (char key in "a5\b")
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(key);
                    keyPress.Invoke(box, new object[] { e });
                    Assert.Equal(key == 'a', e.Handled);
                }
                // A value above 9999 is replaced by 9999; a smaller one stays as typed.
                box.Text = "12345";
                Assert.Equal("9999", box.Text);
                box.Text = "42";
                Assert.Equal("42", box.Text);
            }
        }

        [Fact]
        public void LanguageMenuOffersTheDownloadOnlyWithoutLanguageFiles()
        {
            try
            {
                using (Form1 form = Open())
                {
                    // With no language file, the menu first offers the download; Answering presses
                    // OK, and the attempt ends in the network error message.
                    Assert.Equal(new[]
                    {
                        "未检测到语言文件,确认是否下载?\r\n(No languages data,confirm to download?)",
                        "网络异常，无法下载!\r\n(Network error,please check!)",
                    }, Answering(() => form.Get<ToolStripMenuItem>("ToolStripMenuItem_Language_Switch").PerformClick()));
                }
                // With a language file present, the menu opens no dialog.
                File.WriteAllText(Path.Combine(Languages, "English.lng"), "English");
                using (Form1 form = Open())
                    Assert.Empty(Answering(() => form.Get<ToolStripMenuItem>("ToolStripMenuItem_Language_Switch").PerformClick()));
            }
            finally
            {
                if (Directory.Exists(Languages))
                    Directory.Delete(Languages, true);
            }
        }

        [Fact]
        public void HttpDownloadFileWritesIntoLanguagesOrThrows()
        {
            byte[] body = Encoding.UTF8.GetBytes(new string('x', 10000));
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:18761/");
            server.Start();
            // Answers exactly one request with a 10000-byte body and its declared length, then
            // closes the response.
            Thread serve = new Thread(() =>
            {
                HttpListenerContext context = server.GetContext();
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            serve.Start();
            Directory.CreateDirectory(Languages);
            try
            {
                using (Form1 form = Open())
                {
                    // The file lands in Languages under the given name with the served bytes, and
                    // the download progress bar ends at 100.
                    form.Call("HttpDownloadFile", "http://127.0.0.1:18761/Languages/Chinese.lng", "Chinese.lng");
                    Assert.Equal(body, File.ReadAllBytes(Path.Combine(Languages, "Chinese.lng")));
                    Assert.Equal(100, form.Get<ProgressBar>("progressBar_appdownload").Value);

                    server.Stop();
                    // With the server stopped, the download throws WebException, which Call
                    // rethrows out of the reflection wrapper.
                    Assert.Throws<WebException>(() => form.Call("HttpDownloadFile", "http://127.0.0.1:18761/Languages/English.lng", "English.lng"));
                }
            }
            finally
            {
                // The serving thread has already answered its one request, so Join returns; the
                // folder is then removed.
                serve.Join();
                Directory.Delete(Languages, true);
            }
        }
    }
}
