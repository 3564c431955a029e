/*
 * Drives the business layer in-process, without the HTTP server. It covers login results and
 * lockout, JWT issue and checking through TokenUtil, RSA-wrapped AES keys and field encryption
 * through EncryptionUtil, the UBRS file-store wrapper and the multipart body parser. Users are
 * written straight into userinfo under unique IDs, so tests can share one database without
 * colliding.
 */
using System;
using System.ComponentModel;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Linq;
using System.Text;
using Alromex.Crypto;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Business.Common.Util;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common.Global.Enums;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace Alromex.Tests
{
    public class BusinessTests
    {
        /// <summary>
        /// Inserts a user with no counted wrong attempts (pwdinvalid 0) and the given accessdeny
        /// flag, and returns its unique ID; the password column gets the text exactly as passed.
        /// </summary>
        private static string NewUser(string password, int accessDeny = 0)
        {
            var userId = TestDatabase.Unique("u");
            TestDatabase.Execute("INSERT INTO userinfo (userid, password, uname, accessdeny, pwdinvalid) VALUES (@userId, @password, 'Tester', @accessDeny, 0)",
                new { userId, password, accessDeny });
            return userId;
        }

        [Fact]
        public void LoginGivesEachResultAndLocksAfterTooManyWrongPasswords()
        {
            var login = TestDatabase.Get<ILoginWorkflow>();
            var userId = NewUser("secret");

            Assert.Equal(LoginResultTypes.WrongUserId, login.Login(TestDatabase.Unique("nobody"), "secret"));
            Assert.Equal(LoginResultTypes.WrongPassword, login.Login(userId, "wrong"));
            Assert.Equal(LoginResultTypes.Success, login.Login(userId, "secret"));
            Assert.Equal(0, TestDatabase.Query<int>("SELECT pwdinvalid FROM userinfo WHERE userid = @userId", new { userId }).Single());

            // The successful login just before has reset the counter to 0, so this loop's four
            // calls (i = 1 to 4) are wrong tries one to four and still answer WrongPassword; the
            // fifth wrong try locks the user, and then even the right password is refused.
            for (var i = 1; i < 5; i++)
            {
                Assert.Equal(LoginResultTypes.WrongPassword, login.Login(userId, "wrong"));
            }
            Assert.Equal(LoginResultTypes.LockedUser, login.Login(userId, "wrong"));
            Assert.Equal(LoginResultTypes.LockedUser, login.Login(userId, "secret"));
            // A user stored with accessdeny 1 is reported as SuspendedId even with the right
            // password.
            Assert.Equal(LoginResultTypes.SuspendedId, login.Login(NewUser("secret", 1), "secret"));
        }

        [Fact]
        public void TokenIsIssuedForAUserAndCheckedBack()
        {
            // Resolved only for its side effects; the instance is discarded before the static
            // TokenUtil calls.
            TestDatabase.Container.GetInstance<ILoginWorkflow>();
            var userId = NewUser("secret");

            var refused = TokenUtil.GetToken(ItemType.Checkup, new SignIn { uId = userId, uPassword = "wrong", device_id = "tab-1", hospitalCode = "" });
            // A wrong password comes back as an Error object carrying 401 rather than as an
            // exception.
            Assert.Equal(401, Assert.IsType<Error>(refused).error.errorCode);

            var issued = Assert.IsType<Token>(TokenUtil.GetToken(ItemType.Checkup, new SignIn { uId = userId, uPassword = "secret", device_id = "tab-1", hospitalCode = "" }));
            var principal = TokenUtil.CheckToken(issued.token, out var message, out var securityToken);

            Assert.NotNull(securityToken);
            Assert.Equal(userId, principal.FindFirst("uId").Value);
            Assert.Equal("tab-1", principal.FindFirst("device_id").Value);
            Assert.True(securityToken.ValidTo > DateTime.UtcNow.AddMinutes(9));
        }

        [Fact]
        public void ExpiredAndForgedTokensAreRefused()
        {
            TokenUtil.GetToken(ItemType.Consent, "user", "device");
            // Reads the signing key from Resources/Key/token.key under the test's base folder; the
            // GetToken call before it has its result ignored.
            var key = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Key", "token.key"));

            // Signed with the real key but expired a minute ago: CheckToken gives no principal,
            // leaves the out token null and reports a message containing "expired".
            Assert.Null(TokenUtil.CheckToken(Sign(key, DateTime.UtcNow.AddMinutes(-1)), out var expired, out var expiredToken));
            Assert.Null(expiredToken);
            Assert.Contains("expired", expired);

            // Random(1) makes these 64 bytes the same on every run, and they differ from the real
            // key, so the signature check fails with "invalid".
            var otherKey = new byte[64];
            new Random(1).NextBytes(otherKey);
            Assert.Null(TokenUtil.CheckToken(Sign(otherKey, DateTime.UtcNow.AddMinutes(5)), out var forged, out var forgedToken));
            Assert.Null(forgedToken);
            Assert.Contains("invalid", forged);
            Assert.Null(TokenUtil.CheckToken("", out _, out _));
        }

        /// <summary>
        /// Builds an HS256 JWT with the server's issuer and the uId/device_id claims, valid from
        /// ten minutes before its expiry; for expires = now - 1 min, NotBefore is now - 11 min.
        /// </summary>
        private static string Sign(byte[] key, DateTime expires)
        {
            var handler = new JwtSecurityTokenHandler();
            return handler.WriteToken(handler.CreateJwtSecurityToken(new SecurityTokenDescriptor
            {
                Issuer = "AlromexMobileServer",
                Subject = new ClaimsIdentity(new[] { new Claim("uId", "user"), new Claim("device_id", "device") }),
                NotBefore = expires.AddMinutes(-10),
                Expires = expires,
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), SecurityAlgorithms.HmacSha256)
            }));
        }

        /// <summary>
        /// Only Rrn carries a Description that appears in the list given to EncryptObject, so it is
        /// the only property encrypted; Name has none and must stay as it is.
        /// </summary>
        private class Patient
        {
            [Description("주민번호")]
            public string Rrn { get; set; }

            public string Name { get; set; }
        }

        [Fact]
        public void EncryptedFieldsDecryptWithTheDevicesKey()
        {
            const string aesKey = "0123456789abcdef0123456789ABCDEF";
            var rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(EncryptionUtil.PublicKeyXml);
            // Wraps the AES key as a device would: RSA with OAEP padding (the true argument) under
            // the server's public key, then Base64.
            var encryptedKey = Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(aesKey), true));

            var key = EncryptionUtil.DecryptWithPrivateKey(encryptedKey);
            var patients = new[] { new Patient { Rrn = "800101-1234567", Name = "홍길동" } };
            // Encrypts the matching properties in place; the second name in the list matches no
            // property and must simply be skipped.
            EncryptionUtil.EncryptObject(patients, new[] { "주민번호", "연락처" }, key);

            Assert.Equal(aesKey, key);
            Assert.NotEqual("800101-1234567", patients[0].Rrn);
            // The ciphertext must decrypt with the same key and its first 16 characters as the IV.
            Assert.Equal("800101-1234567", AlromexCrypto.CryptoDecryptAes256(aesKey, aesKey.Substring(0, 16), patients[0].Rrn));
            Assert.Equal("홍길동", patients[0].Name);
            Assert.ThrowsAny<CryptographicException>(() => EncryptionUtil.EncryptObject(patients, new[] { "주민번호" }, aesKey.Substring(0, 20)));
        }

        [Fact]
        public void UBRSKeepsPutFilesUntilDeletedAndStaysInItsFolder()
        {
            var root = Path.Combine(Path.GetTempPath(), TestDatabase.Unique("ubrs"));
            // UBRSUtil is expected to take its root folder from this variable, so each run stores
            // under its own temp folder.
            Environment.SetEnvironmentVariable("UBRSRoot", root);
            var source = Path.Combine(root, "in.pdf");
            Directory.CreateDirectory(root);
            File.WriteAllText(source, "pdf");
            // This folder does not exist yet, so GetFile has to create it.
            var local = Path.Combine(root, "tmp", "2024", "out.pdf");

            Assert.Equal(UBRSUtil.SuccessCode, UBRSUtil.PutFile("MPenChart", source, "2024/doc.pdf"));
            Assert.Equal(UBRSUtil.SuccessCode, UBRSUtil.GetFile("MPenChart", "2024/doc.pdf", local));
            Assert.Equal("pdf", File.ReadAllText(local));
            // Files are kept per service code, so the same relative path under another service is
            // not found.
            Assert.NotEqual(UBRSUtil.SuccessCode, UBRSUtil.GetFile("CHECKUPv2", "2024/doc.pdf", local));
            // Resolved against the MPenChart folder, this path ends above the store root itself,
            // so it must be refused rather than read.
            Assert.NotEqual(UBRSUtil.SuccessCode, UBRSUtil.GetFile("MPenChart", "../../in.pdf", local));

            Assert.Equal(UBRSUtil.SuccessCode, UBRSUtil.DeleteFile("MPenChart", "2024/doc.pdf"));
            var missing = UBRSUtil.GetFile("MPenChart", "2024/doc.pdf", local);
            Assert.NotEqual(UBRSUtil.SuccessCode, missing);
            Assert.NotEmpty(UBRSUtil.GetErrorMsg(missing));
        }

        [Fact]
        public void MultipartBodyGivesItsFieldsAndFiles()
        {
            // The boundary is XyZ; the file data itself contains CRLF followed by --, but not by
            // the boundary, so the parser must not end the part there.
            var body = "--XyZ\r\nContent-Disposition: form-data; name=\"pdf_name\"\r\n\r\n차트 1\r\n"
                       + "--XyZ\r\nContent-Disposition: form-data; name=\"pdf\"; filename=\"a.pdf\"\r\nContent-Type: application/pdf\r\n\r\n%PDF\r\n--\r\n"
                       + "--XyZ--\r\n";

            var form = MultipartFormData.Parse(new MemoryStream(Encoding.UTF8.GetBytes(body)));

            Assert.Equal("차트 1", form.Field("pdf_name"));
            var file = form.File("pdf");
            Assert.Equal("a.pdf", file.FileName);
            Assert.Equal("application/pdf", file.ContentType);
            // The CRLF before the next delimiter belongs to the delimiter, not the data, so the
            // file keeps its own trailing \r\n-- and nothing more.
            Assert.Equal("%PDF\r\n--", Encoding.UTF8.GetString(file.Data));
            Assert.Null(form.File("thumbnail"));
            // An absent part name gives null, and a body with no multipart boundary (here JSON)
            // gives null rather than an empty form.
            Assert.Null(MultipartFormData.Parse(new MemoryStream(Encoding.UTF8.GetBytes("{\"pdf_name\":\"a\"}"))));
        }
    }
}
