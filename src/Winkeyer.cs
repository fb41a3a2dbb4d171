/*
 * Drives a keyer over a serial port using byte commands. Open sets up the port, runs an echo
 * check, sends a host-open command and reads a version byte, and only then subscribes to incoming
 * data, so those replies are read directly. Incoming bytes are split into status flags and
 * characters and raised as two events. The property setters change bits in shared static mode and
 * pin bytes and send each whole byte at once, so they need an open port.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace IambicMaster
{
    /// <summary>
    /// Message holds one character per event, since the handler raises one event per received byte.
    /// </summary>
    public class WinkeyerDataReceivedEventArgs : EventArgs
    {
        public string Message { set; get; }
    }

    /// <summary>
    /// Flags are taken from single status bytes by DataReceivedHandler.
    /// </summary>
    public class WinkeyerStatusReceivedEventArgs : EventArgs
    {
        public bool Wait { set; get; }
        public bool Busy { set; get; }
        public bool BreakIn { set; get; }
        public bool XOff { set; get; }
    }

    /// <summary>
    /// Settings are static, so every Winkeyer instance shares one set of mode, pin and sidetone
    /// bits. The instance holds its own port, IsOpen and the events.
    /// </summary>
    public class Winkeyer
    {
        // class members
        SerialPort serialPort;
        /// <summary>
        /// Set true by OpenHost only after the version byte arrives, and false by CloseHost.
        /// </summary>
        public bool IsOpen;
        Thread reader;

        /// <summary>
        /// The one byte read in reply to the host-open command, shared by all instances.
        /// </summary>
        static int version;
        static int speed;
        static int mode;
        static int sidetoneControl;
        static int pinConfig;

        public event EventHandler<WinkeyerDataReceivedEventArgs> DataReceived;
        public event EventHandler<WinkeyerStatusReceivedEventArgs> StatusReceived;

        /// <summary>
        /// Resets the shared mode, pin and sidetone bytes for every instance without sending them;
        /// speed and version keep their values.
        /// </summary>
        public Winkeyer()
        {
            serialPort = new System.IO.Ports.SerialPort();
            mode = 0x00;
            pinConfig = 0x02;
            sidetoneControl = 0x07;
            IsOpen = false;
        }

        ~Winkeyer()
        { 
        }

        /// <summary>
        /// Order matters: the port must open first, then EchoTest and OpenHost read their replies
        /// with ReadByte, and the handler is attached after both so it cannot consume those bytes.
        /// </summary>
        public void Open(string portName)
        {
            try
            {
                serialPort.PortName = portName;
                // Port settings are 1200 baud, 8 data bits, no parity and two stop bits.
                serialPort.BaudRate = 1200;
                serialPort.Parity = Parity.None;
                serialPort.DataBits = 8;
                serialPort.StopBits = StopBits.Two;
                serialPort.Handshake = Handshake.None;
                // A reply that takes longer than 2000 ms makes ReadByte throw, which EchoTest and
                // OpenHost turn into their own exceptions after closing the port.
                serialPort.ReadTimeout = 2000;
                serialPort.WriteTimeout = 2000;
                serialPort.Open();
            }
            catch (Exception e)
            {
                throw new Exception("The serial port could not be opened.  Is the port name correct?  Is the Winkeyer already being used by another program?", e);
            }
            EchoTest();
            OpenHost();
            serialPort.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
            // Mono never raises DataReceived, so there a thread hands waiting bytes to the handler
            // until Close clears it or the next Open starts another.
            if (Type.GetType("Mono.Runtime") != null)
            {
                reader = new Thread(() =>
                {
                    try
                    {
                        // Loops only while it is the current reader, sleeping 10 ms whenever
                        // nothing is waiting.
                        while (reader == Thread.CurrentThread)
                        {
                            // The port is passed as sender because the handler casts sender; the
                            // null args are never read.
                            if (serialPort.BytesToRead > 0) DataReceivedHandler(serialPort, null);
                            else Thread.Sleep(10);
                        }
                    }
                    catch (Exception) when (!IsOpen)
                    {
                    }
                });
                reader.IsBackground = true;
                reader.Start();
            }
        }

        /// <summary>
        /// The two pin writes and CloseHost all write to the port, so they must run before the port
        /// is closed.
        /// </summary>
        public void Close()
        {
            KeyOut1Enable = true;
            KeyOut2Enable = false;
            CloseHost();
            // Removing with a new delegate works because delegates compare by target and method.
            serialPort.DataReceived -= new SerialDataReceivedEventHandler(DataReceivedHandler);
            reader = null;
            serialPort.Close();
        }

        /// <summary>
        /// Sends {0, 2}, then waits for one byte and stores it as the version; on failure it closes
        /// the port before throwing.
        /// </summary>
        void OpenHost()
        {
            try
            {
                byte[] cmd = new byte[2] { 0, 2 };
                serialPort.Write(cmd, 0, 2);
                version = serialPort.ReadByte();
            }
            catch (Exception e)
            {
                serialPort.Close();
                throw new Exception("An error occured while reading the Winkeyer status.  Is the Winkeyer turned on?", e);
            }
            IsOpen = true;
        }

        /// <summary>
        /// Sends {0, 4, 0x73} and expects 0x73 back; any other byte or a timeout closes the port
        /// and throws.
        /// </summary>
        void EchoTest()
        {
            int echo;

            try
            {
                byte[] cmd = new byte[3] { 0, 4, 0x73 };
                serialPort.Write(cmd, 0, 3);
                echo = serialPort.ReadByte();
            }
            catch (Exception e)
            {
                serialPort.Close();
                throw new Exception("An error occured during the echo test.  Is the Winkeyer turned on?", e);
            }

            if (echo != 0x73)
            {
                serialPort.Close();
                throw new Exception("The value returned by the echo test was incorrect.");
            }
        }

        void CloseHost()
        {
            byte[] cmd = new byte[2] { 0, 3 };
            serialPort.Write(cmd, 0, 2);
            IsOpen = false;
        }

        void SetWk2Mode()
        {
            byte[] cmd = new byte[2] { 0, 11 };
            serialPort.Write(cmd, 0, 2);
        }

        /// <summary>
        /// The cast keeps only the low byte, so 300 would be sent as 44.
        /// </summary>
        void SetSpeed(int newSpeed)
        {
            byte[] cmd = new byte[2] { 2, (byte)newSpeed };
            serialPort.Write(cmd, 0, 2);
        }

        public void ClearBuffer()
        {
            byte[] cmd = new byte[1] { 0x0A };
            serialPort.Write(cmd, 0, 1);
        }

        void SetMode(int newMode)
        {
            byte[] cmd = new byte[2] { 0x0E, (byte)newMode };
            serialPort.Write(cmd, 0, 2);
        }

        void SetPinConfig(int newPinConfig)
        {
            byte[] cmd = new byte[2] { 9, (byte)newPinConfig };
            serialPort.Write(cmd, 0, 2);
        }

        void SetSidetoneControl(int newSidetoneFrequency)
        {
            byte[] cmd = new byte[2] { 0x01, (byte)newSidetoneFrequency };
            serialPort.Write(cmd, 0, 2);
        }

        /// <summary>
        /// This method and GetSpeedPot read nothing back; any bytes that arrive later go through
        /// DataReceivedHandler.
        /// </summary>
        public void SetSpeedPot()
        {
            byte[] cmd = new byte[4] { 0x05, 0x0A, 0x2D, 0xFF };
            serialPort.Write(cmd, 0, 4);
        }

        public void GetSpeedPot()
        {
            byte[] cmd = new byte[1] { 0x07 };
            serialPort.Write(cmd, 0, 1);
        }

        void ChangeSpeedBuffered(int speed)
        {
            byte[] cmd = new byte[2] { 0x1C, (byte)speed };
            serialPort.Write(cmd, 0, 2);
        }
        /// <summary>
        /// The string is encoded with the port's Encoding, ASCII by default, so characters outside
        /// ASCII are sent as '?'.
        /// </summary>
        public void SendMessage(string message)
        {
            serialPort.Write(message);
        }

        /// <summary>
        /// Reads every waiting byte and sorts it by its top two bits: 11 means a status byte, 10
        /// means the byte is dropped, and 00 or 01 means a character.
        /// </summary>
        void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort sp = (SerialPort)sender;

            while (sp.BytesToRead > 0)
            {
                int data = sp.ReadByte();
                // Example: 0xC4 has both top bits set and gives Busy true with Wait, BreakIn and
                // XOff false.
                if ((data & 0xC0) == 0xC0)
                {
                    WinkeyerStatusReceivedEventArgs statusArgs = new WinkeyerStatusReceivedEventArgs();
                    statusArgs.Wait = ((data & 0x10) == 0x10);
                    statusArgs.Busy = ((data & 0x04) == 0x04);
                    statusArgs.BreakIn = ((data & 0x02) == 0x02);
                    statusArgs.XOff = ((data & 0x01) == 0x01);
                    OnStatusReceived(statusArgs);
                }
                else if ((data & 0xC0) != 0x80)
                {
                    WinkeyerDataReceivedEventArgs dataArgs = new WinkeyerDataReceivedEventArgs();
                    dataArgs.Message = ((char)data).ToString();
                    OnDataReceived(dataArgs);
                }
            }
        }

        protected virtual void OnDataReceived(WinkeyerDataReceivedEventArgs e)
        {
            if (DataReceived != null) DataReceived(this, e);
        }


        protected virtual void OnStatusReceived(WinkeyerStatusReceivedEventArgs e)
        {
            if (StatusReceived != null) StatusReceived(this, e);
        }

        /// <summary>
        /// The setter sends three commands in this order (speed, buffer clear, buffered speed
        /// change) and then caches the value that Speed returns.
        /// </summary>
        public int Speed
        {
            get
            {
                return speed;
            }
            set
            {
                SetSpeed(value);
                ClearBuffer();
                ChangeSpeedBuffered(value);
                speed = value;
            }
        }

        /// <summary>
        /// Each flag property sets or clears one bit and resends the whole byte; for example, mode
        /// 0x00 with ContestSpacing set to true becomes 0x01 and sends {0x0E, 0x01}.
        /// </summary>
        public bool ContestSpacing
        {
            get
            {
                return ((mode & 0x01) == 0x01);
            }
            set
            {
                if (value) mode |= 0x01; else mode &= 0xFE;
                SetMode(mode);
            }
        }

        public bool SerialEcho
        {
            get
            {
                return ((mode & 0x04) == 0x04);
            }
            set
            {
                if (value) mode |= 0x04; else mode &= 0xFB;
                SetMode(mode);
            }
        }

        public bool PaddleEcho
        {
            get
            {
                return ((mode & 0x40) == 0x40);
            }
            set
            {
                if (value) mode |= 0x40; else mode &= 0xBF;
                SetMode(mode);
            }
        }

        /// <summary>
        /// These four flags and UltimaticPriority share pinConfig; the constructor value 0x02 reads
        /// as sidetone on, everything else off, and priority "Normal".
        /// </summary>
        public bool PTTEnable
        {
            get
            {
                return ((pinConfig & 0x01) == 0x01);
            }
            set
            {
                if (value) pinConfig |= 0x01; else pinConfig &= 0xFE;
                SetPinConfig(pinConfig);
            }
        }

        public bool SidetoneEnable
        {
            get
            {
                return ((pinConfig & 0x02) == 0x02);
            }
            set
            {
                if (value) pinConfig |= 0x02; else pinConfig &= 0xFD;
                SetPinConfig(pinConfig);
            }
        }

        public bool KeyOut1Enable
        {
            get
            {
                return ((pinConfig & 0x04) == 0x04);
            }
            set
            {
                if (value) pinConfig |= 0x04; else pinConfig &= 0xFB;
                SetPinConfig(pinConfig);
            }
        }

        public bool KeyOut2Enable
        {
            get
            {
                return ((pinConfig & 0x08) == 0x08);
            }
            set
            {
                if (value) pinConfig |= 0x08; else pinConfig &= 0xF7;
                SetPinConfig(pinConfig);
            }
        }

        public bool PaddleSwap
        {
            get
            {
                return ((mode & 0x08) == 0x08);
            }
            set
            {
                if (value) mode |= 0x08; else mode &= 0xF7;
                SetMode(mode);
            }
        }

        public bool AutoSpace
        {
            get
            {
                return ((mode & 0x02) == 0x02);
            }
            set
            {
                if (value) mode |= 0x02; else mode &= 0xFD;
                SetMode(mode);
            }
        }

        public int Version
        {
            get
            {
                return version;
            }
        }

        /// <summary>
        /// Bits 4 and 5 of mode index KeyModes, so "Bug" at index 3 stores 0x30 in those bits.
        /// </summary>
        public string KeyMode
        {
            get
            {
                int keyMode = ((mode >> 4) & 0x03);
                return KeyModes[keyMode];
            }
            set
            {
                // value must be an entry of KeyModes, because IndexOf gives -1 for anything else.
                int keyMode = Array.IndexOf(KeyModes, value);
                mode = (mode & 0xCF) | (keyMode << 4);
                SetMode(mode);
            }
        }

        public string[] KeyModes = new string[4]{
	    			"Iambic B",
					"Iambic A",
					"Ultimatic",
					"Bug"
				};

        /// <summary>
        /// The low nibble of sidetoneControl minus one indexes SidetoneFrequencies, so the nibble
        /// must be 1 to 10.
        /// </summary>
        public string SidetoneFrequency
        {
            get
            {
                // Example: the constructor value 0x07 gives index 6, "571 Hz"; setting "500 Hz"
                // stores the nibble 8.
                int sf = ((sidetoneControl & 0x0F) - 1);
                return SidetoneFrequencies[sf];
            }
            set
            {
                int sf = Array.IndexOf(SidetoneFrequencies, value) + 1;
                sidetoneControl = (sidetoneControl & 0xF0) | (sf & 0x0F);
                SetSidetoneControl(sidetoneControl);
            }
        }

        public string[] SidetoneFrequencies = new string[10]{
	    			"4000 Hz",
					"2000 Hz",
					"1333 Hz",
					"1000 Hz",
					"800 Hz",
					"666 Hz",
					"571 Hz",
					"500 Hz",
					"444 Hz",
					"400 Hz"
				};

        /// <summary>
        /// Bits 6 and 7 of pinConfig index UltimaticPriorities, which has entries only for 0 to 2;
        /// "Dit" stores 0x80.
        /// </summary>
        public string UltimaticPriority
        {
            get
            {
                int up = ((pinConfig >> 6) & 0x03);
                return UltimaticPriorities[up];
            }
            set
            {
                int up = Array.IndexOf(UltimaticPriorities, value);
                pinConfig = (pinConfig & 0x3F) | (up << 6);
                SetPinConfig(pinConfig);
            }
        }

        public string[] UltimaticPriorities = new string[3]{
	    			"Normal",
					"Dah",
					"Dit"
				};
    }
}
