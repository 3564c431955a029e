/*
 * Unit tests of static helpers that need no database or server. They cover a string cipher round
 * trip, parsing of a fixed-width registration record, a tracing proxy built over an interface, a
 * constant code list and SQL literal quoting. Each test builds its own input and checks only
 * return values.
 */
using System;
using Alromex.Crypto;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.DisReg;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Xunit;

namespace Alromex.Tests
{
    public class CommonTests
    {
        [Fact]
        public void AlromexCryptoRoundTripsAndKeepsShortText()
        {
            // The input is 13 characters. The last assertion shows that the 5-character "short"
            // comes back from UbRrnDecrypt unchanged rather than failing.
            var encrypted = AlromexCrypto.UbRrnEncrypt("8001011234567");

            Assert.NotEqual("8001011234567", encrypted);
            Assert.Equal("8001011234567", AlromexCrypto.UbRrnDecrypt(encrypted));
            Assert.Equal("short", AlromexCrypto.UbRrnDecrypt("short"));
        }

        [Fact]
        public void CryptUtilRoundTripsAndRejectsTheOtherKey()
        {
            var encrypted = CryptUtil.EncryptString("MPenChart/2024/doc.pdf");

            Assert.Equal("MPenChart/2024/doc.pdf", CryptUtil.DecryptString(encrypted));
            // Passing true decrypts with the other key setting, so the same ciphertext must not
            // give back the path.
            Assert.NotEqual("MPenChart/2024/doc.pdf", CryptUtil.DecryptString(encrypted, true));
        }

        [Fact]
        public void DisRegParsesHeavySicknessAndRebuildsFlags()
        {
            // Fields of 4, 15, 8, 8, 10, 2 and 1 characters, 48 in all. The assertions expect the
            // first field as SpecificCode and the second date as Validity, so changing one piece's
            // length moves every field after it.
            var segment = "V193" + "123456789012345" + "20240101" + "20281231" + "1234567890" + "01" + " ";
            var secondGrade = "V123" + "20240101" + "20241231";
            var disReg = new DisRegClass();

            // The segment and the second-grade record are joined with '$' and '|' separators. The
            // single HSickCur entry shows that only the segment becomes an entry there.
            disReg.GetData("1030200000000000", segment + "$||" + secondGrade + "||20240101|||||||||||");

            var sick = Assert.Single(disReg.HSickCur);
            Assert.True(sick.IsData);
            Assert.Equal("V193", sick.SpecificCode);
            Assert.Equal(new DateTime(2028, 12, 31), sick.Validity);
            Assert.Equal(중증등록구분.해당없음, sick.Division);
            Assert.StartsWith("10302", disReg.GetFlags());
        }

        public interface ITraced
        {
            int Parse(string text, out string rest);
        }

        private sealed class Traced : ITraced
        {
            public int Parse(string text, out string rest)
            {
                rest = text.Substring(1);
                return int.Parse(text.Substring(0, 1));
            }
        }

        [Fact]
        public void TraceProxyReturnsOutArgumentsAndTheTargetsOwnException()
        {
            // The proxy wraps the Traced instance. The test checks that an out argument set inside
            // the target reaches the caller, and that int.Parse's FormatException arrives as
            // itself rather than wrapped.
            var proxy = GlobalUtil.CreateProxyObject<ITraced>(new Traced());

            Assert.Equal(4, proxy.Parse("4ab", out var rest));
            Assert.Equal("ab", rest);
            Assert.Throws<FormatException>(() => proxy.Parse("xab", out _));
        }

        [Fact]
        public void RadiationCodeNamesHoldPlainParentheses()
        {
            // Each simple code's Korean and English names, joined together, must not contain the
            // text of the RadiationClass type name.
            Assert.DoesNotContain(RadiationConstants.Simple.SimpleCodeList, code => (code.KName + code.EName).Contains(nameof(RadiationClass)));
        }

        [Fact]
        public void QuotedStringEscapesAndMapsEmptyValuesToNull()
        {
            // A single quote inside is doubled. DateTime.MinValue and a null DateTime? both become
            // the bare word NULL, and a date keeps only its yyyy-MM-dd part, dropping the 10:00
            // time.
            Assert.Equal("'O''Neil'", "O'Neil".QuotedString());
            Assert.Equal("NULL", DateTime.MinValue.QuotedString());
            Assert.Equal("'2024-03-05'", new DateTime(2024, 3, 5, 10, 0, 0).QuotedString());
            Assert.Equal("NULL", ((DateTime?) null).QuotedString());
        }
    }
}
