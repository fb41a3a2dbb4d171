/*
 * Tests two lower layers without the main window. EncryptedString must give pure Base64 that hides
 * the text and decrypts back to it. A Winkeyer opened on the StandIn port must turn the keyer's
 * replies into events: after paddle echo is set, the pot is asked for and "cq" is keyed, exactly
 * two status events and the echoed text must arrive.
 */
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace IambicMaster.Tests
{
    public class RuleTests
    {
        [Fact]
        public void EncryptedStringRoundTripsAsBase64Text()
        {
            string text = "K1ZX;DAVE;CT\r\nW2QJ;ANN;NJ\r\n";
            string stored = EncryptedString.Encrypt(text);
            // Only the Base64 alphabet with trailing padding matches, so the stored form fits one
            // text line.
            Assert.Matches("^[A-Za-z0-9+/]+=*$", stored);
            Assert.DoesNotContain("K1ZX", stored);
            Assert.Equal(text, EncryptedString.Decrypt(stored));
        }

        [Fact]
        public void WinkeyerReadsStatusBytesSkipsPotBytesAndPassesCharactersOn()
        {
            using (StandIn keyer = new StandIn())
            {
                Winkeyer winkey = new Winkeyer();
                List<bool> breakIn = new List<bool>();
                StringBuilder text = new StringBuilder();
                winkey.StatusReceived += (sender, e) => { lock (breakIn) breakIn.Add(e.BreakIn); };
                winkey.DataReceived += (sender, e) => { lock (text) text.Append(e.Message); };
                winkey.Open(StandIn.Port);
                try
                {
                    winkey.PaddleEcho = true;
                    winkey.GetSpeedPot();
                    keyer.WaitFor("get pot");
                    keyer.Key("cq");
                    // The pot reply must add no status event and no text, which the exact count
                    // and text checked below confirm.
                    Ui.Until(() => { lock (breakIn) return breakIn.Count == 2; }, "the status bytes");
                    Assert.Equal(new[] { true, false }, breakIn);
                    // The call is keyed in lowercase and comes back in uppercase with a trailing
                    // space.
                    lock (text) Assert.Equal("CQ ", text.ToString());
                }
                finally
                {
                    // Closing in finally releases the port before the using block kills the keyer
                    // process.
                    winkey.Close();
                }
            }
        }
    }
}
