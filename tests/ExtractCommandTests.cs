/*
 * Checks that both ExtractCommand methods return on 300 unterminated bytes, giving everything
 * after their two-byte and five-byte headers.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace NewtecAZ110Simulator
{
    public class ExtractCommandTests
    {
        [Fact]
        public void InputLongerThan255BytesWithoutTerminatorComesBackAfterTheHeader()
        {
            byte[] noise = Enumerable.Range(0, 300).Select(i => (byte)('A' + i % 26)).ToArray();

            Task<byte[]> az110 = Task.Run(() => NewtecAZ110Simulator.ExtractCommand(noise));
            Task<byte[]> acu = Task.Run(() => NWIEE_ACU_Simulator.ExtractCommand(noise));

            // The five-second bound makes a call that never returns fail the test instead of
            // blocking the run.
            Assert.True(Task.WaitAll(new Task[] { az110, acu }, 5000));
            Assert.Equal(noise.Skip(2), az110.Result);
            Assert.Equal(noise.Skip(5), acu.Result);
        }
    }
}
