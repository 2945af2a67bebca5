/*
 * Opens COM4 at 2,000,000 baud, prints any received text to the console, and writes 8-byte frames.
 * Init_SerialPort_Comm must run before Send_RGB_Data, because it creates the static _serialPort
 * that Send_RGB_Data writes to. Close_SerialPort_Comm does nothing if the port was never created.
 */
using System;
using System.Windows.Forms;

using System.IO.Ports;
namespace GaltaRia
{
    class Alririo_Serial_Port_Communication_API
    {
        public static SerialPort _serialPort;
        
            public static void Init_SerialPort_Comm() {
            _serialPort = new SerialPort();
            _serialPort.PortName = "COM4";
            _serialPort.BaudRate = 2000000;
            // The handler is attached before Open, so data arriving right after opening is
            // printed. SerialPort raises this event on a secondary thread.
            _serialPort.DataReceived += new SerialDataReceivedEventHandler(_serialPort_DataReceived);
            _serialPort.Open();
            System.Threading.Thread.Sleep(10);
            byte[] test = new byte[8] { 0x00,0x02,0x03,0x04,0x05,0x06,0x06,0x08 };
            _serialPort.Write(test, 0, test.Length);
            }

        private static void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            Console.Write(_serialPort.ReadExisting());
        }

        public static void Send_RGB_Data(int R, int G, int B, int light_effect)
        {
            // The frame holds a 0x00 lead byte, the RGB triple twice, then the effect byte. The
            // casts keep only the low 8 bits, so 300 becomes 44.
            byte[] RGB_DATA = new byte[8] { 0x00, (byte)R, (byte)G, (byte)B, (byte)R, (byte)G, (byte)B, (byte)light_effect };
            _serialPort.Write(RGB_DATA, 0, RGB_DATA.Length);
        }
        
        public static void Close_SerialPort_Comm() {
            if (_serialPort != null)
            {
                _serialPort.Close();
            }
            }
    } }
