using System;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;
using EmbedIO;
using Microsoft.IdentityModel.Tokens;
using Alromex.Framework.Business.Common.Configuration;
using Alromex.Framework.Business.Common.DI;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common.Global.CommonType;
using Alromex.Framework.Common.Global.Enums;
using static Alromex.Framework.Business.Common.Model.APIs.Error;

namespace Alromex.Framework.Business.Common.Util
{
    /// <summary>
    /// The devices' access tokens: JWTs signed with the program's key, carrying the user, the
    /// device, the clinic and the device's encrypted AES key, valid for the item type's minutes.
    /// </summary>
    public static class TokenUtil
    {
        public const string HospitalCode = "hospitalCode";
        public const string UserId = "uId";
        public const string DeviceId = "device_id";
        public const string EncryptedAesKey = "encryptedAesKey";

        private const string Issuer = "AlromexMobileServer";

        private static readonly Lazy<SymmetricSecurityKey> SigningKey = new Lazy<SymmetricSecurityKey>(LoadSigningKey);

        /// <summary>
        /// A sign-in (a SignIn with a password, or any call with checkHospital) checks the user
        /// through the login workflow; checkHospital also requires the clinic's code. Answers a Token, or an Error.
        /// </summary>
        public static object GetToken(ItemType itemType, SignIn signIn, bool checkHospital = false)
        {
            if (signIn == null || string.IsNullOrEmpty(signIn.uId) || string.IsNullOrEmpty(signIn.device_id))
            {
                return Failure(400, "사용자 또는 기기 정보가 없습니다.");
            }
            if (checkHospital && signIn.hospitalCode != Meta.Hospital.Id)
            {
                return Failure(401, "병원 정보가 일치하지 않습니다.");
            }
            if (checkHospital || signIn.uPassword != null)
            {
                var result = DependencyResolver.Get<ILoginWorkflow>().Login(signIn.uId, signIn.uPassword);
                if (result != LoginResultTypes.Success)
                {
                    return Failure(401, TypeValue.LoginResultTypeNames[result]);
                }
            }
            return new Token
            {
                token = Create(itemType, signIn.uId, signIn.device_id, signIn.hospitalCode, signIn.encryptedAesKey)
            };
        }

        /// <summary>
        /// A token for a user already checked; null when it cannot be made.
        /// </summary>
        public static string GetToken(ItemType itemType, string userId, string deviceId)
        {
            if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(deviceId))
            {
                return null;
            }
            return Create(itemType, userId, deviceId, Meta.Hospital.Id, string.Empty);
        }

        /// <summary>
        /// The token's principal, or null with the reason in message.
        /// </summary>
        public static ClaimsPrincipal CheckToken(string token, out string message, out SecurityToken securityToken)
        {
            securityToken = null;
            if (string.IsNullOrEmpty(token))
            {
                message = "Token is Empty.";
                return null;
            }
            if (token.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                token = token.Substring("Bearer ".Length);
            }
            try
            {
                var principal = new JwtSecurityTokenHandler().ValidateToken(token, new TokenValidationParameters
                {
                    ValidIssuer = Issuer,
                    ValidateAudience = false,
                    IssuerSigningKey = SigningKey.Value,
                    ClockSkew = TimeSpan.Zero
                }, out securityToken);
                message = string.Empty;
                return principal;
            }
            catch (SecurityTokenExpiredException)
            {
                message = "The token is expired.";
            }
            catch (Exception exception) when (exception is SecurityTokenException or ArgumentException)
            {
                message = "The token is invalid.";
            }
            securityToken = null;
            return null;
        }

        /// <summary>
        /// The value of the request user's claim, or "" when it has none.
        /// </summary>
        public static string GetClaimIdentityByType(IHttpContext context, string claimType)
        {
            return (context?.User as ClaimsPrincipal)?.Claims.FirstOrDefault(c => c.Type == claimType)?.Value ?? string.Empty;
        }

        private static string Create(ItemType itemType, string userId, string deviceId, string hospitalCode, string encryptedAesKey)
        {
            var handler = new JwtSecurityTokenHandler();
            handler.OutboundClaimTypeMap.Clear();
            var token = handler.CreateJwtSecurityToken(new SecurityTokenDescriptor
            {
                Issuer = Issuer,
                Subject = new ClaimsIdentity(new[]
                {
                    new Claim(UserId, userId),
                    new Claim(DeviceId, deviceId),
                    new Claim(HospitalCode, hospitalCode ?? string.Empty),
                    new Claim(EncryptedAesKey, encryptedAesKey ?? string.Empty)
                }),
                Expires = DateTime.UtcNow.AddMinutes(TypeValue.TokenExpireTime[itemType]),
                SigningCredentials = new SigningCredentials(SigningKey.Value, SecurityAlgorithms.HmacSha256)
            });
            return handler.WriteToken(token);
        }

        /// <summary>
        /// The program's signing key, made once and kept in Resources/Key beside the program.
        /// </summary>
        private static SymmetricSecurityKey LoadSigningKey()
        {
            var path = KeyFiles.PathOf("token.key");
            if (!File.Exists(path))
            {
                var key = new byte[64];
                using (var random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(key);
                }
                File.WriteAllBytes(path, key);
            }
            return new SymmetricSecurityKey(File.ReadAllBytes(path));
        }
    }
}
