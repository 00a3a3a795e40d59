//  Description: This is the main code for the TCA7313 Parameter GUI. This provides functionality
//  to communicate with the LaunchPad tester board via the COM port. This code will take the read bytes
//  and update the GUI or update the device with selections made in the GUI.

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO.Ports;

namespace TCA7313_GUI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        //Masks for bits 0-7
        public static byte BIT0 = 0x01;
        public static byte BIT1 = 0x02;
        public static byte BIT2 = 0x04;
        public static byte BIT3 = 0x08;
        public static byte BIT4 = 0x10;
        public static byte BIT5 = 0x20;
        public static byte BIT6 = 0x40;
        public static byte BIT7 = 0x80;

        //Transfer control commands
        public static byte WRITE_FLAG = 0x80;
        /// <summary>
        /// WRITE_FLAG and READ_FLAG are sent as the first byte of the short frames built by the
        /// three-argument write_UART. They take the place of the count-based header that the
        /// four-argument overload computes from the byte count.
        /// </summary>
        public static byte READ_FLAG = 0x04;

        //I2C address variables to be masked with read or write bit when writing one of these variables
        //to the launchpad
        private byte I2C_addy;
        /// <summary>
        /// I2C_addy is the eight-bit form of the address entered in the GUI, with bit 0 clear, and
        /// valid_I2C_data rebuilds it on every call. reg_address is the register parsed from
        /// reg_Byte. radio_event reads I2C_addy to carry the address over when the entry mode
        /// changes.
        /// </summary>
        private byte reg_address;
        /// <summary>
        /// Eight-bit device address: the seven-bit value from address_Map shifted left one place.
        /// write_UART shifts it right again before sending, so the default 0x40 goes out on the
        /// wire as 0x20.
        /// </summary>
        private byte TCA7313Address;
        /// <summary>
        /// Port_Status0, 1 and 2 hold the last values sent to the TCA6507 SELECT0, SELECT1 and
        /// SELECT2 registers, and bit n of each belongs to output port n. write_6507_port edits one
        /// bit position in all three and resends them together. reset_Click_1 clears them to zero.
        /// </summary>
        private byte Port_Status0;
        private byte Port_Status1;
        private byte Port_Status2;

        //Mode of device variable
        private byte address_input;

        //Data byte count
        private byte data_Count = 1;

        //Gui display of bytes read variable
        private byte read_Byte_count;

        //Our slider values for TCA6507 and status variables for our sliders and start of GUI
        private int[] slider_values = new int[12] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 15, 15 };
        /// <summary>
        /// prev_slider1 to prev_slider8 record the last value of each plot slider. slider_change
        /// moves the plot line ends by the difference between the new and the previous value
        /// instead of redrawing the plot, so these must always equal the values the plot was last
        /// drawn for.
        /// </summary>
        private int prev_slider1;
        private int prev_slider2;
        private int prev_slider3;
        private int prev_slider4;
        private int prev_slider8;
        /// <summary>
        /// dont_update is raised while the GUI is set from code, for example in write_bank and
        /// reset_Click_1. While it is set, slider_change, PXchanged and output_bank update only
        /// what is displayed and send nothing to the device.
        /// </summary>
        private bool dont_update;
        /// <summary>
        /// start stays false until the end of the constructor. ValueChanged events raised while
        /// InitializeComponent applies the XAML therefore skip the COM-port message and slider
        /// reset in pxx_slider_ValueChanged.
        /// </summary>
        private bool start;

        //Values for the drawing pulse timings of the all call i2c feature
        private int[] drawing = new int[7] { 130, 150, 250, 270, 370, 390, 490 };

        //Array for checking if port are banks 0 or 1
        private byte[] portBank = new byte[7];

        //Array for byes read and written
        private byte[] data_bytes = new byte[100];

        //Source array for all byte values
        private byte[] source = new byte[256];

        //Source for hold times values
        private string[] holdtimes = new string[16] { "0ms", "64ms", "128ms", "192ms", "256ms", "384ms", "512ms", "768ms",
                                                      "1024ms", "1535ms", "2048ms", "3072ms", "4096ms", "5760ms", "8128ms", "16320ms" };

        //Hashtable for mapping different addresses
        private System.Collections.Hashtable address_Map = new System.Collections.Hashtable();

        //Registers and values
        TCA7313Register TCA7313RegisterValues;

        //Variables that will be used for serial port comm to LaunchPad.
        SerialPort launchpad = new SerialPort();

        //Constructor for initializing the TCA7313 GUI
        public MainWindow()
        {
            //Values for comboboxes
            string[] readable = new string[256];
            // The constructor fills the register copies and lookup tables before
            // InitializeComponent, then loads every combo box and marks the window as started. The
            // port names are read once here, and reload_COM reads them again when asked.
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();
            string[] inout = { "IN", "OUT" };
            string[] intout = { "INT", "OUT" };
            string[] outputips = { "OFF", "ON", "PWM", "BLINK" };
            // These texts are matched by cont_blink_Click and rate_Change to pick a rate bit. For
            // example, "2.7s" maps to 0x01 and "682.7ms" maps to 0x02.
            string[] rates = { "2.7s", "682.7ms", "42.7ms" };

            //Initialize Register values
            TCA7313RegisterValues.OutputInt0 = 0xFF;
            // Every intensity, blink phase and master intensity copy starts at 0xFF.
            // pxx_slider_ValueChanged keeps the untouched nibble of these copies, so moving
            // p00_slider to 5 first makes OutputInt0 0xF5.
            TCA7313RegisterValues.OutputInt1 = 0xFF;
            TCA7313RegisterValues.OutputInt2 = 0xFF;
            TCA7313RegisterValues.OutputInt3 = 0xFF;
            TCA7313RegisterValues.OutputInt4 = 0xFF;
            TCA7313RegisterValues.OutputInt5 = 0xFF;
            TCA7313RegisterValues.OutputInt6 = 0xFF;
            TCA7313RegisterValues.OutputInt7 = 0xFF;
            TCA7313RegisterValues.BlinkPhase00 = 0xFF;
            TCA7313RegisterValues.BlinkPhase01 = 0xFF;
            TCA7313RegisterValues.BlinkPhase10 = 0xFF;
            TCA7313RegisterValues.BlinkPhase11 = 0xFF;
            // MasterInt starts at 0xFF, the same value glob_Int_Click restores when the global
            // intensity box is cleared.
            TCA7313RegisterValues.MasterInt = 0xFF;
            // 0x38 starts with bits 3, 4 and 5 set. These are the bits that in_out_change sets for
            // INT and that int_check0 and int_check1 control. Bits 0, 1 and 2 start clear;
            // en_blink_Checked, flip_blink_Checked and glob_Int_Click set them.
            TCA7313RegisterValues.Conf = 0x38;

            //Device address for I2C all call
            TCA7313Address = 0x40;

            //Init to no banks
            for (int i = 0; i < 7; i++)
            {
                // A zero entry means the port uses bank 0. output_bank sets the entry to 1 for
                // bank 1, and PXchanged reads it to choose the bank-0 or bank-1 form of PWM and
                // BLINK.
                portBank[i] = 0x00;
            }

            //Create source
            for (int i = 0; i < 256; i++)
            {
                // source[i] equals i, so the strings built from it below come out in index order
                // from 0x00 to 0xff.
                source[i] = (byte)i;
            }

            int j = 0;
            for (int i = 0; i < 256; i += 2)
            {
                readable[j] = "0x" + Convert.ToString(source[i], 16).PadLeft(2, '0');
                j++;
            }

            for (int i = 0; i < 256; i++)
            {
                // Each entry is "0x" plus two lower-case hex digits; for example, index 10 gives
                // "0x0a" and 255 gives "0xff". valid_I2C_data parses this same text back in base
                // 16, so an entry's index and its parsed value are always equal.
                readable[i] = "0x" + Convert.ToString(source[i], 16).PadLeft(2, '0');
            }

            //Build hashtable for mapping address selections in hex
            build_hashtable();

            // build_hashtable has already run, so address_Map holds its 64 entries before any
            // control exists. If address_radio runs while the window loads, its Count check
            // passes, and the lookup just below finds GND GND GND. That entry is 0x20, which
            // matches the 0x40 put in TCA7313Address (0x20 shifted left one place).
            InitializeComponent();

            //Set address from qrad 0 by default.
            text_TCA7313_address.Text = string.Format("0x{0:X2}", (int)this.address_Map["GND GND GND"]);

            //load combobox fields
            com_port_Combo.ItemsSource = ports;
            // int_combo offers INT or OUT for the interrupt pin, and p00_combo to p03_combo offer
            // IN or OUT. in_out_change handles all five.
            int_combo.ItemsSource = intout;
            p00_combo.ItemsSource = inout;
            p01_combo.ItemsSource = inout;
            p02_combo.ItemsSource = inout;
            p03_combo.ItemsSource = inout;
            // address_combo and reg_Byte share the 256 strings. Register "0x00" is preselected, so
            // valid_I2C_data finds a register unless the user clears the field.
            address_combo.ItemsSource = readable;
            reg_Byte.ItemsSource = readable;
            reg_Byte.SelectedIndex = 0;
            // Item order matters for the mode combos: index 0 is "OFF", which reset_Click_1
            // selects for every port when it restores the starting state.
            p0combo.ItemsSource = outputips;
            p1combo.ItemsSource = outputips;
            p2combo.ItemsSource = outputips;
            p3combo.ItemsSource = outputips;
            p4combo.ItemsSource = outputips;
            p5combo.ItemsSource = outputips;
            p6combo.ItemsSource = outputips;
            blink_rate_select.ItemsSource = rates;
            // rate_Change is detached while the default rate is selected, so choosing it does not
            // try to form a blink command before any port has been opened.
            blink_rate_select.SelectionChanged -= rate_Change;
            blink_rate_select.SelectedIndex = 0;
            blink_rate_select.SelectionChanged += rate_Change;

            //we are starting
            start = true;

            //delay to make sure GUI built up other wise this breaks
            for (int i = 0; i < 100000; i++) ;
        }

        /// <summary>
        /// Closes the serial port before the window so the COM port is released. Window_Closing
        /// also calls Close, inside a catch, so the second close cannot stop the window from
        /// closing.
        /// </summary>
        private void click_exit(object sender, RoutedEventArgs e)
        {
            launchpad.Close();
            this.Close();
        }

        /// <summary>
        /// Reconfigures launchpad for the port picked in com_port_Combo and opens it. After a
        /// successful open it sends the two-byte frame 0x40 plus the seven-bit device address and
        /// shows the ready marker. It then attaches launchpad_DataReceived, so later replies reach
        /// UI_update.
        /// </summary>
        private void com_Selected(object sender, RoutedEventArgs e)
        {
            //For tracking the combobox that was selected
            ComboBox cb = sender as ComboBox;

            //The list was reloaded without the chosen port, so nothing is selected.
            if (com_port_Combo.SelectedItem == null) return;

            //Close the port in use before another is named
            launchpad.Close();

            //Specify information for Launchpad COM port
            launchpad.PortName = com_port_Combo.SelectedItem.ToString();
            // Frames are exchanged as 8 data bits, no parity and one stop bit at 9600 baud.
            // PortName is set only after the Close above, because SerialPort refuses a name change
            // while a port is open.
            launchpad.StopBits = StopBits.One;
            launchpad.Parity = Parity.None;
            launchpad.DataBits = 8;
            launchpad.BaudRate = 9600;
            // With a 500 ms WriteTimeout, a blocked write throws TimeoutException instead of
            // hanging the UI. Both write_UART overloads catch that exception by reporting it and
            // reopening the port.
            launchpad.WriteTimeout = 500;

            //Open the connection
            try
            {
                // Only IOException and UnauthorizedAccessException from Open are caught here.
                // These occur, for example, when the device was unplugged or another program holds
                // the port. Any other exception propagates.
                launchpad.Open();
            }

            //If connection fails display error message.
            catch (Exception i) when (i is System.IO.IOException || i is UnauthorizedAccessException)
            {
                // After the message, the selection is cleared with com_Selected detached, so
                // clearing it does not run this handler again. The port stays closed, so the frame
                // and marker below are skipped by the IsOpen test.
                MessageBox.Show("Com port fail please un-plug and plug LaunchPad back in " + i.Message);
                cb.SelectionChanged -= com_Selected;
                cb.SelectedIndex = -1;
                cb.SelectionChanged += com_Selected;
            }

            //Turn all buttons on
            enableButtons();

            //We will write all call address first to make sure in default state and getting ready to go
            byte[] dataout = new byte[2] { 0x40, (byte)(TCA7313Address >> 1) };
            // Buttons are enabled even when Open failed, so the frame depends on IsOpen here. The
            // frame is 0x40 followed by TCA7313Address >> 1; with the default address, 0x40 >> 1
            // gives 0x20. address_radio sends the same frame whenever the address pins change.
            if (launchpad.IsOpen)
            {
                launchpad.Write(dataout, 0, 2);
                ready.Visibility = Visibility.Visible;
            }


            //Detach first so that choosing a port again does not attach a second handler
            launchpad.DataReceived -= launchpad_DataReceived;
            //When new data received call the launchpad_DataReceived function
            launchpad.DataReceived += new SerialDataReceivedEventHandler(launchpad_DataReceived);

        }

        /// <summary>
        /// Replacing ItemsSource drops the current selection. If com_Selected handles the resulting
        /// change, it finds no selected item and returns without touching launchpad, so an open
        /// port stays open.
        /// </summary>
        private void reload_COM(object sender, EventArgs e)
        {
            //Get available COM ports and display them.
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();
            com_port_Combo.ItemsSource = ports;
        }

        /// <summary>
        /// Enables the I2C read and write buttons, every TCA6507 port mode combo and bank radio
        /// button, and both bank selectors. com_Selected calls it after each port choice, whether
        /// or not the open succeeded.
        /// </summary>
        private void enableButtons()
        {
            write.IsEnabled = true;
            read.IsEnabled = true;
            button1.IsEnabled = true;
            p0combo.IsEnabled = true;
            p1combo.IsEnabled = true;
            p2combo.IsEnabled = true;
            p3combo.IsEnabled = true;
            p4combo.IsEnabled = true;
            p5combo.IsEnabled = true;
            p6combo.IsEnabled = true;
            p0_bank0.IsEnabled = true;
            p1_bank0.IsEnabled = true;
            p2_bank0.IsEnabled = true;
            p3_bank0.IsEnabled = true;
            p4_bank0.IsEnabled = true;
            p5_bank0.IsEnabled = true;
            p6_bank0.IsEnabled = true;
            p0_bank1.IsEnabled = true;
            p1_bank1.IsEnabled = true;
            p2_bank1.IsEnabled = true;
            p3_bank1.IsEnabled = true;
            p4_bank1.IsEnabled = true;
            p5_bank1.IsEnabled = true;
            p6_bank1.IsEnabled = true;
            write_bank0.IsEnabled = true;
            write_bank1.IsEnabled = true;
        }

        /// <summary>
        /// SerialPort raises DataReceived on a worker thread, not the UI thread, so this handler
        /// only collects one reply and passes it on. The first byte decides the reply length. 0xFE
        /// and 0x40 carry one more byte, and 0xEC carries a count byte followed by that many data
        /// bytes. Any other code is treated as a single byte.
        /// </summary>
        private void launchpad_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            byte[] uart_byte = new byte[100];
            // ReadByte waits for the byte when it has not arrived yet, so the first byte of the
            // reply is read even if the event fired before the whole reply was buffered.
            uart_byte[0] = (byte)launchpad.ReadByte();

            //If confirmation check second byte
            if (uart_byte[0] == 0xFE || uart_byte[0] == 0x40){uart_byte[1] = (byte)launchpad.ReadByte();}

            //If reading more then one byte prepare for multiple bytes to be read
            if (uart_byte[0] == 0xEC)
            {
                uart_byte[1] = (byte)launchpad.ReadByte();
                // The loop spins until the whole data block is buffered, so the Read below
                // receives all of it in one call. For example, a count of 4 waits for 4 bytes,
                // which are then copied to uart_byte[2] to uart_byte[5].
                do { } while (launchpad.BytesToRead < uart_byte[1]);
                launchpad.Read(uart_byte, 2, uart_byte[1]);
            }

            // Anything left after one reply is dropped, so each event hands exactly one reply to
            // UI_update. Dispatcher.Invoke then blocks this thread until UI_update has run on the
            // UI thread, where the controls it changes must be touched.
            launchpad.DiscardInBuffer();

            //Call function to update GUI
            Dispatcher.Invoke(DispatcherPriority.Send, new UpdateReady(UI_update), uart_byte);
        }

        /// <summary>
        /// Shows the outcome of one reply on the UI thread. Each recognised code makes the success
        /// marker visible again after a write path hid it. 0xFD and 0xFC also reveal textBlock20 or
        /// textBlock15, which write_I2C_byte and read_I2C_byte hide when they send.
        /// </summary>
        private void UI_update(byte[] input)
        {
            //If one length confirmation
            if ((input[0] == 0xFF))
            {
                // A lone 0xFF only confirms the last command, so nothing else changes and the
                // method returns before the other codes are tested.
                success.Visibility = Visibility.Visible;
                return;
            }

            //If a read more then one byte
            if (input[0] == 0xEC)
            {
                success.Visibility = Visibility.Visible;
                // Text from an earlier read is cleared before the new bytes are listed, and the
                // per-line counter starts again from zero.
                read_Byte.Text = "";
                read_Byte_count = 0;
                // input[1] is the count that launchpad_DataReceived stored, and the data starts at
                // index 2. read_Byte_count wraps the text at 12 values per line: the first eleven
                // end with "; " and the twelfth ends with a line break and resets the count. So 15
                // bytes give one full line plus three values on the next.
                for (int i = 2; i < 2 + input[1]; i++)
                {
                    read_Byte_count += 1;
                    if (read_Byte_count < 12)
                    {
                        read_Byte.Text += string.Format("0x{0:X2}", input[i]) + "; ";
                    }

                    else
                    {
                        read_Byte.Text += string.Format("0x{0:X2}", input[i]) + "\r\n";
                        read_Byte_count = 0;
                    }

                }
            }

            //If one byte read
            else if (input[0] == 0xFE)
            {
                success.Visibility = Visibility.Visible;
                // A one-byte read puts the value right after the code; for example, the reply 0xFE
                // 0x3C shows "0x3C".
                read_Byte.Text = string.Format("0x{0:X2}", input[1]);
            }

            //If write returns nack
            else if (input[0] == 0xFD)
            {
                success.Visibility = Visibility.Visible;
                textBlock20.Visibility = Visibility.Visible;

            }

            //If read returns nack
            else if (input[0] == 0xFC)
            {
                success.Visibility = Visibility.Visible;
                textBlock15.Visibility = Visibility.Visible;

            }

            //If reading P0X GIO port status
            else if (input[0] == 0x40)
            {
                success.Visibility = Visibility.Visible;
                // The low four bits of input[1] colour ellipse1 to ellipse4, green for a set bit
                // and red for a clear one. For example, 0x05 turns ellipse1 and ellipse3 green and
                // ellipse2 and ellipse4 red. Bits 4 to 7 are ignored.
                if ((input[1] & 0x01) == 0x01) { ellipse1.Fill = System.Windows.Media.Brushes.Green; }
                else { ellipse1.Fill = System.Windows.Media.Brushes.Red; }
                if ((input[1] & 0x02) == 0x02) { ellipse2.Fill = System.Windows.Media.Brushes.Green; }
                else { ellipse2.Fill = System.Windows.Media.Brushes.Red; }
                if ((input[1] & 0x04) == 0x04) { ellipse3.Fill = System.Windows.Media.Brushes.Green; }
                else { ellipse3.Fill = System.Windows.Media.Brushes.Red; }
                if ((input[1] & 0x08) == 0x08) { ellipse4.Fill = System.Windows.Media.Brushes.Green; }
                else { ellipse4.Fill = System.Windows.Media.Brushes.Red; }
            }

        }

        /// <summary>
        /// Toggles an address bit button between "0" and "1". valid_I2C_data reads the bit back by
        /// looking for '1' in the content. radio_event stores chars in the same buttons, and
        /// ToString turns those back into "0" or "1", so both paths stay compatible.
        /// </summary>
        private void flip_bit(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;

            //If 0 then turn one
            if (button.Content.ToString() == "0")
            {
                button.Content = "1";
            }

            //Or if 1 then 0
            else
            {
                button.Content = "0";
            }

        }

        /// <summary>
        /// Checks the fields with valid_I2C_data in write mode and sends the parsed data bytes as
        /// one I2C write. ret is a bit set: 0x01 bad register, 0x02 bad data, 0x04 bad I2C address,
        /// 0x08 no open port. The port bit is tested first, so a closed port hides every field
        /// error. The field errors are then matched as exact combinations; for example, 5 is 0x04 |
        /// 0x01 and 7 is all three.
        /// </summary>
        private void write_I2C_byte(object sender, RoutedEventArgs e)
        {
            byte ret;
            ret = valid_I2C_data(1);
            if (ret == 0)
            {
                // & 0xFE keeps bit 0 clear so write_UART takes its write path. For example,
                // address 0x40, register 0x05 and data "0x12,0x34" go out as 9, 0x20, 0x05, 0x12,
                // 0x34.
                write_UART((byte)(I2C_addy & 0xFE), reg_address, data_bytes, data_Count);
                // textBox11 shows 0 here and 1 after a read, matching bit 0 of the address passed
                // to write_UART. The write NACK notice stays hidden until a 0xFD reply shows it
                // again.
                textBox11.Text = "0";
                textBlock20.Visibility = Visibility.Hidden;
                return;
            }

            if ((ret & 0x08) != 0)
            {
                MessageBox.Show("Please Select a COM Port");
                return;
            }

            if (ret == 7)
            {
                MessageBox.Show("Invalid I2C address, Register address and data byte.");
                return;
            }

            if (ret == 5)
            {
                MessageBox.Show("Invalid I2C address and Register address");
                return;
            }

            if (ret == 6)
            {
                MessageBox.Show("Invalid I2C address and data byte.");
                return;
            }

            if (ret == 4)
            {
                MessageBox.Show("Invalid I2C address");
                return;
            }

            if (ret == 3)
            {
                MessageBox.Show("Invalid Register address and data byte. Please use format hexadecimal format 0xXX");
                return;
            }

            if (ret == 1)
            {
                MessageBox.Show("Invalid Register address. Please use format hexadecimal format 0xXX");
                return;
            }

            if (ret == 2)
            {
                MessageBox.Show("Invalid data byte. Please use format hexadecimal format 0xXX");
                return;
            }
        }

        /// <summary>
        /// Checks the address and register without parsing data, then asks the device for numBytes
        /// bytes. The bytes arrive later through launchpad_DataReceived and UI_update. Only three
        /// errors are reported: the no-port bit, a register-only error, and the address bit. So ret
        /// 5 (address and register) shows the address message.
        /// </summary>
        private void read_I2C_byte(object sender, RoutedEventArgs e)
        {
            //If valid read the bytes. Write to check for validity of I2C and Reg address fields
            byte ret;


            ret = valid_I2C_data(0);

            if (ret == 0)
            {
                // One byte is read when textBox2 is empty. The limit of 63 keeps the read header
                // within a byte, since 63 * 4 + 3 = 255. A count of 0 also passes and gives header
                // 3.
                byte numBytes = 1;
                //If byte count specified in textbox field
                if (textBox2.Text != "")
                {
                    // The byte count becomes the count field of the read header, which holds up to 63.
                    // For example, 4 gives header 4 * 4 + 3 = 19.
                    if (!byte.TryParse(textBox2.Text, out numBytes) || numBytes > 63)
                    {
                        MessageBox.Show("Invalid byte count. Please use a number up to 63");
                        return;
                    }
                }

                //Or default 1 byte
                else
                {
                    numBytes = 1;
                }

                // write_UART ignores the data array on its read path, so this one-byte array only
                // fills the parameter and is never sent.
                byte[] dummy = new byte[1];

                // | 0x01 sets the read bit, which makes write_UART build the three-byte read frame
                // with numBytes encoded in its header. For example, address 0x40 with 2 bytes
                // sends 11, 0x20 and the register.
                write_UART((byte)(I2C_addy | 0x01), reg_address, dummy, numBytes);
                textBox11.Text = "1";
                textBlock15.Visibility = Visibility.Hidden;
                return;
            }

            if ((ret & 0x08) != 0)
            {
                MessageBox.Show("Please Select a COM Port");
                return;
            }

            if (ret == 1)
            {
                MessageBox.Show("Invalid Register address. Please use format hexadecimal format 0xXX");
                return;
            }

            if ((ret & 0x04) != 0)
            {
                MessageBox.Show("Invalid I2C address");
                return;
            }

        }

        /// <summary>
        /// Rebuilds I2C_addy and reg_address from the GUI, plus data_bytes and data_Count when
        /// write is 1. It returns a bit set of problems: 0x01 register, 0x02 data, 0x04 I2C
        /// address, 0x08 port closed. It also shows I2C_addy in textBox1. A zero return means every
        /// needed field parsed and the port is open.
        /// </summary>
        private byte valid_I2C_data(byte write)
        {
            byte ret_value = 0;

            //Determine which input mode due to I2C address and set byte accordingly.
            I2C_addy = 0x00;
            // address_input is 0 for binary and 2 for hexadecimal, as set by radio_event, and it
            // starts at 0. Any other value leaves I2C_addy at 0 without setting an error bit.
            switch (address_input)
            {
                //Binary
                case 0:
                    // AddressBit1 to AddressBit7 fill bits 1 to 7, so the result is already in
                    // eight-bit form with bit 0 clear. For example, only AddressBit7 and
                    // AddressBit1 set gives 0x82. Binary mode never sets the 0x04 error bit.
                    if (AddressBit1.Content.ToString().Contains('1')) { I2C_addy |= 0x02; }
                    if (AddressBit2.Content.ToString().Contains('1')) { I2C_addy |= 0x04; }
                    if (AddressBit3.Content.ToString().Contains('1')) { I2C_addy |= 0x08; }
                    if (AddressBit4.Content.ToString().Contains('1')) { I2C_addy |= 0x10; }
                    if (AddressBit5.Content.ToString().Contains('1')) { I2C_addy |= 0x20; }
                    if (AddressBit6.Content.ToString().Contains('1')) { I2C_addy |= 0x40; }
                    if (AddressBit7.Content.ToString().Contains('1')) { I2C_addy |= 0x80; }
                    break;

                //Hex
                case 2:
                    // An empty or unselected combo sets the address error bit and leaves I2C_addy
                    // at 0. Convert.ToByte with base 16 accepts the "0x" prefix, and & 0xFE drops
                    // the read bit, so "0x41" becomes 0x40.
                    if (address_combo.SelectedIndex != (-1) && address_combo.Text.Length != 0)
                    {
                        I2C_addy = Convert.ToByte(address_combo.Text, 16);
                        I2C_addy &= 0xFE;
                    }
                    else
                    {
                        ret_value |= 0x04;
                    }
                    break;
            }

            //Populate address fields
            if (reg_Byte.SelectedIndex != (-1) && reg_Byte.Text.Length != 0)
            {
                // reg_Byte text is parsed in base 16. When nothing is selected, the 0x01 bit is
                // set and reg_address keeps the value from the previous call.
                reg_address = Convert.ToByte(reg_Byte.Text, 16);
            }
            else
            {
                ret_value |= 0x01;
            }

            // textBox1 shows the address exactly as computed above, even when other fields failed;
            // 0x82, for example, shows as "0x82".
            textBox1.Text = string.Format("0x{0:X2}", I2C_addy);

            //If write for write combo box
            if (write == 1)
            {
                // The data field is a comma-separated list. For example, "0x12,0x34" gives
                // data_bytes[0] = 0x12, data_bytes[1] = 0x34 and data_Count 2. A part that fails
                // to parse sets the 0x02 bit but still counts. So data_Count is the number of
                // parts, and a failed slot keeps whatever it held before.
                string[] subs = data_Byte.Text.Split(',');
                byte i = 0;
                foreach (var sub in subs)
                {
                    try
                    {
                        data_bytes[i] = Convert.ToByte(sub, 16);
                    }
                    catch (Exception ex) when (ex is OverflowException || ex is ArgumentOutOfRangeException || ex is FormatException)
                    {
                        ret_value |= 0x02;
                    }
                    i += 1;
                }
                data_Count = i;
            }

            // The port is checked last, so field errors are still collected and textBox1 is still
            // updated when nothing is connected.
            if (launchpad.IsOpen == false)
            {
                ret_value |= 0x08;

            }

            return ret_value;
        }

        /// <summary>
        /// Removes characters other than hex digits, 'x' and ',' from the text box that raised the
        /// event, then tries to keep the caret where the user was typing.
        /// </summary>
        private void onlyhexdigits(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            var box = (System.Windows.Controls.TextBox)sender;
            String allowedChars = "x0123456789aAbBcCdDeEfF,";
            String text = box.Text;
            String current;
            int carat = box.SelectionStart;
            int changed = 0;

            //If less than 60 characters try to parse out the bad letters otherwise it will freeze GUI
            //with long strings coming in if coppied and pasted.
            if (box.Text.Length < 60)
            {
                // Replace removes every copy of a bad character, so the text can shrink by more
                // than one. changed only records that something was removed, and the caret moves
                // back by one place: typing 'g' with the caret then at 5 leaves the caret at 4.
                for (int i = 0; i < box.Text.Length; i++)
                {
                    current = box.Text.Substring(i, 1);
                    if (!allowedChars.Contains(current))
                    {
                        text = text.Replace(current, String.Empty);
                        changed = 1;
                    }

                    box.Text = text;

                    if (carat != 0)
                    {
                        //Highlight the text we just selected
                        box.Select(carat - changed, 0);
                    }


                }
            }

            //Or take last letter just typed out
            else
            {
                // Setting box.Text puts the caret at 0, so a paste still too long loses its last letter.
                if (carat == 0) carat = text.Length;
                // The character before the caret is removed, which for typing is the one just
                // entered. A 60-character field with the caret at 60 drops its last character.
                text = text.Remove(carat - 1, 1);
                box.Text = text;

                box.Select(carat - 1, 0);
            }
        }

        /// <summary>
        /// Maps the states of the three address pins to a seven-bit device address. Each key is the
        /// first, second and third pin state joined with single spaces, in the same order
        /// address_radio joins groupBox2, groupBox3 and groupBox4. The 64 entries cover every mix
        /// of GND, VCC, SCL and SDA over the three pins. Values are seven-bit; for example, GND GND
        /// GND is 0x20, which address_radio turns into TCA7313Address 0x40.
        /// </summary>
        private void build_hashtable()
        {
            //Build dictionary hashtable for valid addresses and their associated values, using a
            //join of the A0-A2 nomenclature into a string parsed with spaces.
            this.address_Map.Add("GND SCL GND", 0x10);
            this.address_Map.Add("VCC SCL GND", 0x11);
            this.address_Map.Add("GND SDA GND", 0x12);
            this.address_Map.Add("VCC SDA GND", 0x13);
            this.address_Map.Add("GND SCL VCC", 0x14);
            this.address_Map.Add("VCC SCL VCC", 0x15);
            this.address_Map.Add("GND SDA VCC", 0x16);
            this.address_Map.Add("VCC SDA VCC", 0x17);
            this.address_Map.Add("SCL SCL GND", 0x18);
            this.address_Map.Add("SDA SCL GND", 0x19);
            this.address_Map.Add("SCL SDA GND", 0x1A);
            this.address_Map.Add("SDA SDA GND", 0x1B);
            this.address_Map.Add("SCL SCL VCC", 0x1C);
            this.address_Map.Add("SDA SCL VCC", 0x1D);
            this.address_Map.Add("SCL SDA VCC", 0x1E);
            this.address_Map.Add("SDA SDA VCC", 0x1F);
            this.address_Map.Add("GND GND GND", 0x20);
            this.address_Map.Add("VCC GND GND", 0x21);
            this.address_Map.Add("GND VCC GND", 0x22);
            this.address_Map.Add("VCC VCC GND", 0x23);
            this.address_Map.Add("GND GND VCC", 0x24);
            this.address_Map.Add("VCC GND VCC", 0x25);
            this.address_Map.Add("GND VCC VCC", 0x26);
            this.address_Map.Add("VCC VCC VCC", 0x27);
            this.address_Map.Add("SCL GND GND", 0x28);
            this.address_Map.Add("SDA GND GND", 0x29);
            this.address_Map.Add("SCL VCC GND", 0x2A);
            this.address_Map.Add("SDA VCC GND", 0x2B);
            this.address_Map.Add("SCL GND VCC", 0x2C);
            this.address_Map.Add("SDA GND VCC", 0x2D);
            this.address_Map.Add("SCL VCC VCC", 0x2E);
            this.address_Map.Add("SDA VCC VCC", 0x2F);
            this.address_Map.Add("GND SCL SCL", 0x50);
            this.address_Map.Add("VCC SCL SCL", 0x51);
            this.address_Map.Add("GND SDA SCL", 0x52);
            this.address_Map.Add("VCC SDA SCL", 0x53);
            this.address_Map.Add("GND SCL SDA", 0x54);
            this.address_Map.Add("VCC SCL SDA", 0x55);
            this.address_Map.Add("GND SDA SDA", 0x56);
            this.address_Map.Add("VCC SDA SDA", 0x57);
            this.address_Map.Add("SCL SCL SCL", 0x58);
            this.address_Map.Add("SDA SCL SCL", 0x59);
            this.address_Map.Add("SCL SDA SCL", 0x5A);
            this.address_Map.Add("SDA SDA SCL", 0x5B);
            this.address_Map.Add("SCL SCL SDA", 0x5C);
            this.address_Map.Add("SDA SCL SDA", 0x5D);
            this.address_Map.Add("SCL SDA SDA", 0x5E);
            this.address_Map.Add("SDA SDA SDA", 0x5F);
            this.address_Map.Add("GND GND SCL", 0x60);
            this.address_Map.Add("VCC GND SCL", 0x61);
            this.address_Map.Add("GND VCC SCL", 0x62);
            this.address_Map.Add("VCC VCC SCL", 0x63);
            this.address_Map.Add("GND GND SDA", 0x64);
            this.address_Map.Add("VCC GND SDA", 0x65);
            this.address_Map.Add("GND VCC SDA", 0x66);
            this.address_Map.Add("VCC VCC SDA", 0x67);
            this.address_Map.Add("SCL GND SCL", 0x68);
            this.address_Map.Add("SDA GND SCL", 0x69);
            this.address_Map.Add("SCL VCC SCL", 0x6A);
            this.address_Map.Add("SDA VCC SCL", 0x6B);
            this.address_Map.Add("SCL GND SDA", 0x6C);
            this.address_Map.Add("SDA GND SDA", 0x6D);
            this.address_Map.Add("SCL VCC SDA", 0x6E);
            this.address_Map.Add("SDA VCC SDA", 0x6F);
        }

        /// <summary>
        /// Switches the address entry between seven bit buttons and the hex combo. The current
        /// I2C_addy is carried over so the same address shows in the new mode, and address_input
        /// records the mode that valid_I2C_data reads.
        /// </summary>
        private void radio_event(object sender, RoutedEventArgs e)
        {
            //Keep track of the object that was clicked
            RadioButton rb = sender as RadioButton;

            //Set hex to binary mode
            if (rb.Content.ToString() == "Binary")
            {
                //Try to populate the address if you can
                try
                {
                    AddressBit7.Visibility = Visibility.Visible;
                    AddressBit6.Visibility = Visibility.Visible;
                    AddressBit5.Visibility = Visibility.Visible;
                    AddressBit4.Visibility = Visibility.Visible;
                    AddressBit3.Visibility = Visibility.Visible;
                    AddressBit2.Visibility = Visibility.Visible;
                    AddressBit1.Visibility = Visibility.Visible;
                    textBlock8.Visibility = Visibility.Visible;
                    textBlock9.Visibility = Visibility.Visible;

                    // I2C_addy holds the read bit in bit 0, so it is shifted right before seven
                    // binary digits are printed. For example, 0x40 gives "0100000", so AddressBit6
                    // shows 1, and valid_I2C_data turns that back into 0x40.
                    char[] bits = Convert.ToString(I2C_addy >> 1, 2).PadLeft(7, '0').ToCharArray();

                    //Bits to A7-A1 fields for each element
                    AddressBit7.Content = bits[0];
                    AddressBit6.Content = bits[1];
                    AddressBit5.Content = bits[2];
                    AddressBit4.Content = bits[3];
                    AddressBit3.Content = bits[4];
                    AddressBit2.Content = bits[5];
                    AddressBit1.Content = bits[6];
                    address_combo.Visibility = Visibility.Hidden;
                }

                //If not can nothing
                catch (NullReferenceException)
                {

                }

                // Binary mode is recorded even when the catch above swallowed a
                // NullReferenceException from a control that was still null.
                address_input = 0;
            }

            //Set hex to hex mode
            else if (rb.Content.ToString() == "Hexadecimal")
            {
                //Try to populate the address if you can
                try
                {
                    AddressBit7.Visibility = Visibility.Hidden;
                    AddressBit6.Visibility = Visibility.Hidden;
                    AddressBit5.Visibility = Visibility.Hidden;
                    AddressBit4.Visibility = Visibility.Hidden;
                    AddressBit3.Visibility = Visibility.Hidden;
                    AddressBit2.Visibility = Visibility.Hidden;
                    AddressBit1.Visibility = Visibility.Hidden;
                    textBlock8.Visibility = Visibility.Hidden;
                    textBlock9.Visibility = Visibility.Hidden;
                    // address_input is set before the text is filled, so hex mode is kept unless
                    // one of the hide calls above it threw. The text below is the eight-bit
                    // address in lower-case hex; for example, 0xA4 shows as "0xa4".
                    address_input = 2;

                    //Convert to hex address without R/W bit.
                    address_combo.Text = "0x" + Convert.ToString(I2C_addy, 16).PadLeft(2, '0');

                    address_combo.Visibility = Visibility.Visible;
                }

                //Or if not do noting.
                catch (NullReferenceException)
                {

                }

            }

        }

        /// <summary>
        /// Releases the COM port as the window closes. Any exception from Close is ignored, so
        /// closing always goes ahead.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Close com port when application closes.
            try
            {
                launchpad.Close();
            }

            //If com port already closed explicitly catch it
            catch
            {

            }
        }

        /// <summary>
        /// Keeps the stored PortsConfig0 and Conf copies in step with the IN, OUT and INT combos,
        /// then writes the changed register to the TCA7313 through the three-argument write_UART.
        /// Bit n of PortsConfig0 is set for IN and cleared for OUT on port P0n. Bit 3 of Conf
        /// (0x08) is set for INT and cleared for OUT, which also hides or shows int_slider,
        /// int_check0, int_check1 and textBlock80.
        /// </summary>
        private void in_out_change(object sender, SelectionChangedEventArgs e)
        {
            //Get object reference
            ComboBox combobox = sender as ComboBox;
            string value = combobox.SelectedValue as string;

            //If a selection to in value make TCA7313 an in value
            if (string.Equals(value, "IN"))
            {
                switch (combobox.Name)
                {
                    case "p00_combo":
                        {
                            // OR sets only this port's bit and leaves the other ports as they
                            // were; PortsConfig0 0x00 becomes 0x01 for P00. One write after the
                            // switch covers all four ports.
                            TCA7313RegisterValues.PortsConfig0 |= 0x01;
                            break;
                        }
                    case "p01_combo":
                        {
                            TCA7313RegisterValues.PortsConfig0 |= 0x02;
                            break;
                        }
                    case "p02_combo":
                        {
                            TCA7313RegisterValues.PortsConfig0 |= 0x04;
                            break;
                        }
                    case "p03_combo":
                        {
                            TCA7313RegisterValues.PortsConfig0 |= 0x08;
                            break;
                        }
                }

                //Send I2C command to set GPIO as in inputs
                write_UART(TCA7313Address, TCA7313.Registers.PortsConfig0.toByte(), TCA7313RegisterValues.PortsConfig0);
            }

            //Or an out
            else if (string.Equals(value, "OUT"))
            {

                switch (combobox.Name)
                {
                    case "p00_combo":
                        {
                            // Each AND mask clears only this port's bit; for example, 0xFE for P00
                            // turns PortsConfig0 0x0F into 0x0E. The write sits in each case
                            // because int_combo writes Conf instead of PortsConfig0.
                            TCA7313RegisterValues.PortsConfig0 &= 0xFE;
                            write_UART(TCA7313Address, TCA7313.Registers.PortsConfig0.toByte(), TCA7313RegisterValues.PortsConfig0);
                            break;
                        }

                    case "p01_combo":
                        {
                            TCA7313RegisterValues.PortsConfig0 &= 0xFD;
                            write_UART(TCA7313Address, TCA7313.Registers.PortsConfig0.toByte(), TCA7313RegisterValues.PortsConfig0);
                            break;
                        }
                    case "p02_combo":
                        {
                            TCA7313RegisterValues.PortsConfig0 &= 0xFB;
                            write_UART(TCA7313Address, TCA7313.Registers.PortsConfig0.toByte(), TCA7313RegisterValues.PortsConfig0);
                            break;
                        }
                    case "p03_combo":
                        {
                            TCA7313RegisterValues.PortsConfig0 &= 0xF7;
                            write_UART(TCA7313Address, TCA7313.Registers.PortsConfig0.toByte(), TCA7313RegisterValues.PortsConfig0);
                            break;
                        }

                    case "int_combo":
                        {
                            int_slider.Visibility = Visibility.Visible;
                            int_check0.Visibility = Visibility.Visible;
                            int_check1.Visibility = Visibility.Visible;
                            textBlock80.Visibility = Visibility.Visible;
                            // 0xF7 clears Conf bit 3; the starting value 0x38 becomes 0x30.
                            TCA7313RegisterValues.Conf &= 0xF7;
                            write_UART(TCA7313Address, TCA7313.Registers.Conf.toByte(), TCA7313RegisterValues.Conf);
                            break;
                        }
                }

            }

            //Or if its an INT.
            else if (string.Equals(value, "INT"))
            {
                //Set int port in configuration register to be output
                TCA7313RegisterValues.Conf |= 0x08;
                // The interrupt-related slider and checkboxes are hidden while bit 3 is set. From
                // the start value 0x38 the bit is already set, so Conf is resent unchanged.
                int_slider.Visibility = Visibility.Hidden;
                int_check0.Visibility = Visibility.Hidden;
                int_check1.Visibility = Visibility.Hidden;
                textBlock80.Visibility = Visibility.Hidden;
                write_UART(TCA7313Address, TCA7313.Registers.Conf.toByte(), TCA7313RegisterValues.Conf);
            }
        }

        /// <summary>
        /// Turns the three address-pin radio groups into the device address. The null checks and
        /// the Count test keep it from running before the group boxes, the address text and
        /// address_Map exist. The lookup finds a value only when the joined text is one of the keys
        /// added in build_hashtable.
        /// </summary>
        private void address_radio(object sender, RoutedEventArgs e)
        {
            //Initialized but not been used to set new address yet
            if ((groupBox2 != null && groupBox3 != null && groupBox4 != null && text_TCA7313_address != null && this.address_Map.Count > 20))
            {
                //Get values from radio buttons in a way that is scalable to parents and children
                string s1 = groupBox2.SelectedRadioButton().Content.ToString();
                string s2 = groupBox3.SelectedRadioButton().Content.ToString();
                string s3 = groupBox4.SelectedRadioButton().Content.ToString();

                string joined = s1 + " " + s2 + " " + s3;

                //Prepare for search in address dictionary
                int address_value = (int)this.address_Map[joined];

                //Update device address and shift bits left to take rw bit into account
                TCA7313Address = (byte)(address_value << 1);
                // TCA7313Address keeps the seven-bit value shifted left one place. For example,
                // SDA VCC SCL gives 0x6B, so TCA7313Address becomes 0xD6 and the text shows
                // "1101011".
                text_TCA7313_address.Text = (Convert.ToString(address_value, 2).PadLeft(7, '0'));

                //Set new address for Launchpad to write to
                if (launchpad.IsOpen)
                {
                    //Clear status indicator
                    success.Visibility = Visibility.Hidden;
                    // The LaunchPad receives the seven-bit value in the same 0x40 frame
                    // com_Selected sends. success was hidden just before, so a reply can show it
                    // again.
                    byte[] dataout = new byte[2] { 0x40, (byte)address_value };
                    launchpad.Write(dataout, 0, 2);
                }
            }
        }

        private void slider_change(object sender, RoutedEventArgs e)
        {
            /***************************************************************************
            * One handler serves all of the TCA6507 timing sliders. The name of the
            * slider decides which segments of the plot move and which register is
            * written, and the selected bank decides which half of that register is
            * updated.
            ***************************************************************************/

            //Track which slider was moved
            Slider activeSlider = sender as Slider;

            //Get slider value
            var sliderValue = (int)activeSlider.Value;

            //Track line lengths in pixels for updating plot
            double lineConversion = 1.333;

            //Keep track of which button was clicked an render for appropriate bank
            string is_checked = "";

            //If only updating for pulse mode
            if (groupBox7 != null)
            {
                // groupBox7 holds the Bank0 or Bank1 choice. If groupBox7 is null, is_checked
                // stays empty: no stored value changes, but the register is still written from
                // slider_values.
                is_checked = groupBox7.SelectedRadioButton().Content.ToString();
            }

            //This one function will now handle the logic for the many sliders. The bank selector is updated
            //to determine which bank of bytes to address and the name of the slider we change is determined
            //by a switch case statement. Everything is based on the control name declared in the XAML.
            switch (activeSlider.Name)
            {
                // slider1 drives the first rise on the plot and the FADE_ON register. rise1 is
                // placed absolutely at 55 plus 1.333 pixels per step, and each later segment is
                // shifted by the change in value. For example, going from 4 to 6 sets rise1.X2 to
                // 55 + 6 * 1.333 = 62.998, moves hold1.X2 by 2.666, and moves rise2.X2 by 5.332.
                case "slider1":
                    {

                        if (prev_slider1 < sliderValue)
                        {
                            //Update all plot values with new rise time
                            rise1.X2 = (55 + (sliderValue * lineConversion));
                            hold1.X2 += (lineConversion * (sliderValue - prev_slider1));
                            fall1.X2 += (lineConversion * (sliderValue - prev_slider1));
                            hold2.X2 += (lineConversion * (sliderValue - prev_slider1));
                            rise2.X2 += (lineConversion * (sliderValue - prev_slider1) * 2);
                            hold3.X2 += (lineConversion * (sliderValue - prev_slider1) * 2);
                            fall2.X2 += (2 * lineConversion * (sliderValue - prev_slider1));
                            hold4.X2 += (2 * lineConversion * (sliderValue - prev_slider1));

                        }
                        //Update plot values with new fall time
                        else
                        {
                            rise1.X2 = (55 + (sliderValue * lineConversion));
                            hold1.X2 -= (lineConversion * (prev_slider1 - sliderValue));
                            fall1.X2 -= (lineConversion * (prev_slider1 - sliderValue));
                            hold2.X2 -= (lineConversion * (prev_slider1 - sliderValue));
                            rise2.X2 -= (2 * lineConversion * (prev_slider1 - sliderValue));
                            hold3.X2 -= (2 * lineConversion * (prev_slider1 - sliderValue));
                            fall2.X2 -= (2 * lineConversion * (prev_slider1 - sliderValue));
                            hold4.X2 -= (2 * lineConversion * (prev_slider1 - sliderValue));

                        }

                        prev_slider1 = sliderValue;

                        //Grab hold time based on slider value.
                        rise1text.Text = holdtimes[(sliderValue)];
                        // holdtimes has 16 entries, so the slider value must stay within 0 to 15.
                        // The labels are sized to the length of their segments.
                        rise2text.Text = holdtimes[(sliderValue)];
                        rise1text.Width = rise1.X2 - rise1.X1;
                        rise2text.Width = rise2.X2 - rise2.X1;

                        // slider_values keeps bank 0 timings at indexes 0 to 4 and bank 1 timings
                        // at 5 to 9, in slider1, slider2, slider3, slider4, slider8 order. Bank 0
                        // is the low nibble and bank 1 the high nibble of one register, so both
                        // halves are always sent: bank 0 = 4 and bank 1 = 6 give 4 | 6 << 4 =
                        // 0x64.
                        if (!dont_update)
                        {
                            if (is_checked == "Bank0")
                            {
                                slider_values[0] = sliderValue;

                            }

                            else if (is_checked == "Bank1")
                            {
                                slider_values[5] = sliderValue;
                            }

                            //Write new byte to the TCA6507.
                            write_UART(TCA6507.I2C_ADDRESS, TCA6507.Registers.FADE_ON.toByte(),
                            (byte)(slider_values[0] | (slider_values[5] << 4)));
                        }

                        break;
                    }

                // slider2 works like slider1 for FULLY_ON, moving hold1 and the segments after it.
                // Its labels are hold1text and hold3text, and its stored values sit at indexes 1
                // and 6.
                case "slider2":
                    {

                        if (prev_slider2 < sliderValue)
                        {
                            hold1.X2 += (lineConversion * (sliderValue - prev_slider2));
                            fall1.X2 += (lineConversion * (sliderValue - prev_slider2));
                            hold2.X2 += (lineConversion * (sliderValue - prev_slider2));
                            rise2.X2 += (lineConversion * (sliderValue - prev_slider2));
                            hold3.X2 += (2 * lineConversion * (sliderValue - prev_slider2));
                            fall2.X2 += (2 * lineConversion * (sliderValue - prev_slider2));
                            hold4.X2 += (2 * lineConversion * (sliderValue - prev_slider2));

                        }
                        else
                        {
                            hold1.X2 -= (lineConversion * (prev_slider2 - sliderValue));
                            fall1.X2 -= (lineConversion * (prev_slider2 - sliderValue));
                            hold2.X2 -= (lineConversion * (prev_slider2 - sliderValue));
                            rise2.X2 -= (lineConversion * (prev_slider2 - sliderValue));
                            hold3.X2 -= (2 * lineConversion * (prev_slider2 - sliderValue));
                            fall2.X2 -= (2 * lineConversion * (prev_slider2 - sliderValue));
                            hold4.X2 -= (2 * lineConversion * (prev_slider2 - sliderValue));
                        }

                        prev_slider2 = sliderValue;

                        //Grab hold time based on slider value
                        hold1text.Text = holdtimes[(sliderValue)];
                        hold3text.Text = holdtimes[(sliderValue)];
                        hold1text.Width = hold1.X2 - hold1.X1;
                        hold3text.Width = hold3.X2 - hold3.X1;
                        if (!dont_update)
                        {
                            if (is_checked == "Bank0")
                            {
                                slider_values[1] = sliderValue;
                            }

                            else if (is_checked == "Bank1")
                            {
                                slider_values[6] = sliderValue;
                            }

                            //Write new byte to the TCA6507.
                            write_UART(TCA6507.I2C_ADDRESS, TCA6507.Registers.FULLY_ON.toByte(),
                            (byte)(slider_values[1] | (slider_values[6] << 4)));
                        }

                        break;
                    }

                // slider3 covers FADE_OFF from fall1 onward. Its stored values sit at indexes 2
                // and 7, and the fall1text and fall2text labels follow their segments.
                case "slider3":
                    {

                        if (prev_slider3 < sliderValue)
                        {
                            fall1.X2 += (lineConversion * (sliderValue - prev_slider3));
                            hold2.X2 += (lineConversion * (sliderValue - prev_slider3));
                            rise2.X2 += (lineConversion * (sliderValue - prev_slider3));
                            hold3.X2 += (lineConversion * (sliderValue - prev_slider3));
                            fall2.X2 += (2 * lineConversion * (sliderValue - prev_slider3));
                            hold4.X2 += (2 * lineConversion * (sliderValue - prev_slider3));
                        }
                        else
                        {
                            fall1.X2 -= (lineConversion * (prev_slider3 - sliderValue));
                            hold2.X2 -= (lineConversion * (prev_slider3 - sliderValue));
                            rise2.X2 -= (lineConversion * (prev_slider3 - sliderValue));
                            hold3.X2 -= (lineConversion * (prev_slider3 - sliderValue));
                            fall2.X2 -= (2 * lineConversion * (prev_slider3 - sliderValue));
                            hold4.X2 -= (2 * lineConversion * (prev_slider3 - sliderValue));
                        }

                        prev_slider3 = sliderValue;

                        //Grab hold time based on slider value
                        fall1text.Text = holdtimes[(sliderValue)];
                        fall2text.Text = holdtimes[(sliderValue)];
                        fall1text.Width = fall1.X2 - fall1.X1;
                        fall2text.Width = fall2.X2 - fall2.X1;

                        if (!dont_update)
                        {
                            if (is_checked == "Bank0")
                            {
                                slider_values[2] = sliderValue;
                            }

                            else if (is_checked == "Bank1")
                            {
                                slider_values[7] = sliderValue;
                            }

                            //Write new byte to the bytes to the TCA6507.
                            write_UART(TCA6507.I2C_ADDRESS, TCA6507.Registers.FADE_OFF.toByte(),
                            (byte)(slider_values[2] | (slider_values[7] << 4)));
                        }

                        break;
                    }

                // slider4 covers OFF1. It moves hold2 and each later segment by one step per unit
                // of change, and its stored values sit at indexes 3 and 8.
                case "slider4":
                    {
                        if (prev_slider4 < sliderValue)
                        {
                            hold2.X2 += (lineConversion * (sliderValue - prev_slider4));
                            rise2.X2 += (lineConversion * (sliderValue - prev_slider4));
                            hold3.X2 += (lineConversion * (sliderValue - prev_slider4));
                            fall2.X2 += (lineConversion * (sliderValue - prev_slider4));
                            hold4.X2 += (lineConversion * (sliderValue - prev_slider4));
                        }
                        else
                        {
                            hold2.X2 -= (lineConversion * (prev_slider4 - sliderValue));
                            rise2.X2 -= (lineConversion * (prev_slider4 - sliderValue));
                            hold3.X2 -= (lineConversion * (prev_slider4 - sliderValue));
                            fall2.X2 -= (lineConversion * (prev_slider4 - sliderValue));
                            hold4.X2 -= (lineConversion * (prev_slider4 - sliderValue));
                        }

                        prev_slider4 = sliderValue;

                        //Grab hold time based on slider value
                        hold2text.Text = holdtimes[(sliderValue)];
                        hold2text.Width = hold2.X2 - hold2.X1;
                        if (!dont_update)
                        {
                            if (is_checked == "Bank0")
                            {
                                slider_values[3] = sliderValue;
                            }

                            else if (is_checked == "Bank1")
                            {
                                slider_values[8] = sliderValue;
                            }

                            //Write new byte to the bytes to the TCA6507.
                            write_UART(TCA6507.I2C_ADDRESS, TCA6507.Registers.OFF1.toByte(),
                            (byte)(slider_values[3] | (slider_values[8] << 4)));
                        }

                        break;
                    }

                // slider8 moves only hold4, the last segment of the plot, and writes OFF2 from
                // indexes 4 and 9.
                case "slider8":
                    {
                        //Update full on times to plot
                        if (prev_slider8 < sliderValue)
                        {
                            hold4.X2 += (lineConversion * (sliderValue - prev_slider8));
                        }
                        else
                        {
                            hold4.X2 -= (lineConversion * (prev_slider8 - sliderValue));
                        }

                        prev_slider8 = sliderValue;

                        //Grab hold time based on slider value
                        hold4text.Text = holdtimes[(sliderValue)];
                        hold4text.Width = hold4.X2 - hold4.X1;
                        if (!dont_update)
                        {
                            if (is_checked == "Bank0")
                            {
                                slider_values[4] = sliderValue;
                            }

                            else if (is_checked == "Bank1")
                            {
                                slider_values[9] = sliderValue;
                            }

                            //Write new byte to the bytes to the TCA6507.
                            write_UART(TCA6507.I2C_ADDRESS, TCA6507.Registers.OFF2.toByte(),
                            (byte)(slider_values[4] | (slider_values[9] << 4)));
                        }

                        break;
                    }

                // slider9 sets the height of the pulse instead of a time: rise1.Y2 = 50 + 3 * (15
                // - value), so 15 puts it at 50 and 0 at 95. Its values for the two banks sit at
                // indexes 10 and 11 and go to MAX_INT; both at 15 give 0xFF.
                case "slider9":
                    {
                        //Update triggle of pulse
                        rise1.Y2 = (int)(50 + (3 * (15 - sliderValue)));


                        if (!dont_update)
                        {
                            if (is_checked == "Bank0")
                            {
                                slider_values[10] = sliderValue;
                            }

                            else if (is_checked == "Bank1")
                            {
                                slider_values[11] = sliderValue;
                            }

                            //Write new byte to the bytes to the TCA6507.
                            write_UART(TCA6507.I2C_ADDRESS, TCA6507.Registers.MAX_INT.toByte(),
                            (byte)(slider_values[10] | (slider_values[11] << 4)));
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Builds a framed I2C request for the LaunchPad. The header is the byte count times 4,
        /// plus 1 for a write or 3 for a read; then come the seven-bit address, the register and,
        /// for a write, the data. The read bit in bit 0 of I2C_address picks the form. For example,
        /// a read of 4 bytes from 0x41 at register 0x02 is 19, 0x20, 0x02, and a two-byte write to
        /// 0x40 is 9, 0x20, register, d0, d1.
        /// </summary>
        private void write_UART(byte I2C_address, byte reg_address, byte[] data, int byte_count)
        {
            byte[] buffer = new byte[50];

            //If read bit is 1 change transfer code
            if ((I2C_address & 0x01) == 0x01)
            {
                // A read sends only the count in the header, so byte_count is reused as the frame
                // length of 3.
                buffer[0] = (byte)((byte_count * 4) + 3);
                buffer[1] = (byte)(I2C_address >> 1);
                buffer[2] = reg_address;
                byte_count = 3;
            }

            else
            {
                buffer[0] = (byte)((byte_count * 4) + 1);
                buffer[1] = (byte)(I2C_address >> 1);
                buffer[2] = reg_address;
                // data must hold at least byte_count bytes. The frame length becomes byte_count
                // plus the 3 bytes before the data.
                for (int i = 0; i < byte_count; i++)
                {
                    buffer[3 + i] = data[i];
                }
                byte_count += 3;
            }

            //If serial port is open send the data
            if (launchpad.IsOpen)
            {

                //Clear status indicator
                success.Visibility = Visibility.Hidden;
                // When the port is closed, nothing is sent and no message is shown. On a 500 ms
                // write timeout, the output buffer is dropped and the port is closed and opened
                // again before the next command.
                try
                {
                    launchpad.Write(buffer, 0, byte_count);
                }

                //If you get a timeout report it and reopen the com port.
                catch (TimeoutException exception)
                {
                    MessageBox.Show(exception.Message);
                    launchpad.DiscardOutBuffer();
                    launchpad.Close();
                    launchpad.Open();

                }
            }
        }

        /// <summary>
        /// Single-register form used by the register handlers. WRITE_FLAG or READ_FLAG takes the
        /// place of the computed header, followed by the seven-bit address, the register and, for a
        /// write, the one data byte: 4 bytes in all, or 3 for a read. With TCA7313Address 0x40 a
        /// write sends 0x80, 0x20, register, value.
        /// </summary>
        private void write_UART(byte I2C_address, byte reg_address, byte data)
        {
            byte[] buffer = new byte[8];
            int i;

            //If read bit is 1 change transfer code
            if ((I2C_address & 0x01) == 0x01)
            {
                buffer[0] = MainWindow.READ_FLAG;
                buffer[1] = (byte)(I2C_address >> 1);
                buffer[2] = reg_address;
                i = 3;
            }

            else
            {
                buffer[0] = MainWindow.WRITE_FLAG;
                buffer[1] = (byte)(I2C_address >> 1);
                buffer[2] = reg_address;
                buffer[3] = data;
                i = 4;
            }

            //If serial port is open send the data
            if (launchpad.IsOpen)
            {

                //Clear status indicator
                success.Visibility = Visibility.Hidden;
                // On a timeout, the port is closed and reopened without first discarding the
                // output buffer, unlike the four-argument overload.
                try
                {
                    launchpad.Write(buffer, 0, i);
                }

                //If you get a timeout report it and reopen the com port.
                catch (TimeoutException exception)
                {
                    MessageBox.Show(exception.Message);
                    launchpad.Close();
                    launchpad.Open();
                }

            }
        }

        private void write_bank(object sender, RoutedEventArgs e)
        {
            /***************************************************************************
            * Loads the stored slider values of the selected bank back into the
            * sliders. dont_update is set meanwhile so that the sliders only update
            * the plot and nothing is written to the device.
            ***************************************************************************/

            //Track the object
            RadioButton rb = sender as RadioButton;

            //If bank 0 checked
            if (rb.Content.ToString() == "Bank0")
            {
                //Suppress device writes while syncing the sliders
                dont_update = true;
                // Setting Value raises ValueChanged only when the value differs, so a slider
                // already at the stored value leaves its part of the plot as it is. Otherwise
                // slider_change redraws from the matching prev_slider value.
                slider1.Value = slider_values[0];
                slider2.Value = slider_values[1];
                slider3.Value = slider_values[2];
                slider4.Value = slider_values[3];
                slider8.Value = slider_values[4];
                // slider9 takes index 10 for bank 0 and index 11 for bank 1, the two halves of
                // MAX_INT.
                slider9.Value = slider_values[10];
                // dont_update is cleared right after loading, so later user moves write to the
                // device again.
                dont_update = false;
            }

            //If bank 1 checked
            else if (rb.Content.ToString() == "Bank1")
            {
                //Suppress device writes while syncing the sliders
                dont_update = true;
                slider1.Value = slider_values[5];
                slider2.Value = slider_values[6];
                slider3.Value = slider_values[7];
                slider4.Value = slider_values[8];
                slider8.Value = slider_values[9];
                slider9.Value = slider_values[11];
                dont_update = false;
            }
        }

        /// <summary>
        /// Maps a port's mode combo to a TCA6507_PORT state and a port number from 0 to 6, then
        /// hands both to write_6507_port. ON and OFF do not depend on the bank. PWM and BLINK read
        /// portBank to pick the bank 0 or bank 1 form, so a port switched to bank 1 in output_bank
        /// and then set to PWM gets PWM_BANK1.
        /// </summary>
        private void PXchanged(object sender, SelectionChangedEventArgs e)
        {
            //Keep track of the object that was clicked
            ComboBox cb = sender as ComboBox;

            //Only write when a port is open and the GUI is not being synchronised (dont_update)
            if (launchpad.IsOpen && dont_update == false)
            {
                // SelectedItem is one of the outputips texts "OFF", "ON", "PWM" or "BLINK". Any
                // other text matches no case and sends nothing.
                string selectedItem = cb.SelectedItem.ToString();

                //Several different states for the GPIO
                switch (selectedItem)
                {
                    case "ON":
                        {
                            switch (cb.Name)
                            {
                                case "p0combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.ON, 0x00);
                                    break;
                                case "p1combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.ON, 0x01);
                                    break;
                                case "p2combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.ON, 0x02);
                                    break;
                                case "p3combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.ON, 0x03);
                                    break;
                                case "p4combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.ON, 0x04);
                                    break;
                                case "p5combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.ON, 0x05);
                                    break;
                                case "p6combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.ON, 0x06);
                                    break;
                            }
                            break;
                        }

                    case "OFF":
                        {
                            switch (cb.Name)
                            {
                                case "p0combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.OFF, 0x00);
                                    break;
                                case "p1combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.OFF, 0x01);
                                    break;
                                case "p2combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.OFF, 0x02);
                                    break;
                                case "p3combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.OFF, 0x03);
                                    break;
                                case "p4combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.OFF, 0x04);
                                    break;
                                case "p5combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.OFF, 0x05);
                                    break;
                                case "p6combo":
                                    write_6507_port(TCA6507.TCA6507_PORT.OFF, 0x06);
                                    break;
                            }

                            break;
                        }

                    case "PWM":
                        {
                            switch (cb.Name)
                            {
                                case "p0combo":
                                    // portBank 0 means bank 0, and any other value is treated as
                                    // bank 1.
                                    if (portBank[0] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x00);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x00);
                                    break;
                                case "p1combo":
                                    if (portBank[1] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x01);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x01);
                                    break;
                                case "p2combo":
                                    if (portBank[2] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x02);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x02);
                                    break;
                                case "p3combo":
                                    if (portBank[3] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x03);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x03);
                                    break;
                                case "p4combo":
                                    if (portBank[4] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x04);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x04);
                                    break;
                                case "p5combo":
                                    if (portBank[5] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x05);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x05);
                                    break;
                                case "p6combo":
                                    if (portBank[6] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x06);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x06);
                                    break;
                            }

                            break;
                        }

                    case "BLINK":
                        {
                            switch (cb.Name)
                            {
                                case "p0combo":
                                    if (portBank[0] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x00);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x00);
                                    break;
                                case "p1combo":
                                    if (portBank[1] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x01);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x01);
                                    break;
                                case "p2combo":
                                    if (portBank[2] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x02);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x02);
                                    break;
                                case "p3combo":
                                    if (portBank[3] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x03);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x03);
                                    break;
                                case "p4combo":
                                    if (portBank[4] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x04);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x04);
                                    break;
                                case "p5combo":
                                    if (portBank[5] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x05);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x05);
                                    break;
                                case "p6combo":
                                    if (portBank[6] == 0x00)
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x06);
                                    else
                                        write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x06);
                                    break;
                            }

                            break;
                        }
                }
            }
        }

        private void output_bank(object sender, RoutedEventArgs e)
        {
            /***************************************************************************
            * This function is the supporting function for PXchanged(). It records
            * whether a GPIO uses bank 0 or bank 1 and, if that GPIO is in PWM or BLINK
            * mode, writes its state again for the newly selected bank. Nothing is
            * written while dont_update is set.
            ***************************************************************************/

            RadioButton rb = sender as RadioButton;

            //Store name of whether group belonged to p0, p1, etc toggle. We will use the GroupName,
            //to do this.
            string group_value = rb.GroupName;

            // check_s stays empty when the parent combo has no mode yet; then only portBank
            // changes and nothing is written.
            string check_s = "";

            //Watch out for cloned UX types looking for parents, and for a port with no mode yet.
            if (Extensions.parentCombo(rb)?.SelectedItem != null)
            {
                //Mode currently selected for this GPIO
                check_s = Extensions.parentCombo(rb).SelectedItem.ToString();
            }

            //Don't write while the GUI is being synchronised.
            if (dont_update == false)
            {
                //Cover all radio buttons describing if a bank, bank 0 or 1, is checked.
                switch (group_value)
                {
                    case "p0":

                        //Turn bank 0 on
                        if (rb.Name == "p0_bank0")
                        {
                            // Bank radio buttons are named pN_bank0 and pN_bank1 inside group pN.
                            // The bank0 name stores 0 and any other name stores 1. ON and OFF need
                            // no rewrite, because write_6507_port codes them the same for both
                            // banks.
                            portBank[0x00] = 0x00;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x00);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x00);
                        }

                        //Or turn bank 1 on
                        else
                        {
                            portBank[0x00] = 0x01;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x00);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x00);
                        }

                        break;


                    case "p1":

                        if (rb.Name == "p1_bank0")
                        {
                            portBank[0x01] = 0x00;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x01);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x01);
                        }

                        else
                        {
                            portBank[0x01] = 0x01;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x01);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x01);
                        }

                        break;


                    case "p2":

                        if (rb.Name == "p2_bank0")
                        {
                            portBank[0x02] = 0x00;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x02);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x02);
                        }

                        else
                        {
                            portBank[0x02] = 0x01;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x02);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x02);
                        }

                        break;


                    case "p3":

                        if (rb.Name == "p3_bank0")
                        {
                            portBank[0x03] = 0x00;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x03);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x03);
                        }

                        else
                        {
                            portBank[0x03] = 0x01;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x03);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x03);
                        }

                        break;


                    case "p4":

                        if (rb.Name == "p4_bank0")
                        {
                            portBank[0x04] = 0x00;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x04);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x04);
                        }

                        else
                        {
                            portBank[0x04] = 0x01;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x04);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x04);
                        }

                        break;


                    case "p5":

                        if (rb.Name == "p5_bank0")
                        {
                            portBank[0x05] = 0x00;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x05);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x05);
                        }

                        else
                        {
                            portBank[0x05] = 0x01;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x05);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x05);
                        }

                        break;


                    case "p6":

                        if (rb.Name == "p6_bank0")
                        {
                            portBank[0x06] = 0x00;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK0, 0x06);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK0, 0x06);
                        }

                        else
                        {
                            portBank[0x06] = 0x01;
                            if (check_s == "PWM") write_6507_port(TCA6507.TCA6507_PORT.PWM_BANK1, 0x06);
                            else if (check_s == "BLINK") write_6507_port(TCA6507.TCA6507_PORT.BLINK_BANK1, 0x06);
                        }

                        break;
                }
            }
        }

        private void write_6507_port(TCA6507.TCA6507_PORT output, byte port)
        {
            /***************************************************************************
            * This function updates the targetted GPIO pin on the TCA6507 with the appropriate
            * state ("ON", "OFF", "BLINK", "PWM"). The bit of the port is set or cleared in
            * each of the three select registers with a bit shift and a bitwise AND or OR.
            * All three registers are then sent to the TCA6507 in one auto-increment write
            * starting at SELECT0.
            ***************************************************************************/

            //Set state of target port in status read and send to target port
            //SELECT0
            byte mask = (byte)(1 << port);
            // mask has only the port's bit set (port 2 gives 0x04), and ~mask clears just that
            // bit. Read as Port_Status2, Port_Status1, Port_Status0, each port's three-bit code
            // is: OFF 000, ON 100, PWM bank 0 010, PWM bank 1 011, BLINK bank 0 110, BLINK bank 1
            // 111. The last bit picks bank 1.
            switch (output)
            {
                case TCA6507.TCA6507_PORT.OFF:
                    {
                        Port_Status0 &= (byte)~(mask);
                        Port_Status1 &= (byte)~(mask);
                        Port_Status2 &= (byte)~(mask);
                        break;
                    }

                case TCA6507.TCA6507_PORT.ON:
                    {
                        Port_Status2 |= (mask);
                        Port_Status1 &= (byte)~(mask);
                        Port_Status0 &= (byte)~(mask);
                        break;
                    }

                case TCA6507.TCA6507_PORT.BLINK_BANK0:
                    {
                        Port_Status2 |= (mask);
                        Port_Status1 |= (mask);
                        Port_Status0 &= (byte)~(mask);
                        break;
                    }

                case TCA6507.TCA6507_PORT.BLINK_BANK1:
                    {
                        Port_Status2 |= (mask);
                        Port_Status1 |= (mask);
                        Port_Status0 |= (mask);
                        break;
                    }

                case TCA6507.TCA6507_PORT.PWM_BANK0:
                    {
                        Port_Status2 &= (byte)~(mask);
                        Port_Status1 |= (mask);
                        Port_Status0 &= (byte)~(mask);
                        break;
                    }

                case TCA6507.TCA6507_PORT.PWM_BANK1:
                    {
                        Port_Status2 &= (byte)~(mask);
                        Port_Status1 |= (mask);
                        Port_Status0 |= (mask);
                        break;
                    }

            }

            //Request SELECT0 using auto increment. Send Select0, Select1, Select2
            //for a complete update
            success.Visibility = Visibility.Hidden;
            // 0x0D is the four-argument write_UART header for three data bytes (3 * 4 + 1), so
            // this frame writes SELECT0 to SELECT2 at the TCA6507 seven-bit address. Port_Status0
            // to Port_Status2 follow in that order.
            byte[] command = new byte[] { 0x0D, (byte)(TCA6507.I2C_ADDRESS >> 1),
                Extensions.Auto_Increment(TCA6507.Registers.SELECT0), Port_Status0, Port_Status1, Port_Status2 };
            // output_bank calls this without testing the port, so it is tested here.
            if (launchpad.IsOpen) launchpad.Write(command, 0, 6);

        }

        private void pxx_slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            /***************************************************************************
            * This function is similar to slider_change, except it writes TCA7313
            * registers. It uses the same switch case on the control names declared in
            * the GUI. It doesn't update the graph; it writes the slider value into its
            * half of the intensity register while the other half is retained.
            ***************************************************************************/

            //Keep track of the object that was clicked
            Slider slider = sender as Slider;

            //If serial port open
            if (launchpad.IsOpen)
            {
                //Update Board for each output
                switch (slider.Name)
                {
                    case "p00_slider":
                        {
                            // The slider value becomes the low nibble and the stored high nibble
                            // is kept; OutputInt0 0xFF with p00_slider at 5 becomes 0xF5.
                            TCA7313RegisterValues.OutputInt0 = (byte)(slider.Value +
                                                               (TCA7313RegisterValues.OutputInt0 & 0xF0));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt0.toByte(),
                                                        TCA7313RegisterValues.OutputInt0);
                            break;
                        }

                    case "p01_slider":
                        {
                            // Odd-numbered ports take the high nibble: the value times 16 plus the
                            // stored low nibble. After the step above, a value of 3 gives 0x35.
                            TCA7313RegisterValues.OutputInt0 = (byte)((slider.Value * 16) +
                                                               (TCA7313RegisterValues.OutputInt0 & 0x0F));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt0.toByte(),
                            TCA7313RegisterValues.OutputInt0);
                            break;
                        }

                    case "p02_slider":
                        {
                            // Each pair of ports shares one OutputInt register, with the even port
                            // in the low nibble: P02 and P03 in OutputInt1, on up to P16 and P17
                            // in OutputInt7.
                            TCA7313RegisterValues.OutputInt1 = (byte)(slider.Value +
                                                               (TCA7313RegisterValues.OutputInt1 & 0xF0));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt1.toByte(),
                                                        TCA7313RegisterValues.OutputInt1);
                            break;
                        }

                    case "p03_slider":
                        {
                            TCA7313RegisterValues.OutputInt1 = (byte)((slider.Value * 16) +
                                                               (TCA7313RegisterValues.OutputInt1 & 0x0F));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt1.toByte(),
                            TCA7313RegisterValues.OutputInt1);
                            break;
                        }

                    case "p04_slider":
                        {
                            TCA7313RegisterValues.OutputInt2 = (byte)(slider.Value +
                                                               (TCA7313RegisterValues.OutputInt2 & 0xF0));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt2.toByte(),
                                                        TCA7313RegisterValues.OutputInt2);
                            break;
                        }

                    case "p05_slider":
                        {
                            TCA7313RegisterValues.OutputInt2 = (byte)((slider.Value * 16) +
                                                               (TCA7313RegisterValues.OutputInt2 & 0x0F));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt2.toByte(),
                            TCA7313RegisterValues.OutputInt2);
                            break;
                        }

                    case "p06_slider":
                        {
                            TCA7313RegisterValues.OutputInt3 = (byte)(slider.Value +
                                                               (TCA7313RegisterValues.OutputInt3 & 0xF0));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt3.toByte(),
                                                        TCA7313RegisterValues.OutputInt3);
                            break;
                        }

                    case "p07_slider":
                        {
                            TCA7313RegisterValues.OutputInt3 = (byte)((slider.Value * 16) +
                                                               (TCA7313RegisterValues.OutputInt3 & 0x0F));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt3.toByte(),
                            TCA7313RegisterValues.OutputInt3);
                            break;
                        }

                    case "p10_slider":
                        {
                            TCA7313RegisterValues.OutputInt4 = (byte)(slider.Value +
                                                               (TCA7313RegisterValues.OutputInt4 & 0xF0));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt4.toByte(),
                                                        TCA7313RegisterValues.OutputInt4);
                            break;
                        }

                    case "p11_slider":
                        {
                            TCA7313RegisterValues.OutputInt4 = (byte)((slider.Value * 16) +
                                                               (TCA7313RegisterValues.OutputInt4 & 0x0F));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt4.toByte(),
                            TCA7313RegisterValues.OutputInt4);
                            break;
                        }

                    case "p12_slider":
                        {
                            TCA7313RegisterValues.OutputInt5 = (byte)(slider.Value +
                                                               (TCA7313RegisterValues.OutputInt5 & 0xF0));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt5.toByte(),
                                                        TCA7313RegisterValues.OutputInt5);
                            break;
                        }

                    case "p13_slider":
                        {
                            TCA7313RegisterValues.OutputInt5 = (byte)((slider.Value * 16) +
                                                               (TCA7313RegisterValues.OutputInt5 & 0x0F));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt5.toByte(),
                            TCA7313RegisterValues.OutputInt5);
                            break;
                        }

                    case "p14_slider":
                        {
                            TCA7313RegisterValues.OutputInt6 = (byte)(slider.Value +
                                                               (TCA7313RegisterValues.OutputInt6 & 0xF0));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt6.toByte(),
                                                        TCA7313RegisterValues.OutputInt6);
                            break;
                        }

                    case "p15_slider":
                        {
                            TCA7313RegisterValues.OutputInt6 = (byte)((slider.Value * 16) +
                                                               (TCA7313RegisterValues.OutputInt6 & 0x0F));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt6.toByte(),
                            TCA7313RegisterValues.OutputInt6);
                            break;
                        }

                    case "p16_slider":
                        {
                            TCA7313RegisterValues.OutputInt7 = (byte)(slider.Value +
                                                               (TCA7313RegisterValues.OutputInt7 & 0xF0));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt7.toByte(),
                                                        TCA7313RegisterValues.OutputInt7);
                            break;
                        }

                    case "p17_slider":
                        {
                            TCA7313RegisterValues.OutputInt7 = (byte)((slider.Value * 16) +
                                                               (TCA7313RegisterValues.OutputInt7 & 0x0F));
                            write_UART(TCA7313Address, TCA7313.Registers.OutputInt7.toByte(),
                            TCA7313RegisterValues.OutputInt7);
                            break;
                        }

                    case "int_slider":
                        {
                            // int_slider sets the low nibble of MasterInt and keeps its high
                            // nibble; 0xFF with the slider at 8 becomes 0xF8.
                            TCA7313RegisterValues.MasterInt = (byte)(slider.Value +
                                                               (TCA7313RegisterValues.MasterInt & 0xF0));
                            write_UART(TCA7313Address, TCA7313.Registers.MasterInt.toByte(),
                            TCA7313RegisterValues.MasterInt);
                            break;
                        }
                }

            }

            //Else tell the user to select a COM port to see the effect occur
            else
            {
                //Only after the window is built
                if (start)
                {
                    MessageBox.Show("Please Select a COM Port");
                    // Without a port, the slider is put back to 15 with this handler detached, so
                    // the reset neither shows the message again nor loops.
                    slider.ValueChanged -= pxx_slider_ValueChanged;
                    slider.Value = 15;
                    slider.ValueChanged += pxx_slider_ValueChanged;
                }
            }
        }

        /// <summary>
        /// Sets or clears Conf bit 0 (0x01) and writes Conf when a port is open. The copy changes
        /// even without a port, so the next Conf write from any handler carries the bit.
        /// </summary>
        private void en_blink_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkbox = sender as CheckBox;

            if (checkbox.IsChecked == true)
            {
                TCA7313RegisterValues.Conf |= 0x01;
            }
            else
            {
                TCA7313RegisterValues.Conf &= 0xFE;
            }

            if (launchpad.IsOpen)
            {
                write_UART(TCA7313Address, TCA7313.Registers.Conf.toByte(), TCA7313RegisterValues.Conf);
            }
        }

        private void pxx_checkx_Click(object sender, RoutedEventArgs e)
        {

            /***************************************************************************
            * Similar to pxx_slider_ValueChanged, except the register copy is always
            * updated and the write only happens if a COM port is open. Switch cases
            * decide which bit of which register belongs to the checkbox: the blink
            * phase registers for ports P0x and P1x, or the configuration register for
            * the INT checkboxes, without disturbing the other bits of the register.
            ***************************************************************************/

            //Track specific checkbox checked
            CheckBox checkbox = sender as CheckBox;

            // Names containing "p0" are P0x boxes and names containing "p1" are P1x boxes, and the
            // port digit selects the bit; p05_check1, for example, sets 0x20 in BlinkPhase10.
            // check0 boxes go to BlinkPhase00 or BlinkPhase01, and check1 boxes go to BlinkPhase10
            // or BlinkPhase11.
            if (checkbox.Name.Contains("p0"))
            {
                switch (checkbox.Name)
                {
                    //Update blink phase 00 register
                    case "p00_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase00 |= 0x01;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase00 &= 0xFE;
                            }

                            break;
                        }

                    case "p01_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase00 |= 0x02;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase00 &= 0xFD;
                            }

                            break;
                        }

                    case "p02_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase00 |= 0x04;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase00 &= 0xFB;
                            }

                            break;
                        }

                    case "p03_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase00 |= 0x08;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase00 &= 0xF7;
                            }

                            break;
                        }

                    case "p04_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase00 |= 0x10;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase00 &= 0xEF;
                            }

                            break;
                        }

                    case "p05_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase00 |= 0x20;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase00 &= 0xDF;
                            }

                            break;
                        }

                    case "p06_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase00 |= 0x40;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase00 &= 0xBF;
                            }

                            break;
                        }

                    case "p07_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase00 |= 0x80;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase00 &= 0x7F;
                            }

                            break;
                        }

                    case "p00_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase10 |= 0x01;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase10 &= 0xFE;
                            }

                            break;
                        }

                    case "p01_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase10 |= 0x02;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase10 &= 0xFD;
                            }

                            break;
                        }

                    case "p02_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase10 |= 0x04;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase10 &= 0xFB;
                            }

                            break;
                        }

                    case "p03_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase10 |= 0x08;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase10 &= 0xF7;
                            }

                            break;
                        }

                    case "p04_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase10 |= 0x10;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase10 &= 0xEF;
                            }

                            break;
                        }

                    case "p05_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase10 |= 0x20;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase10 &= 0xDF;
                            }

                            break;
                        }

                    case "p06_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase10 |= 0x40;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase10 &= 0xBF;
                            }

                            break;
                        }

                    case "p07_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase10 |= 0x80;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase10 &= 0x7F;
                            }

                            break;
                        }
                }
            }

            else if (checkbox.Name.Contains("p1"))
            {
                switch (checkbox.Name)
                {
                    case "p10_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase01 |= 0x01;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase01 &= 0xFE;
                            }

                            break;
                        }

                    case "p11_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase01 |= 0x02;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase01 &= 0xFD;
                            }

                            break;
                        }

                    case "p12_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase01 |= 0x04;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase01 &= 0xFB;
                            }

                            break;
                        }

                    case "p13_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase01 |= 0x08;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase01 &= 0xF7;
                            }

                            break;
                        }

                    case "p14_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase01 |= 0x10;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase01 &= 0xEF;
                            }

                            break;
                        }

                    case "p15_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase01 |= 0x20;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase01 &= 0xDF;
                            }

                            break;
                        }

                    case "p16_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase01 |= 0x40;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase01 &= 0xBF;
                            }

                            break;
                        }

                    case "p17_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase01 |= 0x80;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase01 &= 0x7F;
                            }

                            break;
                        }

                    case "p10_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase11 |= 0x01;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase11 &= 0xFE;
                            }

                            break;
                        }

                    case "p11_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase11 |= 0x02;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase11 &= 0xFD;
                            }

                            break;
                        }

                    case "p12_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase11 |= 0x04;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase11 &= 0xFB;
                            }

                            break;
                        }

                    case "p13_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase11 |= 0x08;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase11 &= 0xF7;
                            }

                            break;
                        }

                    case "p14_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase11 |= 0x10;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase11 &= 0xEF;
                            }

                            break;
                        }

                    case "p15_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase11 |= 0x20;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase11 &= 0xDF;
                            }

                            break;
                        }

                    case "p16_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase11 |= 0x40;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase11 &= 0xBF;
                            }

                            break;
                        }

                    case "p17_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.BlinkPhase11 |= 0x80;
                            }
                            else
                            {
                                TCA7313RegisterValues.BlinkPhase11 &= 0x7F;
                            }

                            break;
                        }
                }
            }

            else
            {
                // Only int_check0 (bit 4, 0x10) and int_check1 (bit 5, 0x20) reach this branch.
                // Both bits start set in the Conf value 0x38.
                switch (checkbox.Name)
                {
                    case "int_check0":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.Conf |= 0x10;
                            }
                            else
                            {
                                TCA7313RegisterValues.Conf &= 0xEF;
                            }

                            break;
                        }

                    case "int_check1":
                        {
                            if (checkbox.IsChecked == true)
                            {
                                TCA7313RegisterValues.Conf |= 0x20;
                            }
                            else
                            {
                                TCA7313RegisterValues.Conf &= 0xDF;
                            }

                            break;
                        }
                }
            }

            //If port open write the appropriate bytes
            if (launchpad.IsOpen)
            {
                // The register is chosen by the same name tests as above, so each click writes
                // only the one register it changed.
                if (checkbox.Name.Contains("p0"))
                {
                    if (checkbox.Name.Contains("check0"))
                    {
                        write_UART(TCA7313Address, TCA7313.Registers.BlinkPhase00.toByte(), TCA7313RegisterValues.BlinkPhase00);
                    }

                    else
                    {
                        write_UART(TCA7313Address, TCA7313.Registers.BlinkPhase10.toByte(), TCA7313RegisterValues.BlinkPhase10);
                    }
                }

                else if (checkbox.Name.Contains("p1"))
                {
                    if (checkbox.Name.Contains("check0"))
                    {
                        write_UART(TCA7313Address, TCA7313.Registers.BlinkPhase01.toByte(), TCA7313RegisterValues.BlinkPhase01);
                    }

                    else
                    {
                        write_UART(TCA7313Address, TCA7313.Registers.BlinkPhase11.toByte(), TCA7313RegisterValues.BlinkPhase11);
                    }
                }

                else
                {
                    write_UART(TCA7313Address, TCA7313.Registers.Conf.toByte(), TCA7313RegisterValues.Conf);
                }
            }

        }

        /// <summary>
        /// Same pattern as en_blink_Checked, for Conf bit 1 (0x02): the copy always changes, and
        /// the write happens only with an open port.
        /// </summary>
        private void flip_blink_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkbox = sender as CheckBox;

            //If checkbox register changes
            if (checkbox.IsChecked == true)
            {
                TCA7313RegisterValues.Conf |= 0x02;
            }
            else
            {
                TCA7313RegisterValues.Conf &= 0xFD;
            }

            if (launchpad.IsOpen)
            {
                write_UART(TCA7313Address, TCA7313.Registers.Conf.toByte(), TCA7313RegisterValues.Conf);
            }
        }

        /// <summary>
        /// Sends a two-byte LaunchPad command straight to the port, not through write_UART. The
        /// first byte is 0x08; the second is a rate bit taken from blink_rate_select, with 0x80
        /// added when the box is checked. For example, "682.7ms" checked gives 0x08, 0x82, and
        /// unchecked gives 0x08, 0x02. Unmatched text falls back to the 0x01 rate.
        /// </summary>
        private void cont_blink_Click(object sender, RoutedEventArgs e)
        {
            //Keep track of the object that was clicked
            CheckBox checkbox = sender as CheckBox;
            byte[] data = new byte[2];
            data[0] = 0x08;

            //Create the write function and based on value of the blink rate switch case figure out what
            //bytes to write.
            switch (blink_rate_select.SelectedItem.ToString())
            {
                case "2.7s":
                    data[1] = 0x01;
                    break;
                case "682.7ms":
                    data[1] = 0x02;
                    break;
                case "42.7ms":
                    data[1] = 0x04;
                    break;
                case "5.3ms":
                    data[1] = 0x08;
                    break;
                default:
                    data[1] = 0x01;
                    break;
            }

            if (checkbox.IsChecked == true)
            {
                data[1] |= 0x80;
            }
            else
            {
                // AND 0x7F clears only bit 7, so the rate bit chosen above stays in the second
                // byte.
                data[1] &= 0x7F;
            }

            if (launchpad.IsOpen)
            {
                launchpad.Write(data, 0, 2);
            }

        }

        /// <summary>
        /// Resends the rate only while cont_blink is checked, always with 0x80 set, using the same
        /// rate bits as cont_blink_Click. With the box clear, a new rate takes effect on the next
        /// click of cont_blink. The constructor detaches this handler while it sets the first rate.
        /// </summary>
        private void rate_Change(object sender, RoutedEventArgs e)
        {
            //Start message formulation
            if (cont_blink.IsChecked == true)
            {
                //Keep track of the object that was interacted with
                ComboBox list = sender as ComboBox;
                byte[] data = new byte[2];
                data[0] = 0x08;

                //Send all scenarios on the like for like toggle. No confirmation.
                switch (list.SelectedItem.ToString())
                {
                    case "2.7s":
                        data[1] = 0x80 | 0x01;
                        break;
                    case "682.7ms":
                        data[1] = 0x80 | 0x02;
                        break;
                    case "42.7ms":
                        data[1] = 0x80 | 0x04;
                        break;
                    case "5.3ms":
                        data[1] = 0x80 | 0x08;
                        break;
                    default:
                        data[1] = 0x80 | 0x01;
                        break;
                }

                if (launchpad.IsOpen)
                {
                    launchpad.Write(data, 0, 2);
                }
            }
        }

        /// <summary>
        /// Writes the slider value straight to MasterInt (200 goes out as 0xC8) without updating
        /// the stored copy. glob_Int_Click copies slider5.Value into the copy when the global box
        /// is checked. Any exception from the write is shown in a message box instead of being
        /// thrown.
        /// </summary>
        private void slider5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider slider = sender as Slider;
            if (launchpad.IsOpen)
            {
                try
                {
                    write_UART(TCA7313Address, TCA7313.Registers.MasterInt.toByte(), (byte)slider.Value);
                }

                catch (Exception exception)
                {
                    MessageBox.Show(exception.ToString());
                }
            }
        }

        /// <summary>
        /// Toggles the button between Enable and Disable and sends a one-byte command: 0xCC when
        /// the text was Enable and 0xCA when it was Disable. The Disable path also returns the GUI
        /// to its starting state. It restores the stored timings, reloads the sliders, sets every
        /// port to OFF on bank 0, and clears the SELECT copies.
        /// </summary>
        private void reset_Click_1(object sender, RoutedEventArgs e)
        {
            byte[] dataReset = new byte[1];
            //Keep track of the object that was clicked
            Button bg = sender as Button;

            if (bg.Content.ToString() == "Enable")
            {
                bg.Content = "Disable";
                dataReset[0] = 0xCC;
            }

            else if (bg.Content.ToString() == "Disable")
            {
                bg.Content = "Enable";
                dataReset[0] = 0xCA;

                //Reset Bytes to default and clear flags
                for (int i = 0; i <= 9; i++)
                {
                    slider_values[i] = 0x04;
                }

                // slider_values now equals its initial contents: 4 for every timing in both banks
                // and 15 for both MAX_INT halves.
                slider_values[10] = 15;
                slider_values[11] = 15;

                //Make sure fields are in sync
                if (write_bank0.IsChecked == true)
                {
                    // Checking bank 1 first makes write_bank0 go from unchecked to checked, so its
                    // Checked event fires and the sliders reload even when bank 0 was already
                    // selected.
                    write_bank1.IsChecked = true;
                    write_bank0.IsChecked = true;
                }

                else
                {
                    write_bank0.IsChecked = true;
                }

                //Make sure this field doesn't affect others
                dont_update = true;
                // With dont_update set, PXchanged and output_bank write none of these 14 changes
                // (7 mode combos, 7 bank buttons) to the device.
                p0combo.SelectedIndex = 0;
                p1combo.SelectedIndex = 0;
                p2combo.SelectedIndex = 0;
                p3combo.SelectedIndex = 0;
                p4combo.SelectedIndex = 0;
                p5combo.SelectedIndex = 0;
                p6combo.SelectedIndex = 0;
                p0_bank0.IsChecked = true;
                p1_bank0.IsChecked = true;
                p2_bank0.IsChecked = true;
                p3_bank0.IsChecked = true;
                p4_bank0.IsChecked = true;
                p5_bank0.IsChecked = true;
                p6_bank0.IsChecked = true;
                dont_update = false;

                //Clear the bank selections
                for (int i = 0; i < 7; i++)
                {
                    // portBank is cleared here because output_bank did not record the bank-0
                    // choices while dont_update was set.
                    portBank[i] = 0x00;
                }

                // Previous slider values match the sliders, which the bank reload above set to 4,
                // so the next plot change is measured from 4.
                prev_slider1 = 4;
                prev_slider2 = 4;
                prev_slider3 = 4;
                prev_slider4 = 4;
                prev_slider8 = 4;
                // All-zero SELECT copies are the OFF code for every port, matching the "OFF" entry
                // selected at index 0 above. The next write_6507_port call therefore starts from
                // that state.
                Port_Status0 = 0x00;
                Port_Status1 = 0x00;
                Port_Status2 = 0x00;
            }

            // The command is sent for Enable too, where no state is reset.
            if (launchpad.IsOpen)
            {
                launchpad.Write(dataReset, 0, 1);
            }
        }

        /// <summary>
        /// When checked, sets Conf bit 2 (0x04) and loads MasterInt from slider5. When cleared,
        /// clears the bit and returns MasterInt to 0xFF, its start value. Conf is written before
        /// MasterInt, and both copies change even without a port.
        /// </summary>
        private void glob_Int_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkbox = sender as CheckBox;
            if (checkbox.IsChecked == true)
            {
                TCA7313RegisterValues.Conf |= 0x04;
                TCA7313RegisterValues.MasterInt = (byte)slider5.Value;
            }
            else
            {
                TCA7313RegisterValues.Conf &= 0xFB;
                TCA7313RegisterValues.MasterInt = 0xFF;
            }

            if (launchpad.IsOpen)
            {
                write_UART(TCA7313Address, TCA7313.Registers.Conf.toByte(), TCA7313RegisterValues.Conf);
                write_UART(TCA7313Address, TCA7313.Registers.MasterInt.toByte(), TCA7313RegisterValues.MasterInt);
            }
        }

        /// <summary>
        /// Toggles the button between Demo On and Demo Off and sends one command byte: 0xBC when
        /// the text was Demo On and 0xBE otherwise. Any write error is ignored, so the label still
        /// changes.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            Button but = sender as Button;
            byte[] data = new byte[1];

            //Write command to turn the demo on and off using the launchpad.
            if (but.Content.ToString() == "Demo On")
            {
                but.Content = "Demo Off";
                data[0] = 0xBC;
            }

            else
            {
                but.Content = "Demo On";
                data[0] = 0xBE;
            }

            if (launchpad.IsOpen)
            {
                try
                {
                    launchpad.Write(data, 0, 1);
                }
                catch
                {

                }
            }
        }
    }
}
