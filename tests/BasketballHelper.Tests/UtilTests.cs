/*
 * Unit tests of the static helpers, each called directly with fixed inputs and compared with
 * literal results. They cover GameUtil's award, ability, training-cost, colour, URL and password
 * rules, CryptoUtil's AES and MD5, and XmlUtil's defaults for absent data. MyAPI's h:m:s string
 * arithmetic and URL encoding are covered too. The password test builds its expected hash step by
 * step with MD5 inside the test itself. No state is shared between tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.XPath;
using Xunit;

namespace BasketballHelper.Tests
{
    /// <summary>Award times, key abilities, training cost, level colours, URLs, the QQ password hash.</summary>
    public class GameUtilTests
    {
        [Fact]
        public void HonorAwardNeedsAsManyWinsAsTheChosenTimes()
        {
            // None, First to Fifth, then a value outside the enum.
            int[] needed = { 1, 1, 2, 3, 4, 5, 1 };
            // Index i is the enum value for 0 to 5, and the last entry uses 99. Each value must
            // pass with its needed count and fail with one fewer: Third passes at 3 wins and fails
            // at 2, while None and 99 need one.
            for (int i = 0; i < needed.Length; i++)
            {
                HonorAwardTimes times = (HonorAwardTimes)(i < 6 ? i : 99);
                Assert.True(GameUtil.CanGetHonorAward(times, needed[i]), times.ToString());
                Assert.False(GameUtil.CanGetHonorAward(times, needed[i] - 1), times.ToString());
            }
        }

        [Fact]
        public void ImportantAbilitiesDependOnThePosition()
        {
            // Lists which of the ability indexes 0 to 11 count as important for a position, in
            // ascending order.
            Func<PlayerPosition, int[]> important = p => Enumerable.Range(0, 12).Where(i => GameUtil.IsAbilityImportantForPlayer(p, i)).ToArray();
            Assert.Equal(new[] { 1, 2, 3, 4, 6, 8 }, important(PlayerPosition.PointGard));
            Assert.Equal(new[] { 0, 5, 7, 10 }, important(PlayerPosition.Center));
            Assert.Empty(important(PlayerPosition.None));
        }

        [Fact]
        public void TrainPointsOverARangeSumTheSingleLevelCosts()
        {
            // A single level costs as many points as its level number, shown for 9, 10 and 11.
            Assert.Equal(new long[] { 9, 10, 11 }, new long[] { 9, 10, 11 }.Select(l => GameUtil.CalculateNeedTrainPoint(l)));
            // 3 + 4 + ... + 9, then 10 and 11 from level 10 on.
            Assert.Equal(63, GameUtil.CalculateNeedTrainPoint(3, 12));
            // The range excludes its end level, so the empty range from 12 to 12 costs nothing.
            Assert.Equal(0, GameUtil.CalculateNeedTrainPoint(12, 12));
        }

        [Fact]
        public void LevelColourIsClampedToLevelsOneToSeven()
        {
            // A level maps to colour index level minus one, clamped to 0..6: 0 and 1 give 0, 4
            // gives 3, and 7, 8 and 255 give 6.
            Assert.Equal(new[] { 0, 0, 3, 6, 6, 6 }, new byte[] { 0, 1, 4, 7, 8, 255 }
                .Select(l => Array.IndexOf(GameConfig.PlayerLevelColors, GameUtil.GetPlayerLevelColor(l))));
        }

        [Fact]
        public void AppendURLResolvesThePathAgainstTheServer()
        {
            // Resolves like a relative URL. A server with no path takes the name at its root, a
            // last segment such as b.aspx is replaced, and a path starting with a slash replaces
            // the whole path.
            Assert.Equal("http://127.0.0.1:8080/ping.html", GameUtil.AppendURL("http://127.0.0.1:8080", "ping.html"));
            Assert.Equal("http://127.0.0.1/a/c.aspx", GameUtil.AppendURL("http://127.0.0.1/a/b.aspx", "c.aspx"));
            Assert.Equal("http://127.0.0.1/x", GameUtil.AppendURL("http://127.0.0.1/a/", "/x"));
        }

        private static string Hex(byte[] data)
        {
            // Uppercase two-digit hex, the case in which the helper's result is compared.
            return string.Concat(data.Select(b => b.ToString("X2")));
        }

        [Fact]
        public void QQPasswordHashesPasswordUinAndVerifyCode()
        {
            byte[] uin = { 0x00, 0x00, 0x00, 0x00, 0x12, 0x34, 0xab, 0xcd };
            using (MD5 md5 = MD5.Create())
            {
                // The expected value follows the same steps. First the MD5 of the ASCII password,
                // then the MD5 of that digest followed by the eight uin bytes, as uppercase hex.
                // Last the MD5 of that text plus the verify code in upper case, read as UTF-8.
                byte[] pwd = md5.ComputeHash(Encoding.ASCII.GetBytes("secret"));
                string withUin = Hex(md5.ComputeHash(pwd.Concat(uin).ToArray()));
                string expected = Hex(md5.ComputeHash(Encoding.UTF8.GetBytes(withUin + "!QWER")));

                // The lower-case verify code !qwer has to match the hash built with !QWER, so the
                // helper upper-cases it.
                Assert.Equal(expected, GameUtil.GenerateQQPassword("secret", uin, "!qwer"));
            }
        }
    }

    public class CryptoUtilTests
    {
        [Fact]
        public void AesRoundTripsTextAndGivesEmptyForAWrongKey()
        {
            // Mixes Chinese characters with ASCII so the round trip covers multi-byte characters.
            string text = "卡号:A1, 密码:P1 hello";
            string secret = CryptoUtil.AESEncrypt(text, "key-1", "iv-1");
            Assert.NotEqual("", secret);
            Assert.NotEqual(text, secret);
            Assert.Equal(text, CryptoUtil.AESDecrypt(secret, "key-1", "iv-1"));
            // Decrypting with a wrong key gives an empty string rather than an exception.
            Assert.Equal("", CryptoUtil.AESDecrypt(secret, "key-2", "iv-1"));
        }

        [Fact]
        public void AesRoundTripsBytesAndGivesNullForAWrongKey()
        {
            byte[] data = Enumerable.Range(0, 100).Select(i => (byte)i).ToArray();
            byte[] secret = CryptoUtil.AESEncryptBin(data, "key-1", "iv-1");
            Assert.NotNull(secret);
            // Comparing only the first data.Length bytes checks that the plaintext does not appear
            // at the start, whatever the ciphertext length.
            Assert.False(secret.Take(data.Length).SequenceEqual(data));
            Assert.Equal(data, CryptoUtil.AESDecryptBin(secret, "key-1", "iv-1"));
            // For bytes, a wrong key gives null instead of the empty result the text version
            // returns.
            Assert.Null(CryptoUtil.AESDecryptBin(secret, "key-2", "iv-1"));
        }

        [Fact]
        public void MD5OfAKnownText()
        {
            // The string and byte overloads give the same lowercase hex digest of abc.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", CryptoUtil.MD5("abc"));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", CryptoUtil.MD5(Encoding.ASCII.GetBytes("abc")));
        }
    }

    public class XmlUtilTests
    {
        private static XPathNavigator Nav(string xml)
        {
            return new XPathDocument(new StringReader(xml)).CreateNavigator().SelectSingleNode("/r");
        }

        [Fact]
        public void NullNavigatorOrMissingNodeGivesDefaults()
        {
            // Each read is tried on a null navigator and on a real one lacking the child, and both
            // give the same defaults.
            foreach (XPathNavigator nav in new[] { null, Nav("<r><n>42</n></r>") })
            {
                Assert.Equal("", XmlUtil.XmlReadStr(nav, "missing"));
                Assert.False(XmlUtil.XmlReadBool(nav, "missing"));
                Assert.Null(XmlUtil.XmlReadInt(nav, "missing"));
                // XmlReadType gives boxed false, not the int default, when the node is absent.
                Assert.Equal(false, XmlUtil.XmlReadType(nav, "missing", typeof(int)));
            }
        }

        [Fact]
        public void NonIntegerTextThrows()
        {
            // An absent node gives null, but present text that is not an integer throws.
            Assert.ThrowsAny<FormatException>(() => XmlUtil.XmlReadInt(Nav("<r><n>4x</n></r>"), "n"));
        }
    }

    /// <summary>The time and text helpers of the auction and the merge.</summary>
    public class MyAPITests
    {
        [Fact]
        public void CountdownTakesOffASecondAndStopsAtZero()
        {
            // Takes off one second, borrowing from minutes and hours, with fields unpadded. Hours
            // are not capped at 24, 0:0:0 stays as it is, and text without three fields comes back
            // unchanged.
            Assert.Equal("0:59:59", MyAPI.getDjs("1:0:0"));
            Assert.Equal("25:0:0", MyAPI.getDjs("25:0:1"));
            Assert.Equal("0:0:0", MyAPI.getDjs("0:0:0"));
            Assert.Equal("1:2", MyAPI.getDjs("1:2"));
        }

        [Fact]
        public void TextBetweenTheMarksOrEmpty()
        {
            // Gives the text between the first mark and the end mark, or empty when either mark is
            // missing.
            Assert.Equal("xy", MyAPI.getStrbyIndex("a[xy]b", "[", "]"));
            Assert.Equal("", MyAPI.getStrbyIndex("a[xy]b", "{", "]"));
            Assert.Equal("", MyAPI.getStrbyIndex("a[xy", "[", "]"));
        }

        [Fact]
        public void TimesAddWithDaysFoldedIntoHours()
        {
            // For 1:50:30 plus 0:20:40, 70 seconds carry one minute and leave 10, and 71 minutes
            // carry one hour and leave 11, giving 2:11:10. Hours keep counting past 24.
            Assert.Equal("2:11:10", MyAPI.tAddt("1:50:30", "0:20:40"));
            Assert.Equal("25:0:0", MyAPI.tAddt("20:0:0", "5:0:0"));
            Assert.Equal("0:15:0", MyAPI.tAddt("1:0", "0:20:40"));
        }

        [Fact]
        public void TimesSubtractWithDaysFoldedIntoHours()
        {
            // 2:10:0 minus 0:40:30 borrows a minute and an hour, giving 1:29:30. Hours past 24 are
            // kept, and a result below zero leaves a negative minutes field.
            Assert.Equal("1:29:30", MyAPI.getTimetonow("2:10:0", "0:40:30"));
            Assert.Equal("25:0:0", MyAPI.getTimetonow("26:0:0", "1:0:0"));
            Assert.Equal("0:-30:0", MyAPI.getTimetonow("0:0:0", "0:30:0"));
            Assert.Equal("0:0:10", MyAPI.getTimetonow("2:10:0", "x"));
        }

        [Fact]
        public void URLEncodeKeepsLettersAndDigitsAndEscapesUtf8Bytes()
        {
            string text = "aZ9 b/é\n卡";
            // Letters and digits pass through and a space becomes +. Every other character is
            // escaped byte by byte from its UTF-8 form in uppercase hex, so é gives two escapes
            // and 卡 gives three.
            Assert.Equal("aZ9+b%2F%C3%A9%0A%E5%8D%A1", MyAPI.URLEncode(ref text));
            string empty = "";
            Assert.Equal("", MyAPI.URLEncode(ref empty));
        }
    }
}
