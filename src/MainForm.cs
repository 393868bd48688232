using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace NewtecAZ110Simulator
{
    /// <summary>
    /// main window: holds the values both simulators answer with and serves their TCP ports
    /// </summary>
    partial class MainForm : Form
    {
        private readonly NewtecAZ110Simulator az110 = new NewtecAZ110Simulator();
        private readonly NWIEE_ACU_Simulator acu = new NWIEE_ACU_Simulator();

        public MainForm()
        {
            InitializeComponent();

            for (int bit = 31; bit >= 0; bit--)
                gridBits.Rows[gridBits.Rows.Add(false)].HeaderCell.Value = bit.ToString();

            Listen("AZ110Port", AnswerAZ110);
            Listen("ACUPort", AnswerACU);
        }

        private byte[] AnswerAZ110(byte[] receivedBytes)
        {
            byte[] command = NewtecAZ110Simulator.ExtractCommand(receivedBytes);

            if (command.SequenceEqual(az110.GetOutputFrequency))
                return az110.GetFrequencyBytes(textFrequency.Text);
            if (command.SequenceEqual(az110.GetTransmitStatus))
                return az110.GetTransmitStatusBytes(textTransmitStatus.Text);
            if (command.SequenceEqual(az110.GetOutputLevel))
                return az110.GetOutputLevelBytes(textOutputLevel.Text);
            if (command.SequenceEqual(az110.GetAlarmState))
            {
                // a checkbox still being clicked keeps its new value in the editing cell until committed
                gridBits.EndEdit();
                return az110.GetAlarmBytes(string.Concat(new[] { 0, 8, 16, 24 }.Select(start => Helper.GetByteOutOfGrid(gridBits, start).ToString("X2"))));
            }

            return null;
        }

        private byte[] AnswerACU(byte[] receivedBytes)
        {
            if (NWIEE_ACU_Simulator.ExtractCommand(receivedBytes).SequenceEqual(acu.GetStatus))
                return acu.GetStatusBytes(textStatus.Text);

            return null;
        }

        /// <summary>
        /// serves one client at a time on the configured port; answer runs on the UI thread
        /// and returns null for a query that gets no reply
        /// </summary>
        private void Listen(string portKey, Func<byte[], byte[]> answer)
        {
            TcpListener listener = new TcpListener(IPAddress.Any, int.Parse(ConfigurationManager.AppSettings[portKey]));
            listener.Start();

            new Thread(() =>
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        try
                        {
                            NetworkStream stream = client.GetStream();
                            byte[] buffer = new byte[1024];
                            int count;

                            while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                byte[] replyBytes = (byte[])Invoke(answer, buffer.Take(count).ToArray());

                                if (replyBytes != null)
                                    stream.Write(replyBytes, 0, replyBytes.Length);
                            }
                        }
                        catch (IOException)
                        {
                            // the client dropped the connection; serve the next one
                        }
                    }
                }
            }) { IsBackground = true }.Start();
        }
    }
}
