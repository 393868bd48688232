/*
 * Drives a live MainForm over loopback TCP. Each test sets text fields or grid rows through Invoke
 * on the form's thread. It then sends a framed query to a port read from the app settings and
 * compares the fixed-length reply byte for byte.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NewtecAZ110Simulator
{
    /// <summary>
    /// runs one MainForm on its own UI thread, as Program.Main does, for all tests of the class
    /// </summary>
    public class MainFormFixture : IDisposable
    {
        internal MainForm Form;

        public MainFormFixture()
        {
            // Form is assigned on the UI thread, so waiting for Load makes sure it is set and has
            // a handle before any test invokes on it.
            ManualResetEvent loaded = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                Form = new MainForm();
                Form.Load += (sender, e) => loaded.Set();
                Application.Run(Form);
            });
            // WinForms controls need a single-threaded apartment, as [STAThread] gives
            // Program.Main.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            loaded.WaitOne();
        }

        public void Dispose()
        {
            // Close has to run on the UI thread; closing the form ends Application.Run there.
            Form.Invoke((Action)Form.Close);
        }
    }

    public class MainFormTests : IClassFixture<MainFormFixture>
    {
        private readonly MainForm form;

        public MainFormTests(MainFormFixture fixture)
        {
            form = fixture.Form;
        }

        private void SetField(string name, string text)
        {
            // Controls are found by Name, which the designer sets on each text box and the grid.
            form.Invoke((Action)(() => form.Controls[name].Text = text));
        }

        private DataGridView Grid
        {
            get { return (DataGridView)form.Controls["gridBits"]; }
        }

        private void TickRows(params int[] rows)
        {
            form.Invoke((Action)(() =>
            {
                // Every row is written, so ticks left by an earlier test are cleared; row 0 is the
                // top row, headed bit 31.
                foreach (DataGridViewRow row in Grid.Rows)
                    row.Cells["BitValue"].Value = rows.Contains(row.Index);
            }));
        }

        private static TcpClient Connect(string portKey)
        {
            // The receive timeout turns a reply that never comes into an exception rather than a
            // hang.
            return new TcpClient("127.0.0.1", int.Parse(ConfigurationManager.AppSettings[portKey])) { ReceiveTimeout = 5000 };
        }

        private static byte[] Frame(string query)
        {
            // The frame is STX, address '0', the query, ETX and a zero byte.
            return Encoding.ASCII.GetBytes("\x02" + "0" + query + "\x03" + "\x00");
        }

        private static byte[] Query(TcpClient client, byte[] queryBytes, int replyLength)
        {
            NetworkStream stream = client.GetStream();
            stream.Write(queryBytes, 0, queryBytes.Length);

            byte[] reply = new byte[replyLength];
            // TCP may split a reply, so reads repeat until replyLength bytes arrive; a zero count
            // means the server closed early.
            for (int read = 0; read < replyLength; )
            {
                int count = stream.Read(reply, read, replyLength - read);
                Assert.NotEqual(0, count);
                read += count;
            }

            return reply;
        }

        private static byte[] Padded(string text, int length)
        {
            // A text longer than length makes the array size negative and throws.
            return Encoding.ASCII.GetBytes(text).Concat(new byte[length - text.Length]).ToArray();
        }

        [Fact]
        public void FrequencyQueryAnswersTheFieldWithChecksum()
        {
            SetField("textFrequency", "1234.5");

            using (TcpClient client = Connect("AZ110Port"))
            {
                // ACK, address '0', query, value, ETX, XOR of all before it (0x53 = 'S')
                Assert.Equal(Padded("\x06" + "0OOF?1234.5\x03" + "S", 50), Query(client, Frame("OOF?"), 50));
            }
        }

        [Fact]
        public void AcuStatusQueryAnswersTheField()
        {
            SetField("textStatus", "TRACKING");

            using (TcpClient client = Connect("ACUPort"))
            {
                Assert.Equal(Padded(">120/TRACKING\x10", 100), Query(client, Encoding.ASCII.GetBytes("<120/STATUS_?\r"), 100));
            }
        }

        [Fact]
        public void UnknownQueryGetsNoReplyAndTheNextQueryIsAnswered()
        {
            SetField("textTransmitStatus", "1");

            using (TcpClient client = Connect("AZ110Port"))
            {
                // The eight bytes are the whole frame; XYZ? matches no query, so AnswerAZ110
                // returns null and nothing is written back.
                client.GetStream().Write(Frame("XYZ?"), 0, 8);
                Thread.Sleep(500);
                Assert.Equal(0, client.Available);

                // The same connection still answers, so the server's read loop went on after the
                // null reply.
                Assert.Equal(Padded("\x06" + "0txs?1\x03" + "D", 50), Query(client, Frame("txs?"), 50));
            }
        }

        [Fact]
        public void AlarmQueryAnswersTheTickedRowsTopToBottom()
        {
            // Rows 0 and 31 are bits 31 and 0, so the bytes from starts 0, 8, 16 and 24 read 80,
            // 00, 00 and 01.
            TickRows(0, 31);

            using (TcpClient client = Connect("AZ110Port"))
            {
                Assert.Equal(Padded("\x06" + "0CAs?80000001\x03" + "r", 50), Query(client, Frame("CAs?"), 50));
            }
        }

        [Fact]
        public void GetByteOutOfGridReadsTheFirstRowAsTheHighestBit()
        {
            // Start 8 covers rows 8 to 15, with row 8 as 128 and row 15 as 1, so ticking both
            // gives 129.
            Func<byte> byteFromRow8 = () => Helper.GetByteOutOfGrid(Grid, 8);

            TickRows(8);
            // The grid is read through Invoke because its cells belong to the UI thread.
            Assert.Equal(128, (byte)form.Invoke(byteFromRow8));

            TickRows(8, 15);
            Assert.Equal(129, (byte)form.Invoke(byteFromRow8));
        }
    }
}
