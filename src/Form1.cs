/*
 * Sets up a printer settings window and puts every drop-down list and DIP switch label into
 * Chinese or English. The constructor picks the language from the current UI culture. It also
 * records whether a Languages folder beside the executable holds any .lng file, and then calls
 * refreshcombobox. refreshcombobox first calls cleancombobox to empty the lists it fills, then
 * adds one language's item texts and selects each list's default entry, usually with the
 * DropDownList style. It also stores that language's message strings in fields and labels the DIP
 * switch check boxes from their current Checked state. Every control comes from
 * InitializeComponent, so that call has to run before anything here touches one.
 */
using IPAddressControlLib;
using RestSharp;
using RestSharp.Serialization.Json;
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Threading;
using System.Web.UI;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using MessageBox = System.Windows.Forms.MessageBox;
using TrackBar = System.Windows.Forms.TrackBar;

namespace PTtestDemo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The constructor sets exactly one of g_is_chn and g_is_eng to true, and refreshcombobox
        /// tests g_is_chn first. g_has_languages is true only when the Languages folder exists and
        /// holds at least one .lng file directly inside it.
        /// </summary>
        private bool g_is_chn, g_is_eng, g_has_languages;
        private bool gb_is_esc, gb_is_tspl, gb_is_zpl;
        /// <summary>
        /// refreshcombobox sets all seven of these strings in both language branches, so after the
        /// constructor they hold text in the chosen language. Each title and its message are set as
        /// a pair, such as outRange with outRangeTitle.
        /// </summary>
        private string selectFiles, successSet, successSettitle, bmpTitle, bmpContent, outRange, outRangeTitle;
        private string invaildWarn, delFontTitle, delFontLable, okbutton, contentNull, contentInvaild, statusLabel;
        private int printcont1;
        // The bytes button42 sent, which timer1 sends again.
        private byte[] zplSendData;
        // Dots per millimetre: 8 for a 203 dpi head, 12 for 300 dpi.
        private int dpi = 8;

        /// <summary>
        /// The order matters. InitializeComponent creates the controls, then the language flags are
        /// set, and only then does refreshcombobox read both. Calling refreshcombobox earlier would
        /// reach controls that do not exist yet.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            // TwoLetterISOLanguageName is "zh" for every Chinese culture, such as zh-CN or zh-TW.
            // Any other culture, for example "de" or "ja", falls through to English.
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh")
                g_is_chn = true;
            else
                g_is_eng = true;
            // BaseDirectory ends with a directory separator, so appending the folder name directly
            // gives a path such as C:\App\Languages.
            string languages = AppDomain.CurrentDomain.BaseDirectory + "Languages";
            // The && short-circuits, so GetFiles runs only when the folder exists; GetFiles on a
            // missing folder would throw. The *.lng search looks only at the folder's top level,
            // not its subfolders.
            g_has_languages = System.IO.Directory.Exists(languages) && System.IO.Directory.GetFiles(languages, "*.lng").Length > 0;
            // This runs once here. refreshcombobox clears before it fills, so calling it again
            // later would rebuild the lists rather than append to them.
            refreshcombobox();
        }

        /// <summary>
        /// Empties exactly the lists that refreshcombobox fills with Items.Add.
        /// </summary>
        private void cleancombobox()
        {
            // The order of this array does not matter, since each list is cleared independently.
            // Any list that refreshcombobox starts filling with Items.Add has to be added here
            // too, or a second refresh would leave duplicate entries in it.
            ComboBox[] filled = { comboBox_esc, comboBox_LEDSetting, comboBox_PECopy, comboBox_PrintDirection,
                comboBox_cutter_buzzes, comboBox_modechanged, comboBox1_demoo, comboBox1_demo, comboBox_AutoDisconnect,
                comboBox_FontB, comboBoxMACAddress, comboBox_SetQRCode, comboBox_DHCPMode, comboBox_USBSerialNUM,
                comboBox_ResetFunction, comboBox2_usb, comboBox_gap_detection, comboBox_DHCP_setting, comboBox1_direction,
                comboBox__sensor_sensitivity_select, comboBox__prevent_Sticky_paper, comboBox_reprint, comboBox2_printcount,
                comboBox_PrintWidth, comboBox1_directio, comboBox_zplPrintmode, comboBox_zplPaperType, comboBox_zplDirect,
                comboBox_TearFunc };
            // After Clear a list has no items and no selection, so every SelectedIndex must be set
            // again once the items are back.
            foreach (ComboBox box in filled)
                box.Items.Clear();
        }

        /// <summary>
        /// Clears the lists, then runs one of two branches that mirror each other. Each branch adds
        /// items in a fixed order and selects defaults by position. Indexes must therefore match
        /// across both languages. For example, index 0 of comboBox_modechanged is the ESC mode in
        /// both "票据(ESC)" and "Receipt(ESC)".
        /// </summary>
        private void refreshcombobox() 
        {
            // Without this clear, each call would append a second copy of every item. The
            // index-based defaults would still select the first copy, but every list would show
            // doubled entries.
            cleancombobox();
            // Only one branch runs, because the constructor sets exactly one flag. If neither flag
            // were set, no list would be filled and no default would be selected.
            if (g_is_chn)
            {
                // The four status entries sit at indexes 0 to 3, in the same order as the English
                // branch, and index 0 is selected near the end of this branch.
                comboBox_esc.Items.Add("打印机状态：");
                comboBox_esc.Items.Add("脱机状态：");
                comboBox_esc.Items.Add("切刀状态：");
                comboBox_esc.Items.Add("错误状态：");

                selectFiles = "请选择文件";


                comboBox_LEDSetting.Items.Add("带L");
                comboBox_LEDSetting.Items.Add("不带L");

                comboBox_PECopy.Items.Add("打开");
                comboBox_PECopy.Items.Add("关闭");

                comboBox_PrintDirection.Items.Add("正向");
                comboBox_PrintDirection.Items.Add("反向");

                comboBox_cutter_buzzes.Items.Add("打开");
                comboBox_cutter_buzzes.Items.Add("关闭");

                // The order is ESC, TSPL, ZPL at indexes 0, 1 and 2, the same as the English
                // entries. This list gets a SelectedIndex in this method but no DropDownStyle, so
                // it keeps the style set in the designer.
                comboBox_modechanged.Items.Add("票据(ESC)");
                comboBox_modechanged.Items.Add("标签(TSPL)");
                comboBox_modechanged.Items.Add("斑马(ZPL)");
                // The two mode-switch lists hold the same pair in opposite order. Index 0 of
                // comboBox1_demoo is receipt-to-label, while index 0 of comboBox1_demo is
                // label-to-receipt, so the same index means opposite choices.
                comboBox1_demoo.Items.Add("票据切标签");
                comboBox1_demoo.Items.Add("标签切票据");
                comboBox1_demo.Items.Add("标签切票据");
                comboBox1_demo.Items.Add("票据切标签");

                // Index 0 is off and each index from 1 to 5 matches its minutes. For example,
                // index 3 is "打开 - 3min", which is three minutes.
                comboBox_AutoDisconnect.Items.Add("关闭");
                comboBox_AutoDisconnect.Items.Add("打开 - 1min");
                comboBox_AutoDisconnect.Items.Add("打开 - 2min");
                comboBox_AutoDisconnect.Items.Add("打开 - 3min");
                comboBox_AutoDisconnect.Items.Add("打开 - 4min");
                comboBox_AutoDisconnect.Items.Add("打开 - 5min");

                comboBox_FontB.Items.Add("支持");
                comboBox_FontB.Items.Add("不支持");

                comboBoxMACAddress.Items.Add("十六进制");
                comboBoxMACAddress.Items.Add("十进制");

                comboBox_SetQRCode.Items.Add("有效");
                comboBox_SetQRCode.Items.Add("无效");

                // Index 0 is static and indexes 1 to 3 are the numbered modes, matching "Static"
                // and "DHCP 1" to "DHCP 3" in English.
                comboBox_DHCPMode.Items.Add("静态DHCP");
                comboBox_DHCPMode.Items.Add("模式1");
                comboBox_DHCPMode.Items.Add("模式2");
                comboBox_DHCPMode.Items.Add("模式3");

                comboBox_USBSerialNUM.Items.Add("固定");
                comboBox_USBSerialNUM.Items.Add("不固定");

                successSet = "设置成功";
                successSettitle = "提示";

                bmpTitle = "提示";
                bmpContent = "请选择图片";

                // The message gives the range -120 to 120. This method only stores the text and
                // makes no range check itself.
                outRange = "超出范围！（有效范围：-120-120）";
                outRangeTitle = "提示";

                comboBox_ResetFunction.Items.Add("启用");
                comboBox_ResetFunction.Items.Add("禁用");

                comboBox2_usb.Items.Add("开");
                comboBox2_usb.Items.Add("关");
                comboBox_gap_detection.Items.Add("开启");
                comboBox_gap_detection.Items.Add("关闭");

                comboBox_DHCP_setting.Items.Add("开启");
                comboBox_DHCP_setting.Items.Add("关闭");

                // Index 0 is the default setting and indexes 1 to 4 are the four direction pairs.
                // comboBox1_directio below gets the same five entries.
                comboBox1_direction.Items.Add("默认设置");
                comboBox1_direction.Items.Add("direction 0,0");
                comboBox1_direction.Items.Add("direction 0,1");
                comboBox1_direction.Items.Add("direction 1,0");
                comboBox1_direction.Items.Add("direction 1,1");

                comboBox__sensor_sensitivity_select.Items.Add("高");
                comboBox__sensor_sensitivity_select.Items.Add("普通");

                // Index 0 is OFF and indexes 1 to 3 are that many minutes, the same as the English
                // "1min" to "3min".
                comboBox__prevent_Sticky_paper.Items.Add("OFF");
                comboBox__prevent_Sticky_paper.Items.Add("1分钟");
                comboBox__prevent_Sticky_paper.Items.Add("2分钟");
                comboBox__prevent_Sticky_paper.Items.Add("3分钟");

                // Three entries at indexes 0 to 2, in the same order as the English "Permanent
                // Disable", "Permanent Enable" and "Not locked".
                comboBox_reprint.Items.Add("锁定关闭");
                comboBox_reprint.Items.Add("锁定开启");
                comboBox_reprint.Items.Add("不锁定");

                comboBox2_printcount.Items.Add("默认设置");
                comboBox2_printcount.Items.Add("锁定1份");
                // The widths are stored as strings, "80" at index 0 and "58" at index 1. Anything
                // that reads them gets text, not numbers.
                comboBox_PrintWidth.Items.Add("80");
                comboBox_PrintWidth.Items.Add("58");

                comboBox1_directio.Items.Add("默认设置");
                comboBox1_directio.Items.Add("direction 0,0");
                comboBox1_directio.Items.Add("direction 0,1");
                comboBox1_directio.Items.Add("direction 1,0");
                comboBox1_directio.Items.Add("direction 1,1");

                // The ZPL lists keep the same order in both languages. For example, print mode has
                // direct thermal at 0 and thermal transfer at 1, and tear function has four
                // entries from tear off at 0 to cutter at 3.
                comboBox_zplPrintmode.Items.Add("热敏");
                comboBox_zplPrintmode.Items.Add("热转印");
                comboBox_zplPaperType.Items.Add("连续纸");
                comboBox_zplPaperType.Items.Add("黑标纸");
                comboBox_zplPaperType.Items.Add("间隙纸");
                comboBox_zplDirect.Items.Add("默认方向");
                comboBox_zplDirect.Items.Add("旋转180°");
                comboBox_TearFunc.Items.Add("撕离");
                comboBox_TearFunc.Items.Add("剥离");
                comboBox_TearFunc.Items.Add("退回");
                comboBox_TearFunc.Items.Add("切刀");
                // The size and position of this list differ by language: 72 wide at (113, 22)
                // here, and 117 wide at (68, 22) in the English branch, where the item texts are
                // longer.
                comboBox_zplPrintmode.Width = 72;
                comboBox_zplPrintmode.Height = 23;
                // Setting SelectedIndex after Clear changes it from -1 to 0, which raises
                // SelectedIndexChanged for any handler attached to this list.
                comboBox_zplPrintmode.SelectedIndex = 0;
                // DropDownList makes the text box read-only, so the user can pick only one of the
                // listed entries.
                comboBox_zplPrintmode.DropDownStyle = ComboBoxStyle.DropDownList;

                comboBox_zplPaperType.SelectedIndex = 0;
                comboBox_zplPaperType.DropDownStyle = ComboBoxStyle.DropDownList;

                // This list is not filled in this method, so index 0 depends on items that are
                // already in it.
                comboBox_zplSpeed.SelectedIndex = 0;
                comboBox_zplSpeed.DropDownStyle = ComboBoxStyle.DropDownList;

                comboBox_zplDirect.SelectedIndex = 0;
                comboBox_zplDirect.DropDownStyle = ComboBoxStyle.DropDownList;

                // Index 6 needs at least seven items in this list. A smaller list would make the
                // SelectedIndex setter throw ArgumentOutOfRangeException.
                comboBox_zplDensity.SelectedIndex = 6;
                comboBox_zplDensity.DropDownStyle = ComboBoxStyle.DropDownList;

                comboBox_TearFunc.SelectedIndex = 0;
                comboBox_TearFunc.DropDownStyle = ComboBoxStyle.DropDownList;

                // This label is moved along with the print mode list so both stay lined up for the
                // Chinese layout. The English branch uses (244, 309).
                label_zplPrintTest.Location = new Point(310, 309);
                comboBox_zplPrintmode.Location = new Point(113, 22);

                comboBox1_demo.SelectedIndex = 0;
                comboBox1_demo.DropDownStyle = ComboBoxStyle.DropDownList;
                // comboBox__First_test, comboBox__first_detection, comboBox_heibiao and
                // comboBox__line_fade are not filled in this method, so their index-0 defaults rely
                // on items already present in each list.
                comboBox__First_test.SelectedIndex = 0;
                comboBox__First_test.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox__prevent_Sticky_paper.SelectedIndex = 0;
                comboBox__prevent_Sticky_paper.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox__first_detection.SelectedIndex = 0;
                comboBox__first_detection.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox__sensor_sensitivity_select.SelectedIndex = 0;
                comboBox__sensor_sensitivity_select.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_heibiao.SelectedIndex = 0;
                comboBox_heibiao.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox__line_fade.SelectedIndex = 0;
                comboBox__line_fade.DropDownStyle = ComboBoxStyle.DropDownList;
                // Index 3 needs at least four items in this list, which this method does not fill.
                // The same holds for comboBox_speed further down.
                comboBox_speed_select.SelectedIndex = 3;
                comboBox_speed_select.DropDownStyle = ComboBoxStyle.DropDownList;
                // As with the ZPL density list, index 6 needs at least seven items.
                comboBox_density_select.SelectedIndex = 6;
                comboBox_density_select.DropDownStyle = ComboBoxStyle.DropDownList;
                // These two lines are in the opposite order from the rest: the style is set first,
                // then the index. Either order gives the same end state.
                comboBox4.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox4.SelectedIndex = 0;
                comboBox1_directio.SelectedIndex = 0;
                comboBox1_directio.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox2_usb.SelectedIndex = 0;
                comboBox2_usb.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox__Wristband_sensitivity.SelectedIndex = 0;
                comboBox__Wristband_sensitivity.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_lock_density.SelectedIndex = 0;
                comboBox_lock_density.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox7.SelectedIndex = 0;
                comboBox7.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox1_direction.SelectedIndex = 0;
                comboBox1_direction.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox8.SelectedIndex = 0;
                comboBox8.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox1_demoo.SelectedIndex = 0;
                comboBox1_demoo.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_modechanged.SelectedIndex = 0;
                // Both lists get their DropDownList style only at the end of this branch. In the
                // English branch that happens right after comboBox_speed.
                comboBox2_printcount.SelectedIndex = 0;
                comboBox_reprint.SelectedIndex = 0;
                comboBox_esc.SelectedIndex = 0;
                comboBox_esc.DropDownStyle = ComboBoxStyle.DropDownList;
                // The language list defaults to index 0 here and to index 1 in the English branch.
                // It is the only default in this method that differs by language.
                comboBox_SetLanguage.SelectedIndex = 0;
                comboBox_SetLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_PECopy.SelectedIndex = 0;
                comboBox_PECopy.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_density.SelectedIndex = 0;
                comboBox_density.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_LEDSetting.SelectedIndex = 0;
                comboBox_LEDSetting.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_SetCodepage.SelectedIndex = 0;
                comboBox_SetCodepage.DropDownStyle = ComboBoxStyle.DropDownList;
                // This list and comboBox_beep_times below get a SelectedIndex but no DropDownStyle
                // in either branch, so they keep their designer style.
                comboBox_ips_fm1.SelectedIndex = 0;
                comboBox_speed.SelectedIndex = 3;
                comboBox_speed.DropDownStyle = ComboBoxStyle.DropDownList;
                
                comboBox_beep_times.SelectedIndex = 0;
                comboBox_AutoDisconnect.SelectedIndex = 0;
                comboBox_AutoDisconnect.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox14.SelectedIndex = 0;
                comboBox14.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox15.SelectedIndex = 0;
                comboBox15.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox16.SelectedIndex = 0;
                comboBox16.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_Connection.SelectedIndex = 0;
                comboBox_Connection.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_LANSpeed.SelectedIndex = 0;
                comboBox_LANSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_USBMode.SelectedIndex = 0;
                comboBox_USBMode.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_USBSerialNUM.SelectedIndex = 0;
                comboBox_USBSerialNUM.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_FontB.SelectedIndex = 0;
                comboBox_FontB.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBoxMACAddress.SelectedIndex = 0;
                comboBoxMACAddress.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_SetQRCode.SelectedIndex = 0;
                comboBox_SetQRCode.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_DHCPMode.SelectedIndex = 0;
                comboBox_DHCPMode.DropDownStyle = ComboBoxStyle.DropDownList;
                // Index 2 is the default code page in both languages, so this list needs at least
                // three items.
                comboBox_PrintCodepage.SelectedIndex = 2;
                comboBox_PrintCodepage.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_PrintWidth.SelectedIndex = 0;
                comboBox_PrintWidth.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_PrintDirection.SelectedIndex = 0;
                comboBox_PrintDirection.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_cutter_buzzes.SelectedIndex = 0;
                comboBox_cutter_buzzes.DropDownStyle = ComboBoxStyle.DropDownList;
                // The general setting and encoding lines are interleaved, but each list still ends
                // up with index 0 and the DropDownList style.
                comboBox_GernalSetting.SelectedIndex = 0;
                comboBox_encoding.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_encoding.SelectedIndex = 0;
                comboBox_GernalSetting.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_Arabic.SelectedIndex = 0;
                comboBox_Arabic.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_star_instruction.SelectedIndex = 0;
                comboBox_star_instruction.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_ResetFunction.SelectedIndex = 0;
                comboBox_ResetFunction.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_reprint.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox2_printcount.DropDownStyle = ComboBoxStyle.DropDownList;

                // The DIP labels take their text from each box's Checked state at the moment this
                // method runs. A checked box reads as the disabling choice, for example "1.关闭切刀",
                // and an unchecked box reads as the enabling choice. Nothing here updates the text
                // when a box is toggled later.
                if (checkBox_DIP1.Checked)
                checkBox_DIP1.Text = "1.关闭切刀";
                else
                checkBox_DIP1.Text = "1.开启切刀";
                if (checkBox_DIP2.Checked)
                checkBox_DIP2.Text = "2.关闭蜂鸣器";
                else
                checkBox_DIP2.Text = "2.开启蜂鸣器";

                if (checkBox_DIP3.Checked)
                checkBox_DIP3.Text = "3.打印浓度：浓";
                else
                checkBox_DIP3.Text = "3.打印浓度：浅";

                // For switches 4 and 5, checked and unchecked pick between two settings rather
                // than on and off: single-byte or double-byte mode, and 48 or 42 bytes per line.
                if (checkBox_DIP4.Checked)
                    checkBox_DIP4.Text = "4.单字节模式(英文)";
                else
                    checkBox_DIP4.Text = "4.双字节模式(中文)";

                if (checkBox_DIP5.Checked)
                    checkBox_DIP5.Text = "5.每行字节数:48";
                else
                    checkBox_DIP5.Text = "5.每行字节数:42";

                if (checkBox_DIP6.Checked)
                    checkBox_DIP6.Text = "6.关闭切刀与钱箱(来单提醒)";
                else
                    checkBox_DIP6.Text = "6.开启切刀与钱箱(来单提醒)";



                // Switches 7 and 8 get a fixed label whatever their Checked state.
                checkBox_DIP7.Text = "7.波特率";
                checkBox_DIP8.Text = "8.波特率";
                // These two lists are filled above but only get their defaults here, at the end of
                // the branch.
                comboBox_gap_detection.SelectedIndex = 0;
                comboBox_gap_detection.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_DHCP_setting.SelectedIndex = 0;
                comboBox_DHCP_setting.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            else if (g_is_eng)
            {
                // The English branch adds the same items in the same positions, so every
                // index-based default means the same choice in both languages. For example, index
                // 0 of comboBox_esc is the printer status entry.
                comboBox_esc.Items.Add("Printer status:");
                comboBox_esc.Items.Add("Offline status");
                comboBox_esc.Items.Add("Cutter status");
                comboBox_esc.Items.Add("Error status:");

                selectFiles = "Please select a file";

                comboBox_LEDSetting.Items.Add("L Mode");
                comboBox_LEDSetting.Items.Add("N Mode");

                // The English list order differs from the Chinese one, but each list still holds
                // the same entries at the same indexes.
                comboBox_PrintDirection.Items.Add("Forward");
                comboBox_PrintDirection.Items.Add("Backward");

                comboBox_cutter_buzzes.Items.Add("Enable");
                comboBox_cutter_buzzes.Items.Add("Disable");

                comboBox_PECopy.Items.Add("Enable");
                comboBox_PECopy.Items.Add("Disable");

                // The English branch sets the same seven message fields, so which branch ran never
                // leaves one of them empty.
                successSet = "Success";
                successSettitle = "Prompt";

                bmpTitle = "Prompt";
                bmpContent = "Please choose a picture";

                comboBox_AutoDisconnect.Items.Add("Disable");
                comboBox_AutoDisconnect.Items.Add("Enable - 1min");
                comboBox_AutoDisconnect.Items.Add("Enable - 2min");
                comboBox_AutoDisconnect.Items.Add("Enable - 3min");
                comboBox_AutoDisconnect.Items.Add("Enable - 4min");
                comboBox_AutoDisconnect.Items.Add("Enable - 5min");

                comboBox_FontB.Items.Add("Enable");
                comboBox_FontB.Items.Add("Disable");

                comboBoxMACAddress.Items.Add("hexadecimal");
                comboBoxMACAddress.Items.Add("decimal");

                comboBox_SetQRCode.Items.Add("Enable");
                comboBox_SetQRCode.Items.Add("Disable");

                comboBox_DHCPMode.Items.Add("Static");
                comboBox_DHCPMode.Items.Add("DHCP 1");
                comboBox_DHCPMode.Items.Add("DHCP 2");
                comboBox_DHCPMode.Items.Add("DHCP 3");

                comboBox_USBSerialNUM.Items.Add("Fix");
                comboBox_USBSerialNUM.Items.Add("Not Fix");

                comboBox_ResetFunction.Items.Add("Enable");
                comboBox_ResetFunction.Items.Add("Disable");

                comboBox__sensor_sensitivity_select.Items.Add("High");
                comboBox__sensor_sensitivity_select.Items.Add("Ordinary");

                comboBox__prevent_Sticky_paper.Items.Add("OFF");
                comboBox__prevent_Sticky_paper.Items.Add("1min");
                comboBox__prevent_Sticky_paper.Items.Add("2min");
                comboBox__prevent_Sticky_paper.Items.Add("3min");

                // The same reversal as in the Chinese branch: comboBox1_demoo starts with Receipt
                // and comboBox1_demo starts with Barcode.
                comboBox1_demoo.Items.Add("Receipt");
                comboBox1_demoo.Items.Add("Barcode");
                comboBox1_demo.Items.Add("Barcode");
                comboBox1_demo.Items.Add("Receipt");

                comboBox2_usb.Items.Add("ON");
                comboBox2_usb.Items.Add("OFF");
                comboBox_gap_detection.Items.Add("ON");
                comboBox_gap_detection.Items.Add("OFF");

                comboBox_DHCP_setting.Items.Add("ON");
                comboBox_DHCP_setting.Items.Add("OFF");

                // The three entries keep the Chinese order, so index 0 is the permanently disabled
                // choice in both languages.
                comboBox_reprint.Items.Add("Permanent Disable"); 
                comboBox_reprint.Items.Add("Permanent Enable");
                comboBox_reprint.Items.Add("Not locked");


                comboBox1_directio.Items.Add("Default");
                comboBox1_directio.Items.Add("direction 0,0");
                comboBox1_directio.Items.Add("direction 0,1");
                comboBox1_directio.Items.Add("direction 1,0");
                comboBox1_directio.Items.Add("direction 1,1");


                comboBox1_direction.Items.Add("Default");
                comboBox1_direction.Items.Add("direction 0,0");
                comboBox1_direction.Items.Add("direction 0,1");
                comboBox1_direction.Items.Add("direction 1,0");
                comboBox1_direction.Items.Add("direction 1,1");

                comboBox2_printcount.Items.Add("default");
                comboBox2_printcount.Items.Add("Lock a copy");
                comboBox_PrintWidth.Items.Add("80");
                comboBox_PrintWidth.Items.Add("58");


                // The same range text as the Chinese message, -120 to 120. This method only stores
                // the message.
                outRange = "Out of range!（Effective range：-120-120）";
                outRangeTitle = "Prompt";

                comboBox_modechanged.Items.Add("Receipt(ESC)");
                comboBox_modechanged.Items.Add("Barcode(TSPL)");
                comboBox_modechanged.Items.Add("Zebra(ZPL)");
                comboBox_zplPrintmode.Items.Add("Direct thermal");
                comboBox_zplPrintmode.Items.Add("Thermal transfer");
                comboBox_zplPaperType.Items.Add("Continuous");
                comboBox_zplPaperType.Items.Add("Black mark");
                comboBox_zplPaperType.Items.Add("Gap");
                comboBox_zplDirect.Items.Add("Default");
                comboBox_zplDirect.Items.Add("Rotate 180°");
                comboBox_TearFunc.Items.Add("Tear off");
                comboBox_TearFunc.Items.Add("Peel off");
                comboBox_TearFunc.Items.Add("Rewind");
                comboBox_TearFunc.Items.Add("Cutter");
                // The list is wider here and moved left, to (68, 22). The label moves to (244,
                // 309) so it lines up with the longer English item texts.
                comboBox_zplPrintmode.Width = 117;
                comboBox_zplPrintmode.Height = 23;
                label_zplPrintTest.Location = new Point(244, 309);
                comboBox_zplPrintmode.Location = new Point(68, 22);
                comboBox_zplPrintmode.SelectedIndex = 0;
                comboBox_zplPrintmode.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_zplPaperType.SelectedIndex = 0;
                comboBox_zplPaperType.DropDownStyle = ComboBoxStyle.DropDownList;

                comboBox_zplSpeed.SelectedIndex = 0;
                comboBox_zplSpeed.DropDownStyle = ComboBoxStyle.DropDownList;

                comboBox_zplDirect.SelectedIndex = 0;
                comboBox_zplDirect.DropDownStyle = ComboBoxStyle.DropDownList;

                // The same index 6 default as in the Chinese branch, with the same need for at
                // least seven items.
                comboBox_zplDensity.SelectedIndex = 6;
                comboBox_zplDensity.DropDownStyle = ComboBoxStyle.DropDownList;

                comboBox_TearFunc.SelectedIndex = 0;
                comboBox_TearFunc.DropDownStyle = ComboBoxStyle.DropDownList;

                // As in the Chinese branch, these lists are not filled here, so each index 0
                // default depends on items already present.
                comboBox__First_test.SelectedIndex = 0;
                comboBox__First_test.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox__prevent_Sticky_paper.SelectedIndex = 0;
                comboBox__prevent_Sticky_paper.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox__first_detection.SelectedIndex = 0;
                comboBox__first_detection.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox__sensor_sensitivity_select.SelectedIndex = 0;
                comboBox__sensor_sensitivity_select.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_heibiao.SelectedIndex = 0;
                comboBox_heibiao.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox__line_fade.SelectedIndex = 0;
                comboBox__line_fade.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_speed_select.SelectedIndex = 3;
                comboBox_speed_select.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_density_select.SelectedIndex = 6;
                comboBox_density_select.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox4.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox4.SelectedIndex = 0;
                comboBox1_directio.SelectedIndex = 0;
                comboBox1_directio.DropDownStyle = ComboBoxStyle.DropDownList;

                comboBox_esc.SelectedIndex = 0;
                comboBox_esc.DropDownStyle = ComboBoxStyle.DropDownList;

                // The style comes before the index for this list, set further down. The end state
                // matches the Chinese branch.
                comboBox2_usb.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox__Wristband_sensitivity.SelectedIndex = 0;
                comboBox__Wristband_sensitivity.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_lock_density.SelectedIndex = 0;
                comboBox_lock_density.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox7.SelectedIndex = 0;
                comboBox7.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox1_direction.SelectedIndex = 0;
                comboBox1_direction.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox8.SelectedIndex = 0;
                comboBox8.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox1_demo.SelectedIndex = 0;
                comboBox1_demo.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_modechanged.SelectedIndex = 0;
                comboBox2_usb.SelectedIndex = 0;
                comboBox2_printcount.SelectedIndex = 0;
                comboBox_reprint.SelectedIndex = 0;
                comboBox_PECopy.SelectedIndex = 0;
                comboBox_PECopy.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_density.SelectedIndex = 0;
                comboBox_density.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_LEDSetting.SelectedIndex = 0;
                comboBox_LEDSetting.DropDownStyle = ComboBoxStyle.DropDownList;
                // Index 1 here against 0 in the Chinese branch, so the language list needs at
                // least two items.
                comboBox_SetLanguage.SelectedIndex =1;
                comboBox_SetLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_SetCodepage.SelectedIndex = 0;
                comboBox_SetCodepage.DropDownStyle = ComboBoxStyle.DropDownList;
                // These lists and comboBox_beep_times below keep their designer DropDownStyle, as
                // in the Chinese branch.
                comboBox_ips_fm1.SelectedIndex = 0;
                comboBox_speed.SelectedIndex = 3;
                comboBox_speed.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_reprint.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox2_printcount.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_beep_times.SelectedIndex = 0;
                comboBox_AutoDisconnect.SelectedIndex = 0;
                comboBox_AutoDisconnect.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox14.SelectedIndex = 0;
                comboBox14.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox15.SelectedIndex = 0;
                comboBox15.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox16.SelectedIndex = 0;
                comboBox16.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_Connection.SelectedIndex = 0;
                comboBox_Connection.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_LANSpeed.SelectedIndex = 0;
                comboBox_LANSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_USBMode.SelectedIndex = 0;
                comboBox_USBMode.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_USBSerialNUM.SelectedIndex = 0;
                comboBox_USBSerialNUM.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_FontB.SelectedIndex = 0;
                comboBox_FontB.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBoxMACAddress.SelectedIndex = 0;
                comboBoxMACAddress.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_SetQRCode.SelectedIndex = 0;
                comboBox_SetQRCode.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_DHCPMode.SelectedIndex = 0;
                comboBox_DHCPMode.DropDownStyle = ComboBoxStyle.DropDownList;
                // The same code page default as the Chinese branch: index 2, which needs at least
                // three items.
                comboBox_PrintCodepage.SelectedIndex = 2;
                comboBox_PrintCodepage.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_PrintWidth.SelectedIndex = 0;
                comboBox_PrintWidth.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_PrintDirection.SelectedIndex = 0;
                comboBox_PrintDirection.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_cutter_buzzes.SelectedIndex = 0;
                comboBox_cutter_buzzes.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_GernalSetting.SelectedIndex = 0;
                comboBox_encoding.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_encoding.SelectedIndex = 0;
                comboBox_GernalSetting.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_Arabic.SelectedIndex = 0;
                comboBox_Arabic.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_star_instruction.SelectedIndex = 0;
                comboBox_star_instruction.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_ResetFunction.SelectedIndex = 0;
                comboBox_ResetFunction.DropDownStyle = ComboBoxStyle.DropDownList;

               
                // Set last in this branch, while the Chinese branch selects comboBox1_demoo well
                // before its DIP labels. Both leave index 0 selected.
                comboBox1_demoo.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox1_demoo.SelectedIndex = 0;

                // The same rule as the Chinese labels: checked reads as the disabling or alternate
                // choice, and the text reflects only the state when this method runs.
                if (checkBox_DIP1.Checked)
                checkBox_DIP1.Text = "1.Disable cutter";
                else
                checkBox_DIP1.Text = "1.Enable cutter";
            
                if (checkBox_DIP2.Checked)
                checkBox_DIP2.Text = "2.Disable Beeper";
                else
                checkBox_DIP2.Text = "2.Enable Beeper";
            
                if (checkBox_DIP3.Checked)
                checkBox_DIP3.Text = "3.Set Density： Dark";
                else
                checkBox_DIP3.Text = "3.Set Density： Light";

                if (checkBox_DIP4.Checked)
                checkBox_DIP4.Text = "4.Alphanumeric Mode";
                else
                checkBox_DIP4.Text = "4.Double Byte Mode (Chinese)";

                if (checkBox_DIP5.Checked)
                checkBox_DIP5.Text = "5.Bytes per line:48";
                else
                checkBox_DIP5.Text = "5.Bytes per line:42";

                // The embedded \r\n splits this label onto two lines inside the check box.
                if (checkBox_DIP6.Checked)
                checkBox_DIP6.Text = "6.Disable cutter and cash drawer\r\n (function to remind incoming orders)";
                else
                checkBox_DIP6.Text = "6.Enable cutter and cash drawer\r\n (function to remind incoming orders)";



                // Switches 7 and 8 keep a fixed label here too, whatever their state.
                checkBox_DIP7.Text = "7.Baudrate";
                checkBox_DIP8.Text = "8.Baudrate";
                // Same as the end of the Chinese branch: both lists take index 0 and become
                // read-only drop-downs.
                comboBox_gap_detection.SelectedIndex = 0;
                comboBox_gap_detection.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_DHCP_setting.SelectedIndex = 0;
                comboBox_DHCP_setting.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }
    }
}
