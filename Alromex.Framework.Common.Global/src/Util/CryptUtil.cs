using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Microsoft.IdentityModel.Tokens;

namespace Alromex.Framework.Common.Global.Util
{
	public static class CryptUtil
	{
		static readonly string Password = "<password>";
		static readonly string CheckupPassword = "<checkup-password>";

		public static string EncryptString(string inputText)
		{
			RijndaelManaged aes = new RijndaelManaged();
			byte[] plainText = Encoding.Unicode.GetBytes(inputText);     // Unicode(2byte)로 해줘야됨. 
			// Salt is the ASCII digits of the password length (length 10 gives "10");
			// DecryptString must derive it the same way.
			byte[] bSalt = Encoding.ASCII.GetBytes(Password.Length.ToString());

			// Key then IV are successive GetBytes reads from this instance; DecryptString must
			// request 32 then 16 in the same order.
			PasswordDeriveBytes secretKey = new PasswordDeriveBytes(Password, bSalt);

			// Create a encryptor from the existing SecretKey bytes.
			ICryptoTransform encryptor = aes.CreateEncryptor(secretKey.GetBytes(32), secretKey.GetBytes(16));//aes클래스의 특성으로 32byte+16byte

			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

			// Write the encrypted value.
			// 데이터를 스트림에 쓴다.
			cryptoStream.Write(plainText, 0, plainText.Length);
			cryptoStream.FlushFinalBlock();                   // 메모리 버퍼를 비우고 암호화 과정을 종료한다. 
			byte[] cipherTextBytes = memoryStream.ToArray();  // 암호화된 바이트 배열을 가져온다.... 
			memoryStream.Close();
			cryptoStream.Close();
			return Base64UrlEncoder.Encode(cipherTextBytes); // 바이트 배열을 문자열(Base64)로 바꿔준다.
		}

		/// <param name="isCheckup">체크업 객체의 password는 별도로 만들어야함.</param>
		/// <returns>실패시 null 리턴</returns>
		public static string DecryptString(string inputText, bool isCheckup=false)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(inputText)) return string.Empty;
				// Repeated URL-decoding undoes multi-level escaping; stopping when nothing changes
				// avoids looping on a '%' that cannot decode.
				while (inputText.Contains("%"))
				{
					var preStr = HttpUtility.UrlDecode(inputText);
					if (preStr == inputText) break;
					inputText = preStr;
				}
				// EncryptString always uses Password, so its output decrypts only with isCheckup
				// false.
				var password = isCheckup ? CheckupPassword : Password;
				RijndaelManaged aes = new RijndaelManaged();
				byte[] encryptedBytes = Base64UrlEncoder.DecodeBytes(inputText);
				byte[] bSalt = Encoding.ASCII.GetBytes(password.Length.ToString());
				PasswordDeriveBytes secretKey = new PasswordDeriveBytes(password, bSalt);

				// Create a decryptor from the existing SecretKey bytes.
				ICryptoTransform decryptor = aes.CreateDecryptor(secretKey.GetBytes(32), secretKey.GetBytes(16));

				MemoryStream memoryStream = new MemoryStream(encryptedBytes);
				
				// 읽기모드(Read)로 cryptoStream를 생성
				CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

				byte[] plainTextBytes = new byte[encryptedBytes.Length];

				// 복호화된 데이터를 읽어서 plainTextBytes변수에 넣는다.
				int DecryptedCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
				memoryStream.Close();
				cryptoStream.Close();
				return Encoding.Unicode.GetString(plainTextBytes, 0, DecryptedCount);   // Unicode(2byte)로 해줘야됨.
			}
			catch (Exception e)
			{
				LogService.Instance.Error(e);
			}
			// Any failure, such as malformed Base64 or a wrong key, is logged and yields null,
			// unlike blank input, which yields empty.
			return null;
		}
	}
}
