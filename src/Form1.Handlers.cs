/*
 * Event handlers and helpers for a WinForms setup tool that talks to a network printer over raw
 * TCP. The printer actions share one sequence: Connect_Printer opens a new connection to port 9100
 * at the address in ipAddressControl1, SendData_Printer writes fixed byte sequences or ZPL text
 * built from form controls, and Close_Printer drops the connection; nothing is read back. The
 * printerClient field holds the only connection and is replaced on every connect. button42 and
 * timer1 share zplSendData and printcont1 to repeat a send. The g_is_chn and g_is_eng flags pick
 * the captions and messages shown, and the language menu downloads language files into a Languages
 * folder under the program directory.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Web;


using ICSharpCode.SharpZipLib.Zip;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;

namespace PTtestDemo
{
    public partial class Form1 : Form
    {
        // ESC @, the printer's initialise command.
        private readonly byte[] cls = new byte[] { 0x1B, 0x40 };
        private const string CRLF = "\r\n";
        /// <summary>
        /// Code page name used by SendData_Printer(string) and by button42 to turn text into bytes,
        /// so non-ASCII characters reach the printer as GB2312 multi-byte sequences.
        /// </summary>
        private string EncodingType = "GB2312";
        /// <summary>
        /// The single open connection, or null when none is open; Connect_Printer replaces it and
        /// Close_Printer clears it.
        /// </summary>
        private TcpClient printerClient;

        /// <summary>
        /// Returns true with printerClient connected, or false after showing a bilingual message.
        /// Callers write only on true and call Close_Printer when done. The connect is synchronous,
        /// so the UI thread waits until it succeeds or throws.
        /// </summary>
        private bool Connect_Printer()
        {
            // Drops any connection left from an earlier call, so at most one connection exists.
            Close_Printer();
            try
            {
                printerClient = new TcpClient();
                // Port 9100 is the raw printing port, so bytes written to the stream go straight
                // to the printer's command interpreter.
                printerClient.Connect(ipAddressControl1.Text, 9100);
                return true;
            }
            catch (Exception)
            {
                // Clears the half-made client so printerClient is null again after a failed
                // connect.
                Close_Printer();
                MessageBox.Show("打印机连接失败!\r\n(Printer connection failed!)");
                return false;
            }
        }

        /// <summary>
        /// Writes the whole array to the current connection's stream; call only after
        /// Connect_Printer returned true.
        /// </summary>
        private void SendData_Printer(byte[] data)
        {
            printerClient.GetStream().Write(data, 0, data.Length);
        }

        /// <summary>
        /// Encodes with EncodingType before writing, so ZPL text and any Chinese characters in it
        /// go out as GB2312 bytes.
        /// </summary>
        private void SendData_Printer(string text)
        {
            SendData_Printer(Encoding.GetEncoding(EncodingType).GetBytes(text));
        }

        /// <summary>
        /// Calling it again when nothing is open does nothing, which is why Connect_Printer can
        /// call it unconditionally.
        /// </summary>
        private void Close_Printer()
        {
            if (printerClient != null)
                printerClient.Close();
            printerClient = null;
        }

        /// <summary>
        /// BringToFront is needed because several groups are shown at the same location (119,199)
        /// by comboBox_modechanged_SelectedIndexChanged, and the one just shown must sit on top.
        /// </summary>
        private void show_groupbox(GroupBox box, int x, int y)
        {
            box.Location = new Point(x, y);
            box.Visible = true;
            box.BringToFront();
        }

        /// <summary>
        /// Appends with no separator or newline; the hex toggle relies on this after clearing the
        /// box.
        /// </summary>
        private void RecAppendzpl(string text)
        {
            textBox_zplsend.AppendText(text);
        }

        /// <summary>
        /// Each string must be one base-16 byte: {"5E","58"} gives {0x5E,0x58}. A non-hex string
        /// throws FormatException and "100" throws OverflowException, which callers catch to reject
        /// the input.
        /// </summary>
        private byte[] HexStrToBytes(string[] hexStrings)
        {
            return Array.ConvertAll(hexStrings, pair => Convert.ToByte(pair, 16));
        }

        /// <summary>
        /// Converts hex pairs to bytes and decodes them with the given encoding; throws as
        /// HexStrToBytes does on a bad pair.
        /// </summary>
        private string HexStrToStr(string[] hexStrings, Encoding encoding)
        {
            return encoding.GetString(HexStrToBytes(hexStrings));
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // button42 has sent once already, so copies - 1 ticks send again and the next one stops.
            if (--printcont1 <= 0)
            {
                timer1.Stop();
                return;
            }
            // Each repeat opens its own connection and sends the bytes captured when button42 was
            // clicked, so edits made to the text box after the click do not change the repeats.
            // With copies 3, the ticks bring printcont1 to 2 (send), 1 (send) and 0 (stop), giving
            // three sends in all.
            if (Connect_Printer())
            {
                SendData_Printer(zplSendData);
                Close_Printer();
            }
        }

        /// <summary>
        /// Waits by polling the clock while pumping messages, so the window keeps painting and
        /// other handlers can run during the wait. Sleep(1) keeps the loop from spinning at full
        /// CPU.
        /// </summary>
        private void Delay(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Streams the response in 4096-byte blocks into the Languages folder, which the caller
        /// must create first. File.Create overwrites an existing file of the same name. Network and
        /// file errors propagate to the caller.
        /// </summary>
        private void HttpDownloadFile(string url, string fileName)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "Languages", fileName);
            progressBar_appdownload.Value = 0;
            using (System.Net.WebResponse response = System.Net.WebRequest.Create(url).GetResponse())
            using (Stream input = response.GetResponseStream())
            using (FileStream output = File.Create(path))
            {
                byte[] buffer = new byte[4096];
                long received = 0;
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    received += read;
                    // ContentLength is -1 when the server sends no length; then the bar stays at 0
                    // until the final assignment sets 100. With a known length, 8192 of 16384
                    // bytes gives 50.
                    if (response.ContentLength > 0)
                        progressBar_appdownload.Value = (int)Math.Min(100, received * 100 / response.ContentLength);
                    // Lets the progress bar repaint between blocks, since the download runs on the
                    // UI thread.
                    Application.DoEvents();
                }
            }
            progressBar_appdownload.Value = 100;
        }

        #region ZPL test print and fonts
        private void button_zplPrintTest_Click(object sender, EventArgs e)
        {
            if (g_is_chn)
                invaildWarn = "标签规格设置不正确！";
            else if (g_is_eng)
                invaildWarn = "Incorrect label specification settings！";

            // dpi holds dots per millimetre: 300 dpi is about 12 dots/mm and 203 dpi about 8. If
            // neither radio button is checked, dpi keeps its earlier value.
            if (radioButton_zpl300dpi.Checked)
                dpi = 12;
            else if (radioButton_zpl203dpi.Checked)
                dpi = 8;

            // 根据选择的dpi进行打印200和300，以兼容不同分辨率的打印机

            // A size entered in centimetres or inches is turned into millimetres first.
            double unit = radioButton_zplCM.Checked ? 10 : radioButton_zplINCH.Checked ? 25.4 : 1;

            int iwidth, iheight, icopy,itearshift;
            try
            {
                // Width and height, in millimetres after the unit above, are multiplied by dots per
                // millimetre, so a 60 mm label at 8 dpi becomes 480 dots and at 12 dpi becomes 720
                // dots. A non-numeric entry throws FormatException and stops here, before anything
                // reaches the printer.
                iwidth = (int)(Convert.ToInt32(textBox_zplWidth.Text.Trim()) * unit * dpi);
                // Convert.ToInt32 accepts whole numbers only, so a size such as 6.5 in centimetres
                // or inches is rejected with the warning rather than rounded.
                iheight = (int)(Convert.ToInt32(textBox_zplHeight.Text.Trim()) * unit * dpi);
                // Parsing the copy count here rejects a non-numeric entry before its raw text is
                // placed into ^PQ below.
                icopy = Convert.ToInt32(textBox_zplPrintTest.Text.Trim());
                itearshift = Convert.ToInt32(textBox_zplTearshift.Text.Trim());
            }
            catch (System.FormatException)
            {
                MessageBox.Show(invaildWarn, "Tips");
                return;
            }
            string line1 = "Printer Test!";
            string line2 = "Speed " + comboBox_zplSpeed.Text;
            string line3 = "Density " + comboBox_zplDensity.Text;
            string zpl_test;
            // Used by ^SN below as the serial field's starting value and increment, so copies are
            // numbered 0001, 0002 and so on.
            string savename = "0001";
            string formatnumber = "1";

            // ^XA opens the label format. ^CFD,40,20 sets font D, 40 dots high and 20 wide, as the
            // default for the text fields.
            zpl_test = "^XA" + CRLF;

            zpl_test += "^CFD,40,20";
            zpl_test += "^FO" + (5 * dpi).ToString() + "," + (5 * dpi).ToString();
            zpl_test += "^FD" + line1 + "^FS" + CRLF;
            // The second and third lines start a quarter of the label width in, at 15 mm and 25 mm
            // down. For a 60 mm label at 8 dots/mm: x = 480 / 4 = 120, y = 120 and 200.
            zpl_test += "^FO" + (iwidth / 4).ToString() + "," + (15 * dpi).ToString();
            zpl_test += "^FD" + line2 + "^FS" + CRLF;
            zpl_test += "^FO" + (iwidth / 4).ToString() + "," + (25 * dpi).ToString();
            zpl_test += "^FD" + line3 + "^FS" + CRLF;

            // Puts the serial number 8 mm left of centre and 8 mm above the bottom edge. For a 60
            // x 40 mm label at 8 dots/mm: x = 240 - 64 = 176 and y = 320 - 64 = 256. ^FWN,0 sets
            // normal orientation for it.
            zpl_test += "^FO" + (iwidth / 2 - dpi * 4 * 2).ToString() + "," + (iheight - 8 * dpi).ToString();
            zpl_test += "^FWN,0";
            zpl_test += "^SN" + savename + "," + formatnumber + ",Y^FS" + CRLF;
            zpl_test += "^FO" + (2 * dpi).ToString() + "," + (2 * dpi).ToString();
            // ^GB draws a frame starting 2 mm in from the corner and 4 mm smaller than the label,
            // leaving a 2 mm margin on every side. Its border is dpi dots (1 mm) thick and black,
            // with no rounding; for 480 x 320 dots it is 448 x 288.
            zpl_test += "^GB" + (iwidth - 4 * dpi).ToString() + "," + (iheight - 4 * dpi).ToString() + "," + dpi.ToString() + ",B,0";
            zpl_test += "^FS";

            // ^PQ quantity,pause,replicates,override: prints the entered number of labels with no
            // pause, one label per serial number, and no pause override.
            zpl_test += "^PQ" + textBox_zplPrintTest.Text.Trim() + ",0,1,N" + CRLF;
            zpl_test += "^XZ" + CRLF;

            if (Connect_Printer())
            {
                // ESC @ goes first on the same connection, then the ZPL text.
                SendData_Printer(cls);
                SendData_Printer(zpl_test);
                Close_Printer();
            }

        }

        private void button_zplSetThreshold_Click(object sender, EventArgs e)
        {
            // Fixed byte sequence sent as is after the initialise command; its bytes are not built
            // from any form input.
            byte[] zplset = new byte[] { 31, 27, 31, 108, 20, 21, 22, 22, 21, 20, 19 };
            if (Connect_Printer())
            {
                SendData_Printer(cls);
                SendData_Printer(zplset);
                Close_Printer();
            }
        }

        /// <summary>
        /// 波特率与dip开关的联动
        /// </summary>

        private void comboBox_dipBAUDIndexChanged(object sender, EventArgs e)
        {//下拉框对波特率显示的影响

            // Maps the DIP7/DIP8 switch pair onto the baud combo: on/off gives index 0, on/on 1,
            // off/off 2 and off/on 3. This is the inverse of
            // comboBox_dipBAUD_SelectedIndexChanged, so the switches and the combo always agree.
            if (checkBox_DIP7.Checked && !checkBox_DIP8.Checked)
            {
                comboBox_dipBAUD.SelectedIndex = 0;
            }
            else if (checkBox_DIP7.Checked && checkBox_DIP8.Checked)
            {
                comboBox_dipBAUD.SelectedIndex = 1;
            }
            else if (!checkBox_DIP7.Checked && !checkBox_DIP8.Checked)
            {
                comboBox_dipBAUD.SelectedIndex = 2;
            }
            else if (!checkBox_DIP7.Checked && checkBox_DIP8.Checked)
            {
                comboBox_dipBAUD.SelectedIndex = 3;
            }

        }

        /// <summary>
        /// Sets DIP7/DIP8 from the selected baud index using the same table as
        /// comboBox_dipBAUDIndexChanged. An index outside 0–3, such as -1 when nothing is selected,
        /// leaves the checkboxes unchanged.
        /// </summary>
        private void comboBox_dipBAUD_SelectedIndexChanged(object sender, EventArgs e)
        {//波特率显示的影响到下拉框的测试 --dip显示改变--波特率改变。

            if (comboBox_dipBAUD.SelectedIndex == 0)
            {
                checkBox_DIP7.Checked = true;
                checkBox_DIP8.Checked = false;
            }
            else if (comboBox_dipBAUD.SelectedIndex == 1)
            {
                checkBox_DIP7.Checked = true;
                checkBox_DIP8.Checked = true;
            }
            else if (comboBox_dipBAUD.SelectedIndex == 2)
            {
                checkBox_DIP7.Checked = false;
                checkBox_DIP8.Checked = false;
            }
            else if (comboBox_dipBAUD.SelectedIndex == 3)
            {
                checkBox_DIP7.Checked = false;
                checkBox_DIP8.Checked = true;
            }
        }



        private void button_deletcharacter_Click(object sender, EventArgs e)
        {
            ShowCustomInputDialog();
        }
        /// <summary>
        /// Builds a small modal dialog at run time to ask for a font file name, then sends a ZPL
        /// ^ID object-delete command for drive E:. Typing MYFONT.TTF sends ^XA^IDE:MYFONT.TTF^XZ.
        /// </summary>
        private void ShowCustomInputDialog()
        {
            string command = "^XA^IDE:";
            Form deletFontform = new Form();
            Label deletFontlabel = new Label();
            TextBox deletFontinputBox = new TextBox();
            Button deletFontokButton = new Button();

            // If neither language flag is set, the captions keep whatever values the fields
            // already hold.
            if (g_is_chn)
            {
                delFontTitle = "删除字体";
                delFontLable = "字体文件名";
                okbutton = "确认";
            }
            else if (g_is_eng)
            {
                delFontTitle = "Remove Font";
                delFontLable = "Font File Name";
                okbutton = "OK";
            }
            deletFontform.Text = delFontTitle;
            deletFontlabel.Text = delFontLable;
            deletFontokButton.Text = okbutton;
            // Only this button returns OK. Closing the dialog with the window's close box returns
            // Cancel, and nothing is sent.
            deletFontokButton.DialogResult = DialogResult.OK;
            deletFontlabel.Location = new System.Drawing.Point(10, 10);
            deletFontinputBox.Location = new System.Drawing.Point(35, 40);
            deletFontokButton.Location = new System.Drawing.Point(75, 70);
            deletFontinputBox.Width = 150;

            deletFontform.ClientSize = new System.Drawing.Size(220, 105);
            deletFontform.StartPosition = FormStartPosition.CenterParent;
            deletFontform.Controls.Add(deletFontlabel);
            deletFontform.Controls.Add(deletFontinputBox);
            deletFontform.Controls.Add(deletFontokButton);

            if (deletFontform.ShowDialog() == DialogResult.OK)
            {
                string input = deletFontinputBox.Text.Trim(); 
                command = command + input + "^XZ";
                if (Connect_Printer())
                {
                    SendData_Printer(cls);
                    SendData_Printer(command);
                    Close_Printer();
                }
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // on both the OK and the cancel path.
            deletFontform.Dispose();
        }

        private void button_printfontlist_Click(object sender, EventArgs e)
        {
            // ^WD with E:*.* asks the printer to print a directory listing of every object on
            // drive E:.
            string printfontlist = "^XA^WDE:*.*^XZ";
            if (Connect_Printer())
            {
                SendData_Printer(cls);
                SendData_Printer(printfontlist);
                Close_Printer();
            }
        }

        /// <summary>
        /// Uploads a font or other file with the ZPL ~DU command: a header "~DUE:name,size,"
        /// followed by the file contents as hex text. The whole file is read into memory before
        /// anything is sent.
        /// </summary>
        private void button_selectDownloadFont_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // One file is uploaded at a time.
            openFileDialog.Multiselect = false;
            openFileDialog.Title = selectFiles;
            openFileDialog.Filter = "TTF(*.TTF)|*.TTF|ZPL(*.ZPL)|*.ZPL|All File(*.*)|*.*";

            string fontindexheader = "~DUE:";
            string fontname, fontchangdu;
            // Bytes per chunk; each chunk goes out as twice as many hex characters (14336). A
            // 20000-byte file needs Ceiling(20000 / 7168) = 3 chunks of 7168, 7168 and 5664 bytes;
            // an empty file sends only the header.
            int blocksize = 7168;


            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fontlistcmd = "^XA^WDE:*.*^XZ";
                string fontpath = openFileDialog.FileName;
                FileInfo fileInfo = new FileInfo(fontpath);
                fontname = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
                fontchangdu = fileInfo.Length.ToString();

                byte[] fileData = File.ReadAllBytes(fontpath);
                int fileDataLength = fileData.Length;
                int numPackets = (int)Math.Ceiling((double)fileDataLength / blocksize);

                // The size field is the file length in bytes, not the length of the hex text that
                // follows. The name is the file name without its extension.
                fontindexheader = fontindexheader + fontname + "," + fontchangdu + ",";
                if (Connect_Printer())
                {
                    progressBar.Invoke(new MethodInvoker(() =>
                    {
                        progressBar.Value = 0;
                    }));

                    SendData_Printer(cls);
                    SendData_Printer(fontindexheader);

                    for (int i = 0; i < numPackets; i++)
                    {
                        int startIndex = i * blocksize;
                        int endIndex = Math.Min(startIndex + blocksize, fileDataLength);
                        byte[] packet = new byte[endIndex - startIndex];


                        Array.Copy(fileData, startIndex, packet, 0, packet.Length);
                        // BitConverter gives "1F-8B-…"; removing the dashes leaves the uppercase
                        // pairs "1F8B…" that ~DU expects.
                        string hexString = BitConverter.ToString(packet).Replace("-", "");
                        SendData_Printer(hexString);

                        progressBar.Invoke(new MethodInvoker(() =>
                        {
                            // Set before the next chunk is sent, so three chunks show 0, 33 and 66
                            // before the final 100 below.
                            progressBar.Value = 100 * i / numPackets;
                        }));
                    }
                    progressBar.Value = 100;
                    label_Zplfontstate.Visible = true;
                    // After the upload, the printer is sent the E: directory listing command, so
                    // it prints the list with the new file on it.
                    SendData_Printer(cls);
                    SendData_Printer(fontlistcmd);
                    Close_Printer();
                }
            }
        }

        #endregion

        /// <summary>
        /// Does nothing when g_has_languages is already set. Otherwise it asks to download the
        /// Chinese and English language files into the Languages folder and offers a restart.
        /// </summary>
        private void ToolStripMenuItem_Language_Switch_Click(object sender, EventArgs e)
        {
            if (g_has_languages)
                return;

            DialogResult result = MessageBox.Show("未检测到语言文件,确认是否下载?\r\n(No languages data,confirm to download?)", "提示(Tips)", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (result == DialogResult.OK)
            {
                try
                {
                    progressBar_appdownload.Visible = true;
                    // CreateDirectory does nothing if the folder already exists.
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Languages");
                    // Pumps messages briefly so the newly shown progress bar is painted before the
                    // blocking downloads start.
                    Delay(100);
                    HttpDownloadFile("https://downloads.example/SettingTools/Languages/Chinese.lng", "Chinese.lng");
                    HttpDownloadFile("https://downloads.example/SettingTools/Languages/English.lng", "English.lng");
                    DialogResult result2 = MessageBox.Show("已下载最新语言文件，确认是否重启软件?\r\n(Languages data downloaded,confirm to restart tool?)", "提示(Tips)", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (result2 == DialogResult.OK)
                    {
                        // Application.Restart closes this instance and starts a new one. The bar
                        // is hidden and reset only when the user declines the restart.
                        Application.Restart();
                    }
                    else
                    {
                        progressBar_appdownload.Value = 0;
                        progressBar_appdownload.Visible = false;
                    }

                }
                catch
                {
                    // Any exception from folder creation or either download ends up here,
                    // including file errors, under the network message.
                    MessageBox.Show("网络异常，无法下载!\r\n(Network error,please check!)");
                }
            }
        }



        #region ZPL

        private void button42_Click_1(object sender, EventArgs e)
        {
            //发送
            // The raw text is encoded with EncodingType. If the hex checkbox is on, the text box
            // holds space-separated hex pairs, and the bytes they stand for are sent; an entry
            // that is not a hex byte stops here, before anything reaches the printer.
            try
            {
                zplSendData = checkBox_zplhex.Checked
                    ? HexStrToBytes(textBox_zplsend.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    : System.Text.Encoding.GetEncoding(EncodingType).GetBytes(textBox_zplsend.Text);
            }
            catch
            {
                MessageBox.Show("十六进制数据不正确!\r\n(Incorrect hex data!)");
                return;
            }
            if (Connect_Printer())
            {
                SendData_Printer(zplSendData);
                Close_Printer();
            }

            // Repeats are sent by timer1_Tick every Interval milliseconds. printcont1 counts this
            // first send as well, so copies 1 stops on the first tick without sending again.
            timer1.Enabled = true;
            timer1.Interval = Convert.ToInt32(textBox_zplInterval.Text);
            printcont1 = Convert.ToInt32(textBox_zplCopies.Text);
            timer1.Start();
        }

        private void button41_Click_1(object sender, EventArgs e)
        {
            // Clears both the editor text and the shown file path.
            textBox_zplsend.Text = "";
            textBox_zplFilepath.Text = "";
        }

        /// <summary>
        /// Rewrites the text box in place when the hex checkbox is toggled: on turns the text into
        /// hex pairs, and off turns the pairs back into text. Both directions use Encoding.Default
        /// rather than EncodingType.
        /// </summary>
        private void checkBox_zplhex_CheckedChanged(object sender, EventArgs e)
        {
            string strSend = "";
            if (checkBox_zplhex.Checked)
            {
                byte[] bytes = System.Text.Encoding.Default.GetBytes(textBox_zplsend.Text);
                textBox_zplsend.Clear();
                for (int i = 0; i < bytes.Length; i++)
                    strSend += (bytes[i].ToString("X").PadLeft(2, '0') + " ");
                RecAppendzpl(strSend);
            }
            else
            {
                string hexText = textBox_zplsend.Text;

                try
                {
                    textBox_zplsend.Clear();
                    string[] hexStrings = hexText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    strSend = HexStrToStr(hexStrings, System.Text.Encoding.Default);
                    RecAppendzpl(strSend);
                }
                catch
                {
                    // A pair that is not valid hex throws, and the original hex text is put back
                    // instead of leaving the box empty.
                    textBox_zplsend.Text = hexText;
                }

            }
        }
        #endregion


        /// <summary>
        /// Refreshes the DIP checkbox captions on every tick so each shows the text for its current
        /// checked state in the current language. When neither language flag is set, the captions
        /// stay as they are. DIP7 and DIP8 get fixed captions, since their meaning comes from the
        /// baud combo.
        /// </summary>
        private void timer2_Tick_1(object sender, EventArgs e)
        {
            if (g_is_chn)
            {
                if (checkBox_DIP1.Checked)
                    checkBox_DIP1.Text = "1.关闭切刀";
                else
                    checkBox_DIP1.Text = "1.开启切刀";
            }
            else if (g_is_eng)
            {
                if (checkBox_DIP1.Checked)
                    checkBox_DIP1.Text = "1.Disable Cutter";
                else
                    checkBox_DIP1.Text = "1.Enable Cutter";
            }

            if (g_is_chn)
            {
                if (checkBox_DIP2.Checked)
                    checkBox_DIP2.Text = "2.关闭蜂鸣器";
                else
                    checkBox_DIP2.Text = "2.开启蜂鸣器";
            }
            else if (g_is_eng)
            {
                if (checkBox_DIP2.Checked)
                    checkBox_DIP2.Text = "2.Disable Buzzer";
                else
                    checkBox_DIP2.Text = "2.Enable Buzzer";
            }


            if (g_is_chn)
            {
                if (checkBox_DIP3.Checked)
                    checkBox_DIP3.Text = "3.打印浓度: 浓";
                else
                    checkBox_DIP3.Text = "3.打印浓度: 浅";
            }
            else if (g_is_eng)
            {
                if (checkBox_DIP3.Checked)
                    checkBox_DIP3.Text = "3.Density: Dark";
                else
                    checkBox_DIP3.Text = "3.Density: Light";
            }


            if (g_is_chn)
            {
                if (checkBox_DIP4.Checked)
                    checkBox_DIP4.Text = "4.单字节模式(英文)";
                else
                    checkBox_DIP4.Text = "4.双字节模式(中文)";
            }
            else if (g_is_eng)
            {
                if (checkBox_DIP4.Checked)
                    checkBox_DIP4.Text = "4.Byte Mode(ENG)";
                else
                    checkBox_DIP4.Text = "4.Word Mode(CHN)";
            }

            if (g_is_chn)
            {
                if (checkBox_DIP5.Checked)
                    checkBox_DIP5.Text = "5.每行字节数:48";
                else
                    checkBox_DIP5.Text = "5.每行字节数:42";
            }
            else if (g_is_eng)
            {
                if (checkBox_DIP5.Checked)
                    checkBox_DIP5.Text = "5.Chars Per Line:48";
                else
                    checkBox_DIP5.Text = "5.Chars Per Line:42";
            }

            if (g_is_chn)
            {
                if (checkBox_DIP6.Checked)
                    checkBox_DIP6.Text = "6.关闭切刀与钱箱(来单提醒）";
                else
                    checkBox_DIP6.Text = "6.开启切刀与钱箱(来单提醒）";
            }
            else if (g_is_eng)
            {
                if (checkBox_DIP6.Checked)
                    checkBox_DIP6.Text = "6.Disable CWD(PIT）";
                else
                    checkBox_DIP6.Text = "6.Enable CWD(PIT）";
            }

            if (g_is_chn)
            {
                checkBox_DIP7.Text = "7.波特率";
                checkBox_DIP8.Text = "8.波特率";
            }
            else if (g_is_eng)
            {
                checkBox_DIP7.Text = "7.Baudrate";
                checkBox_DIP8.Text = "8.Baudrate";
            }
        }

        /// <summary>
        /// 16x16字符设置-宽度
        /// </summary>
        private void textBox_width_TextChanged(object sender, EventArgs e)
        {
            // Values above 9999 are replaced with "9999" and the caret is moved to the end: typing
            // 12345 leaves 9999. Setting Text raises TextChanged again, but 9999 is in range, so
            // it stops there.
            if (textBox_width.Text.Length > 0)
            {
                if (int.TryParse(textBox_width.Text, out int number))
                {
                    if (number < 0 || number > 9999)
                    {
                        textBox_width.Text = "9999";
                        textBox_width.SelectionStart = textBox_width.Text.Length;
                    }
                }
            }
        }
        private void textBox_width_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace get through; any other typed character is discarded by
            // marking the key handled.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// 16x16字符设置-高度
        /// </summary>
        private void textBox_high_TextChanged(object sender, EventArgs e)
        {
            // Same 9999 cap and caret handling as textBox_width_TextChanged.
            if (textBox_high.Text.Length > 0)
            {
                if (int.TryParse(textBox_high.Text, out int number))
                {
                    if (number < 0 || number > 9999)
                    {
                        textBox_high.Text = "9999";
                        textBox_high.SelectionStart = textBox_high.Text.Length;
                    }
                }
            }
        }
        private void textBox_high_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same digit-and-backspace filter as textBox_width_KeyPress.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }


        private void button_gap_detection_Click(object sender, EventArgs e)
        {
            // Sends a fixed prefix, then one mode byte chosen by the combo, then the byte 22, as
            // three writes on one connection. If the combo index is neither 0 nor 1, the mode byte
            // stays 0.
            byte[] gap_detectionverification = new byte[] { 31, 27, 31, 118, 2, 3, 4, 9, 9, 9 };
            byte[] detection_mode = new byte[1];
            byte[] twentytwo = new byte[1];
            twentytwo[0] = 22;
            if (Connect_Printer())
            {
                if (comboBox_gap_detection.SelectedIndex == 0)
                {
                    detection_mode[0] = 120;
                }
                else if (comboBox_gap_detection.SelectedIndex == 1)
                {
                    detection_mode[0] = 135;
                }

                SendData_Printer(gap_detectionverification);
                SendData_Printer(detection_mode);
                SendData_Printer(twentytwo);

                Close_Printer();
            }
        }

        private void button_cutter_buzzes_Click(object sender, EventArgs e)
        { //切刀蜂鸣器的设置

            // Both sequences are the same except for their final byte (0x33 or 0x55). Combo index
            // 0 sends the first and index 1 the second. Any other index sends only the initialise
            // command.
            byte[] setthecutterandbuzzer = new byte[] { 0x1F, 0x1B, 0x1F, 0x72, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x33 };
            byte[] eraseallsetthecutterandbuzzer = new byte[] { 0x1F, 0x1B, 0x1F, 0x72, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x55 };

            if (Connect_Printer())
            {
                SendData_Printer(cls);
                switch (comboBox_cutter_buzzes.SelectedIndex)
                {
                    case 0:
                        SendData_Printer(setthecutterandbuzzer);
                        break;
                    case 1:
                        SendData_Printer(eraseallsetthecutterandbuzzer);
                        break;
                }

                Close_Printer();
            }
        }

        private void button_TSPL_restart_printer_Click(object sender, EventArgs e)
        {
            // Sent without the initialise command first.
            byte[] restart_printer = new byte[] { 0x1F, 0x1B, 0x1F, 0xBB, 0x11, 0x12, 0x13, 0x13, 0x12, 0x11, 0x66 };

            if (Connect_Printer())
            {
                SendData_Printer(restart_printer);
                Close_Printer();
                // The success message means only that the bytes were written; no reply is read
                // from the printer.
                MessageBox.Show(successSet, successSettitle, MessageBoxButtons.OK);
            }
        }
        private void button_ESC_restart_printer_Click(object sender, EventArgs e)
        {

            // Unlike the TSPL variant, this one is preceded by ESC @.
            byte[] restart_printer = new byte[] { 0x1F, 0x1B, 0x1F, 0x91, 0x00, 0x49, 0x52 };
            if (Connect_Printer())
            {
                SendData_Printer(cls);
                SendData_Printer(restart_printer);
                Close_Printer();
                MessageBox.Show(successSet, successSettitle, MessageBoxButtons.OK);
            }
        }


        private void button_star_instruction_Click(object sender, EventArgs e)
        {//星指令
            // Same layout as the cutter and buzzer handler: index 0 sends the sequence ending 0x55
            // and index 1 the one ending 0x33.
            byte[] starsetthecutterandbuzzer = new byte[] { 0x1F, 0x1B, 0x1F, 0xDC, 0x10, 0x11, 0x12, 0x15, 0x16, 0x17, 0x55 };
            byte[] stareraseallsetthecutterandbuzzer = new byte[] { 0x1F, 0x1B, 0x1F, 0xDC, 0x10, 0x11, 0x12, 0x15, 0x16, 0x17, 0x33 };

            if (Connect_Printer())
            {
                SendData_Printer(cls);
                switch (comboBox_star_instruction.SelectedIndex)
                {
                    case 0:
                        SendData_Printer(starsetthecutterandbuzzer);
                        break;
                    case 1:
                        SendData_Printer(stareraseallsetthecutterandbuzzer);
                        break;
                }

                Close_Printer();
            }
        }


        private void button_DHCP_setting_Click(object sender, EventArgs e)
        {
            //DHCP设置
            byte[] DHCP_command = new byte[] { 0x1F, 0x1B, 0x1F, 0x10, 0x13, 0x14, 0x15, 0x19, 0x18, 0x17 };
            // One byte chosen by the combo: 0x44 for index 0 and 0x11 for index 1, or 0 for any
            // other index. It is sent right after the fixed command, with no initialise first.
            byte[] acquisition_method = new byte[1];

            if (Connect_Printer())
            {
                if (comboBox_DHCP_setting.SelectedIndex == 0)
                {
                    acquisition_method[0] = 0x44;
                }
                else if (comboBox_DHCP_setting.SelectedIndex == 1)
                {
                    acquisition_method[0] = 0x11;
                }

                SendData_Printer(DHCP_command);
                SendData_Printer(acquisition_method);

                Close_Printer();
            }
        }

        private void button__same_segment_subnet_mask_Click(object sender, EventArgs e)
        {
            byte[] subnetmask = new byte[] { 0x1F, 0x1B, 0x1F, 0x91, 0x00, 0x49, 0x45 };
            string[] parts = ipAddressControl_same_segment_subnet_mask.Text.Split('.');
            byte[] subnetmask_data = new byte[4];

            subnetmask_data[0] = byte.Parse(parts[0]);
            subnetmask_data[1] = byte.Parse(parts[1]);
            subnetmask_data[2] = byte.Parse(parts[2]);
            subnetmask_data[3] = byte.Parse(parts[3]);

            if (Connect_Printer())
            {
                SendData_Printer(cls);
                // Sent as ESC @, then the 7-byte prefix, then the four octets.
                SendData_Printer(subnetmask);
                SendData_Printer(subnetmask_data);

                Close_Printer();
            }
        }

        private void button__same_segment_gateway_Click(object sender, EventArgs e)
        {
            // Same layout as the subnet mask handler; only the last prefix byte differs (0x46
            // rather than 0x45).
            byte[] gateway = new byte[] { 0x1F, 0x1B, 0x1F, 0x91, 0x00, 0x49, 0x46 };
            string[] parts = ipAddressControl_same_segment_gateway.Text.Split('.');
            byte[] gateway_data = new byte[4];


            gateway_data[0] = byte.Parse(parts[0]);
            gateway_data[1] = byte.Parse(parts[1]);
            gateway_data[2] = byte.Parse(parts[2]);
            gateway_data[3] = byte.Parse(parts[3]);

            if (Connect_Printer())
            {
                SendData_Printer(cls);
                SendData_Printer(gateway);
                SendData_Printer(gateway_data);

                Close_Printer();
            }
        }

        private void button_Bluetooth_name_Click(object sender, EventArgs e)
        {
            // Message layout: the fixed prefix, the classic name, then, when a BLE name is
            // entered, ';' (0x3B) and the BLE name, and finally a 0x00 terminator. Names "P1" and
            // "B1" give … 50 31 3B 42 31 00.
            byte[] command = new byte[] { 0x1F, 0x1B, 0x1F, 0xA4, 0x11, 0x12, 0x13, 0x88, 0x77, 0x66 };
            // Encoding.ASCII replaces any non-ASCII character with '?', so names reach the printer
            // as 7-bit text.
            byte[] classicName = System.Text.Encoding.ASCII.GetBytes(textBox_sppBluetooth_name.Text);
            byte[] bleName = System.Text.Encoding.ASCII.GetBytes(textBox_bleBluetooth_name.Text);


            byte[] separator = new byte[1];
            byte[] terminator = new byte[1];

            separator[0] = 0x3b;
            terminator[0] = 0x00;

            if (Connect_Printer())
            {
                if (textBox_bleBluetooth_name.TextLength == 0)
                {
                    SendData_Printer(command);
                    SendData_Printer(classicName);
                    SendData_Printer(terminator);
                    Close_Printer();
                }
                else
                {
                    SendData_Printer(command);
                    SendData_Printer(classicName);
                    SendData_Printer(separator);
                    SendData_Printer(bleName);
                    SendData_Printer(terminator);
                    Close_Printer();
                }
            }
        }

        private void button_pincode_Click(object sender, EventArgs e)
        { //四位数字
            // Picks the two warning texts for the current language before validating.
            if (g_is_chn)
            {
                contentNull = "请输入内容";
                contentInvaild = "请输入四位数字";
            }
            else if (g_is_eng)
            {
                contentNull = "Please enter the content";
                contentInvaild = "Please enter 4 digits";
            }


            // The connection is opened before validation, so each rejection path closes it before
            // returning.
            if (Connect_Printer())
            {
                byte[] sendData = System.Text.Encoding.Default.GetBytes(textBox_pincode.Text);

                if (textBox_pincode.TextLength == 0)
                {
                    MessageBox.Show(contentNull);

                    Close_Printer();
                    return;
                }
                if (textBox_pincode.TextLength != 4)
                {
                    MessageBox.Show(contentInvaild);

                    Close_Printer();
                    return;
                }
                else
                {
                    for (int i = 0; i < sendData.Length; i++)
                    {
                        // Each byte must be an ASCII digit '0' to '9' (48 to 57), so "12a4" is
                        // rejected at 'a'.
                        if (sendData[i] < 48 || sendData[i] > 57)
                        {
                            MessageBox.Show(contentInvaild);
                            Close_Printer();  // 停止发送数据
                            return;      // 停止循环
                        }
                    }

                    byte[] command = new byte[] { 0x1F, 0x1B, 0x1F, 0xB1, 0x02, 0x03, 0x04 };
                    SendData_Printer(command);
                    SendData_Printer(sendData);
                    Close_Printer();
                }
            }
        }
        /// <summary>
        /// Builds three 11-byte messages, each a 7-byte prefix plus four octets, for the IP
        /// address, subnet mask and gateway. They are joined into one 33-byte buffer and sent in a
        /// single write, with no initialise first. The new IP comes from ipAddressControl2, while
        /// the connection still goes to the current address in ipAddressControl1.
        /// </summary>
        private void button_one_click_setup_ALLIP_Click(object sender, EventArgs e)
        {//一键设置IP

            #region//IP


            byte[] ip_command = new byte[] { 0x1F, 0x1B, 0x1F, 0x91, 0x00, 0x49, 0x50 };
            string[] ip_parts = ipAddressControl2.Text.Split('.');
            byte[] ip_address_data = new byte[4];
            ip_address_data[0] = byte.Parse(ip_parts[0]);
            ip_address_data[1] = byte.Parse(ip_parts[1]);
            ip_address_data[2] = byte.Parse(ip_parts[2]);
            ip_address_data[3] = byte.Parse(ip_parts[3]);
            byte[] ip = new byte[ip_command.Length + ip_address_data.Length];
            Array.Copy(ip_command, 0, ip, 0, ip_command.Length);
            Array.Copy(ip_address_data, 0, ip, ip_command.Length, ip_address_data.Length);

            #endregion
            #region//子网掩码


            // Same prefix and octet handling as button__same_segment_subnet_mask_Click.
            byte[] subnetmask_command = new byte[] { 0x1F, 0x1B, 0x1F, 0x91, 0x00, 0x49, 0x45 };
            string[] subnetmask_parts = ipAddressControl_same_segment_subnet_mask.Text.Split('.');
            byte[] subnetmask_data = new byte[4];

            subnetmask_data[0] = byte.Parse(subnetmask_parts[0]);
            subnetmask_data[1] = byte.Parse(subnetmask_parts[1]);
            subnetmask_data[2] = byte.Parse(subnetmask_parts[2]);
            subnetmask_data[3] = byte.Parse(subnetmask_parts[3]);
            byte[] subnetMask = new byte[subnetmask_command.Length + subnetmask_data.Length];
            Array.Copy(subnetmask_command, 0, subnetMask, 0, subnetmask_command.Length);
            Array.Copy(subnetmask_data, 0, subnetMask, subnetmask_command.Length, subnetmask_data.Length);
            #endregion
            #region//网关



            // Same prefix and octet handling as button__same_segment_gateway_Click.
            byte[] gateway_command = new byte[] { 0x1F, 0x1B, 0x1F, 0x91, 0x00, 0x49, 0x46 };
            string[] gateway_parts = ipAddressControl_same_segment_gateway.Text.Split('.');
            byte[] gateway_data = new byte[4];

            gateway_data[0] = byte.Parse(gateway_parts[0]);
            gateway_data[1] = byte.Parse(gateway_parts[1]);
            gateway_data[2] = byte.Parse(gateway_parts[2]);
            gateway_data[3] = byte.Parse(gateway_parts[3]);

            byte[] gateway = new byte[gateway_command.Length + gateway_data.Length];
            Array.Copy(gateway_command, 0, gateway, 0, gateway_command.Length);
            Array.Copy(gateway_data, 0, gateway, gateway_command.Length, gateway_data.Length);

            #endregion


            // Order in the buffer is IP, then subnet mask, then gateway.
            byte[] combinedData = new byte[ip.Length + subnetMask.Length + gateway.Length];
            Array.Copy(ip, 0, combinedData, 0, ip.Length);
            Array.Copy(subnetMask, 0, combinedData, ip.Length, subnetMask.Length);
            Array.Copy(gateway, 0, combinedData, ip.Length + subnetMask.Length, gateway.Length);

            if (Connect_Printer())
            {
                SendData_Printer(combinedData);
                Close_Printer();
            }

        }

        /// <summary>
        /// Switches the settings area between the ESC, TSPL and ZPL groups (indexes 0, 1 and 2).
        /// The chosen group is placed at (119,199) with the function selector at (18,199) on top,
        /// the mode flags are set, and the status label is reset to the localised "unknown".
        /// </summary>
        private void comboBox_modechanged_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (g_is_chn)
            {
                statusLabel = "未知";
            }
            else if (g_is_eng)
            {
                statusLabel = "unknown";
            }
            if (comboBox_modechanged.SelectedIndex == 0)
            {
                show_groupbox(groupBox_basicfunction, 119, 199);
                show_groupbox(groupBox_function_select, 18, 199);
                gb_is_esc = true;
                gb_is_tspl = false;
                label94_printer_state.Text = statusLabel;
                comboBox_esc.Enabled = true;
                groupBox24_fanhui.Visible = true;
            }
            else if (comboBox_modechanged.SelectedIndex == 1)
            {


                show_groupbox(tspl_basic_set, 119, 199);
                show_groupbox(groupBox_function_select, 18, 199);
                gb_is_esc = false;
                gb_is_tspl = true;
                label94_printer_state.Text = statusLabel;
                comboBox_esc.Enabled = false;
                groupBox24_fanhui.Visible = true;
            }
            else if (comboBox_modechanged.SelectedIndex == 2)
            {
                show_groupbox(groupBox_zpl, 119, 199);
                show_groupbox(groupBox_function_select, 18, 199);
                gb_is_esc = false;
                gb_is_tspl = false;
                gb_is_zpl = true;
                label94_printer_state.Text = statusLabel;
                comboBox_esc.Enabled = false;
                // The return group is shown for ESC and TSPL but hidden in ZPL mode.
                groupBox24_fanhui.Visible = false;
            }
        }

        /// <summary>
        /// Relabels the width and height fields with the chosen unit in the current language.
        /// Switching to cm or mm clears both entries, while switching to inches keeps them.
        /// button_zplPrintTest_Click converts the entries using the same radio buttons.
        /// </summary>
        private void selectUnit(object sender, EventArgs e)
        {
            if (radioButton_zplCM.Checked)
            {
                if (g_is_chn)
                {
                    label_zplHeight.Text = "标签高度（cm）:";
                    label_zplWidth.Text = "标签宽度（cm）:";
                }
                else if (g_is_eng)
                {
                    label_zplHeight.Text = "Label Height(cm):";
                    label_zplWidth.Text = "Label Width(cm):";
                }
                textBox_zplWidth.Text = "";
                textBox_zplHeight.Text = "";
            }
            else if (radioButton_zplINCH.Checked)
            {
                if (g_is_chn)
                {
                    label_zplHeight.Text = "标签高度（inch）:";
                    label_zplWidth.Text = "标签宽度（inch）:";
                }
                else if (g_is_eng)
                {
                    label_zplHeight.Text = "Label Height(inch):";
                    label_zplWidth.Text = "Label Width(inch):";
                }
            }
            else if (radioButton_zplMM.Checked)
            {
                if (g_is_chn)
                {
                    label_zplHeight.Text = "标签高度（mm）:";
                    label_zplWidth.Text = "标签宽度（mm）:";
                }
                else if (g_is_eng)
                {
                    label_zplHeight.Text = "Label Height(mm):";
                    label_zplWidth.Text = "Label Width(mm):";
                }
                textBox_zplWidth.Text = "";
                textBox_zplHeight.Text = "";
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components container before the base form releases its
            // own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
